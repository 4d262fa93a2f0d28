// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded,
        Failed,
        Cancelled,
    }

    /// <summary>The running host's UI: the active document, the main window and the external events waiting to run.</summary>
    public class UIApplication
    {
        private readonly Queue<ExternalEvent> m_raised = new Queue<ExternalEvent>();

        public UIApplication(UIDocument activeUIDocument) { ActiveUIDocument = activeUIDocument; }

        public UIDocument ActiveUIDocument { get; set; }

        public IntPtr MainWindowHandle { get; set; }

        internal void Queue(ExternalEvent raised) { m_raised.Enqueue(raised); }

        /// <summary>The host's idle turn: each raised external event runs its handler once, on this thread.</summary>
        public void Idle()
        {
            while (m_raised.Count > 0)
                m_raised.Dequeue().Handler.Execute(this);
        }
    }

    /// <summary>A document open in the UI, with the user's selection and the view that shows it.</summary>
    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; Selection = new Selection.Selection(); }

        public Document Document { get; }

        public Selection.Selection Selection { get; }

        /// <summary>The elements the last ShowElements brought into view.</summary>
        public ICollection<ElementId> ShownElements { get; private set; } = new List<ElementId>();

        public void ShowElements(ElementId elementId) { ShownElements = new List<ElementId> { elementId }; }
    }

    /// <summary>The host application as it starts: where add-ins bind commands.</summary>
    public class UIControlledApplication
    {
        public List<AddInCommandBinding> Bindings { get; } = new List<AddInCommandBinding>();

        public AddInCommandBinding CreateAddInCommandBinding(RevitCommandId commandId)
        {
            AddInCommandBinding binding = new AddInCommandBinding(commandId);
            Bindings.Add(binding);
            return binding;
        }
    }

    /// <summary>A host command, by name.</summary>
    public class RevitCommandId
    {
        private RevitCommandId(string name) { Name = name; }

        public string Name { get; }

        public static RevitCommandId LookupCommandId(string name) => new RevitCommandId(name);
    }

    /// <summary>Hands a host command to an add-in: the host asks CanExecute, then raises Executed.</summary>
    public class AddInCommandBinding
    {
        internal AddInCommandBinding(RevitCommandId commandId) { RevitCommandId = commandId; }

        public RevitCommandId RevitCommandId { get; }

        public event EventHandler<Events.ExecutedEventArgs> Executed;
        public event EventHandler<Events.CanExecuteEventArgs> CanExecute;

        /// <summary>What the host does when the command is invoked: true when it ran.</summary>
        public bool Invoke(UIApplication application)
        {
            Events.CanExecuteEventArgs can = new Events.CanExecuteEventArgs();
            CanExecute?.Invoke(application, can);
            if (!can.CanExecute || Executed == null)
                return false;
            Executed(application, new Events.ExecutedEventArgs());
            return true;
        }

        public bool IsEnabled(UIApplication application)
        {
            Events.CanExecuteEventArgs can = new Events.CanExecuteEventArgs();
            CanExecute?.Invoke(application, can);
            return can.CanExecute;
        }
    }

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
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    /// <summary>An event the add-in raises to have its handler run by the host on its next idle turn.</summary>
    public class ExternalEvent
    {
        /// <summary>The application whose idle turns run raised events.</summary>
        public static UIApplication Host { get; set; }

        private ExternalEvent(IExternalEventHandler handler) { Handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public IExternalEventHandler Handler { get; }

        public void Raise() { Host?.Queue(this); }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private ICollection<ElementId> m_ids = new List<ElementId>();

        public ICollection<ElementId> GetElementIds() => new List<ElementId>(m_ids);

        public void SetElementIds(ICollection<ElementId> ids) { m_ids = new List<ElementId>(ids); }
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
