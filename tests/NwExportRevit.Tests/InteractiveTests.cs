/*
 * Drives the add-in along the paths a user takes: the export command and its save dialog, the host
 * command bound at startup, the exporter service with its view scope, a cancel part way through,
 * and the progress window's confirmation. Answer starts a background thread that polls the open
 * forms and acts on the dialog once it shows. The modal dialog holds the test thread until it is
 * closed. SaveAs types a path into the Save As dialog and clicks Save, and it must be started
 * before the call that opens the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;
using ValvaBex;
using Xunit;

/// <summary>The interactive exports, the exporter service and cancelling, with dialogs answered under Xvfb.</summary>
public class InteractiveTests
{
    /// <summary>Waits on another thread for a window that matches, then acts on it on the window's own thread.</summary>
    private static Thread Answer(Func<Form, bool> match, Action<Form> act)
    {
        Thread thread = new Thread(() =>
        {
            // Polls 400 times, 50 ms apart, so it gives up after about 20 seconds without acting.
            for (int i = 0; i < 400; i++)
            {
                Form form = null;
                // OpenForms can change while this thread enumerates it. The
                // InvalidOperationException is swallowed and the next poll tries again.
                try { form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f)); }
                catch (InvalidOperationException) { }
                if (form != null)
                {
                    // BeginInvoke runs act on the thread that owns the form, as Windows Forms
                    // requires for touching its controls.
                    form.BeginInvoke(act, form);
                    return;
                }
                Thread.Sleep(50);
            }
        }) { IsBackground = true };
        thread.Start();
        return thread;
    }

    /// <summary>
    /// Walks every control under the given one, depth first, so buttons inside panels are found.
    /// </summary>
    private static IEnumerable<Control> All(Control control) =>
        control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    private static void Click(Form form, string text) => All(form).OfType<Button>().First(b => b.Text == text).PerformClick();

    private static void SaveAs(string path) => Answer(f => f.Text == "Save As", dialog =>
    {
        // Sets the path on the file name box and passes over the file-type box, whose text starts
        // with Scene files.
        All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.StartsWith("Scene files")).Text = path;
        Click(dialog, "Save");
    });

    [Fact]
    public void TheCommandAsksForTheFileAndExportsThere()
    {
        UIApplication app = ExportTests.Open(ExportTests.Write(ExportTests.Model));
        string output = Path.Combine(Path.GetDirectoryName(app.ActiveUIDocument.Document.PathName), "asked.nwc");
        // SaveAs starts waiting before Execute, because Execute opens the dialog and does not
        // return until it is answered.
        SaveAs(output);
        string message = "";
        Assert.Equal(Result.Succeeded, new LcRevitExportCommand().Execute(new ExternalCommandData { Application = app }, ref message, new ElementSet()));
        Assert.Contains("group name=\"Generic\"", File.ReadAllText(output));

        // Cancelling the dialog gives Result.Cancelled instead of an export.
        Answer(f => f.Text == "Save As", dialog => Click(dialog, "Cancel"));
        Assert.Equal(Result.Cancelled, new LcRevitExportCommand().Execute(new ExternalCommandData { Application = app }, ref message, new ElementSet()));
    }

    [Fact]
    public void TheBoundHostCommandRunsTheInteractiveExport()
    {
        UIApplication app = ExportTests.Open(ExportTests.Write(ExportTests.Model));
        UIControlledApplication host = new UIControlledApplication();
        new LcRevitExportApplication().OnStartup(host);
        string output = Path.Combine(Path.GetDirectoryName(app.ActiveUIDocument.Document.PathName), "bound.nwc");
        SaveAs(output);
        // OnStartup adds exactly one binding. Invoke asks CanExecute, then raises Executed, which
        // opens the same save dialog.
        Assert.True(host.Bindings.Single().Invoke(app));
        Assert.Contains("group name=\"Brick\"", File.ReadAllText(output));
    }

    [Fact]
    public void TheServiceValidatesTheViewAndExportsWhatItShows()
    {
        // View 51 shows only the two walls, 10 and 11.
        string model = ExportTests.Write(ExportTests.Model + "view3d id=51 name=Walls shows=10,11\n");
        Document document = ModelFile.Open(model);
        string folder = Path.GetDirectoryName(model);
        new LcRevitExportApplication().OnStartup(new UIControlledApplication());
        ExternalService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.PelvotorExporterService);
        string exceptionMessage = null;

        // A view id that names no element fails and writes no file, and a View scope with no
        // ViewId fails as well.
        PelvotorExportOptions unknown = new PelvotorExportOptions { ExportScope = PelvotorExportScope.View, ViewId = new ElementId(99) };
        Assert.False(service.Export(document, folder, "unknown.nwc", unknown, ref exceptionMessage));
        Assert.False(File.Exists(Path.Combine(folder, "unknown.nwc")));
        Assert.False(service.Export(document, folder, "none.nwc", new PelvotorExportOptions { ExportScope = PelvotorExportScope.View }, ref exceptionMessage));

        PelvotorExportOptions walls = new PelvotorExportOptions { ExportScope = PelvotorExportScope.View, ViewId = new ElementId(51) };
        Assert.True(service.Export(document, folder, "walls.nwc", walls, ref exceptionMessage));
        string scene = File.ReadAllText(Path.Combine(folder, "walls.nwc"));
        Assert.Contains("group name=\"Brick\"", scene);
        Assert.DoesNotContain("group name=\"Small\"", scene);

        // Default options export the whole model, desks included.
        Assert.True(service.Export(document, folder, "model.nwc", new PelvotorExportOptions(), ref exceptionMessage));
        Assert.Contains("group name=\"Small\"", File.ReadAllText(Path.Combine(folder, "model.nwc")));
    }

    /// <summary>A wall that, when the export reads its name, stops the export as a user's cancel does.</summary>
    private class StoppingWall : Wall
    {
        public override string Name
        {
            get
            {
                // ExporterStates and GetProgress are found by name in the add-in's assembly, so
                // renaming either breaks this test.
                MethodInfo getProgress = typeof(LcRevitUIExport).Assembly.GetType("ValvaBex.ExporterStates").GetMethod("GetProgress");
                ((RevitProgress)getProgress.Invoke(null, null)).SetKeepGoing(false);
                return "stopping";
            }
        }
    }

    [Fact]
    public void ACancelPartWayLeavesNoFile()
    {
        UIApplication app = ExportTests.Open(ExportTests.Write(ExportTests.Model));
        Document document = app.ActiveUIDocument.Document;
        // Wall 12 reuses wall 11's geometry, so the export reaches it and reads its Name.
        document.Add(new StoppingWall { Id = new ElementId(12), Geometry = document.GetElement(new ElementId(11)).Geometry });
        // The cancel leaves no out.nwc behind, and the result is Cancelled.
        Assert.Null(ExportTests.Export(app, new ElementSet(), out Result result, out string message));
        Assert.Equal(Result.Cancelled, result);
    }

    [Fact]
    public void TheProgressWindowKeepsGoingAsTheConfirmationAnswers()
    {
        RevitExportProgress progress = new RevitExportProgress("file.nwc", true);
        // m_cancelbutton is read by reflection, so renaming the field breaks the test.
        Button cancel = (Button)typeof(RevitExportProgress).GetField("m_cancelbutton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(progress);
        foreach (string answer in new[] { "No", "Yes" })
        {
            // Each pass answers the confirmation box: No keeps the export going, and Yes stops it.
            Answer(f => f.GetType().Name.Contains("MessageBox"), box => Click(box, answer));
            // The click runs through Invoke on the button's own thread while the answering thread
            // waits for the box.
            cancel.Invoke(new Action(cancel.PerformClick));
            Assert.Equal(answer == "No", progress.GetKeepGoing());
        }
        progress.Dispose();
    }
}
