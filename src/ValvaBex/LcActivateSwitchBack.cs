using System;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
namespace ValvaBex
{
	[Transaction(TransactionMode.Manual)]
	public partial class LcActivateSwitchBack : IExternalCommand, IDisposable
	{
		/// <summary>
		/// Starts listening for switch-back requests from other programs; each one selects and shows
		/// the requested element in this application.
		/// </summary>
		public virtual Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
		{
			Module1.ActivateSwitchBack(commandData.Application);
			return Result.Succeeded;
		}

		/// <summary>
		/// Module1.DeactivateSwitchBack runs before the API terminate check; keep that order.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Module1.DeactivateSwitchBack();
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

	public class LcSwitchBackHandler : IExternalEventHandler, IDisposable
	{
		/// <summary>
		/// Called by the host on its API thread when the external event is raised, so Module1.ShowSwitchBackElement
		/// runs in a valid API context.
		/// </summary>
		public virtual void Execute(UIApplication uiApp)
		{
			Module1.ShowSwitchBackElement(uiApp);
		}

		public virtual string GetName()
		{
			return "Pelvotor SwitchBack " + 2022.ToString();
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
