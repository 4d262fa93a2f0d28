using System;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
namespace ValvaBex
{
	[Transaction(TransactionMode.Manual)]
	public partial class LcRevitExportApplication : IExternalApplication, IDisposable
	{
		/// <summary>
		/// The host's own export command that this add-in takes over.
		/// </summary>
		internal const string ExportCommandName = "ID_EXPORT_PELVOTOR";

		/// <summary>
		/// Registers the exporter with the host's exporter service, and binds the host's export
		/// command to the export: Executed runs it, CanExecute enables it.
		/// </summary>
		public virtual Result OnStartup(UIControlledApplication application)
		{
			LcPelvotorExporter exporter = new LcPelvotorExporter();
			ExternalServiceRegistry.GetService(exporter.GetServiceId()).AddServer(exporter);
			AddInCommandBinding binding = application.CreateAddInCommandBinding(RevitCommandId.LookupCommandId(ExportCommandName));
			binding.Executed += Executed;
			binding.CanExecute += CanExecute;
			return Result.Succeeded;
		}

		public virtual Result OnShutdown(UIControlledApplication application)
		{
			return Result.Succeeded;
		}

		/// <summary>
		/// Runs the same UI export as the command, using the sender as the UIApplication; a null
		/// filename selects the interactive path.
		/// </summary>
		private static void Executed(object sender, ExecutedEventArgs e)
		{
			LcRevitUIExport lcRevitUIExport = new LcRevitUIExport();
			try
			{
				string message = null;
				lcRevitUIExport.Execute(sender as UIApplication, ref message, new ElementSet(), null);
			}
			finally
			{
				lcRevitUIExport.Dispose();
			}
		}

		/// <summary>
		/// The command is always enabled, whatever document or view is active.
		/// </summary>
		private static void CanExecute(object sender, CanExecuteEventArgs e)
		{
			e.CanExecute = true;
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
