using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;

/// <summary>
/// The host's part and no more: opens a model, starts the add-in as the host does, then makes the
/// calls one command names and prints what each returned.
/// </summary>
public static class Host
{
    private const string Usage = "usage: Host startup <model> | Host batch <model> <out.nwc>";

    public static int Main(string[] args)
    {
        if (args.Length < 2 || (args[0] == "batch" && args.Length != 3) || (args[0] == "startup" && args.Length != 2))
            return Fail(Usage);
        Document doc;
        try { doc = ModelFile.Open(args[1]); }
        catch (Exception e) when (e is FormatException || e is System.IO.IOException) { return Fail(e.Message); }

        UIApplication app = new UIApplication(new UIDocument(doc));
        ExternalEvent.Host = app;
        UIControlledApplication controlled = new UIControlledApplication();
        ValvaBex.LcRevitExportApplication addin = new ValvaBex.LcRevitExportApplication();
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
            default:
                return Fail(Usage);
        }
    }

    private static int Fail(string message)
    {
        Console.Error.WriteLine(message);
        return 2;
    }
}
