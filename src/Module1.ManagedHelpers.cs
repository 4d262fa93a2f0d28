using global::System;

using global::System.Diagnostics;
using global::System.IO;
using global::System.Reflection;
using global::System.Resources;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Security;
using global::System.Security.Permissions;
using global::System.Security.Policy;
using global::System.Security.Principal;

internal partial class Module1
{
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        IntPtr functionPointer;
        global::System.ModuleHandle module = GetThisModuleHandle();
        // The token value is the pointer argument itself, cast to an int.
        global::System.RuntimeMethodHandle handle = module.ResolveMethodHandle((int)(nint)methodToken);
        functionPointer = handle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// The module of this assembly, whose metadata tokens ResolveFunctionPointer resolves.
    /// </summary>
    internal static global::System.ModuleHandle GetThisModuleHandle() => typeof(Module1).Module.ModuleHandle;

    /// <summary>
    /// A native geometry block is 16 bytes: the geometry wrapper, then the wrapper of the stream
    /// opened on it. Returns the address of that stream wrapper; it opens nothing.
    /// </summary>
    internal static unsafe LcNwcGeometryStream* GeometryStream(NativeGeometry* a)
    {
        return (LcNwcGeometryStream*)((byte*)a + 8);
    }

    /// <summary>
    /// Closes the block's stream on the geometry it was opened from.
    /// </summary>
    internal static unsafe void CloseGeometry(NativeGeometry* a)
    {
        CloseGeometryStream(CastToGeometry(a), GetGeometryStreamHandle(GeometryStream(a)));
    }

    /// <summary>
    /// Copies the whole 64-byte class-name block from source to target as one block of bytes.
    /// </summary>
    internal static unsafe void CopyClassName(ValvaBex.ClassName* target, ValvaBex.ClassName* source)
    {
        Buffer.MemoryCopy(source, target, sizeof(ValvaBex.ClassName), sizeof(ValvaBex.ClassName));
    }

    /// <summary>
    /// The protein asset of the view's rendering environment, made as CreateProteinAssetFromAsset
    /// makes one from an appearance asset; null when the view has no environment.
    /// </summary>
    internal static unsafe LcOglProteinAsset* CreateEnvironmentProteinAsset(Autodesk.Revit.DB.View3D view)
    {
        Autodesk.Revit.DB.Visual.Asset environment = view.EnvironmentAsset;
        if (environment == null)
            return null;
        return CreateProteinAssetFromAsset(environment);
    }

    /// <summary>
    /// SetAttributeClassName with the user name as UTF-16 and the internal name as narrow text.
    /// </summary>
    internal static unsafe void SetAttributeClassName(LcNwcAttribute* a, string user_name, string internal_name)
    {
        IntPtr name = Marshal.StringToHGlobalAnsi(internal_name);
        fixed (char* user = user_name)
            SetAttributeClassName(a, user, (sbyte*)name);
        Marshal.FreeHGlobal(name);
    }

    /// <summary>
    /// AddPropertyToAttribute with the user name as UTF-16 and the internal name as narrow text.
    /// </summary>
    internal static unsafe void AddPropertyToAttribute(LcNwcPropertyAttribute* a, string user_name, string internal_name, LcNwcData__Handle* property)
    {
        IntPtr name = Marshal.StringToHGlobalAnsi(internal_name);
        fixed (char* user = user_name)
            AddPropertyToAttribute(a, user, (sbyte*)name, property);
        Marshal.FreeHGlobal(name);
    }

    /// <summary>
    /// The two strings one after the other; a null one counts as empty.
    /// </summary>
    internal static string StrCat(string first, string second) => string.Concat(first, second);

    /// <summary>
    /// Set once the scene API has been initialised, so it is initialised once and terminated only
    /// when it was started.
    /// </summary>
    internal static bool s_sceneApiInitialised;

    /// <summary>
    /// The shape of ReportExportProgress as the scene API calls it while it writes a file.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool ExportProgressCallback(double progressVal, void* user_data);

    /// <summary>
    /// Asks whether to cancel the export, with Yes and No, in a box owned by the progress window;
    /// true for Yes.
    /// </summary>
    internal static bool ConfirmCancelExport()
    {
        global::System.Windows.Forms.Form owner = null;
        foreach (global::System.Windows.Forms.Form form in global::System.Windows.Forms.Application.OpenForms)
        {
            if (form is ValvaBex.ProgressForm)
                owner = form;
        }
        return global::System.Windows.Forms.MessageBox.Show(owner, "Cancel the export?", owner?.Text ?? "",
            global::System.Windows.Forms.MessageBoxButtons.YesNo,
            global::System.Windows.Forms.MessageBoxIcon.Question) == global::System.Windows.Forms.DialogResult.Yes;
    }

    /// <summary>
    /// The name another program registers to reach switch-back: it sends the registered message
    /// to all top-level windows (HWND_BROADCAST) with the element id as WPARAM and, for an element
    /// of a linked model, the id of the link instance as LPARAM (0 for the host model).
    /// </summary>
    internal const string SwitchBackMessageName = "LcRevitExportSwitchBack";

