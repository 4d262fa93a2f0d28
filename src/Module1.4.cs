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
        global::System.ModuleHandle module = elt();
        // The token value is the pointer argument itself, cast to an int.
        global::System.RuntimeMethodHandle handle = module.ResolveMethodHandle((int)(nint)methodToken);
        functionPointer = handle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
