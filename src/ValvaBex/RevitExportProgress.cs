/*
 * Reports export progress, warnings and cancellation to the export. With a GUI, state lives on a
 * ProgressForm, and calls from other threads are marshalled to the form's thread. Without a GUI,
 * keep-going is the m_serverGoing flag. Dispose or the finalizer clears keep-going and closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;
namespace ValvaBex
{
	public class RevitExportProgress : RevitProgress, IDisposable
	{
		/// <summary>
		/// With a GUI, the progress window runs on a thread of its own, so the export can go on
		/// while it is up; its controls are then reached through Invoke. Without one, no window is
		/// made and keep-going starts true.
		/// </summary>
		public RevitExportProgress(string filename, bool guiAvailable)
		{
			m_guiAvailable = guiAvailable;
			m_serverGoing = true;
			if (!guiAvailable)
			{
				return;
			}
			// Signalled from the form's Shown event, once every control field has been assigned.
			System.Threading.ManualResetEvent shown = new System.Threading.ManualResetEvent(false);
			System.Threading.Thread thread = new System.Threading.Thread(() =>
			{
				m_status_form = new ProgressForm();
				m_status_form.Text = "Export";
				m_status_form.FormBorderStyle = FormBorderStyle.FixedDialog;
				m_status_form.ClientSize = new System.Drawing.Size(420, 130);
				m_filename_label = new Label { Text = filename, AutoEllipsis = true, Bounds = new System.Drawing.Rectangle(12, 12, 396, 20) };
				m_status = new ProgressLabel { Bounds = new System.Drawing.Rectangle(12, 36, 396, 20) };
				m_progressbar = new StautsProgressBar { Minimum = 0, Maximum = 100, Bounds = new System.Drawing.Rectangle(12, 60, 396, 22) };
				m_cancelbutton = new Button { Text = "Cancel", Bounds = new System.Drawing.Rectangle(333, 92, 75, 26) };
				m_cancelbutton.Click += CancelPressed;
				m_status_form.Controls.AddRange(new Control[] { m_filename_label, m_status, m_progressbar, m_cancelbutton });
				m_status_form.Shown += (sender, e) => shown.Set();
				// Starts the message loop on this thread; it returns when the form closes.
				Application.Run(m_status_form);
			});
			// Windows Forms needs a single-threaded apartment for its window thread.
			thread.SetApartmentState(System.Threading.ApartmentState.STA);
			// A background thread does not keep the process alive if the form is never closed.
			thread.IsBackground = true;
			thread.Start();
			// Blocks until the form is shown, so the fields used by the other methods are set
			// before the constructor returns.
			shown.WaitOne();
		}

		[HandleProcessCorruptedStateExceptions]
		~RevitExportProgress()
		{
			if (m_status_form != null)
			{
				CloseStatusForm();
			}
		}

		public override void SetProgressLabel(string str)
		{
			if (m_status != null && m_status_form != null)
			{
				if (m_status.InvokeRequired)
				{
					SetTextDelegate method = new SetTextDelegate(m_status.SetText);
					m_status.Invoke(method, new object[]
					{
						str
					});
				}
				else
				{
					m_status.Text = str;
				}
			}
		}

		public override void SetProgress(double val)
		{
			SetProgressBar(val);
		}

		public override void AddWarnings(string str)
		{
			// m_warnings starts null and concatenating null yields just str, so the first call
			// needs no special case.
			m_warnings += str;
		}

		public override string GetWarnings()
		{
			return m_warnings;
		}

		/// <summary>
		/// Without a GUI only the flag changes; with one only the form changes, since m_status_form
		/// is then set.
		/// </summary>
		public override void SetKeepGoing(bool going)
		{
			if (!m_guiAvailable)
			{
				m_serverGoing = going;
			}
			ProgressForm status_form = m_status_form;
			if (status_form != null)
			{
				status_form.m_keep_going = going;
			}
		}

		public override bool GetKeepGoing()
		{
			if (!m_guiAvailable)
			{
				return m_serverGoing;
			}
			else
			{
				ProgressForm status_form = m_status_form;
				// With a GUI, keep-going reads false once the form reference is null.
				return (status_form != null && status_form.m_keep_going);
			}
		}

		/// <summary>
		/// Sub-operation reports are ignored; only SetProgress moves the bar.
		/// </summary>
		public override unsafe void BeginSubOp(float percent, char* msg)
		{
		}

		public override void EndSubOp()
		{
		}

		private void SetProgressForm(string str)
		{
			if (m_status_form != null)
			{
				if (m_status_form.InvokeRequired)
				{
					SetTextDelegate method = new SetTextDelegate(m_status_form.SetText);
					m_status_form.Invoke(method, new object[]
					{
						str
					});
				}
				else
				{
					m_status_form.Text = str;
				}
			}
		}

		private void SetProgressBar(double val)
		{
			if (m_progressbar != null && m_status_form != null)
			{
				// val is a fraction; 0.375 gives 37, because the cast truncates, and the bar's 0
				// to 100 range expects val from 0 to 1.
				int value = (int)(val * 100.0);
				if (m_progressbar.InvokeRequired)
				{
					SetValueDelegate method = m_progressbar.SetValue;
					m_progressbar.Invoke(method, new object[]
					{
						value
					});
				}
				else
				{
					m_progressbar.Value = value;
				}
			}
		}

		private void CancelPressed(object sender, EventArgs e)
		{
			// Module1.ConfirmCancelExport confirms the cancel; keep_going is cleared only when it returns true.
			m_status_form.m_keep_going = !Module1.ConfirmCancelExport();
		}

		private void CloseStatusForm()
		{
			ProgressForm status_form = m_status_form;
			if (status_form != null)
			{

				// Cleared first so the form's OnClosing lets the close through rather than asking
				// to confirm.
				status_form.m_keep_going = false;
				ISynchronizeInvoke synchronizeInvoke = m_status_form;
				if (synchronizeInvoke.InvokeRequired)
				{
					// Close must run on the form's own thread, so it is marshalled there when
					// called from elsewhere.
					synchronizeInvoke.Invoke(new MethodInvoker(m_status_form.Close), null);
				}
				else
				{
					m_status_form.Close();
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (m_status_form != null)
			{
				CloseStatusForm();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private delegate void SetTextDelegate(string str);

		private delegate void SetValueDelegate(int val);

		private ProgressForm m_status_form;

		private Label m_filename_label;

		private ProgressLabel m_status;

		private StautsProgressBar m_progressbar;

		private Button m_cancelbutton;

		private string m_warnings;

		private bool m_guiAvailable;

		private bool m_serverGoing;
	}
}