    internal unsafe delegate long SwitchBackWindowProc(HWND__* hwnd, uint msg, ulong wParam, long lParam);

    internal static unsafe HWND__* s_switchBackWindow;
    internal static uint s_switchBackMessage;
    internal static unsafe ExternalEventHandle* s_switchBackEvent;
    internal static unsafe UIApplicationHandle* s_switchBackApplication;
    internal static SwitchBackWindowProc s_switchBackProc;
    internal static long s_switchBackElement;
    internal static long s_switchBackLink;

    /// <summary>
    /// Makes the hidden window that listens for the switch-back message, with the event that
    /// hands a request to the host and the application it runs in. A second call re-targets the
    /// existing window to the given application.
    /// </summary>
    internal static unsafe void ActivateSwitchBack(global::Autodesk.Revit.UI.UIApplication application)
    {
        if (s_switchBackWindow == null)
        {
            IntPtr name = Marshal.StringToHGlobalAnsi(SwitchBackMessageName);
            IntPtr windowClass = Marshal.StringToHGlobalAnsi("STATIC");
            s_switchBackMessage = RegisterWindowMessageA((sbyte*)name);
            s_switchBackWindow = CreateWindowExA(0, (sbyte*)windowClass, (sbyte*)name, 0, 0, 0, 0, 0, null, null, null, null);
            Marshal.FreeHGlobal(windowClass);
            Marshal.FreeHGlobal(name);
            s_switchBackProc = SwitchBackProc;
            // GWLP_WNDPROC: the window procedure becomes SwitchBackProc.
            SetWindowLongPtrW(s_switchBackWindow, -4, (long)Marshal.GetFunctionPointerForDelegate(s_switchBackProc));
            s_switchBackEvent = AllocExternalEventHandle((ExternalEventHandle*)@new(8UL),
                global::Autodesk.Revit.UI.ExternalEvent.Create(new ValvaBex.LcSwitchBackHandler()));
            s_switchBackApplication = AllocUIApplicationHandle((UIApplicationHandle*)@new(8UL));
        }
        SetUIApplicationHandle(s_switchBackApplication, application);
    }

    /// <summary>
    /// Records a switch-back request and raises the event, so the host runs ShowSwitchBackElement on its API thread;
    /// every other message gets the default handling.
    /// </summary>
    internal static unsafe long SwitchBackProc(HWND__* hwnd, uint msg, ulong wParam, long lParam)
    {
        if (msg != s_switchBackMessage || s_switchBackEvent == null)
            return DefWindowProcW(hwnd, msg, wParam, lParam);
        s_switchBackElement = (long)wParam;
        s_switchBackLink = lParam;
        GetExternalEventFromHandle(s_switchBackEvent).Raise();
        return 1L;
    }

    /// <summary>
    /// Selects and shows the requested element in the active document (for an element of a linked
    /// model, the link instance that holds it) and brings the host's window forward. An id that is
    /// not in the document selects nothing.
    /// </summary>
    internal static unsafe void ShowSwitchBackElement(global::Autodesk.Revit.UI.UIApplication uiApp)
    {
        global::Autodesk.Revit.UI.UIDocument uiDocument = uiApp.ActiveUIDocument;
        global::Autodesk.Revit.DB.Document document = uiDocument.Document;
        global::Autodesk.Revit.DB.ElementId id = new global::Autodesk.Revit.DB.ElementId((int)s_switchBackElement);
        if (s_switchBackLink != 0L)
        {
            global::Autodesk.Revit.DB.RevitLinkInstance link = document.GetElement(
                new global::Autodesk.Revit.DB.ElementId((int)s_switchBackLink)) as global::Autodesk.Revit.DB.RevitLinkInstance;
            if (link == null || link.GetLinkDocument()?.GetElement(id) == null)
                return;
            id = link.Id;
        }
        else if (document.GetElement(id) == null)
        {
            return;
        }
        uiDocument.Selection.SetElementIds(new global::System.Collections.Generic.List<global::Autodesk.Revit.DB.ElementId> { id });
        uiDocument.ShowElements(id);
        SetForegroundWindow((HWND__*)uiApp.MainWindowHandle);
    }

    /// <summary>
    /// Destroys the switch-back window and frees the event and application handles, so a later
    /// message reaches no window.
    /// </summary>
    internal static unsafe void DeactivateSwitchBack()
    {
        if (s_switchBackWindow == null)
            return;
        DestroyWindow(s_switchBackWindow);
        s_switchBackWindow = null;
        FreeExternalEventHandle(s_switchBackEvent);
        delete(s_switchBackEvent, 8UL);
        s_switchBackEvent = null;
        FreeUIApplicationHandle(s_switchBackApplication);
        delete(s_switchBackApplication, 8UL);
        s_switchBackApplication = null;
        s_switchBackProc = null;
    }
}
