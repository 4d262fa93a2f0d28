/*
 * A progress dialog whose close request asks Module1.ConfirmCancelExport, and keeps the window
 * open, while the export is still going.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace ValvaBex
{
	internal class ProgressForm : Form
	{
		public ProgressForm()
		{
			this.m_keep_going = true;
		}

		public void SetText(string str)
		{
			base.Text = str;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (!this.m_keep_going)
			{
				base.OnClosing(e);
				return;
			}
			if (Module1.ConfirmCancelExport())
			{
				this.m_keep_going = false;
			}
			// The close is always refused here; only a later close after keep-going is cleared
			// reaches the base handler.
			e.Cancel = true;
		}

		public bool m_keep_going;
	}
}
