/*
 * Helpers that work on native objects as raw memory. Most wrappers keep one handle or pointer in
 * their first eight bytes, and the helpers read, copy, move or clear that word, or pass it to
 * native calls that create, reference or destroy attributes, nodes, geometry streams and scenes.
 * The allocation helpers send requests of 4096 bytes or more to NewLargeBlock and smaller nonzero
 * requests to new, and return null for zero; each delete passes back a byte size. A tree of
 * 48-byte nodes gets its self-linked head from ResetTreeHeadLink, is searched by FindTreeNode and
 * is freed, head included, by EraseTree. Destroy helpers that take _Flags release the native state
 * first and free the wrapper only when bit 1 is set.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ValvaBex;
using std;

internal unsafe partial class Module1
{
    /// <summary>
    /// Returns _Where unchanged and ignores _Size, so the storage the caller passes must already be
    /// large enough for the object placed there.
    /// </summary>
    internal static void* PlaceAt(ulong _Size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// The destination is returned without reading other, so no bytes move from the source.
    /// </summary>
    [SpecialName]
    internal static LcURawArena* RawArenaAssign(LcURawArena* a, LcURawArena* other)
    {
        return a;
    }

    [SpecialName]
    internal static LcUFastArena* FastArenaAssign(LcUFastArena* a, LcUFastArena* other)
    {
        return a;
    }

    internal static long MaxLongValue()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// The exception pointer is torn down by the native __ExceptionPtrDestroy; this helper adds no
    /// checks of its own.
    /// </summary>
    internal static void DestroyExceptionPtr(exception_ptr* a)
    {
        __ExceptionPtrDestroy(a);
    }

    /// <summary>
    /// The native copy writes _Rhs into a, and a is returned so assignments can be chained.
    /// </summary>
    [SpecialName]
    internal static exception_ptr* CopyExceptionPtr(exception_ptr* a, exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(a, _Rhs);
        return a;
    }

    /// <summary>
    /// Calls new directly with no 4096-byte split, unlike AllocateBytesOrHeap, so a zero request
    /// still reaches new instead of returning null.
    /// </summary>
    internal static void* AllocateBytes(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    internal static void ResetContainerBase(_Container_base0* a)
    {
    }

    /// <summary>
    /// The iterator's first word takes the parent's first word, or zero when there is no parent, so
    /// a detached iterator reads as null.
    /// </summary>
    internal static void SetIteratorToParent(_Iterator_base12* a, _Container_base12* _Parent)
    {
        if (_Parent != null)
            *(long*)a = *(long*)_Parent;
        else
        {
            *(long*)a = 0L;
        }
    }

    internal static _Fake_proxy_ptr_impl* InitFakeProxyPtr(_Fake_proxy_ptr_impl* a, _Fake_allocator* _Al, 
        _Container_base0* _Cont)
    {
        return a;
    }

    internal static void DestroyFakeProxyPtr(_Fake_proxy_ptr_impl* a)
    {
    }

    [SpecialName]
    internal static PrimaryBuffer* AssignPrimaryBuffer(PrimaryBuffer* a, PrimaryBuffer* other)
    {
        return a;
    }

    /// <summary>
    /// Only the first eight bytes, the character pointer, are zeroed. Whatever that pointer held is
    /// not released here.
    /// </summary>
    internal static LcUString* ClearString(LcUString* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// The destination is zeroed before the native AssignString, so it starts from an empty value
    /// rather than from whatever bytes the target held. The AssignString helper skips this step and
    /// hands the native call the existing value.
    /// </summary>
    [SpecialName]
    internal static LcUString* CopyString(LcUString* a, LcUString* s)
    {
        *(long*)a = 0L;
        // The source's character pointer is read from its first word, and the sbyte* overload of
        // AssignString makes the copy into the zeroed destination.
        AssignString(a, (sbyte*)*(long*)s);
        return a;
    }

    internal static void ReleaseString(LcUString* a)
    {
        // The stored character pointer goes to HandleAnsiMessage. The wrapper's own word is not
        // changed by this call.
        HandleAnsiMessage((sbyte*)*(long*)a);
    }

    /// <summary>
    /// Returns the stored pointer itself, not a copy of the characters.
    /// </summary>
    internal static sbyte* GetStringChars(LcUString* a)
    {
        return (sbyte*)*(long*)a;
    }

    /// <summary>
    /// Unlike CopyString, the destination is not zeroed first. The cast to sbyte* picks the native
    /// overload, so this method does not call itself.
    /// </summary>
    internal static void AssignString(LcUString* a, LcUString* s)
    {
        AssignString(a, (sbyte*)*(long*)s);
    }

    /// <summary>
    /// Native initialisation of the buffer happens in InitialiseStringBuffer, and the same address
    /// is returned for chaining.
    /// </summary>
    internal static LcUStringBuffer* InitStringBuffer(LcUStringBuffer* a)
    {
        InitialiseStringBuffer(a);
        return a;
    }

    /// <summary>
    /// The buffer is filled from s by AssignStringBuffer without a separate initialisation step.
    /// </summary>
    internal static LcUStringBuffer* InitStringBufferFrom(LcUStringBuffer* a, sbyte* s)
    {
        AssignStringBuffer(a, s);
        return a;
    }

    /// <summary>
    /// The buffer's characters are the pointer in its first word.
    /// </summary>
    internal static sbyte* GetStringBufferChars(LcUStringBuffer* a)
    {
        return (sbyte*)*(long*)a;
    }

    /// <summary>
    /// Frees with size 8 and x64_LargePage alignment, the same pair DestroyWideString uses when bit
    /// 4 of its flags is clear.
    /// </summary>
    internal static void FreeRawMemory(void* p)
    {
        FreeAligned(p, 8UL, LcUMemory.Alignment.x64_LargePage);
    }

    /// <summary>
    /// Zeroes only the first word, so the wide string becomes empty without anything being
    /// released.
    /// </summary>
    internal static LcUWideString* ClearWideString(LcUWideString* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Works like CopyString for wide strings: the destination is zeroed first, then the native
    /// AssignWideString runs.
    /// </summary>
    [SpecialName]
    internal static LcUWideString* CopyWideString(LcUWideString* a, LcUWideString* s)
    {
        *(long*)a = 0L;
        // The source's wide character pointer comes from its first word, and the char* overload
        // does the copy.
        AssignWideString(a, (char*)*(long*)s);
        return a;
    }

    /// <summary>
    /// The wide character pointer is handed to HandleWideNotice, and the wrapper word stays as it
    /// was.
    /// </summary>
    internal static void ReleaseWideString(LcUWideString* a)
    {
        HandleWideNotice((char*)*(long*)a);
    }

    internal static char* GetWideChars(LcUWideString* a)
    {
        return (char*)*(long*)a;
    }

    /// <summary>
    /// No zeroing happens first, unlike CopyWideString. The char* cast selects the native overload
    /// instead of recursing.
    /// </summary>
    internal static void AssignWideString(LcUWideString* a, LcUWideString* s)
    {
        AssignWideString(a, (char*)*(long*)s);
    }

    internal static LcUWideStringBuffer* InitWideStringBuffer(LcUWideStringBuffer* a)
    {
        InitialiseWideStringBuffer(a);
        return a;
    }

    internal static LcUWideStringBuffer* InitWideStringBufferFrom(LcUWideStringBuffer* a, char* s)
    {
        AssignWideStringBuffer(a, s);
        return a;
    }

    internal static char* GetWideStringBufferChars(LcUWideStringBuffer* a)
    {
        return (char*)*(long*)a;
    }

    /// <summary>
    /// The 8-bit text is passed unchanged to ConvertToWideStringBuffer, which fills the wide
    /// buffer.
    /// </summary>
    internal static void AppendToWideStringBuffer(LcUWideStringBuffer* a, sbyte* s)
    {
        ConvertToWideStringBuffer(a, s);
    }

    /// <summary>
    /// The vector's element array is the pointer stored in its first word.
    /// </summary>
    internal static void** GetVoidPtrVectorData(LcUVoidPtrVector* a)
    {
        return (void**)*(long*)a;
    }

    /// <summary>
    /// Only the first word is copied, so both objects then hold the same pointer value.
    /// </summary>
    [SpecialName]
    internal static LcUAutoCriticalSection* CopyCriticalSection(LcUAutoCriticalSection* a, 
        LcUAutoCriticalSection* other)
    {
        *(long*)a = *(long*)other;
        return a;
    }

    /// <summary>
    /// The source is ignored; the new condition is set up by ConstructCondition alone.
    /// </summary>
    [SpecialName]
    internal static LcUCondition* CreateConditionFrom(LcUCondition* a, LcUCondition* other)
    {
        ConstructCondition((LcUSysCondition*)a);
        return a;
    }

    /// <summary>
    /// The source is ignored; the new semaphore is set up by ConstructSemaphore alone.
    /// </summary>
    [SpecialName]
    internal static LcUSemaphore* CreateSemaphoreFrom(LcUSemaphore* a, LcUSemaphore* other)
    {
        ConstructSemaphore((LcUSysSemaphore*)a);
        return a;
    }

    /// <summary>
    /// CopyBlockStore does the work, and the source is not cleared here, unlike the dictionary
    /// iterator moves below, which zero it.
    /// </summary>
    [SpecialName]
    internal static LcUStreamBlockStore* MoveBlockStore(LcUStreamBlockStore* a, 
        LcUStreamBlockStore* store)
    {
        CopyBlockStore(a, store);
        return a;
    }

    /// <summary>
    /// Unlike the move helpers, this leaves the source untouched. The new value comes from
    /// GetDictionaryValue(it) rather than a raw copy.
    /// </summary>
    [SpecialName]
    internal static LcUVoidPtrDictIt* CopyVoidPtrDictIterator(LcUVoidPtrDictIt* a, 
        LcUVoidPtrDictIt* it)
    {
        *(long*)a = (long)GetDictionaryValue(it);
        return a;
    }

    /// <summary>
    /// The first word moves to the destination and the source is set to zero, so afterwards only
    /// the destination holds the value.
    /// </summary>
    [SpecialName]
    internal static LcUStrVoidPtrDictIt* MoveStrVoidPtrDictIterator(LcUStrVoidPtrDictIt* a, 
        LcUStrVoidPtrDictIt* it)
    {
        *(long*)a = *(long*)it;
        *(long*)it = 0L;
        return a;
    }

    /// <summary>
    /// Same transfer as MoveStrVoidPtrDictIterator: the value is copied, then the source is zeroed.
    /// </summary>
    [SpecialName]
    internal static LcUWideStrVoidPtrDictIt* MoveWideStrVoidPtrDictIterator(
        LcUWideStrVoidPtrDictIt* a, LcUWideStrVoidPtrDictIt* it)
    {
        *(long*)a = *(long*)it;
        *(long*)it = 0L;
        return a;
    }

    /// <summary>
    /// Same transfer again: the destination takes the word and the source is left at zero.
    /// </summary>
    [SpecialName]
    internal static LcUNameVoidPtrDictIt* MoveNameVoidPtrDictIterator(
        LcUNameVoidPtrDictIt* a, LcUNameVoidPtrDictIt* it)
    {
        *(long*)a = *(long*)it;
        *(long*)it = 0L;
        return a;
    }

    /// <summary>
    /// The first int of the destination is zeroed before CopyDataValue receives the source.
    /// </summary>
    [SpecialName]
    internal static LcUData* CopyData(LcUData* a, LcUData* data)
    {
        *(int*)a = 0;
        // CopyDataValue then writes all eight bytes of the source, so the zeroed int is
        // overwritten.
        CopyDataValue(a, data);
        return a;
    }

    /// <summary>
    /// No component is written, so the vector keeps whatever its memory held. The other Init
    /// helpers for vectors and positions behave the same way.
    /// </summary>
    internal static LcLBaseVec2f* InitBaseVec2f(LcLBaseVec2f* a)
    {
        return a;
    }

    internal static void DestroyBaseVec2f(LcLBaseVec2f* a)
    {
    }

    internal static LcLVec2f* InitVec2f(LcLVec2f* a)
    {
        return a;
    }

    internal static void DestroyVec2f(LcLVec2f* a)
    {
    }

    internal static LcLUnitVec2f* InitUnitVec2f(LcLUnitVec2f* a)
    {
        return a;
    }

    internal static void DestroyUnitVec2f(LcLUnitVec2f* a)
    {
    }

    internal static LcLPos2f* InitPos2f(LcLPos2f* a)
    {
        return a;
    }

    internal static void DestroyPos2f(LcLPos2f* a)
    {
    }

    internal static LcLBaseVec3f* InitBaseVec3f(LcLBaseVec3f* a)
    {
        return a;
    }

    internal static void DestroyBaseVec3f(LcLBaseVec3f* a)
    {
    }

    internal static LcLVec3f* InitVec3f(LcLVec3f* a)
    {
        return a;
    }

    internal static void DestroyVec3f(LcLVec3f* a)
    {
    }

    internal static LcLUnitVec3f* InitUnitVec3f(LcLUnitVec3f* a)
    {
        return a;
    }

    internal static void DestroyUnitVec3f(LcLUnitVec3f* a)
    {
    }

    internal static LcLPos3f* InitPos3f(LcLPos3f* a)
    {
        return a;
    }

    internal static void DestroyPos3f(LcLPos3f* a)
    {
    }

    internal static LcLBaseVec4f* InitBaseVec4f(LcLBaseVec4f* a)
    {
        return a;
    }

    internal static void DestroyBaseVec4f(LcLBaseVec4f* a)
    {
    }

    /// <summary>
    /// The position is reinterpreted in place as a vector. No values are copied, so writes through
    /// the result change the position.
    /// </summary>
    internal static LcLVec3f* PosToVec3f(LcLPos3f* a)
    {
        return (LcLVec3f*)a;
    }

    [SpecialName]
    internal static LcLRotation3f* CopyRotation3f(LcLRotation3f* a, LcLRotation3f* r)
    {
        // The source is read as four doubles and copied by CopyRotation3fData.
        CopyRotation3fData(a, (double*)r);
        return a;
    }

    internal static void DestroyRotation3f(LcLRotation3f* a)
    {
    }

    /// <summary>
    /// The matrix is left as found. This differs from InitMatrix3f, which writes an identity
    /// matrix.
    /// </summary>
    internal static LcLMatrix2f* InitMatrix2f(LcLMatrix2f* a)
    {
        return a;
    }

    [SpecialName]
    internal static LcLMatrix2f* CopyMatrix2f(LcLMatrix2f* a, LcLMatrix2f* m)
    {
        // CopyMatrix2fData copies four doubles from m into a.
        CopyMatrix2fData(a, m);
        return a;
    }

    internal static LcLMatrix2f* AssignMatrix2f(LcLMatrix2f* a, LcLMatrix2f* r)
    {
        CopyMatrix2fData(a, r);
        return a;
    }

    internal static LcLMatrix3f* InitMatrix3f(LcLMatrix3f* a)
    {
        // A freshly constructed 3x3 matrix starts as identity through SetMatrix3fIdentity.
        SetMatrix3fIdentity(a);
        return a;
    }

    /// <summary>
    /// The destination is the first parameter, b, and the source is a, the reverse of the naming in
    /// most other helpers here.
    /// </summary>
    [SpecialName]
    internal static LcLMatrix3f* CopyMatrix3f(LcLMatrix3f* b, LcLMatrix3f* a)
    {
        CopyMatrix3fData(b, (Matrix3fData*)a);
        return b;
    }

    internal static LcLMatrix3f* AssignMatrix3f(LcLMatrix3f* b, LcLMatrix3f* a)
    {
        CopyMatrix3fData(b, (Matrix3fData*)a);
        return b;
    }

    /// <summary>
    /// Casting a to Matrix3fData* selects the other overload, so this forwarder does not call
    /// itself.
    /// </summary>
    internal static void CopyMatrix3fData(LcLMatrix3f* b, LcLMatrix3f* a)
    {
        CopyMatrix3fData(b, (Matrix3fData*)a);
    }

    internal static LcLMatrix4f* InitMatrix4f(LcLMatrix4f* a)
    {
        return a;
    }

    [SpecialName]
    internal static LcLMatrix4f* CopyMatrix4f(LcLMatrix4f* b, LcLMatrix4f* a)
    {
        // Like CopyMatrix3f, b receives the copy and a is read through a Matrix4fData* cast.
        CopyMatrix4fData(b, (Matrix4fData*)a);
        return b;
    }

    /// <summary>
    /// The Matrix4fData* cast picks the data overload, which prevents recursion into this method.
    /// </summary>
    internal static void CopyMatrix4fData(LcLMatrix4f* b, LcLMatrix4f* a)
    {
        CopyMatrix4fData(b, (Matrix4fData*)a);
    }

    /// <summary>
    /// The new target starts with a zero first word and takes nothing from other.
    /// </summary>
    [SpecialName]
    internal static LcUWeakReferenceTarget* CopyWeakReferenceTarget(
        LcUWeakReferenceTarget* a, 
        LcUWeakReferenceTarget* other)
    {
        *(long*)a = 0L;
        return a;
    }

    [SpecialName]
    internal static LcUAnonWeakReference* CopyAnonWeakReference(
        LcUAnonWeakReference* a, 
        LcUAnonWeakReference* x)
    {
        // Both wrappers are treated as base weak references, and CopyWeakReference copies through
        // that base.
        CopyWeakReference((LcUBaseWeakReference*)a, (LcUBaseWeakReference*)x);
        return a;
    }

    [SpecialName]
    internal static LcLTransform3f* CopyTransform3f(LcLTransform3f* a, LcLTransform3f* transform)
    {
        CopyTransform(a, transform);
        return a;
    }

    internal static void DestroyBox3f(LcLBox3f* a)
    {
    }

    /// <summary>
    /// The GetWideLength result plus one must be at most 261. Anything longer copies nothing and
    /// returns false. For example, 260 from GetWideLength gives 261 and is accepted, while 261 gives
    /// 262 and is rejected.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryCopyTrackBackFile(LcOmWin32TrackBackData* a, char* file)
    {
        ulong length = GetWideLength(file) + 1UL;
        if (length > 261UL)
        {
            return false;
        }

        // Copies length characters, one more than GetWideLength measured, into the start of a with
        // 261 given as the destination capacity.
        CopyWideChars((char*)a, 261UL, file, length);
        return true;
    }

    internal static void DestroyCamera(LcNvCamera* a)
    {
    }

    internal static void DestroyErrorTag(ErrorTag* a)
    {
    }

    internal static void DestroyExceptionBlock(ExceptionBlock* a)
    {
    }

    /// <summary>
    /// The first word is returned as a pointer to a wide string pointer. Nothing is dereferenced
    /// beyond that word.
    /// </summary>
    internal static LcUWideString** GetDrPointer(DrHandle* a)
    {
        return (LcUWideString**)*(long*)a;
    }

    /// <summary>
    /// The block is reinterpreted in place as an allocator core, and no conversion takes place.
    /// </summary>
    internal static AllocatorCore* DeToAllocatorCore(DeBlock* a)
    {
        return (AllocatorCore*)a;
    }

    internal static AllocatorCore* DeAsAllocatorCore(DeBlock* a)
    {
        return (AllocatorCore*)a;
    }

    /// <summary>
    /// Reports long.MaxValue as the size limit and does not read the block.
    /// </summary>
    internal static ulong GetDeMaxSize(DeBlock* a)
    {
        return (ulong)long.MaxValue;
    }

    /// <summary>
    /// On a tie, _Left is returned. For example, 5 and 5 give _Left, while 3 and 7 give _Right.
    /// </summary>
    internal static ulong* MaxULongPointer(ulong* _Left, ulong* _Right)
    {
        ulong* _Val;
        if (*_Left >= *_Right)
            _Val = _Left;
        else
            _Val = _Right;
        return _Val;
    }

    internal static void DestroyExceptionBoxed(ExceptionBoxed* a)
    {
    }

    internal static AllocatorCore* InitAllocatorCoreFrom(AllocatorCore* a, AllocatorCore* _Al)
    {
        return a;
    }

    /// <summary>
    /// _Count is a byte count, and _Al is not read. For example, 4096 goes to NewLargeBlock, 100
    /// goes to new, and 0 gives null without any allocation.
    /// </summary>
    internal static sbyte* AllocateAllocatorCoreBuffer(AllocatorCore* _Al, ulong _Count)
    {
        void* _Ptr;
        if (_Count >= 4096UL)
            _Ptr = NewLargeBlock(_Count);
        else if (_Count != 0UL)
            _Ptr = @new(_Count);
        else
        {
            _Ptr = null;
        }

        return (sbyte*)_Ptr;
    }

    internal static AllocatorCore* ErrorTagAsAllocatorCore(ErrorTag* a)
    {
        return (AllocatorCore*)a;
    }

    internal static AllocatorCore* ErrorTagAsAllocatorCoreAlt(ErrorTag* a)
    {
        return (AllocatorCore*)a;
    }

    /// <summary>
    /// Reports the full ulong range as the limit.
    /// </summary>
    internal static ulong GetAllocatorCoreMaxSize(AllocatorCore* _Al)
    {
        return ulong.MaxValue;
    }

    internal static void CopyByte(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Ties also return _Left, because the test is *_Right &gt;= *_Left. For example, 3 and 3 give
    /// _Left, and 4 and 2 give _Right.
    /// </summary>
    internal static ulong* MinULongPointer(ulong* _Left, ulong* _Right)
    {
        ulong* _Val;
        if (*_Right >= *_Left)
            _Val = _Left;
        else
            _Val = _Right;
        return _Val;
    }

    internal static sbyte* IdentityBytePointer(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static void DestroyBytePointerRef(sbyte** _Obj)
    {
    }

    /// <summary>
    /// Copies the pointer value only. Both slots then point at the same bytes, and nothing is freed
    /// or duplicated.
    /// </summary>
    internal static void AssignBytePointer(sbyte** _Obj, sbyte** a)
    {
        *(long*)_Obj = *(long*)a;
    }

    internal static ulong IdentityCount(ulong _Count)
    {
        return _Count;
    }

    /// <summary>
    /// For example, 8192 bytes go to NewLargeBlock, 16 bytes go to new, and 0 returns null.
    /// </summary>
    internal static void* AllocateBytesOrHeap(ulong _Bytes)
    {
        if (_Bytes >= 4096UL)
            return NewLargeBlock(_Bytes);
        if (_Bytes != 0UL)
            return @new(_Bytes);
        return null;
    }

    /// <summary>
    /// The native string is released first. The wrapper is freed only when bit 1 of _Flags is set,
    /// and then bit 4 picks how. With bit 4 clear it uses FreeAligned with 8 and x64_LargePage, as
    /// FreeRawMemory does. With bit 4 set it uses delete with the 8-byte size. Flags of 0 leave the
    /// wrapper memory in place.
    /// </summary>
    internal static void* DestroyWideString(LcUWideString* a, uint _Flags)
    {
        HandleWideNotice((char*)*(long*)a);
        if ((_Flags & 1u) != 0u)
        {
            if ((_Flags & 4u) == 0u)
                FreeAligned(a, 8UL, LcUMemory.Alignment.x64_LargePage);
            else
                delete(a, 8UL);
        }

        // The address comes back even after the wrapper has been freed under bit 1, so it must not
        // be dereferenced in that case.
        return a;
    }

    internal static ExceptionBoxed* IdentityExceptionBoxed(ExceptionBoxed* a)
    {
        return a;
    }

    internal static AllocatorCore* IdentityAllocatorCore(AllocatorCore* _Arg)
    {
        return _Arg;
    }

    internal static sbyte** IdentityBytePointerRef(sbyte** _Val)
    {
        return _Val;
    }

    internal static sbyte** IdentityBytePointerArg(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static DfBlock* IdentityDfBlock(DfBlock* _Val)
    {
        return _Val;
    }

    internal static DeBlock* IdentityDeBlock(DeBlock* _Val)
    {
        return _Val;
    }

    internal static void SwapChunks(Chunk* _Left, Chunk* _Right)
    {
    }

    internal static void SwapAllocatorCores(AllocatorCore* _Left, AllocatorCore* _Right)
    {
    }

    internal static AllocatorCore* IdentityAllocatorCoreArg(AllocatorCore* _Arg)
    {
        return _Arg;
    }

    internal static Chunk* IdentityChunk(Chunk* _Arg)
    {
        return _Arg;
    }

    internal static ExceptionBlock* IdentityExceptionBlock(ExceptionBlock* _Val)
    {
        return _Val;
    }

    internal static ExceptionBlock* IdentityExceptionBlockVal(ExceptionBlock* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// memmove allows the source and destination ranges to overlap, and the count is in bytes.
    /// </summary>
    internal static sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        return (sbyte*)memmove(_First1, _First2, _Count);
    }

    internal static EwBlock* IdentityEwBlock(EwBlock* _Val)
    {
        return _Val;
    }

    internal static EwBlock* IdentityEwBlockVal(EwBlock* _Val)
    {
        return _Val;
    }

    internal static ulong IdentityLength(ulong _Len)
    {
        return _Len;
    }

    /// <summary>
    /// _N counts characters of two bytes each. For example, 10 characters move 20 bytes, and
    /// overlap is allowed as with memmove.
    /// </summary>
    internal static char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        return (char*)memmove(_S1, _S2, _N * 2UL);
    }

    /// <summary>
    /// Same as wmemmove: the count is doubled to bytes before memmove.
    /// </summary>
    internal static char* MoveWideCharsRange(char* _First1, char* _First2, ulong _Count)
    {
        return (char*)memmove(_First1, _First2, _Count * 2UL);
    }

    internal static ulong GetChunkMaxSize(Chunk* _Al)
    {
        return (ulong)long.MaxValue;
    }

    internal static Chunk* EsBlockAsChunk(EsBlock* a)
    {
        return (Chunk*)a;
    }

    internal static Chunk* DfBlockAsChunk(DfBlock* a)
    {
        return (Chunk*)a;
    }

    internal static ulong GetDfBlockMaxSize(DfBlock* a)
    {
        return 9223372036854775806UL;
    }

    /// <summary>
    /// Counts above long.MaxValue go to ThrowLengthError before doubling, because doubling them
    /// would pass the ulong range. For example, 3 characters give 6 bytes.
    /// </summary>
    internal static ulong WideByteCount(ulong _Count)
    {
        if (_Count > (ulong)long.MaxValue)
        {
            ThrowLengthError(null);
        }

        return _Count * 2UL;
    }

    /// <summary>
    /// The same length check as WideByteCount comes first, then the byte size picks the allocator.
    /// For example, 2048 characters make 4096 bytes and use NewLargeBlock, 2047 make 4094 and use
    /// new, and 0 returns null.
    /// </summary>
    internal static char* AllocateWideChars(Chunk* _Al, ulong _Count)
    {
        if (_Count > (ulong)long.MaxValue)
        {
            ThrowLengthError(null);
        }

        ulong _Bytes = _Count * 2UL;

        void* _Ptr;
        if (_Bytes >= 4096UL)
            _Ptr = NewLargeBlock(_Bytes);
        else if (_Bytes != 0UL)
            _Ptr = @new(_Bytes);
        else
        {
            _Ptr = null;
        }

        return (char*)_Ptr;
    }

    internal static char** IdentityWideCharPointerRef(char** _Val)
    {
        return _Val;
    }

    internal static char** IdentityWideCharPointerArg(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer word only. The target then shares the source's characters.
    /// </summary>
    internal static void AssignWideCharPointer(char** _Obj, char** a)
    {
        *(long*)_Obj = *(long*)a;
    }

    internal static AllocatorCore* IdentityAllocatorCorePointer(AllocatorCore* a)
    {
        return a;
    }

    internal static void InitContainerBase(_Container_base0* a, _Fake_allocator* _Al)
    {
    }

    internal static Chunk* IdentityChunkPointer(Chunk* a)
    {
        return a;
    }

    internal static EwBoxed* IdentityEwBoxed(EwBoxed* a)
    {
        return a;
    }

    internal static void DestroyEwBoxed(EwBoxed* a)
    {
    }

    internal static void DestroyEwBlock(EwBlock* a)
    {
    }

    internal static void DestroyEsBlock(EsBlock* a)
    {
    }

    internal static Chunk* EsBlockAsChunkAlt(EsBlock* a)
    {
        return (Chunk*)a;
    }

    internal static Chunk* DfBlockAsChunkAlt(DfBlock* a)
    {
        return (Chunk*)a;
    }

    internal static void DestroyWideCharPointerRef(char** _Obj)
    {
    }

    /// <summary>
    /// Copies one 16-bit code unit.
    /// </summary>
    internal static void CopyWideChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    internal static char* IdentityWideChar(char* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// The native attribute is destroyed through the handle in the first word, and bit 1 of _Flags
    /// also deletes the 8-byte wrapper. The wrapper address is returned either way.
    /// </summary>
    internal static void* DestroyPropertyAttribute(LcNwcPropertyAttribute* a, uint _Flags)
    {
        LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
        if ((_Flags & 1u) != 0u)
            delete(a, 8UL);
        return a;
    }

    /// <summary>
    /// Destroys the native attribute without freeing the wrapper.
    /// </summary>
    internal static void ReleasePropertyAttribute(LcNwcPropertyAttribute* a)
    {
        LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
    }

    internal static void ReleaseAttribute(LcNwcAttribute* a)
    {
        LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
    }

    /// <summary>
    /// Each geometry stream helper reads the stream handle from the wrapper's first word and
    /// forwards the coordinates unchanged.
    /// </summary>
    internal static void AddLineStripVertex(LcNwcGeometryStream* a, double x, double y, 
        double z)
    {
        LiNwcGeometryStreamLineStripVertex((LcNwcGeomStream__Handle*)(*(long*)a), x, y, z);
    }

    /// <summary>
    /// Returns a zeroed value, since the logging helpers below never read their stream argument.
    /// </summary>
    internal static LcUErrorLogStream CreateErrorLogStream()
    {
        return default(LcUErrorLogStream);
    }

    /// <summary>
    /// a is not passed on. The text goes to HandleAnsiNotice whichever stream is given, and a is
    /// returned only so calls can be chained.
    /// </summary>
    internal static LcUErrorLogStream* LogErrorText(LcUErrorLogStream* a, sbyte* s)
    {
        HandleAnsiNotice(s);
        return a;
    }

    /// <summary>
    /// The wide text goes to HandleWideMessage regardless of a; a is returned for chaining.
    /// </summary>
    internal static LcUErrorLogStream* LogErrorWideText(LcUErrorLogStream* a, char* s)
    {
        HandleWideMessage(s);
        return a;
    }

    /// <summary>
    /// The code goes to SetErrorCode regardless of a; a is returned for chaining.
    /// </summary>
    internal static LcUErrorLogStream* LogErrorCode(LcUErrorLogStream* a, int d)
    {
        SetErrorCode(d);
        return a;
    }

    internal static void AddLineVertex(LcNwcGeometryStream* a, double x, double y, 
        double z)
    {
        LiNwcGeometryStreamLineVertex((LcNwcGeomStream__Handle*)(*(long*)a), x, y, z);
    }

    internal static void SetStreamColor(LcNwcGeometryStream* c, double r, double g, double b, 
        double a)
    {
        // Colour components are passed in r, g, b, a order to the native call, with c being the
        // stream.
        LiNwcGeometryStreamColor((LcNwcGeomStream__Handle*)(*(long*)c), r, g, b, a);
    }

    internal static void EndGeometryStream(LcNwcGeometryStream* a)
    {
        LiNwcGeometryStreamEnd((LcNwcGeomStream__Handle*)(*(long*)a));
    }

    internal static void AddTriangleIndex(LcNwcGeometryStream* a, int index)
    {
        LiNwcGeometryStreamTriangleIndex((LcNwcGeomStream__Handle*)(*(long*)a), index);
    }

    internal static void AddNormal(LcNwcGeometryStream* a, double x, double y, double z)
    {
        LiNwcGeometryStreamNormal((LcNwcGeomStream__Handle*)(*(long*)a), x, y, z);
    }

    /// <summary>
    /// The int from the native indexed vertex call is returned unchanged, so it can be passed to
    /// AddTriangleIndex.
    /// </summary>
    internal static int AddIndexedVertex(LcNwcGeometryStream* a, double x, double y, 
        double z)
    {
        return LiNwcGeometryStreamIndexedVertex((LcNwcGeomStream__Handle*)(*(long*)a), x, y, z);
    }

    /// <summary>
    /// vertex_properties is passed through unchanged as the stream's vertex layout flags.
    /// </summary>
    internal static void BeginGeometryStream(LcNwcGeometryStream* a, uint vertex_properties)
    {
        LiNwcGeometryStreamBegin((LcNwcGeomStream__Handle*)(*(long*)a), vertex_properties);
    }

    /// <summary>
    /// The scene handle is the wrapper's first word.
    /// </summary>
    internal static LcNwcScene__Handle* GetSceneHandle(SceneNative* a)
    {
        return (LcNwcScene__Handle*)*(long*)a;
    }

    /// <summary>
    /// The asset handle is passed as given, together with the scene handle from the wrapper's first
    /// word.
    /// </summary>
    internal static void AddAutodeskEnvironment(SceneNative* a, LcNwcAutodeskAsset__Handle* asset)
    {
        LiNwcSceneAddAutodeskEnvironment((LcNwcScene__Handle*)(*(long*)a), asset);
    }

    internal static LcNwcAttribute__Handle* GetAttributeHandle2(LcNwcAttribute* a)
    {
        return (LcNwcAttribute__Handle*)*(long*)a;
    }

    internal static LcNwcMaterial__Handle* GetMaterialHandle(LcNwcMaterial* a)
    {
        return (LcNwcMaterial__Handle*)*(long*)a;
    }

    /// <summary>
    /// The same address serves as both tree list and allocator, because the head pointer sits in
    /// the first word.
    /// </summary>
    internal static void DestroyTreeRoot(TreeRoot* a)
    {
        EraseTree((TreeList*)a, (TreeAllocator*)a);
    }

    /// <summary>
    /// DestroyGeometryNode runs before any free. Bit 1 of _Flags deletes the wrapper with a 16-byte size, unlike
    /// the 8-byte wrappers around attributes and nodes.
    /// </summary>
    internal static void* DestroyNwGeom(NativeGeometry* a, uint _Flags)
    {
        DestroyGeometryNode(a);
        if ((_Flags & 1u) != 0u)
            delete(a, 16UL);
        return a;
    }

    /// <summary>
    /// ResetTreeSentinel zeroes the first word, so the iterator points at no node.
    /// </summary>
    internal static TreeIterator* ResetTreeIterator(TreeIterator* a)
    {
        ResetTreeSentinel((TreeSentinel*)a);
        return a;
    }

    /// <summary>
    /// The iterator holds a node address, and the int key sits 32 bytes into that node, the same
    /// offset FindTreeNode compares.
    /// </summary>
    internal static TreeKey* GetTreeKeyAddress(TreeIterator* a)
    {
        return (TreeKey*)(*(long*)a + 32L);
    }

    /// <summary>
    /// Two iterators are equal only when they hold the same node address. Key values are not
    /// compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NotEqualNodeIterator(NodeIterator* a, NodeIterator* _Right)
    {
        return *(long*)a != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualNodeIterator(NodeIterator* a, NodeIterator* _Right)
    {
        return *(long*)a == *(long*)_Right;
    }

    /// <summary>
    /// On a miss the iterator holds the head node, which is the same value CopyTreeIterator
    /// produces from the head.
    /// </summary>
    internal static TreeIterator* FindTreeKeyed(TreeHead* a, TreeIterator* b, int* _Keyval)
    {
        *(long*)b = (long)FindTreeNode(a, _Keyval);
        return b;
    }

    /// <summary>
    /// Copies the head node pointer, which is the not-found result of FindTreeKeyed.
    /// </summary>
    internal static TreeIterator* CopyTreeIterator(TreeHead* a, TreeIterator* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// The head node is freed too, but the first word still holds its address. ResetTreeHeadLink
    /// writes a fresh head.
    /// </summary>
    internal static void ClearTreeHead(TreeHead* a)
    {
        EraseTree((TreeList*)a, (TreeAllocator*)a);
    }

    /// <summary>
    /// The node handle is destroyed first, then bit 1 of _Flags deletes the 8-byte wrapper.
    /// </summary>
    internal static void* DestroyNode(NodeNative* a, uint _Flags)
    {
        LiNwcNodeDestroy((LcNwcNode__Handle*)(*(long*)a));
        if ((_Flags & 1u) != 0u)
            delete(a, 8UL);
        return a;
    }

    internal static TreeKey* IdentityTreeKey(TreeKey* _Val)
    {
        return _Val;
    }

    internal static TreeKey* GetTreeIteratorKeyAddress(TreeIterator* a)
    {
        return (TreeKey*)(*(long*)a + 32L);
    }

    /// <summary>
    /// Only the node pointer is stored, and _Plist is not kept.
    /// </summary>
    internal static TreeIterator* InitTreeIterator(TreeIterator* a, TreeNode* _Pnode, TreeList* _Plist)
    {
        *(long*)a = (long)_Pnode;
        return a;
    }

    internal static NodeIterator* ResetNodeIterator(NodeIterator* a)
    {
        ResetTreeSentinel((TreeSentinel*)a);
        return a;
    }

    internal static TreeList* TreeHeadAsList(TreeHead* a)
    {
        return (TreeList*)a;
    }

    internal static TreeAllocator* TreeHeadAsAllocator(TreeHead* a)
    {
        return (TreeAllocator*)a;
    }

    /// <summary>
    /// Returns a without reading _Al, so nothing from the source is copied.
    /// </summary>
    internal static Chunk* CopyChunk(Chunk* a, Chunk* _Al)
    {
        return a;
    }

    /// <summary>
    /// Same key address rule as for tree iterators: the node address plus 32.
    /// </summary>
    internal static TreeKey* GetNodeIteratorKeyAddress(NodeIterator* a)
    {
        return (TreeKey*)(*(long*)a + 32L);
    }

    /// <summary>
    /// Stores _Pnode alone, and the list argument is ignored.
    /// </summary>
    internal static NodeIterator* InitNodeIterator(NodeIterator* a, TreeNode* _Pnode, TreeList* _Plist)
    {
        *(long*)a = (long)_Pnode;
        return a;
    }

    internal static TreeAllocator* TreeAllocatorRefAsAllocator(TreeAllocatorRef* a)
    {
        return (TreeAllocator*)a;
    }

    /// <summary>
    /// The head's first eight bytes are replaced with the AllocateTreeHeadNode result.
    /// </summary>
    internal static void ResetTreeHeadLink(TreeHead* a)
    {
        *(long*)a = (long)AllocateTreeHeadNode((TreeAllocator*)a);
    }

    /// <summary>
    /// Points the sentinel at _Pnode, and _Plist is unused.
    /// </summary>
    internal static TreeSentinel* InitSentinel(TreeSentinel* a, TreeNode* _Pnode, TreeList* _Plist)
    {
        *(long*)a = (long)_Pnode;
        return a;
    }

    internal static TreeKey* IdentityTreeKeyVal(TreeKey* _Val)
    {
        return _Val;
    }

    internal static TreeList* IdentityTreeList(TreeList* _Val)
    {
        return _Val;
    }

    internal static TreeList* TreeHeadAsListAlt(TreeHead* a)
    {
        return (TreeList*)a;
    }

    /// <summary>
    /// 384307168202282325 is the largest count whose 48-byte product still fits in a ulong: times
    /// 48 it gives 18446744073709551600. For example, 85 nodes make 4080 bytes and use new, while
    /// 86 make 4128 bytes and use NewLargeBlock.
    /// </summary>
    internal static TreeNode* AllocateTreeNodes(TreeAllocator* a, ulong _Count)
    {
        if (_Count > 384307168202282325UL)
        {
            ThrowLengthError(null);
        }

        ulong _Bytes = _Count * 48UL;

        void* _Ptr;
        if (_Bytes >= 4096UL)
            _Ptr = NewLargeBlock(_Bytes);
        else if (_Bytes != 0UL)
            _Ptr = @new(_Bytes);
        else
        {
            _Ptr = null;
        }

        return (TreeNode*)_Ptr;
    }

    internal static int* IdentityIntPointer(int* _Arg)
    {
        return _Arg;
    }

    internal static NativeGeometry** IdentityNwGeomPointerRef(NativeGeometry** _Arg)
    {
        return _Arg;
    }

    internal static TreeKey* IdentityTreeKeyArg(TreeKey* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The 48-byte size matches one node from AllocateTreeNodes, so only single nodes should be
    /// released here.
    /// </summary>
    internal static void DeallocateTreeNode(TreeAllocator* _Al, TreeNode* _Ptr)
    {
        delete(_Ptr, 48UL);
    }

    internal static TreeCompare* IdentityTreeCompare(TreeCompare* _Arg)
    {
        return _Arg;
    }

    internal static _Zero_then_variadic_args_t* IdentityZeroThenVariadicTag(_Zero_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    internal static void AssignTreeNodePointer(TreeNode** _Obj, TreeNode** a)
    {
        *(long*)_Obj = *(long*)a;
    }

    internal static TreeList* IdentityTreeListVal(TreeList* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Uses the same count limit as AllocateTreeNodes. For example, 2 nodes give 96 bytes.
    /// </summary>
    internal static ulong TreeNodeBytesFor(ulong _Count)
    {
        if (_Count > 384307168202282325UL)
        {
            ThrowLengthError(null);
        }

        return _Count * 48UL;
    }

    internal static int* TreeKeyAsIntPointer(TreeKey* _Val)
    {
        return (int*)_Val;
    }

    /// <summary>
    /// The tree object itself is passed to DestroyTree, which frees its nodes and head.
    /// </summary>
    internal static void DestroyKdTree(KdTree* a)
    {
        DestroyTree((KeTree*)a);
    }

    /// <summary>
    /// This is a strict less-than, so equal keys are not less. FindTreeNode orders the ints at
    /// offset 32 the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LessIntPointer(TreeCompare* a, int* _Left, int* _Right)
    {
        return *_Left < *_Right;
    }

    internal static TreeCompare* TreeHeadAsCompare(TreeHead* a)
    {
        return (TreeCompare*)a;
    }

    internal static TreeAllocator* IdentityTreeAllocator(TreeAllocator* a)
    {
        return a;
    }

    internal static void DestroyKgTree(KgTree* a)
    {
        DestroyTree((KeTree*)a);
    }

    internal static TreeCompare* TreeComparerAsCompare(TreeComparer* a)
    {
        return (TreeCompare*)a;
    }

    /// <summary>
    /// The node count limit, the same value AllocateTreeNodes checks against.
    /// </summary>
    internal static ulong TreeHeadMaxSize(TreeHead* a)
    {
        return 384307168202282325UL;
    }

    internal static TreeAllocator* TreeHeadAsAllocatorAlt(TreeHead* a)
    {
        return (TreeAllocator*)a;
    }

    internal static ulong TreeAllocatorMaxSize(TreeAllocator* _Al)
    {
        return 384307168202282325UL;
    }

    internal static TreeAllocator* TreeAllocatorRefAsAllocatorAlt(TreeAllocatorRef* a)
    {
        return (TreeAllocator*)a;
    }

    internal static TreeKey* IdentityTreeKeyArg2(TreeKey* _Arg)
    {
        return _Arg;
    }

    internal static TreeIterator* IdentityTreeIterator(TreeIterator* _Arg)
    {
        return _Arg;
    }

    internal static bool* IdentityBoolPointer(bool* _Arg)
    {
        return _Arg;
    }

    internal static int* TreeKeyAsIntPointerAlt(TreeKey* _Val)
    {
        return (int*)_Val;
    }

    /// <summary>
    /// The old pointer is read before the new one is written, so the caller gets back what the slot
    /// held. For example, a slot holding A with new value B ends holding B and returns A.
    /// </summary>
    internal static TreeNode* ExchangeTreeNodePointer(TreeNode** _Val, TreeNode** _New_val)
    {
        long old = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (TreeNode*)old;
    }

    internal static void DeallocateTreeNodeAlt(TreeAllocator* _Al, TreeNode* _Ptr)
    {
        delete(_Ptr, 48UL);
    }

    internal static void DestroyTreeNodePointerRef(TreeNode** _Obj)
    {
    }

    internal static TreeNode** IdentityTreeNodePointerRef(TreeNode** _Val)
    {
        return _Val;
    }

    internal static TreeNode** IdentityTreeNodePointerArg(TreeNode** _Arg)
    {
        return _Arg;
    }

    internal static void NoOpAllocatorKey(TreeAllocator* __unnamed000, TreeKey* _Ptr)
    {
    }

    /// <summary>
    /// Same exchange as ExchangeTreeNodePointer, with the new value read through a void** slot.
    /// </summary>
    internal static TreeNode* ExchangeTreeNodeVoidPointer(TreeNode** _Val, void** _New_val)
    {
        long old = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (TreeNode*)old;
    }

    internal static TreeNode** IdentityTreeNodePointerArg2(TreeNode** _Arg)
    {
        return _Arg;
    }

    internal static bool* IdentityBoolArg(bool* _Arg)
    {
        return _Arg;
    }

    internal static void AssignTreeNodePointerAlt(TreeNode** _Obj, TreeNode** a)
    {
        *(long*)_Obj = *(long*)a;
    }

    internal static TreeNode** IdentityTreeNodePointerArg3(TreeNode** _Arg)
    {
        return _Arg;
    }

    internal static void NoOpIteratorBase(_Iterator_base0* a, void* _Parent)
    {
    }

    internal static void ReleaseNode(NodeNative* a)
    {
        LiNwcNodeDestroy((LcNwcNode__Handle*)(*(long*)a));
    }

    internal static Chunk* IdentityChunkArg(Chunk* _Arg)
    {
        return _Arg;
    }

    internal static LcNwcNode__Handle* GetNodeHandle2(NodeNative* a)
    {
        return (LcNwcNode__Handle*)*(long*)a;
    }

    /// <summary>
    /// The copy holds the handle that LiNwcNodeCreateRef returns for the source's handle, not the
    /// source's word itself.
    /// </summary>
    [SpecialName]
    internal static NodeNative* CopyNode(NodeNative* a, NodeNative* other)
    {
        LcNwcNode__Handle* handle = (LcNwcNode__Handle*)*(long*)other;
        *(long*)a = (long)LiNwcNodeCreateRef(handle);
        return a;
    }

    /// <summary>
    /// The checks short-circuit, so Instance() is not called on a null or invalid handle. An
    /// attribute whose native size is 0 is skipped, and nothing is reported in that case.
    /// </summary>
    internal static void AddAttributeToNode(PropertyAttributeHandle from, GroupHandle to)
    {
        if (from != null && from.IsValid() && LiNwcPropertyAttributeSize((LcNwcPropertyAttribute__Handle*)(*(long*)from.Instance())) != 0 
            && to != null && to.IsValid())
        {
            GroupNative* group = to.Instance();
            LcNwcAttribute* attribute = (LcNwcAttribute*)from.Instance();
            // The group's first word is used as the node handle, and the property attribute's
            // first word as the attribute handle.
            LiNwcNodeAddAttribute((LcNwcNode__Handle*)(*(long*)group), (LcNwcAttribute__Handle*)(*(long*)attribute));
        }
    }

    /// <summary>
    /// For example, "Open failed" and "bad path" join to "Open failed: bad path", an empty first
    /// gives the second, and two nulls give null.
    /// </summary>
    internal static string JoinMessages(string first, string second)
    {
        if (string.IsNullOrEmpty(first))
            return second;
        if (string.IsNullOrEmpty(second))
            return first;
        return string.Concat(first + ": ", second);
    }

    internal static void ReleaseTransform(LcNwcTransform* a)
    {
        LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
    }

    internal static void ReleaseUrlAttribute(LcNwcURLAttribute* a)
    {
        LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
    }

    internal static void ReleaseAutodeskMaterial(LcNwcAutodeskMaterial* a)
    {
        LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
    }

    internal static void ReleaseMaterial(LcNwcMaterial* a)
    {
        LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
    }

    internal static void ReleaseGroup(GroupNative* a)
    {
        LiNwcNodeDestroy((LcNwcNode__Handle*)(*(long*)a));
    }

    internal static void ReleaseNat64Attribute(LcNwcNat64Attribute* a)
    {
        LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
    }

    /// <summary>
    /// Each element is 8 bytes, so position 3 is the data pointer plus 24.
    /// </summary>
    internal static LcNwcPropertyAttribute* ElementAt(PropertyVector* a, ulong _Pos)
    {
        return (LcNwcPropertyAttribute*)((long)(_Pos * 8UL) + *(long*)a);
    }

    internal static LcNwcPropertyAttribute* GetPropertyVectorData(PropertyVector* a)
    {
        return (LcNwcPropertyAttribute*)*(long*)a;
    }

    /// <summary>
    /// DestroyPropertyVector releases every element and the buffer, then leaves the vector empty.
    /// </summary>
    internal static void ClearPropertyVector(PropertyVector* a)
    {
        DestroyPropertyVector(a);
    }

    /// <summary>
    /// Same order as DestroyPropertyAttribute: the handle is destroyed, then bit 1 deletes the
    /// 8-byte wrapper.
    /// </summary>
    internal static void* DestroyAutodeskMaterial(LcNwcAutodeskMaterial* a, uint _Flags)
    {
        LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
        if ((_Flags & 1u) != 0u)
            delete(a, 8UL);
        return a;
    }

    /// <summary>
    /// Copies the 8-byte value of the source into the destination.
    /// </summary>
    internal static void CopyDataValue(LcUData* a, LcUData* data)
    {
        *(long*)a = *(long*)data;
    }

    /// <summary>
    /// Sets the rotation from four doubles, the 32 bytes a rotation holds.
    /// </summary>
    internal static void CopyRotation3fData(LcLRotation3f* a, double* q)
    {
        for (int i = 0; i < 4; i++)
            ((double*)a)[i] = q[i];
    }

    /// <summary>
    /// Copies the four doubles of a 2x2 matrix.
    /// </summary>
    internal static void CopyMatrix2fData(LcLMatrix2f* a, LcLMatrix2f* m)
    {
        for (int i = 0; i < 4; i++)
            ((double*)a)[i] = ((double*)m)[i];
    }

    /// <summary>
    /// Allocates a block of 4096 bytes or more. It uses the same new as the smaller blocks, so any
    /// block is released with delete whatever its size.
    /// </summary>
    internal static void* NewLargeBlock(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    /// <summary>
    /// Frees every node of the tree and then its head node. A node holds its left, parent and
    /// right links at 0, 8 and 16 and its nil flag at 25; the head's parent link is the root.
    /// </summary>
    internal static void EraseTree(TreeList* a, TreeAllocator* _Al)
    {
        TreeNode* head = *(TreeNode**)a;
        // Erasing starts from the head's parent link, the root. In an empty tree that link is the
        // head itself, whose nil flag is set, so nothing is erased before the head is freed.
        EraseSubtree(_Al, *(TreeNode**)((long)head + 8L));
        // The head is freed last, after every node it reaches.
        DeallocateTreeNode(_Al, head);

        static void EraseSubtree(TreeAllocator* al, TreeNode* node)
        {
            // Recursing into the right subtree and looping down the left frees each node once. The
            // left link is read before the node is freed, because the freed memory must not be
            // read afterwards.
            while (*(byte*)((long)node + 25L) == 0)
            {
                EraseSubtree(al, *(TreeNode**)((long)node + 16L));
                TreeNode* left = *(TreeNode**)node;
                DeallocateTreeNode(al, node);
                node = left;
            }
        }
    }

    /// <summary>
    /// Releases the geometry node whose handle sits in the first eight bytes of the wrapper.
    /// </summary>
    internal static void DestroyGeometryNode(NativeGeometry* a)
    {
        LiNwcNodeDestroy((LcNwcNode__Handle*)(*(long*)a));
    }

    /// <summary>
    /// Leaves the iterator pointing at no node.
    /// </summary>
    internal static TreeSentinel* ResetTreeSentinel(TreeSentinel* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Returns the node whose key equals *_Keyval, or the head node when no key matches. The search
    /// keeps the first node whose key is not below the wanted key, then checks it for equality.
    /// </summary>
    internal static TreeNode* FindTreeNode(TreeHead* a, int* _Keyval)
    {
        // For example, with root 20 and children 10 and 30, searching 20 sets bound at 20, moves
        // left to 10, then right into nil, and returns 20. Searching 25 sets bound at 30, finds 25
        // below 30, and returns head.
        TreeNode* head = *(TreeNode**)a;
        TreeNode* bound = head;
        TreeNode* node = *(TreeNode**)((long)head + 8L);
        while (*(byte*)((long)node + 25L) == 0)
        {
            if (*(int*)((long)node + 32L) < *_Keyval)
                node = *(TreeNode**)((long)node + 16L);
            else
            {
                bound = node;
                node = *(TreeNode**)node;
            }
        }

        // When every key is below the wanted one, bound stays at the head. The head's nil flag is
        // set, so the head is returned.
        if (*(byte*)((long)bound + 25L) == 0 && !(*_Keyval < *(int*)((long)bound + 32L)))
            return bound;
        return head;
    }

    /// <summary>
    /// Allocates the head node of an empty tree: its three links point at itself, it is black
    /// (colour byte 24 set to 1) and its nil flag (byte 25) is set.
    /// </summary>
    internal static TreeNode* AllocateTreeHeadNode(TreeAllocator* a)
    {
        // One node of 48 bytes goes through the same size check and allocator choice as any other
        // node.
        TreeNode* head = AllocateTreeNodes(a, 1UL);
        *(long*)head = (long)head;
        *(long*)((long)head + 8L) = (long)head;
        *(long*)((long)head + 16L) = (long)head;
        *(byte*)((long)head + 24L) = 1;
        *(byte*)((long)head + 25L) = 1;
        return head;
    }

    /// <summary>
    /// Frees the tree's nodes and head, passing the tree as both list and allocator, as
    /// DestroyTreeRoot does.
    /// </summary>
    internal static void DestroyTree(KeTree* a)
    {
        EraseTree((TreeList*)a, (TreeAllocator*)a);
    }

    /// <summary>
    /// Releases every attribute from the first to the last element, deletes the buffer with its
    /// capacity in bytes (8 per element) and leaves the vector empty. A vector with no buffer is
    /// left as it is.
    /// </summary>
    internal static void DestroyPropertyVector(PropertyVector* a)
    {
        // The vector holds first, last and end-of-capacity pointers at offsets 0, 8 and 16.
        LcNwcPropertyAttribute* first = *(LcNwcPropertyAttribute**)a;
        if (first == null)
            return;
        LcNwcPropertyAttribute* last = *(LcNwcPropertyAttribute**)((long)a + 8L);
        for (LcNwcPropertyAttribute* p = first; p != last; p++)
            LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)p));
        // The delete size is capacity, not element count. For example, room for 4 elements gives
        // end minus first = 32 bytes.
        delete(first, (ulong)(*(long*)((long)a + 16L) - (long)first));
        *(long*)a = 0L;
        *(long*)((long)a + 8L) = 0L;
        *(long*)((long)a + 16L) = 0L;
    }

    /// <summary>
    /// Copies the source vector into empty target storage: a buffer as large as the source's
    /// elements, each attribute taking its own reference.
    /// </summary>
    internal static void CopyPropertyVector(PropertyVector* target, PropertyVector* source)
    {
        LcNwcPropertyAttribute* first = *(LcNwcPropertyAttribute**)source;
        LcNwcPropertyAttribute* last = *(LcNwcPropertyAttribute**)((long)source + 8L);
        // For example, 3 elements span 24 bytes.
        ulong bytes = (ulong)((long)last - (long)first);
        // An empty source gives a null buffer, and CopyAttributeRange then sees equal first and
        // last.
        LcNwcPropertyAttribute* buffer = bytes == 0UL ? null : (LcNwcPropertyAttribute*)@new(bytes);
        // The returned end becomes both the last and the capacity pointer, so the copy's capacity
        // equals its size.
        LcNwcPropertyAttribute* end = CopyAttributeRange(target, first, last, buffer);
        *(long*)target = (long)buffer;
        *(long*)((long)target + 8L) = (long)end;
        *(long*)((long)target + 16L) = (long)end;
    }
}
