using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ValvaBex
{
	/// <summary>
	/// One export, whatever started it: the command and the bound host command call Execute, the
	/// exporter service calls Export. The export state lives in ExporterStates only while it runs.
	/// </summary>
	public class LcRevitUIExport : IDisposable
	{
		/// <summary>
		/// Exports the active document to filename; a null filename is the interactive export,
		/// which asks for the scene file and shows the progress window.
		/// </summary>
		public Result Execute(UIApplication application, ref string message, ElementSet elements, string filename)
		{
			Document document = application.ActiveUIDocument.Document;
			bool interactive = filename == null;
			if (interactive)
			{
				using (SaveFileDialog dialog = new SaveFileDialog())
				{
					dialog.Filter = "Scene files (*.nwc)|*.nwc";
					dialog.DefaultExt = "nwc";
					dialog.FileName = Path.GetFileNameWithoutExtension(document.PathName);
					if (dialog.ShowDialog() != DialogResult.OK)
					{
						return Result.Cancelled;
					}
					filename = dialog.FileName;
				}
			}
			return Export(document, null, elements, ref message, filename, interactive);
		}

		/// <summary>
		/// Walks the view the options name (a view-scoped export) or the document's 3D view, builds
		/// the scene from the element groups and writes it to filename. A write failure is told in
		/// message; a cancel leaves no file.
		/// </summary>
		public unsafe Result Export(Document document, PelvotorExportOptions options, ElementSet elements, ref string message, string filename, bool interactive)
		{
			if (!Module1.s_sceneApiInitialised)
			{
				Module1.s_sceneApiInitialised = Module1.LiNwcApiInitialise() == LtNwcApiStatus__tag.LT_NWC_API_OK;
			}
			// A model opened from an IFC file is exported with its IFC names and header.
			bool ifc = string.Equals(Path.GetExtension(document.PathName), ".ifc", StringComparison.OrdinalIgnoreCase);
			ElementInfo.SetIFC(ifc);
			RevitExportProgress progress = new RevitExportProgress(filename, interactive);
			ExporterStates.SetProgress(progress);
			ExporterStates.SetStates(new StateDictionary());
			List<GroupTree> groups = new List<GroupTree>();
			SceneNative* scene = (SceneNative*)Module1.@new(8UL);
			*(long*)scene = (long)Module1.LiNwcSceneCreate();
			try
			{
				// The host's coordinates are in its internal unit, feet, with Z up.
				Module1.SetSceneLinearUnits(scene, LtNwcLinearUnits__tag.LT_NWC_LINEAR_UNITS_FEET);
				Module1.SetSceneWorldUpVector(scene, 0.0, 0.0, 1.0);
				View3D view;
				if (options != null && options.ExportScope == PelvotorExportScope.View)
				{
					view = document.GetElement(options.ViewId) as View3D;
				}
				else
				{
					view = new FilteredElementCollector(document).OfClass(typeof(View3D)).Cast<View3D>().FirstOrDefault();
				}
				ExporterStates.GetStates().AddRooms(document);
				if (ifc)
				{
					using (IfcFile header = new IfcFile(document.PathName))
					{
						header.ParseHeader();
						header.AddToScene(scene);
					}
				}
				progress.SetProgressLabel("Scanning the model");
				using (ExportContext context = new ExportContext(document, scene, groups, elements))
				{
					// Light fixtures are exported per instance, so each keeps its own element id.
					context.SetLightFixture(new FilteredElementCollector(document).OfClass(typeof(FamilySymbol))
						.Where(symbol => symbol.Category != null && symbol.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures)
						.Select(symbol => symbol.Id.IntegerValue));
					new CustomExporter(document, context).Export(view);
				}
				if (!progress.GetKeepGoing())
				{
					return Result.Cancelled;
				}
				foreach (GroupTree group in groups)
				{
					group.AddToScene(scene, null);
				}
				// Every 3D view is kept as a saved view, the exported one also as the current view.
				foreach (View3D view_3d in new FilteredElementCollector(document).OfClass(typeof(View3D)))
				{
					ExporterStates.GetStates().AddView(view_3d, null);
				}
				ExporterStates.GetStates().AddViewsToScene(scene);
				if (view != null)
				{
					ExporterStates.GetStates().SetCurrentView(scene, view);
				}
				foreach (RevitWarning warning in ExporterStates.GetWarnings())
				{
					progress.AddWarnings(warning.GetMessage());
				}
				message = Module1.JoinMessages(message, progress.GetWarnings());
				progress.SetProgressLabel("Writing the file");
				Module1.ExportProgressCallback callback = Module1.ReportExportProgress;
				LtNwcWriteStatus__tag status;
				fixed (char* path = filename)
				{
					status = Module1.LiNwcSceneWrite(Module1.GetSceneHandle(scene), path, (void*)Marshal.GetFunctionPointerForDelegate(callback), null);
				}
				GC.KeepAlive(callback);
				if (!progress.GetKeepGoing())
				{
					return Result.Cancelled;
				}
				if (status != LtNwcWriteStatus__tag.LT_NWC_WRITE_OK)
				{
					char* text = stackalloc char[256];
					message = Module1.JoinMessages(message, new string(Module1.LiNwcSceneGetWriteStatusErrorMessage(status, text)));
					return Result.Failed;
				}
				return Result.Succeeded;
			}
			finally
			{
				foreach (GroupTree group in groups)
				{
					group.Dispose();
				}
				Module1.LiNwcSceneDestroy(Module1.GetSceneHandle(scene));
				Module1.delete(scene, 8UL);
				ExporterStates.Reset();
				ElementInfo.SetIFC(false);
			}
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
