/*
 * Gathers the managed declarations through which code calls native libraries: user32, KERNEL32 and
 * COMDLG32, the C and C++ runtimes, the nwcapi scene library, and AdpCore and AdpAssets. Only
 * @new, AllocateAligned and delete have bodies, and they allocate and release through
 * Marshal.AllocHGlobal and Marshal.FreeHGlobal. Static fields pinned with FixedAddressValueType
 * hold counters, progress records, a flag and a function-pointer table, so unmanaged code can keep
 * pointers to them. Opaque handle types tie the nwcapi calls together: a scene from
 * LiNwcSceneCreate receives nodes, attributes, views, lights, grids and transforms, and geometry
 * flows through a stream opened on a geometry handle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Each static field marked FixedAddressValueType keeps one address for the life of the app
	/// domain, so a pointer handed to unmanaged code stays valid across garbage collections. This
	/// int starts at zero. Because it is a plain int, incrementing it past int.MaxValue wraps to
	/// int.MinValue under C#'s default unchecked arithmetic.
	/// </summary>
	[FixedAddressValueType]
	internal static int ComparisonCount;

	/// <summary>
	/// First of four Lifecycle.Progress values, First through Fourth, stored at fixed addresses. A
	/// native pointer taken to any of them reads and writes the live field, not a copy of it.
	/// </summary>
	[FixedAddressValueType]
	internal static Lifecycle.Progress ProgressFirst;

	[FixedAddressValueType]
	internal static Lifecycle.Progress ProgressSecond;

	/// <summary>
	/// A second fixed-address int, declared beside ComparisonCount. Nothing in its type ties the
	/// two together, so any rule that the count stay under this limit rests with the code that
	/// reads both.
	/// </summary>
	[FixedAddressValueType]
	internal static int ComparisonLimit;

	/// <summary>
	/// Starts false, the default for a static bool, until some caller sets it. Its fixed address
	/// lets unmanaged code test the same flag that the managed side sets.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsInitialised;

	[FixedAddressValueType]
	internal static Lifecycle.Progress ProgressThird;

	[FixedAddressValueType]
	internal static Lifecycle.Progress ProgressFourth;

	/// <summary>
	/// Marks the end of a table of parameterless unmanaged function pointers. With the
	/// delegate*&lt;void&gt;* type, each slot points to a function that takes and returns nothing,
	/// and C# can call it directly without a delegate or marshalling. The field starts null.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Untyped native pointer at a fixed address, null until assigned. The void* type carries no
	/// size or ownership, so any reader must already know what was stored there.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* ExitContext;

	/// <summary>
	/// Fixed-address int that is zero until assigned. Unmanaged code given its address sees every
	/// later write to it.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitFlags;

	/// <summary>
	/// Unsigned 64-bit size kept beside the begin and end pointers of the same table. As a ulong it
	/// cannot be negative; decrementing it below zero in unchecked code wraps to ulong.MaxValue.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the function-pointer table whose end is held by __onexitend_app_domain. Both
	/// pointers start null, so code that walks the table must have both set before it dereferences
	/// either one.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Reverses EncodePointer: given a value that EncodePointer returned in this process, it gives
	/// back the original pointer. The ReliabilityContract declares that the call does not corrupt
	/// state and succeeds, so it may run inside a constrained execution region. It has no
	/// SetLastError and keeps the platform default calling convention, unlike the user32 imports
	/// further down.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Scrambles a pointer with a secret held for the current process, so a stored value is
	/// meaningless until it is passed back through DecodePointer in the same process. Encoding null
	/// still decodes to null. Both imports name their entry point explicitly.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Applies default handling to window messages that a window procedure does not process itself.
	/// WPARAM and LPARAM appear as ulong and long, their 64-bit widths, so this signature assumes a
	/// 64-bit process. What the long result means depends on the message. Every user32 import here
	/// sets SetLastError, so the runtime saves the thread's last Win32 error right after the call,
	/// and Marshal.GetLastWin32Error can read it.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe long DefWindowProcW(HWND__* p0, uint p1, ulong p2, long p3);

	/// <summary>
	/// Takes 8-bit text as sbyte* and writes into the LcUString that p0 points to. Raw pointers
	/// cross the boundary unmarshalled, so text that starts as a managed string must be pinned with
	/// fixed, or copied to native memory, before the call. That holds for every char* and sbyte*
	/// parameter in this class.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignString(LcUString* p0, sbyte* p1);

	/// <summary>
	/// One of four single-string handlers. HandleAnsiMessage and HandleAnsiNotice take 8-bit text
	/// as sbyte*, while HandleWideMessage and HandleWideNotice take 16-bit text as char*. Pick the
	/// one that matches the buffer's width, because nothing converts between the two widths at this
	/// boundary.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void HandleAnsiMessage(sbyte* p0);

	/// <summary>
	/// Universal CRT routine that reports an invalid parameter and ends the process. It never
	/// returns, so no code after a call to it runs.
	/// </summary>
	[DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// C fread: reads up to p2 items of p1 bytes each from the stream into p0 and returns how many
	/// whole items it read. A result below p2 means end of file or an error. For example, p1 = 4
	/// and p2 = 10 with only 22 bytes left returns 5.
	/// </summary>
	[DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);

	/// <summary>
	/// Destroys the window and its child windows. It returns nonzero on success and zero on
	/// failure, and the failure reason can be read afterwards because SetLastError is true. Only
	/// the thread that created a window can destroy it this way.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int DestroyWindow(HWND__* p0);

	/// <summary>
	/// Receives a pointer to camera storage and returns a pointer of the same type.
	/// ConstructSemaphore, ConstructCondition, ConstructSchemaField and ConstructGuid share this
	/// in-place shape, and ConstructTempFile adds a char* argument to it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNvCamera* ConstructCamera(LcNvCamera* p0);

	/// <summary>
	/// Replaces the window attribute chosen by index p1 with p2 and returns the previous value. A
	/// zero return means failure only when the last error is also nonzero, because zero may simply
	/// have been the previous value. SetLastError = true lets managed code make that check.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe long SetWindowLongPtrW(HWND__* p0, int p1, long p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyPointerVector(LcUVoidPtrVector* p0);

	/// <summary>
	/// Takes the vector and two void** pointers that bound a run of pointer slots. The slots are
	/// read in place, so the memory holding them must stay valid and unmoved for the whole call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void InsertPointerRange(LcUVoidPtrVector* p0, void** p1, void** p2);

	/// <summary>
	/// InitialiseStringBuffer, AssignStringBuffer, AppendStringBuffer and DestroyStringBuffer all
	/// take an LcUStringBuffer* first and return nothing. The wide set further down has Initialise,
	/// two Assign overloads and Destroy, plus ConvertToWideStringBuffer for 8-bit input.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void InitialiseStringBuffer(LcUStringBuffer* p0);

	/// <summary>
	/// The two AssignStringBuffer overloads differ only by the trailing int, so C# chooses between
	/// them by argument count. Passing the int selects this three-argument form; passing the text
	/// alone selects the next one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignStringBuffer(LcUStringBuffer* p0, sbyte* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignStringBuffer(LcUStringBuffer* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AppendStringBuffer(LcUStringBuffer* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStringBuffer(LcUStringBuffer* p0);

	/// <summary>
	/// Raises a C++ exception. p0 is the thrown object and p1 is its throw information, which
	/// describes the object's type and how to copy and destroy it. Control does not come back to
	/// the caller normally; the stack unwinds to a matching handler.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcUBaseWeakReference* CopyWeakReference(LcUBaseWeakReference* p0, LcUBaseWeakReference* p1);

	/// <summary>
	/// Returns a message number tied to the given 8-bit string for the whole session. Any window
	/// that registers the same text gets the same number, which lets separate components agree on a
	/// private message. Zero means failure.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe uint RegisterWindowMessageA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyTransform(LcLTransform3f* p0, LcLTransform3f* p1);

	/// <summary>
	/// Enum parameters such as LcUSysError.Severity cross the boundary as their underlying integer,
	/// so the native side sees the numeric value, not the enum name. The remaining arguments are a
	/// component pointer, an int, an untyped pointer and wide text.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PostSystemError(LcUSysError.Severity p0, LcUComponent* p1, int p2, void* p3, char* p4);

	/// <summary>
	/// Does the same for 16-bit text that AssignStringBuffer does for 8-bit text. This overload
	/// takes an extra int, and the one after it takes the char* alone.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignWideString(LcUWideString* p0, char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignWideString(LcUWideString* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void HandleWideNotice(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcUSysSemaphore* ConstructSemaphore(LcUSysSemaphore* p0);

	/// <summary>
	/// Returns an untyped pointer read through the iterator. The caller must cast it back to
	/// whatever type was stored, because nothing in the signature checks that type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GetDictionaryValue(LcUVoidPtrDictIt* p0);

	/// <summary>
	/// Returns a char* into native memory. new string(ptr) copies it into a managed string, reading
	/// up to the first null character.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetResourceDirectory(LcUResource.SearchDir p0);

	/// <summary>
	/// Overloaded further down with an LcLRotation3f* source in place of Matrix3fData*. C# chooses
	/// between the two by the pointer type of the second argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyMatrix3fData(LcLMatrix3f* p0, Matrix3fData* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetMatrix3fIdentity(LcLMatrix3f* p0);

	/// <summary>
	/// Releases the reference held by the std::exception_ptr stored at p0. It pairs with
	/// __ExceptionPtrCopy, which makes one exception_ptr share another's exception. Both treat
	/// their arguments as opaque storage.
	/// </summary>
	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

	/// <summary>
	/// Sized release: the size is not used, the block is freed by its address. Unlike new,
	/// delete is not a C# keyword, so this name needs no @ prefix.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe void delete(void* p0, ulong p1)
	{
		// FreeHGlobal releases blocks that came from Marshal.AllocHGlobal, which is where @new and
		// AllocateAligned get theirs. Handed a zero pointer it does nothing, so delete(null, n)
		// returns quietly whatever n is.
		Marshal.FreeHGlobal((nint)p0);
	}

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyMatrix4fData(LcLMatrix4f* p0, Matrix4fData* p1);

	/// <summary>
	/// Copies the message data of one std::exception from p0 into p1. When the source owns its
	/// text, the destination gets its own duplicate, which __std_exception_destroy must later free.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	/// <summary>
	/// Returns a C stream pointer (_iobuf*). That is the type fread reads from and CloseSystemFile
	/// takes, so by type a file opened here is read with fread and released through
	/// CloseSystemFile. The enum arguments cross as integers, and the two trailing uints pass
	/// through unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe _iobuf* OpenSystemFile(char* p0, LcUSysFile.AccessMode p1, LcUSysFile.CreationMode p2, LcUSysFile.TranslationMode p3, LcUSysFile.ShareMode p4, uint p5, uint p6);

	/// <summary>
	/// The return is marshalled as a one-byte bool (U1), the C++ bool layout. Without that hint the
	/// runtime would read a four-byte Win32 BOOL and could see garbage in the upper bytes. Every
	/// bool parameter and return in this class carries the same U1 marking.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool CloseSystemFile(_iobuf* p0);

	/// <summary>
	/// Writes its result into the LcUWideStringBuffer given as p2 instead of returning it. The
	/// caller must have initialised that buffer before the call and must destroy it afterwards with
	/// the wide-buffer calls.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CombinePath(char* p0, char* p1, LcUWideStringBuffer* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	/// <summary>
	/// Creates a window from 8-bit class and title strings. p4 to p7 are x, y, width and height, p8
	/// is the parent or owner, p9 is a menu or child id, p10 is the module instance, and p11 is a
	/// creation parameter that is passed through to the new window. It returns null on failure.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeAligned(void* p0, ulong p1, LcUMemory.Alignment p2);

	/// <summary>
	/// Both WriteErrorStream overloads return the stream pointer they were given, so writes can be
	/// nested: WriteErrorStream(WriteErrorStream(s, a), b). This overload takes 8-bit text and the
	/// next one takes 16-bit text.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcUErrorPostStream* WriteErrorStream(LcUErrorPostStream* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcUErrorPostStream* WriteErrorStream(LcUErrorPostStream* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void InitialiseWideStringBuffer(LcUWideStringBuffer* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignWideStringBuffer(LcUWideStringBuffer* p0, char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignWideStringBuffer(LcUWideStringBuffer* p0, char* p1);

	/// <summary>
	/// Takes 8-bit text and a wide buffer and returns a one-byte bool. It is the only call in the
	/// Initialise, Assign, Convert and Destroy wide-buffer set that reports an outcome.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ConvertToWideStringBuffer(LcUWideStringBuffer* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyWideStringBuffer(LcUWideStringBuffer* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyFrustum(LcLFrustum3f* p0, LcLFrustum3f* p1);

	/// <summary>
	/// Makes the exception_ptr at p0 refer to the same exception as the one at p1. Both are opaque
	/// storage passed as void*, so the caller supplies memory of the right size for each.
	/// </summary>
	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// The @ prefix is needed because new is a C# keyword.
	/// Release memory obtained here with delete, passing the size that was requested.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe void* @new(ulong p0)
	{
		// A request for zero bytes is raised to one, so every call gets its own non-null block
		// that delete can later free. For example, @new(0) asks AllocHGlobal for 1 byte and
		// @new(24) asks for 24. If allocation fails, AllocHGlobal throws OutOfMemoryException
		// instead of returning null.
		return (void*)Marshal.AllocHGlobal((nint)(p0 == 0 ? 1 : p0));
	}

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* CopyWideChars(char* p0, ulong p1, char* p2, ulong p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong GetWideLength(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcUSysCondition* ConstructCondition(LcUSysCondition* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeMemory(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyBlockStore(LcUStreamBlockStore* p0, LcUStreamBlockStore* p1);

	/// <summary>
	/// Frees the message text only when the data marks it as owned, then leaves the data holding no
	/// text. After a copy made with __std_exception_copy, calling this on both source and
	/// destination frees each owned string once.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

	/// <summary>
	/// Copies p2 bytes from p1 to p0 and returns p0. Unlike memcpy it gives the right result when
	/// the two ranges overlap, for example when 8 bytes of a buffer are shifted 4 bytes forward
	/// within the same buffer.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ThrowLengthError(sbyte* p0);

	/// <summary>
	/// DllImport("nwcapi") gives no file extension, so on Windows the runtime also tries
	/// nwcapi.dll. With no EntryPoint it looks the function up by the method's own name.
	/// LiNwcAttributeCreateRef is the only declaration here that returns an
	/// LcNwcAttribute__Handle*; the typed creators (property, Nat64, URL, XRef) return their own
	/// handle types.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcAttributeDestroy(LcNwcAttribute__Handle* p0);

	/// <summary>
	/// LineStripVertex, LineVertex, TriangleVertex, Normal and IndexedVertex each take the stream
	/// handle plus three doubles. The colour call takes four doubles instead.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGeometryStreamLineStripVertex(LcNwcGeomStream__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void HandleAnsiNotice(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void HandleWideMessage(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void SetErrorCode(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGeometryStreamLineVertex(LcNwcGeomStream__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGeometryStreamColor(LcNwcGeomStream__Handle* p0, double p1, double p2, double p3, double p4);

	/// <summary>
	/// Takes only the stream handle. Its counterpart LiNwcGeometryStreamBegin adds a uint argument.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGeometryStreamEnd(LcNwcGeomStream__Handle* p0);

	/// <summary>
	/// Takes an int index, the same type that LiNwcGeometryStreamIndexedVertex returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGeometryStreamTriangleIndex(LcNwcGeomStream__Handle* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGeometryStreamNormal(LcNwcGeomStream__Handle* p0, double p1, double p2, double p3);

	/// <summary>
	/// The only stream call here that returns a value, an int. That is the type
	/// LiNwcGeometryStreamTriangleIndex accepts.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int LiNwcGeometryStreamIndexedVertex(LcNwcGeomStream__Handle* p0, double p1, double p2, double p3);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGeometryStreamBegin(LcNwcGeomStream__Handle* p0, uint p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneAddAutodeskEnvironment(LcNwcScene__Handle* p0, LcNwcAutodeskAsset__Handle* p1);

	/// <summary>
	/// Closes what __CxxRegisterExceptionObject opened, using the same buffer plus an int. The pair
	/// brackets the span during which a caught C++ exception counts as the current one.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// Returns how many bytes the buffer passed to __CxxRegisterExceptionObject and
	/// __CxxUnregisterExceptionObject must hold. This lets that storage be sized at run time
	/// instead of fixed in the declaration.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// Given exception information, returns nonzero when the exception is a rethrow of the one
	/// already being handled.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Records the exception described by p0 as the current C++ exception, using p1 as working
	/// storage sized by __CxxQueryExceptionSize.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Decides whether a C++ exception matches a catch clause's type. A nonzero result means the
	/// clause takes the exception.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Takes a node handle and returns nothing. Any node handle obtained from LiNwcNodeCreateRef is
	/// released through this call.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcNodeDestroy(LcNwcNode__Handle* p0);

	/// <summary>
	/// The only declaration here that returns an LcNwcNode__Handle*, and it takes one as input.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcNode__Handle* LiNwcNodeCreateRef(LcNwcNode__Handle* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ThrowOutOfRange(sbyte* p0);

	/// <summary>
	/// Returns the handle that LiNwcPropertyAttributeAddProperty fills and
	/// LiNwcPropertyAttributeSize reports an int for. LiNwcNodeAddAttribute and
	/// LiNwcSceneAddAttribute take the general attribute handle type, so this handle must be cast
	/// to that type when it is attached.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPropertyAttribute__Handle* LiNwcPropertyAttributeCreate();

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGroup__Handle* LiNwcGroupCreate();

	/// <summary>
	/// Takes a guid handle. LiNwcGuidCreateFromGuidString and LiNwcGuidCreateCopy are the two
	/// declarations here that return one, and LiNwcGuidDestroy releases it.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcNodeSetGuid(LcNwcNode__Handle* p0, LcNwcGuid__Handle* p1);

	/// <summary>
	/// Takes a wide name only, unlike LiNwcNodeSetClassName, which also takes an 8-bit string.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcNodeSetName(LcNwcNode__Handle* p0, char* p1);

	/// <summary>
	/// LiNwcNat64AttributeCreate returns the handle that this setter and
	/// LiNwcNat64AttributeSetValue take. SetValue takes a full unsigned 64-bit value, so no value
	/// up to ulong.MaxValue is truncated at the boundary.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcNat64AttributeSetStableId(LcNwcNat64Attribute__Handle* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcNat64AttributeSetValue(LcNwcNat64Attribute__Handle* p0, ulong p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcNat64Attribute__Handle* LiNwcNat64AttributeCreate();

	/// <summary>
	/// Takes a wide char* and a narrow sbyte* string together. The same wide-plus-narrow pair
	/// appears in LiNwcAttributeSetClassName, LiNwcPropertyAttributeAddProperty, LiNwcDataSetName
	/// and LiNwcDataSetNameEnum, so each call needs both buffers pinned or native.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcNodeSetClassName(LcNwcNode__Handle* p0, char* p1, sbyte* p2);

	/// <summary>
	/// One of four one-byte bool setters on a group: Insert, Composite, Layer and Collection. The
	/// group handle itself comes from LiNwcGroupCreate.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGroupSetInsert(LcNwcGroup__Handle* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGroupSetComposite(LcNwcGroup__Handle* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Returns the child count as an int, read straight from the native group.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int LiNwcGroupGetNumChildren(LcNwcGroup__Handle* p0);

	/// <summary>
	/// Takes the group as LcNwcGroup__Handle* and the child as LcNwcNode__Handle*. These are
	/// distinct C# pointer types, so adding a group as a child requires an explicit pointer cast.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGroupAddNode(LcNwcGroup__Handle* p0, LcNwcNode__Handle* p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGeometryStreamTriangleVertex(LcNwcGeomStream__Handle* p0, double p1, double p2, double p3);

	/// <summary>
	/// LiNwcMaterialCreate is the only source of LcNwcMaterial__Handle* here. The material setters
	/// take colours as three doubles (diffuse, ambient, emissive) and transparency and shininess as
	/// one double each.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcMaterialSetDiffuseColor(LcNwcMaterial__Handle* p0, double p1, double p2, double p3);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcMaterialSetTransparency(LcNwcMaterial__Handle* p0, double p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcMaterial__Handle* LiNwcMaterialCreate();

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcAttribute__Handle* LiNwcAttributeCreateRef(LcNwcAttribute__Handle* p0);

	/// <summary>
	/// Takes a wide string, an 8-bit string and an int. LiNwcDataGetNameEnum reads back through a
	/// char** and an int* when given an 8-bit string.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetNameEnum(LcNwcData__Handle* p0, char* p1, sbyte* p2, int p3);

	/// <summary>
	/// Sends a null-terminated wide string to an attached debugger. With no debugger attached the
	/// call has no visible effect and the caller carries on.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void OutputDebugStringW(char* p0);

	/// <summary>
	/// Pairs a wide and an 8-bit string with a data handle. LiNwcDataCreate and LiNwcDataCreateCopy
	/// are the only declarations here that return a data handle.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcPropertyAttributeAddProperty(LcNwcPropertyAttribute__Handle* p0, char* p1, sbyte* p2, LcNwcData__Handle* p3);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetWideString(LcNwcData__Handle* p0, char* p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetBoolean(LcNwcData__Handle* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetInt32(LcNwcData__Handle* p0, int p1);

	/// <summary>
	/// SetFloat, SetLinearFloat, SetAreaFloat, SetVolumeFloat and SetAngularFloat all take one
	/// double. Only the method chosen tells them apart, so the compiler does not catch a value sent
	/// through the wrong one.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetFloat(LcNwcData__Handle* p0, double p1);

	/// <summary>
	/// One of two sources of LcNwcData__Handle* here; the other is LiNwcDataCreateCopy.
	/// LiNwcDataDestroy releases these handles, and LiNwcApiGetParameter fills a handle it is
	/// given.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcData__Handle* LiNwcDataCreate();

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcAttributeSetClassName(LcNwcAttribute__Handle* p0, char* p1, sbyte* p2);

	/// <summary>
	/// LiNwcApiFindName takes an 8-bit string and returns a wide one. LiNwcApiGetName takes an
	/// extra char* alongside it. Both results are native pointers.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* LiNwcApiFindName(sbyte* p0);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGuidDestroy(LcNwcGuid__Handle* p0);

	/// <summary>
	/// Takes a wide string and returns the guid handle that LiNwcNodeSetGuid expects.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGuid__Handle* LiNwcGuidCreateFromGuidString(char* p0);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGuid__Handle* LiNwcGuidCreateCopy(LcNwcGuid__Handle* p0);

	/// <summary>
	/// Takes a pointer to doubles and a one-byte bool. The array is read through the pointer, so
	/// the callee fixes how many doubles are read and nothing in C# checks the length.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcTransform__Handle* LiNwcTransformCreateAffine(double* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Takes the general attribute handle. Property, Nat64, URL and XRef attribute handles are
	/// separate pointer types and must be cast before they are passed here.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcNodeAddAttribute(LcNwcNode__Handle* p0, LcNwcAttribute__Handle* p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int LiNwcPropertyAttributeSize(LcNwcPropertyAttribute__Handle* p0);

	/// <summary>
	/// Releases a data handle from LiNwcDataCreate or LiNwcDataCreateCopy.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataDestroy(LcNwcData__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcData__Handle* LiNwcDataCreateCopy(LcNwcData__Handle* p0);

	/// <summary>
	/// Folder and selection sets come from LiNwcFolderSetCreate and LiNwcSelectionSetCreate, each
	/// with its own handle type. The add and name calls take LcNwcSavedSet__Handle*, so each set is
	/// cast to that type when it is added or named.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcFolderSetAddSavedSet(LcNwcFolderSet__Handle* p0, LcNwcSavedSet__Handle* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcSelectionSet__Handle* LiNwcSelectionSetCreate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneAddSavedSet(LcNwcScene__Handle* p0, LcNwcSavedSet__Handle* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSavedSetSetName(LcNwcSavedSet__Handle* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcFolderSet__Handle* LiNwcFolderSetCreate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSelectionSetAddNode(LcNwcSelectionSet__Handle* p0, LcNwcNode__Handle* p1);

	/// <summary>
	/// Returns a native char*. new string(ptr) copies it up to the first null character, and a null
	/// pointer gives an empty string, not an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* LiNwcDataGetWideString(LcNwcData__Handle* p0);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSavedSetDestroy(LcNwcSavedSet__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGroupSetLayer(LcNwcGroup__Handle* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Adds a node handle to the scene. Groups reach it as LcNwcNode__Handle* only through a
	/// pointer cast.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneAddNode(LcNwcScene__Handle* p0, LcNwcNode__Handle* p1);

	/// <summary>
	/// Takes a node handle and a one-byte bool.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcNodeSetHidden(LcNwcNode__Handle* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGroupSetCollection(LcNwcGroup__Handle* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// LiNwcGridSystemCreate makes a grid system from a wide name and three double pointers. Lines
	/// and levels are created separately and attached with LiNwcGridSystemAddGridLine and
	/// LiNwcGridSystemAddGridLevel, and the system is added to a scene with
	/// LiNwcSceneAddGridSystem.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneAddGridSystem(LcNwcScene__Handle* p0, LcNwcGridSystem__Handle* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGridSystemAddGridLine(LcNwcGridSystem__Handle* p0, LcNwcGridLine__Handle* p1);

	/// <summary>
	/// A linear segment takes two double pointers and an arc segment takes three. Each pointer is
	/// read in place, so its array must stay pinned for the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGridLineAddLinearSegment(LcNwcGridLine__Handle* p0, double* p1, double* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGridLineAddArcSegment(LcNwcGridLine__Handle* p0, double* p1, double* p2, double* p3);

	/// <summary>
	/// Takes two plain doubles, unlike the segment calls, which pass their values through pointers.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGridLineSetVerticalExtents(LcNwcGridLine__Handle* p0, double p1, double p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGridLineDestroy(LcNwcGridLine__Handle* p0);

	/// <summary>
	/// Creates a grid line from a wide name. LiNwcGridLineDestroy releases it, and
	/// LiNwcGridLineCreateRef also returns this handle type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGridLine__Handle* LiNwcGridLineCreate(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGridSystemAddGridLevel(LcNwcGridSystem__Handle* p0, LcNwcGridLevel__Handle* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGridLevelDestroy(LcNwcGridLevel__Handle* p0);

	/// <summary>
	/// Creates a grid level from a wide name and one double.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGridLevel__Handle* LiNwcGridLevelCreate(char* p0, double p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGridSystemDestroy(LcNwcGridSystem__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGridSystem__Handle* LiNwcGridSystemCreate(char* p0, double* p1, double* p2, double* p3);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetLinearFloat(LcNwcData__Handle* p0, double p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcAttributeSetName(LcNwcAttribute__Handle* p0, char* p1);

	/// <summary>
	/// Takes the general attribute handle, like LiNwcNodeAddAttribute, but attaches it to the scene
	/// and not to a node.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneAddAttribute(LcNwcScene__Handle* p0, LcNwcAttribute__Handle* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* LiNwcApiGetName(sbyte* p0, char* p1);

	/// <summary>
	/// Takes two double pointers whose arrays are read in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneSetGraduatedBackground(LcNwcScene__Handle* p0, double* p1, double* p2);

	/// <summary>
	/// Takes a view handle from LiNwcViewCreate, the only declaration here that returns
	/// LcNwcView__Handle*. The render style, world-up, align, position, height-field and projection
	/// setters all act on that same handle type.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneSetCurrentView(LcNwcScene__Handle* p0, LcNwcView__Handle* p1);

	/// <summary>
	/// Unlike the other view setters, it returns a one-byte bool. The render style crosses as its
	/// enum's integer value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LiNwcViewSetRenderStyle(LcNwcView__Handle* p0, LtNwcRenderStyle__tag p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcViewSetWorldUpVector(LcNwcView__Handle* p0, double p1, double p2, double p3);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcView__Handle* LiNwcViewCreate();

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSavedViewDestroy(LcNwcSavedView__Handle* p0);

	/// <summary>
	/// Takes the scene and two wide strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneDescribeXRef(LcNwcScene__Handle* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcXRefAttributeDestroy(LcNwcXRefAttribute__Handle* p0);

	/// <summary>
	/// Creates an XRef attribute from a wide string. LiNwcXRefAttributeDestroy releases it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcXRefAttribute__Handle* LiNwcXRefAttributeCreate(char* p0);

	/// <summary>
	/// Takes a transform from LiNwcTransformCreateAffine, the only declaration here that returns
	/// LcNwcTransform__Handle*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneApplyTransform(LcNwcScene__Handle* p0, LcNwcTransform__Handle* p1);

	/// <summary>
	/// Reads a 4x4 matrix through a pointer and returns a double.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetMatrixScale(LcLMatrix4f* p0);

	/// <summary>
	/// The units value crosses as its enum's integer.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneSetLinearUnits(LcNwcScene__Handle* p0, LtNwcLinearUnits__tag p1);

	/// <summary>
	/// Scene-level counterpart of LiNwcViewSetWorldUpVector. Both take three doubles.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneSetWorldUpVector(LcNwcScene__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseCurrentContext();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseAllContexts();

	/// <summary>
	/// Returns the material handle that LiNwcAutodeskMaterialSetMaterialAsset takes together with
	/// an asset handle.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcAutodeskMaterial__Handle* LiNwcAutodeskMaterialCreate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetAssetName(LcOglProteinAsset* p0);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcAutodeskMaterialSetMaterialAsset(LcNwcAutodeskMaterial__Handle* p0, LcNwcAutodeskAsset__Handle* p1);

	/// <summary>
	/// Takes the asset and a wide string. GetAssetName returns a char* for the same asset type.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetAssetName(LcOglProteinAsset* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcMaterialSetEmissiveColor(LcNwcMaterial__Handle* p0, double p1, double p2, double p3);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcMaterialSetShininess(LcNwcMaterial__Handle* p0, double p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcMaterialSetAmbientColor(LcNwcMaterial__Handle* p0, double p1, double p2, double p3);

	/// <summary>
	/// Takes an 8-bit string, an int and a wide buffer to fill, and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LoadResourceString(sbyte* p0, int p1, LcUWideStringBuffer* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetName(LcNwcData__Handle* p0, char* p1, sbyte* p2);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetVolumeFloat(LcNwcData__Handle* p0, double p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetAreaFloat(LcNwcData__Handle* p0, double p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyOglNode(LcOglNode* p0);

	/// <summary>
	/// Takes and returns nothing. LiNwcApiInitialise, by contrast, returns an LtNwcApiStatus__tag.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void LiNwcApiTerminate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcApiSetLanguageTag(char* p0);

	/// <summary>
	/// Compares two wide strings and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool PathsEqual(char* p0, char* p1);

	/// <summary>
	/// Returns nonzero when the window was brought to the foreground. Windows may refuse the
	/// request for a process that is not currently in the foreground.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int SetForegroundWindow(HWND__* p0);

	/// <summary>
	/// Releases a scene handle from LiNwcSceneCreate.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneDestroy(LcNwcScene__Handle* p0);

	/// <summary>
	/// Takes a status from LiNwcSceneWrite and a wide string, and returns a char*. new string on
	/// that result copies it up to the first null character.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* LiNwcSceneGetWriteStatusErrorMessage(LtNwcWriteStatus__tag p0, char* p1);

	/// <summary>
	/// Writes the scene to the file, calling the progress callback (ReportExportProgress's shape)
	/// with the fraction written and the user data; when the callback answers false the write
	/// stops and no file is left. The status tells the error text through
	/// LiNwcSceneGetWriteStatusErrorMessage.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LtNwcWriteStatus__tag LiNwcSceneWrite(LcNwcScene__Handle* p0, char* p1, void* p2, void* p3);

	/// <summary>
	/// Returns the scene's child count as an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int LiNwcSceneGetNumChildren(LcNwcScene__Handle* p0);

	/// <summary>
	/// The only declaration here that returns a scene handle. LiNwcSceneDestroy releases it.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcScene__Handle* LiNwcSceneCreate();

	/// <summary>
	/// Shows the Save As dialog described by the OPENFILENAMEW structure. It returns nonzero when
	/// the user picks a file, whose path is then in the structure's file buffer, and zero on cancel
	/// or error.
	/// </summary>
	[DllImport("COMDLG32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int GetSaveFileNameW(tagOFNW* p0);

	[DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int WideStringCopy(char* p0, ulong p1, char* p2);

	/// <summary>
	/// Returns the active window attached to the calling thread's message queue, or null when there
	/// is none.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HWND__* GetActiveWindow();

	/// <summary>
	/// Takes and returns one-byte bools.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool LiNwcApiInvokeParameterEditorEx([MarshalAs(UnmanagedType.U1)] bool p0);

	/// <summary>
	/// Returns the key's state as of the last message this thread read, not the live hardware
	/// state. A negative result (high bit set) means the key is down, and an odd result means a
	/// toggle key is on. For example, -127 means down and toggled.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern short GetKeyState(int p0);

	/// <summary>
	/// Sets a window's title or a control's text from a null-terminated wide string. It returns
	/// nonzero on success.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int SetWindowTextW(HWND__* p0, char* p1);

	/// <summary>
	/// Returns the child control of dialog p0 whose identifier is p1, or null if there is none.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HWND__* GetDlgItem(HWND__* p0, int p1);

	/// <summary>
	/// Calls the target window's procedure and waits for it to return. What the long result means
	/// depends on the message.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe long SendMessageW(HWND__* p0, uint p1, ulong p2, long p3);

	/// <summary>
	/// Loads an icon from module p0. p1 may be a real string or an integer resource id cast to a
	/// pointer, and a null module selects the system's predefined icons.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HICON__* LoadIconW(HINSTANCE__* p0, char* p1);

	/// <summary>
	/// Returns a status enum, not a bool, so a caller compares it against the enum's values.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern LtNwcApiStatus__tag LiNwcApiInitialise();

	/// <summary>
	/// Takes 8-bit text.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcApiSetExporterName(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcApiSetLicenseData(byte* p0, int p1);

	/// <summary>
	/// Takes an untyped pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcApiErrorInitialiseEx(void* p0);

	/// <summary>
	/// Shows a modal message box owned by p0, with text p1 and caption p2. p3 selects the buttons
	/// and icon, and the result is the id of the button pressed, or zero on failure.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcLVec3f* MultiplyVector(LcLVec3f* p0, LcLVec3f* p1, LcLMatrix3f* p2);

	/// <summary>
	/// The LcLRotation3f* overload of CopyMatrix3fData. C# selects it by the second argument's
	/// pointer type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyMatrix3fData(LcLMatrix3f* p0, LcLRotation3f* p1);

	/// <summary>
	/// The alignment and the flag are not used: the block comes from Marshal.AllocHGlobal.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe void* AllocateAligned(ulong p0, LcUMemory.Alignment p1, [MarshalAs(UnmanagedType.U1)] bool p2) => (void*)Marshal.AllocHGlobal((nint)p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcUSchemaField* ConstructSchemaField(LcUSchemaField* p0);

	/// <summary>
	/// Takes two vectors and returns a vector pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcUVoidPtrVector* CopyPointerVector(LcUVoidPtrVector* p0, LcUVoidPtrVector* p1);

	/// <summary>
	/// Takes both the geometry and the stream opened on it. LiNwcGeometryOpenStream is the only
	/// declaration here that yields a stream handle, and it takes a geometry from
	/// LiNwcGeometryCreate. By their types, then, a stream can exist only after create and open,
	/// and it is passed back here alongside its geometry.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcGeometryCloseStream(LcNwcGeometry__Handle* p0, LcNwcGeomStream__Handle* p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGeomStream__Handle* LiNwcGeometryOpenStream(LcNwcGeometry__Handle* p0);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGeometry__Handle* LiNwcGeometryCreate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyFragPathIterator(LcOaNodeImplicitFragPathIt* p0, LcOaNodeImplicitFragPathIt* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyOaBase(LcOaBase* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopySchemaInstanceVector(LcUOwnSchemaInstanceVector* p0, LcUOwnSchemaInstanceVector* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyWeakReferenceTarget(LcUWeakReferenceTarget* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AppendPointer(LcUVoidPtrVector* p0, void* p1);

	/// <summary>
	/// Takes two 8-bit strings, a one-byte bool and a registry mode enum, and returns a one-byte
	/// bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ReadRegistryFlag(sbyte* p0, sbyte* p1, [MarshalAs(UnmanagedType.U1)] bool p2, LcURegistry.Mode p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDataSetAngularFloat(LcNwcData__Handle* p0, double p1);

	/// <summary>
	/// Begins a run of CreateRef and CreateCopy declarations for plot, grid, light, curve, schema,
	/// surface, image and asset handles. Each takes a handle and returns a handle of the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotEmbeddedFont__Handle* LiNwcPlotEmbeddedFontCreateRef(LcNwcPlotEmbeddedFont__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotCanvasStyle__Handle* LiNwcPlotCanvasStyleCreateRef(LcNwcPlotCanvasStyle__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotViewportStyle__Handle* LiNwcPlotViewportStyleCreateRef(LcNwcPlotViewportStyle__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcSurface__Handle* LiNwcSurfaceCreateRef(LcNwcSurface__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotPathStreamStyle__Handle* LiNwcPlotPathStreamStyleCreateRef(LcNwcPlotPathStreamStyle__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcImageHeader__Handle* LiNwcImageHeaderCreateCopy(LcNwcImageHeader__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGridSystem__Handle* LiNwcGridSystemCreateRef(LcNwcGridSystem__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotArcSegment__Handle* LiNwcPlotArcSegmentCreateRef(LcNwcPlotArcSegment__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGridLine__Handle* LiNwcGridLineCreateRef(LcNwcGridLine__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcAutodeskAssetData__Handle* LiNwcAutodeskAssetDataCreateCopy(LcNwcAutodeskAssetData__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcOptionSet__Handle* LiNwcOptionSetCreateRef(LcNwcOptionSet__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotCircleSegment__Handle* LiNwcPlotCircleSegmentCreateRef(LcNwcPlotCircleSegment__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcCurve2d__Handle* LiNwcCurve2dCreateRef(LcNwcCurve2d__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPresenterData__Handle* LiNwcPresenterDataCreateCopy(LcNwcPresenterData__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcBRepEntity__Handle* LiNwcBRepEntityCreateRef(LcNwcBRepEntity__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcSchemaField__Handle* LiNwcSchemaFieldCreateCopy(LcNwcSchemaField__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotPathFigureStyle__Handle* LiNwcPlotPathFigureStyleCreateRef(LcNwcPlotPathFigureStyle__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotEllipseSegment__Handle* LiNwcPlotEllipseSegmentCreateRef(LcNwcPlotEllipseSegment__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotFontStyle__Handle* LiNwcPlotFontStyleCreateRef(LcNwcPlotFontStyle__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcCommonLight__Handle* LiNwcCommonLightCreateRef(LcNwcCommonLight__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotStroke__Handle* LiNwcPlotStrokeCreateRef(LcNwcPlotStroke__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotTextStyle__Handle* LiNwcPlotTextStyleCreateRef(LcNwcPlotTextStyle__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcGridLevel__Handle* LiNwcGridLevelCreateRef(LcNwcGridLevel__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotPaperStyle__Handle* LiNwcPlotPaperStyleCreateRef(LcNwcPlotPaperStyle__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcCurve__Handle* LiNwcCurveCreateRef(LcNwcCurve__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcSchemaBuilder__Handle* LiNwcSchemaBuilderCreateCopy(LcNwcSchemaBuilder__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPlotPathStyle__Handle* LiNwcPlotPathStyleCreateRef(LcNwcPlotPathStyle__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LtNwcPlotBrush__Handle* LiNwcPlotBrushCreateRef(LtNwcPlotBrush__Handle* p0);

	/// <summary>
	/// Reports through two out-pointers: the char** receives a wide string pointer and the int*
	/// receives an int. The return is a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LiNwcDataGetNameEnum(LcNwcData__Handle* p0, sbyte* p1, char** p2, int* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double LiNwcDataGetFloat(LcNwcData__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int LiNwcDataGetInt32(LcNwcData__Handle* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LiNwcDataGetBoolean(LcNwcData__Handle* p0);

	/// <summary>
	/// Returns an enum. The typed getters GetFloat, GetInt32, GetBoolean and GetWideString each
	/// return one fixed C# type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LtNwcDataType__tag LiNwcDataGetType(LcNwcData__Handle* p0);

	/// <summary>
	/// Takes an int and a data handle to fill, and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LiNwcApiGetParameter(int p0, LcNwcData__Handle* p1);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IsStreamFailed(std.ios_base* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int GetStreamFlags(std.ios_base* p0);

	/// <summary>
	/// StreamWidth has two overloads: the one-argument form returns a long, and the two-argument
	/// form takes a long and returns a long.
	/// </summary>
	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe long StreamWidth(std.ios_base* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe long StreamWidth(std.ios_base* p0, long p1);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DestroyStream(std.wistream* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.wostream* ConstructOutputStream(std.wostream* p0, int p1);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DestroyIos(std.wios* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DestroyWideStreamBuffer(std.wstreambuf* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.wistream* ConstructStream(std.wistream* p0, std.wstreambuf* p1, int p2);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.wios* ConstructIos(std.wios* p0);

	/// <summary>
	/// The U2 marking makes the result a 16-bit character, matching the wide streams' wchar_t.
	/// Overflow further down takes its char argument the same way and returns a 16-bit ushort.
	/// </summary>
	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U2)]
	internal static extern unsafe char GetFillChar(std.wios* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.wstreambuf* GetStreamBuffer(std.wios* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void SetStreamState(std.wios* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetReadBegin(std.wstreambuf* p0);

	/// <summary>
	/// SetWriteArea has overloads with three and with two char* pointers after the buffer.
	/// SetReadArea takes three.
	/// </summary>
	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void SetWriteArea(std.wstreambuf* p0, char* p1, char* p2, char* p3);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetWriteBegin(std.wstreambuf* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void SetReadArea(std.wstreambuf* p0, char* p1, char* p2, char* p3);

	/// <summary>
	/// Takes the buffer and an int offset.
	/// </summary>
	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void AdvanceWritePointer(std.wstreambuf* p0, int p1);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetWritePointer(std.wstreambuf* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetReadEnd(std.wstreambuf* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetReadPointer(std.wstreambuf* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetWriteEnd(std.wstreambuf* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.wostream* FlushOutputStream(std.wostream* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void FinishOutputStream(std.wostream* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.wostream* GetTiedStream(std.wios* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void SetWriteArea(std.wstreambuf* p0, char* p1, char* p2);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetNextWritePointer(std.wstreambuf* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.wstreambuf* ConstructWideStreamBuffer(std.wstreambuf* p0);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe ushort Overflow(std.wstreambuf* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe long WriteChars(std.wstreambuf* p0, char* p1, long p2);

	[DllImport("MSVCP140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsUncaughtException();

	/// <summary>
	/// 32-bit form of the window-attribute read. On 64-bit Windows, values wider than 32 bits, such
	/// as pointers, need SetWindowLongPtrW instead.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int GetWindowLongW(HWND__* p0, int p1);

	/// <summary>
	/// Sets a 32-bit window attribute and returns the previous value.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int SetWindowLongW(HWND__* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long LoadUInt64(long* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long LoadUInt64Volatile(long* p0);

	/// <summary>
	/// Takes a pointer to a 64-bit location and two longs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long CompareExchange64(long* p0, long p1, long p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetPropertyBoolean(LcOglProteinProperty* p0);

	/// <summary>
	/// The colour and vector getters take a ulong and return a double*, so their values are read as
	/// a native array.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* GetPropertyColour(LcOglProteinProperty* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double* GetPropertyVector(LcOglProteinProperty* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetPropertyFloat(LcOglProteinProperty* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetPropertyInteger(LcOglProteinProperty* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcOglProteinProperty.LcOglProteinChoiceList* GetPropertyChoiceList(LcOglProteinProperty* p0);

	/// <summary>
	/// Distant, spot and point lights each come from their own Create call with their own handle
	/// type. LiNwcSceneAddLight, the LiNwcCommonLight setters and LiNwcCommonLightDestroy take
	/// LcNwcCommonLight__Handle*, so a specific light is cast to that type for those calls.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcDistantLightSetDirection(LcNwcDistantLight__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcDistantLight__Handle* LiNwcDistantLightCreate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSpotLightSetDirection(LcNwcSpotLight__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSpotLightSetPosition(LcNwcSpotLight__Handle* p0, double p1, double p2, double p3);

	/// <summary>
	/// Takes three doubles.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSpotLightSetAttenuation(LcNwcSpotLight__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSpotLightSetCutOffAngle(LcNwcSpotLight__Handle* p0, double p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSpotLightSetDropOffRate(LcNwcSpotLight__Handle* p0, double p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcSpotLight__Handle* LiNwcSpotLightCreate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneAddLight(LcNwcScene__Handle* p0, LcNwcCommonLight__Handle* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcCommonLightSetAutodeskLight(LcNwcCommonLight__Handle* p0, LcNwcAutodeskAsset__Handle* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcPointLightSetPosition(LcNwcPointLight__Handle* p0, double p1, double p2, double p3);

	/// <summary>
	/// LiNwcCommonLightSetEye and LiNwcCommonLightSetOn each take a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcCommonLightSetEye(LcNwcCommonLight__Handle* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcCommonLightSetSpecularColor(LcNwcCommonLight__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcCommonLightSetAmbientColor(LcNwcCommonLight__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcCommonLightSetDiffuseColor(LcNwcCommonLight__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcCommonLightSetOn(LcNwcCommonLight__Handle* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcPointLight__Handle* LiNwcPointLightCreate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcCommonLightDestroy(LcNwcCommonLight__Handle* p0);

	/// <summary>
	/// Compares an AdpCore WideString with a raw wide string and returns a one-byte bool.
	/// </summary>
	[DllImport("AdpCore.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool WideStringEquals(autodesk.platform.core.@string.WideString* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetAssetIdentifier(LcOglProteinAsset* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyAssetEncoder(LcOglProteinAssetEncoder* p0);

	/// <summary>
	/// CreateAssetEncoder returns a new encoder pointer. ConstructProteinEncoder instead constructs
	/// in place, in storage the caller supplies.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcOglProteinAssetEncoder* CreateAssetEncoder(autodesk.platform.assets.IAssetLibrary* p0, LcOglProteinAssetFileResolver* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyAsset(LcOglProteinProperty* p0, LcOglProteinAsset* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyString(LcOglProteinProperty* p0, char* p1);

	/// <summary>
	/// The colour, vector and array setters pass their values as a double* together with a ulong.
	/// The values cross as a native array read in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyColour(LcOglProteinProperty* p0, double* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyVector(LcOglProteinProperty* p0, double* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyArray(LcOglProteinProperty* p0, double* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyUri(LcOglProteinProperty* p0, char* p1);

	/// <summary>
	/// Takes three wide strings, a ulong and a wide buffer to fill, and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ResolveAssetFile(char* p0, char* p1, char* p2, ulong p3, LcUWideStringBuffer* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyChoice(LcOglProteinProperty* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyInteger(LcOglProteinProperty* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyEnum(LcOglProteinProperty* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyFloat(LcOglProteinProperty* p0, double p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyChoiceIndex(LcOglProteinProperty* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyBoolean(LcOglProteinProperty* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcOglProteinProperty.Type GetPropertyType(LcOglProteinProperty* p0);

	/// <summary>
	/// ConstructWideString has two overloads: one takes only the storage pointer, the other also
	/// takes a char* source. Both return the storage pointer type, and DestroyWideString takes the
	/// same type.
	/// </summary>
	[DllImport("AdpCore.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe autodesk.platform.core.@string.WideString* ConstructWideString(autodesk.platform.core.@string.WideString* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyConnection(LcOglProteinProperty* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPropertyTempFile(LcOglProteinProperty* p0, LcUTempFile* p1);

	/// <summary>
	/// Constructs a temp-file object in place from a wide string. SetPropertyTempFile and
	/// CopyTempFile take the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcUTempFile* ConstructTempFile(LcUTempFile* p0, char* p1);

	/// <summary>
	/// Takes a wide buffer, two wide strings and a one-byte bool, and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ReplaceInWideString(LcUWideStringBuffer* p0, char* p1, char* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[DllImport("AdpCore.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* GetWideStringData(autodesk.platform.core.@string.WideString* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IsWideStringEmpty(LcUWideStringBuffer* p0);

	/// <summary>
	/// Category, description, keywords, schema and definition are each set from a single wide
	/// string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetAssetCategory(LcOglProteinAsset* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetAssetDescription(LcOglProteinAsset* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetAssetKeywords(LcOglProteinAsset* p0, char* p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetAssetSchema(LcOglProteinAsset* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetAssetDefinition(LcOglProteinAsset* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcOglProteinProperty* FindAssetProperty(LcOglProteinAsset* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe protein.ProteinAssetEncoder* ConstructProteinEncoder(protein.ProteinAssetEncoder* p0, autodesk.platform.assets.IAssetLibrary* p1, LcOglProteinAssetFileResolver* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetAssetLibraryPath();

	[DllImport("AdpCore.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DestroyWideString(autodesk.platform.core.@string.WideString* p0);

	[DllImport("AdpCore.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe autodesk.platform.core.@string.WideString* ConstructWideString(autodesk.platform.core.@string.WideString* p0, char* p1);

	/// <summary>
	/// InitialiseAssetLibraries and ReleaseAssetLibraries take and return nothing.
	/// AreAssetLibrariesLoaded returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void InitialiseAssetLibraries();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool AreAssetLibrariesLoaded();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseAssetLibraries();

	/// <summary>
	/// Returns an interface pointer from AdpAssets.dll.
	/// </summary>
	[DllImport("AdpAssets.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe autodesk.platform.assets.IAssetLibraryManager* GetAssetLibraryManager();

	/// <summary>
	/// Takes a guid pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GenerateGuid(LcUGuid* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcUGuid* ConstructGuid(LcUGuid* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyTempFile(LcUTempFile* p0, LcUTempFile* p1);

	/// <summary>
	/// Takes a saved-view handle.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSceneAddSavedView(LcNwcScene__Handle* p0, LcNwcSavedView__Handle* p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcFolderViewAddSavedView(LcNwcFolderView__Handle* p0, LcNwcSavedView__Handle* p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcFolderView__Handle* LiNwcFolderViewCreate();

	/// <summary>
	/// LiNwcViewAlignUp, LiNwcViewAlignDirection and LiNwcViewSetPosition each take three doubles.
	/// LiNwcViewSetHeightField takes one.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcViewAlignUp(LcNwcView__Handle* p0, double p1, double p2, double p3);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcViewAlignDirection(LcNwcView__Handle* p0, double p1, double p2, double p3);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcViewSetPosition(LcNwcView__Handle* p0, double p1, double p2, double p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcViewSetHeightField(LcNwcView__Handle* p0, double p1);

	/// <summary>
	/// The projection crosses as its enum's integer.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcViewSetProjection(LcNwcView__Handle* p0, LtNwcProjection__tag p1);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcSavedViewSetName(LcNwcSavedView__Handle* p0, char* p1);

	/// <summary>
	/// Takes the attribute and two wide strings. The handle comes from LiNwcURLAttributeCreate.
	/// </summary>
	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcURLAttributeAddURL(LcNwcURLAttribute__Handle* p0, char* p1, char* p2);

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LcNwcURLAttribute__Handle* LiNwcURLAttributeCreate();

	[DllImport("nwcapi")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LiNwcFolderViewDestroy(LcNwcFolderView__Handle* p0);

	/// <summary>
	/// Takes a line to construct, a position and a unit vector.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ConstructLine(LcLLine3f* p0, LcLPos3f* p1, LcLUnitVec3f* p2);

	/// <summary>
	/// Takes a unit vector and three doubles, and returns a double.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double SetUnitVector(LcLUnitVec3f* p0, double p1, double p2, double p3);

	/// <summary>
	/// Returns the length of a vector as a double.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetVectorLength(LcLVec3f* p0);

	/// <summary>
	/// Takes exception pointers and returns an int.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// __current_exception_context and __current_exception return the address of a per-thread slot.
	/// The void** return lets a caller read or replace the pointer held in that slot.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void** __current_exception_context();

	/// <summary>
	/// Ends the program abnormally through the C++ terminate path. It does not return.
	/// </summary>
	[DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	[DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void** __current_exception();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	/// <summary>
	/// Runs the CRT's cleanup routines, such as atexit functions, and then returns without ending
	/// the process.
	/// </summary>
	[DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	/// <summary>
	/// Suspends the calling thread for at least p0 milliseconds. Sleep(0) gives up the rest of the
	/// time slice to a ready thread of equal priority and returns at once if there is none.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Ends the process abnormally without running atexit functions. It does not return.
	/// </summary>
	[DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();
}
