// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded,
    }

    public class UIApplication { }

    public class UIControlledApplication { }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, DB.ElementSet elements);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    /// <summary>An event the add-in raises to have its handler run by the host.</summary>
    public class ExternalEvent
    {
        private ExternalEvent(IExternalEventHandler handler) { Handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public IExternalEventHandler Handler { get; }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class ExecutedEventArgs : EventArgs { }

    public class CanExecuteEventArgs : EventArgs
    {
        public bool CanExecute { get; set; }
    }
}
