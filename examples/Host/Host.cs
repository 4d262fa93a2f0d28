/*
 * Runs the add-in the way its host would, against one model file, and prints what each call
 * returns so that a run can be judged from its console output. Main checks the arguments, opens
 * the model and wraps it in a UIApplication that also becomes ExternalEvent.Host. It then creates
 * and starts the add-in and takes one branch per command word. The bindings and exporter that
 * OnStartup registers are what the startup, bound and service branches read back, while switchback
 * also reaches the add-in through a registered window message.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;

/// <summary>
/// The host's part and no more: opens a model, starts the add-in as the host does, then makes the
/// calls one command names and prints what each returned.
/// </summary>
public static class Host
{
    private const string Usage = "usage: Host startup <model> | Host batch <model> <out.nwc> | Host export <model> | Host bound <model>"
        + " | Host service <model> <folder> <name> [view id] | Host switchback <model> <element id>";

    /// <summary>
    /// Returns 0 once a command branch has run, whatever the add-in's calls returned, and 2 through
    /// Fail for bad arguments or a model that cannot be read.
    /// </summary>
    public static int Main(string[] args)
    {
        // Only batch and startup have their exact counts checked here; service and switchback
        // check theirs in case guards, so "Host service m.rvt out" (3 arguments) misses its case
        // and falls to default with the usage text.
        if (args.Length < 2 || (args[0] == "batch" && args.Length != 3) || (args[0] == "startup" && args.Length != 2))
            return Fail(Usage);
        Document doc;
        // Only format and I/O errors become exit code 2; any other exception from opening the
        // model propagates out of Main.
        try { doc = ModelFile.Open(args[1]); }
        catch (Exception e) when (e is FormatException || e is System.IO.IOException) { return Fail(e.Message); }

        UIApplication app = new UIApplication(new UIDocument(doc));
        ExternalEvent.Host = app;
        UIControlledApplication controlled = new UIControlledApplication();
        ValvaBex.LcRevitExportApplication addin = new ValvaBex.LcRevitExportApplication();
        // The startup result is printed but not checked, so the chosen branch runs even if
        // OnStartup did not succeed.
        Console.WriteLine($"OnStartup: {addin.OnStartup(controlled)}");

        switch (args[0])
        {
            case "startup":
                ExternalService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.PelvotorExporterService);
                foreach (Guid id in service.GetRegisteredServerIds())
                {
                    IExternalServer server = service.GetServer(id);
                    Console.WriteLine($"exporter server{(id == service.ActiveServerId ? " (active)" : "")}:");
                    Console.WriteLine($"  GetName: {server.GetName()}");
                    Console.WriteLine($"  GetDescription: {server.GetDescription()}");
                    Console.WriteLine($"  GetVendorId: {server.GetVendorId()}");
                    Console.WriteLine($"  GetServerId: {server.GetServerId()}");
                    Console.WriteLine($"  GetServiceId: {server.GetServiceId().Guid}");
                }
                foreach (AddInCommandBinding binding in controlled.Bindings)
                    Console.WriteLine($"binding {binding.RevitCommandId.Name}: IsEnabled {binding.IsEnabled(app)}");
                return 0;
            case "batch":
                string message = "";
                Result result = ValvaBex.LcRevitExportCommand.BatchExecute(new ExternalCommandData { Application = app }, ref message, new ElementSet(), args[2]);
                Console.WriteLine($"BatchExecute: {result}");
                Console.WriteLine($"message: {message}");
                return 0;
            case "export":
                string exportMessage = "";
                Result exported = new ValvaBex.LcRevitExportCommand().Execute(new ExternalCommandData { Application = app }, ref exportMessage, new ElementSet());
                Console.WriteLine($"Execute: {exported}");
                Console.WriteLine($"message: {exportMessage}");
                return 0;
            case "bound":
                foreach (AddInCommandBinding binding in controlled.Bindings)
                {
                    // The label says CanExecute but the value comes from IsEnabled, the same call
                    // the startup branch prints; Invoke then runs each binding against app.
                    Console.WriteLine($"binding {binding.RevitCommandId.Name}: CanExecute {binding.IsEnabled(app)}");
                    Console.WriteLine($"Executed: {binding.Invoke(app)}");
                }
                return 0;
            // With five arguments the export narrows from the whole model to the view whose id is
            // args[4]; int.Parse throws on a non-numeric id, and nothing here catches it.
            case "service" when args.Length == 4 || args.Length == 5:
                PelvotorExportOptions options = new PelvotorExportOptions { ExportScope = PelvotorExportScope.Model };
                if (args.Length == 5)
                {
                    options.ExportScope = PelvotorExportScope.View;
                    options.ViewId = new ElementId(int.Parse(args[4]));
                }
                ExternalService exporters = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.PelvotorExporterService);
                // The cast throws InvalidCastException if the active server is not an
                // IPelvotorExporter.
                IPelvotorExporter exporter = (IPelvotorExporter)exporters.GetActiveServer();
                string exceptionMessage = null;
                // Validation and export share exceptionMessage, so any text ValidateExportOptions
                // leaves there is what Export receives.
                Console.WriteLine($"ValidateExportOptions: {exporter.ValidateExportOptions(doc, args[2], args[3], options, ref exceptionMessage)}");
                Console.WriteLine($"Export through the service: {exporters.Export(doc, args[2], args[3], options, ref exceptionMessage)}");
                return 0;
            case "switchback" when args.Length == 3:
                // The host's main window, which switch-back brings forward (a handle only: the
                // stand-in keeps no window for it, so a broadcast reaches the add-in's alone).
                app.MainWindowHandle = new IntPtr(0x10000);
                ValvaBex.LcActivateSwitchBack switchBack = new ValvaBex.LcActivateSwitchBack();
                string switchMessage = "";
                Console.WriteLine($"Execute: {switchBack.Execute(new ExternalCommandData { Application = app }, ref switchMessage, new ElementSet())}");
                // The other program: the registered message to every top-level window, the element
                // id as WPARAM, 0 (the host model) as LPARAM.
                uint request = RegisterWindowMessageA("LcRevitExportSwitchBack");
                // The element id is parsed as a signed long and then reinterpreted as ulong, so
                // "-1" arrives as 0xFFFFFFFFFFFFFFFF in WPARAM.
                Console.WriteLine($"SendMessageW: {SendMessageW(new IntPtr(0xFFFF), request, (ulong)long.Parse(args[2]), 0)}");
                // The host's idle step runs before the selection, the shown elements and the
                // foreground window are read back.
                app.Idle();
                Console.WriteLine($"selected: {string.Join(", ", app.ActiveUIDocument.Selection.GetElementIds())}");
                Console.WriteLine($"shown: {string.Join(", ", app.ActiveUIDocument.ShownElements)}");
                Console.WriteLine($"foreground: 0x{GetForegroundWindow().ToInt64():X} (main window 0x{app.MainWindowHandle.ToInt64():X})");
                switchBack.Dispose();
                // Sending the same request after Dispose shows what the broadcast returns once the
                // switch-back object is gone.
                Console.WriteLine($"after Dispose, SendMessageW: {SendMessageW(new IntPtr(0xFFFF), request, (ulong)long.Parse(args[2]), 0)}");
                return 0;
            default:
                return Fail(Usage);
        }
    }

    /// <summary>
    /// With no CharSet given, the string is marshalled as ANSI, which matches the A entry point.
    /// </summary>
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern uint RegisterWindowMessageA(string name);

    /// <summary>
    /// WPARAM and LRESULT are pointer-sized, so the 64-bit ulong and long here match them only in a
    /// 64-bit process.
    /// </summary>
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern long SendMessageW(IntPtr hwnd, uint msg, ulong wParam, long lParam);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr GetForegroundWindow();

    /// <summary>
    /// Writes the message to standard error and returns 2, the code that every failure path in Main
    /// gives.
    /// </summary>
    private static int Fail(string message)
    {
        Console.Error.WriteLine(message);
        return 2;
    }
}
