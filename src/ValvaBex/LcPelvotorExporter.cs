/*
 * Serves the host's exporter service. The Get methods supply the service id, server id, name,
 * description and vendor that the service registers it under. ValidateExportOptions screens the
 * options before Export hands them, with a combined output path, to LcRevitUIExport.
 */
using System;
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;
namespace ValvaBex
{
	/// <summary>
	/// Registered with the host's Pelvotor exporter service; each Export call builds and disposes
	/// its own LcRevitUIExport, so no export state survives between calls.
	/// </summary>
	public class LcPelvotorExporter : IPelvotorExporter, IDisposable
	{
		public virtual void Export(Document document, string folder, string name, PelvotorExportOptions options)
		{
			LcRevitUIExport lcRevitUIExport = new LcRevitUIExport();
			try
			{
				string message = null;
				// The output path is the folder joined with the name, for example "C:\out" and
				// "model" give "C:\out\model"; an empty element set and false are passed, and
				// message is discarded.
				lcRevitUIExport.Export(document, options, new ElementSet(), ref message, System.IO.Path.Combine(folder, name), false);
			}
			finally
			{
				lcRevitUIExport.Dispose();
			}
		}

		public virtual bool ValidateExportOptions(Document document, string folder, string name, PelvotorExportOptions options, ref string exceptionMessage)
		{
			// Only view-scoped exports are checked; any other scope passes with no test.
			if (options.ExportScope == PelvotorExportScope.View)
			{
				if (options.ViewId == null)
				{
					return false;
				}
				// The id must resolve to an element in this document.
				if (document.GetElement(options.ViewId) == null)
				{
					return false;
				}
			}
			return true;
		}

		public virtual string GetDescription()
		{
			return "Autodesk Pelvotor Exporters " + 2022.ToString();
		}

		public virtual string GetName()
		{
			return "Pelvotor " + 2022.ToString();
		}

		public virtual Guid GetServerId()
		{
			// A constant, so every instance reports the same server id to the service.
			return new Guid("68E1934C-EC3B-410C-8C82-434F0CF25446");
		}

		public virtual ExternalServiceId GetServiceId()
		{
			return ExternalServices.BuiltInExternalServices.PelvotorExporterService;
		}

		public virtual string GetVendorId()
		{
			return "Autodesk Pelvotor";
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
