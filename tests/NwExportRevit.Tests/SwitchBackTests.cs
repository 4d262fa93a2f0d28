/*
 * Checks switch-back. After LcActivateSwitchBack runs, a registered window message carrying an
 * element id is answered at once. On the host's next idle turn that element is selected and shown,
 * and the main window comes to the front. Activate opens the shared model, gives the host a main
 * window handle and makes it ExternalEvent.Host, so raised events queue there. Disposing the
 * command stops it from answering.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ValvaBex;
using Xunit;

/// <summary>Switch-back: another program's registered message, sent through the user32 stand-in, selects an element in the host.</summary>
public class SwitchBackTests
{
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern uint RegisterWindowMessageA(string name);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern long SendMessageW(IntPtr hwnd, uint msg, ulong wParam, long lParam);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr GetForegroundWindow();

    /// <summary>What the other program does: the registered message to every top-level window, for an element of the host model.</summary>
    private static long Send(int elementId) =>
        SendMessageW(new IntPtr(0xFFFF), RegisterWindowMessageA("LcRevitExportSwitchBack"), (ulong)elementId, 0);

    private static UIApplication Activate(LcActivateSwitchBack command)
    {
        UIApplication app = ExportTests.Open(ExportTests.Write(ExportTests.Model));
        app.MainWindowHandle = new IntPtr(0x10000);
        // Without a Host, Raise queues nothing, so the selection would never arrive.
        ExternalEvent.Host = app;
        string message = "";
        Assert.Equal(Result.Succeeded, command.Execute(new ExternalCommandData { Application = app }, ref message, new ElementSet()));
        return app;
    }

    [Fact]
    public void MessageSelectsAndShowsTheElementUntilDisposed()
    {
        LcActivateSwitchBack command = new LcActivateSwitchBack();
        UIApplication app = Activate(command);
        // The message is answered with 1, but nothing is selected until Idle runs the queued
        // handler.
        Assert.Equal(1, Send(22));
        Assert.Empty(app.ActiveUIDocument.Selection.GetElementIds());
        app.Idle();
        Assert.Equal(new[] { new ElementId(22) }, app.ActiveUIDocument.Selection.GetElementIds());
        Assert.Equal(new[] { new ElementId(22) }, app.ActiveUIDocument.ShownElements);
        Assert.Equal(app.MainWindowHandle, GetForegroundWindow());

        command.Dispose();
        // The selection is cleared first, so an empty selection after Idle shows the message was
        // not acted on.
        app.ActiveUIDocument.Selection.SetElementIds(new ElementId[0]);
        Assert.Equal(0, Send(10));
        app.Idle();
        Assert.Empty(app.ActiveUIDocument.Selection.GetElementIds());
    }

    [Fact]
    public void UnknownIdSelectsNothing()
    {
        using (LcActivateSwitchBack command = new LcActivateSwitchBack())
        {
            UIApplication app = Activate(command);
            // An id missing from the model is still answered with 1 but selects and shows nothing.
            Assert.Equal(1, Send(999));
            app.Idle();
            Assert.Empty(app.ActiveUIDocument.Selection.GetElementIds());
            Assert.Empty(app.ActiveUIDocument.ShownElements);
        }
    }
}
