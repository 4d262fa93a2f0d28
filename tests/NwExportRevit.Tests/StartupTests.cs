/*
 * Checks that OnStartup makes LcPelvotorExporter the active server of the exporter service and
 * binds exactly one host command, ID_EXPORT_PELVOTOR. IsEnabled asks the binding's CanExecute
 * handler without running any export, and it is true for a plain open document.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;
using ValvaBex;
using Xunit;

public class StartupTests
{
    [Fact]
    public void OnStartupRegistersTheExporterAndBindsTheExportCommand()
    {
        UIControlledApplication host = new UIControlledApplication();
        Assert.Equal(Result.Succeeded, new LcRevitExportApplication().OnStartup(host));

        ExternalService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.PelvotorExporterService);
        IExternalServer server = service.GetActiveServer();
        Assert.IsType<LcPelvotorExporter>(server);

        AddInCommandBinding binding = Assert.Single(host.Bindings);
        Assert.Equal("ID_EXPORT_PELVOTOR", binding.RevitCommandId.Name);
        Assert.True(binding.IsEnabled(new UIApplication(new UIDocument(new Document("model")))));
    }
}
