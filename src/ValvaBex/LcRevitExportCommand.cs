/*
 * Runs the export command by wrapping LcRevitUIExport. Execute passes no file name, while the
 * static BatchExecute passes a caller-supplied one. Disposing the command may end the native NWC
 * API.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
namespace ValvaBex
{
	[Transaction(TransactionMode.Manual)]
	public class LcRevitExportCommand : IExternalCommand, IDisposable
	{
		public virtual Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			LcRevitUIExport lcRevitUIExport = new LcRevitUIExport();
			try
			{
				// A null file name is passed here; BatchExecute differs only by passing its
				// filename.
				return lcRevitUIExport.Execute(commandData.Application, ref message, elements, null);
			}
			finally
			{
				lcRevitUIExport.Dispose();
			}
		}

		/// <summary>
		/// Static, so it needs no command instance and the Dispose below never runs for it.
		/// </summary>
		public static Result BatchExecute(ExternalCommandData commandData, ref string message, ElementSet elements, string filename)
		{
			LcRevitUIExport lcRevitUIExport = new LcRevitUIExport();
			try
			{
				return lcRevitUIExport.Execute(commandData.Application, ref message, elements, filename);
			}
			finally
			{
				lcRevitUIExport.Dispose();
			}
		}

		/// <summary>
		/// Terminates the native NWC API only when Module1.s_sceneApiInitialised is set, so disposing a command that
		/// never started it does not call terminate.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (Module1.s_sceneApiInitialised)
				{
					Module1.LiNwcApiTerminate();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
