/*
 * Wraps a handle-based native scene and geometry API, plus string, memory, atomic and asset
 * helpers, as static methods over raw pointers. Most wrapper objects here are one 8-byte slot
 * holding a native handle. Get*Handle methods read that slot, Create* methods fill it with a fresh
 * handle from the library, Assign* and copy methods fill it with a new reference from *CreateRef,
 * and Destroy* methods hand the handle back. Property attributes and wide strings are kept in
 * pointer vectors that grow on demand. Revit visual assets are turned into protein assets, which
 * the TryGet*Property readers then query.
 */
using std;
using System;
using System.Runtime.InteropServices;

partial class Module1
{
    /// <summary>
    /// Moves the stored char pointer by _Off characters, which is _Off * 2 bytes. An offset of 3
    /// adds 6 bytes, and a negative offset moves it back.
    /// </summary>
    internal unsafe static std.mo* OffsetWideCharPointer(std.mo* self, long _Off)
    {
        *(long*)self = *(long*)self + _Off * 2L;
        return self;
    }

    /// <summary>
    /// Stores _Parg as the new position; _Pstring is not read.
    /// </summary>
    internal unsafe static std.mo* SetWideCharPointer(
      std.mo* self,
      char* _Parg,
      std._Container_base0* _Pstring)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Same arithmetic as OffsetWideCharPointer: the first 8 bytes of self move by two bytes per
    /// step of _Off.
    /// </summary>
    internal unsafe static std.mj* OffsetIteratorPointer(std.mj* self, long _Off)
    {
        *(long*)self = *(long*)self + _Off * 2L;
        return self;
    }

    /// <summary>
    /// Stores _Parg in the first 8 bytes of self and ignores _Pstring.
    /// </summary>
    internal unsafe static std.mj* SetIteratorPointer(
      std.mj* self,
      char* _Parg,
      std._Container_base0* _Pstring)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static char* GetCharPointer(char* _Ptr) => _Ptr;

    internal unsafe static void ReleaseIteratorRange(std.mj* _First, std.mj* _Last)
    {
    }

    internal unsafe static char* CopyCharPointer(char* _Ptr) => _Ptr;

    /// <summary>
    /// Compares only the first UTF-16 code unit at each pointer, not whole strings.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreCharsEqual(char* _Left, char* _Right) => *(ushort*) _Left == *(ushort*) _Right;

    internal unsafe static char* AsCharPointer(char* _Ptr) => _Ptr;

    /// <summary>
    /// A null pointer or a string whose first code unit is 0 both count as empty; any other text
    /// returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNullOrEmptyString(char* s)
    {
      return s == null || *(ushort*) s == 0;
    }

    /// <summary>
    /// The scene wrapper's first 8 bytes hold its native handle, which is passed straight to
    /// LiNwcSceneGetNumChildren.
    /// </summary>
    internal unsafe static int GetSceneChildCount(SceneNative* self) => Module1.LiNwcSceneGetNumChildren((LcNwcScene__Handle*)*(ulong*) self);

    /// <summary>
    /// The slot is zeroed before AssignWideString fills it, so it never sees leftover memory as a string
    /// pointer.
    /// </summary>
    internal unsafe static LcUWideString* ConstructWideString(LcUWideString* self, char* s)
    {
      *(long*) self = 0L;
      Module1.AssignWideString(self, s);
      return self;
    }

    /// <summary>
    /// Same as AllocateAligned with the x64_LargePage alignment.
    /// </summary>
    internal unsafe static void* AllocateMemory(ulong size) => Module1.AllocateAligned(size, LcUMemory.Alignment.x64_LargePage, false);

    /// <summary>
    /// Forwards to the Win32 SendMessageW unchanged and returns its result.
    /// </summary>
    internal unsafe static long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam) => Module1.SendMessageW(hWnd, Msg, wParam, lParam);

    internal unsafe static void ReleaseCharPointerRange(char** _First, char** _Last)
    {
    }

    /// <summary>
    /// Unlike AllocateMemory, this lets the caller choose the alignment; the trailing false
    /// argument is fixed.
    /// </summary>
    internal unsafe static void* AllocateAligned(ulong size, LcUMemory.Alignment alignment) => Module1.AllocateAligned(size, alignment, false);

    /// <summary>
    /// Reads the first pointer-sized field of the vector, which is where its element storage
    /// begins.
    /// </summary>
    internal unsafe static void** GetVoidPointerData(LcUVoidPtrVector* self) => *(void***) self;

    /// <summary>
    /// Clears the target's first 8 bytes so it holds no pointer.
    /// </summary>
    internal unsafe static LcUWeakReferenceTarget* ResetWeakReferenceTarget(LcUWeakReferenceTarget* self)
    {
      *(long*) self = 0L;
      return self;
    }

    /// <summary>
    /// The pointer is cast to LcUVoidPtrVector and handed to DestroyPointerVector.
    /// </summary>
    internal unsafe static void ClearVoidPtrVector(mw* self) => Module1.DestroyPointerVector((LcUVoidPtrVector*) self);

    /// <summary>
    /// Does the same as ClearVoidPtrVector for its own pointer type.
    /// </summary>
    internal unsafe static void ClearVoidPtrVectorStorage(mx* self) => Module1.DestroyPointerVector((LcUVoidPtrVector*) self);

    /// <summary>
    /// Passes a fixed size of 16 to FreeAligned whatever block is freed.
    /// </summary>
    internal unsafe static void FreeMemoryBlock(void* p) => Module1.FreeAligned(p, 16UL, LcUMemory.Alignment.x64_LargePage);

    /// <summary>
    /// Zeroes the iterator's first 8 bytes and returns it, so calls can be chained.
    /// </summary>
    internal unsafe static LcOaPathLinkImplicitFragPathIt*
      ResetPathIterator(LcOaPathLinkImplicitFragPathIt* self)
    {
      *(long*) self = 0L;
      return self;
    }

    /// <summary>
    /// Releases the node handle in the geometry's slot; the slot keeps its old value afterwards.
    /// </summary>
    internal unsafe static void DestroyGeometry(LcNwcGeometry* self) => Module1.LiNwcNodeDestroy((LcNwcNode__Handle*)*(ulong*) self);

    /// <summary>
    /// Releases self's current handle first, then stores a new reference taken from other's handle.
    /// The order matters because a plain overwrite would leave the earlier handle unreleased.
    /// </summary>
    internal unsafe static LcNwcGeometry* AssignGeometry(LcNwcGeometry* self, LcNwcGeometry* other)
    {
      Module1.LiNwcNodeDestroy((LcNwcNode__Handle*)*(ulong*) self);
      LcNwcNode__Handle* nwcNodeHandle = (LcNwcNode__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcNodeCreateRef(nwcNodeHandle);
      return self;
    }

    /// <summary>
    /// Reinterprets the pointer only; no handle is read or referenced.
    /// </summary>
    internal unsafe static LcNwcGeometry* CastToGeometry(NativeGeometry* self) => (LcNwcGeometry*) self;

    /// <summary>
    /// CopyPointerVector copies x's pointer entries into self; x is left as it was.
    /// </summary>
    internal unsafe static mw* AssignVoidPtrVector(mw* self, mw* x)
    {
      Module1.CopyPointerVector((LcUVoidPtrVector*) self, (LcUVoidPtrVector*) x);
      return self;
    }

    /// <summary>
    /// Appends the pointer that ConstructSchemaField returns for x, not x itself.
    /// </summary>
    internal unsafe static void AddSchemaField(SchemaFieldPtrVector* self, LcUSchemaField* x) => Module1.AppendPointer((LcUVoidPtrVector*) self, Module1.ConstructSchemaField(x));

    /// <summary>
    /// Returns the vector's first field, its element start. GetSchemaFieldStart reads the same
    /// field.
    /// </summary>
    internal unsafe static LcUSchemaField** GetSchemaFieldBegin(SchemaFieldPtrVector* self) => *(LcUSchemaField***) self;

    internal unsafe static LcUSchemaField** GetSchemaFieldStart(SchemaFieldPtrVector* self) => *(LcUSchemaField***) self;

    internal unsafe static LcUWideString** GetWideStringBegin(WideStringPtrVector* self) => *(LcUWideString***) self;

    /// <summary>
    /// Builds an 8-byte string wrapper that copies the text of x and appends a pointer to it to
    /// self. The vector then refers to the new wrapper, not to x.
    /// </summary>
    internal unsafe static void AddWideString(WideStringPtrVector* self, LcUWideString* x)
    {
      // The wrapper is exactly one pointer wide, so 8 bytes hold its whole state.
      LcUWideString* allocated = (LcUWideString*) Module1.AllocateAligned(8UL, LcUMemory.Alignment.x64_LargePage, false);
      bool flag = false;
      LcUWideString* u;
      try
      {
        // If the allocation returned null, no string is built and a null entry is appended.
        if (allocated != null)
        {
          *(long*) allocated = 0L;
          // The first 8 bytes of x are read as the char pointer to copy from.
          Module1.AssignWideString(allocated, (char*) *(ulong*) x);
          u = allocated;
        }
        else
          u = null;
        // Set only after construction finished, so the finally block can tell a normal exit from a
        // throw.
        flag = true;
      }
      finally
      {
        // Reached only when AssignWideString threw: the half-built wrapper is handed to
        // FreeRawMemory through the unwind helper so the 8 bytes are released before the
        // exception propagates.
        if (!flag)
          Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>) &Module1.FreeRawMemory, allocated);
      }
      // Runs only after construction succeeded, so the vector never receives a wrapper that was
      // freed during unwinding.
      Module1.AppendPointer((LcUVoidPtrVector*) self, u);
    }

    /// <summary>
    /// Returns the stream handle stored in the first 8 bytes. GetGeomStreamHandle reads the same
    /// field.
    /// </summary>
    internal unsafe static LcNwcGeomStream__Handle* GetGeometryStreamHandle(LcNwcGeometryStream* self) => *(LcNwcGeomStream__Handle**) self;

    /// <summary>
    /// Takes the geometry's own handle along with the stream, so the stream must be closed through
    /// the geometry that OpenGeometryStream used.
    /// </summary>
    internal unsafe static void
      CloseGeometryStream(LcNwcGeometry* self, LcNwcGeomStream__Handle* stream)
    {
      Module1.LiNwcGeometryCloseStream((LcNwcGeometry__Handle*)*(ulong*) self, stream);
    }

    internal unsafe static LcNwcGeometry__Handle* GetGeometryHandle(LcNwcGeometry* self) => *(LcNwcGeometry__Handle**) self;

    /// <summary>
    /// Opens a stream on the geometry's handle and returns it; the caller passes it back to
    /// CloseGeometryStream.
    /// </summary>
    internal unsafe static LcNwcGeomStream__Handle* OpenGeometryStream(LcNwcGeometry* self) => Module1.LiNwcGeometryOpenStream((LcNwcGeometry__Handle*)*(ulong*) self);

    /// <summary>
    /// Takes a new reference on handle rather than storing it directly, so the caller's own
    /// reference stays separate.
    /// </summary>
    internal unsafe static LcNwcGeometry*
      SetGeometryHandleRef(LcNwcGeometry* self, LcNwcGeometry__Handle* handle)
    {
      *(long*) self = (long) Module1.LiNwcNodeCreateRef((LcNwcNode__Handle*) handle);
      return self;
    }

    internal unsafe static LcNwcGeomStream__Handle* GetGeomStreamHandle(LcNwcGeometryStream* self) => *(LcNwcGeomStream__Handle**) self;

    /// <summary>
    /// Stores the handle as given without taking a reference.
    /// </summary>
    internal unsafe static LcNwcGeometryStream*
      SetGeometryStreamHandle(LcNwcGeometryStream* self, LcNwcGeomStream__Handle* handle)
    {
      *(long*) self = (long) handle;
      return self;
    }

    /// <summary>
    /// Fills the slot with a newly created geometry handle and does not read the slot's previous
    /// value.
    /// </summary>
    internal unsafe static LcNwcGeometry* CreateGeometry(LcNwcGeometry* self)
    {
      *(long*) self = (long) Module1.LiNwcGeometryCreate();
      return self;
    }

    /// <summary>
    /// Delegates to AppendPropertyAttribute, which grows the vector when it is full.
    /// </summary>
    internal unsafe static void PushPropertyAttribute(
      PropertyVector* self,
      LcNwcPropertyAttribute* _Val)
    {
      Module1.AppendPropertyAttribute(self, _Val);
    }

    internal unsafe static void ReleasePropertyAttributeRange(
      PropertyVector* self,
      LcNwcPropertyAttribute* _First,
      LcNwcPropertyAttribute* _Last)
    {
    }

    internal unsafe static std.fa* PassThroughFaPointer(std.df* self, std.fa* value) => value;

    internal unsafe static LcNwcPropertyAttribute* PassThroughPropertyAttribute(LcNwcPropertyAttribute* _Arg) => _Arg;

    /// <summary>
    /// Writes a new attribute reference into _Ptr without reading what _Ptr held, so _Ptr may be
    /// raw, unconstructed storage. allocator is not used.
    /// </summary>
    internal unsafe static void ConstructPropertyAttribute(
      std.PropertyAllocator* allocator,
      LcNwcPropertyAttribute* _Ptr,
      LcNwcPropertyAttribute* source)
    {
      LcNwcAttribute__Handle* nwcAttributeHandle = (LcNwcAttribute__Handle*) *(ulong*) source;
      *(long*) _Ptr = (long) Module1.LiNwcAttributeCreateRef(nwcAttributeHandle);
    }

    internal unsafe static std.PropertyAllocator* PassThroughAllocator(std.PropertyAllocator* _Arg) => _Arg;

    /// <summary>
    /// Copies [_First, _Last) into uninitialized storage at _Dest. self is passed as the allocator
    /// and the result is dropped.
    /// </summary>
    internal unsafe static void MoveAttributeRange(
      PropertyVector* self,
      LcNwcPropertyAttribute* _First,
      LcNwcPropertyAttribute* _Last,
      LcNwcPropertyAttribute* _Dest)
    {
      Module1.UninitializedCopyAttributes(_First, _Last, _Dest, (std.PropertyAllocator*) self);
    }

    /// <summary>
    /// Performs the same copy as MoveAttributeRange but returns the result of
    /// UninitializedCopyAttributes.
    /// </summary>
    internal unsafe static LcNwcPropertyAttribute*
      MoveAttributeRangeResult(
        PropertyVector* self,
        LcNwcPropertyAttribute* _First,
        LcNwcPropertyAttribute* _Last,
        LcNwcPropertyAttribute* _Dest)
    {
      return Module1.UninitializedCopyAttributes(_First, _Last, _Dest, (std.PropertyAllocator*) self);
    }

    /// <summary>
    /// Returns a fixed count whatever self holds. It equals ulong.MaxValue / 8, so the count times
    /// the 8-byte slot size used in AppendPropertyAttribute still fits in a ulong.
    /// </summary>
    internal unsafe static ulong GetMaxAttributeCount(PropertyVector* self) => 2305843009213693951UL;

    internal unsafe static std.PropertyAllocator* PassThroughAllocatorRef(std.PropertyAllocator* self) => self;

    /// <summary>
    /// tag is not read; the copy is the same as in MoveAttributeRange.
    /// </summary>
    internal unsafe static void
      MoveAttributeRangeWithAllocator(
        PropertyVector* self,
        LcNwcPropertyAttribute* _First,
        LcNwcPropertyAttribute* _Last,
        LcNwcPropertyAttribute* _Dest,
        std.ci tag)
    {
      Module1.UninitializedCopyAttributes(_First, _Last, _Dest, (std.PropertyAllocator*) self);
    }

    /// <summary>
    /// Returns the same fixed limit as GetMaxAttributeCount for any allocator.
    /// </summary>
    internal unsafe static ulong GetMaxAttributeSize(std.PropertyAllocator* allocator) => 2305843009213693951UL;

    internal unsafe static LcNwcPropertyAttribute* PassThroughAttribute(LcNwcPropertyAttribute* _Arg) => _Arg;

    internal unsafe static LcNwcPropertyAttribute* ForwardAttribute(LcNwcPropertyAttribute* _Arg) => _Arg;

    /// <summary>
    /// Identical to ConstructPropertyAttribute: it takes a new reference on source's handle and
    /// stores it in _Ptr.
    /// </summary>
    internal unsafe static void CopyConstructAttribute(
      std.PropertyAllocator* allocator,
      LcNwcPropertyAttribute* _Ptr,
      LcNwcPropertyAttribute* source)
    {
      LcNwcAttribute__Handle* nwcAttributeHandle = (LcNwcAttribute__Handle*) *(ulong*) source;
      *(long*) _Ptr = (long) Module1.LiNwcAttributeCreateRef(nwcAttributeHandle);
    }

    /// <summary>
    /// Overwrites self with a fresh reference to source's handle without releasing the handle self
    /// held, and returns self.
    /// </summary>
    internal unsafe static LcNwcPropertyAttribute*
      CopyAttributeFromHandle(LcNwcPropertyAttribute* self, LcNwcPropertyAttribute* source)
    {
      LcNwcAttribute__Handle* nwcAttributeHandle = (LcNwcAttribute__Handle*) *(ulong*) source;
      *(long*) self = (long) Module1.LiNwcAttributeCreateRef(nwcAttributeHandle);
      return self;
    }

    internal unsafe static void ReleaseContainerBase(std._Container_base0* self, std._Container_base0* other)
    {
    }

    internal unsafe static std.fa* PassThroughFaArg(std.fa* _Arg) => _Arg;

    /// <summary>
    /// Passes value unchanged to the library together with the data handle from the wrapper's first
    /// 8 bytes.
    /// </summary>
    internal unsafe static void SetAngularFloat(DataNative* self, double value) => Module1.LiNwcDataSetAngularFloat((LcNwcData__Handle*)*(ulong*) self, value);

    /// <summary>
    /// Follows the Assign pattern repeated below: read other's handle, take a new reference with
    /// the matching *CreateRef call, and store it in self. Other keeps its own reference.
    /// </summary>
    internal unsafe static LcNwcCommonLight*
      AssignCommonLight(LcNwcCommonLight* self, LcNwcCommonLight* other)
    {
      LcNwcCommonLight__Handle* nwcCommonLightHandle = (LcNwcCommonLight__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcCommonLightCreateRef(nwcCommonLightHandle);
      return self;
    }

    /// <summary>
    /// Returns the common light handle without taking a reference; the wrapper still owns it.
    /// </summary>
    internal unsafe static LcNwcCommonLight__Handle* GetCommonLightHandle(LcNwcCommonLight* self) => *(LcNwcCommonLight__Handle**) self;

    internal unsafe static LcNwcImageHeader__Handle* GetImageHeaderHandle(LcNwcImageHeader* self) => *(LcNwcImageHeader__Handle**) self;

    internal unsafe static LcNwcPresenterData__Handle* GetPresenterDataHandle(LcNwcPresenterData* self) => *(LcNwcPresenterData__Handle**) self;

    internal unsafe static LcNwcAutodeskAssetData__Handle*
      GetAutodeskAssetDataHandle(LcNwcAutodeskAssetData* self)
    {
      return *(LcNwcAutodeskAssetData__Handle**) self;
    }

    /// <summary>
    /// Same reference-taking copy as AssignCommonLight, using LiNwcOptionSetCreateRef.
    /// </summary>
    internal unsafe static LcNwcOptionSet*
      AssignOptionSet(LcNwcOptionSet* self, LcNwcOptionSet* other)
    {
      LcNwcOptionSet__Handle* nwcOptionSetHandle = (LcNwcOptionSet__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcOptionSetCreateRef(nwcOptionSetHandle);
      return self;
    }

    internal unsafe static LcNwcOptionSet__Handle* GetOptionSetHandle(LcNwcOptionSet* self) => *(LcNwcOptionSet__Handle**) self;

    internal unsafe static LcNwcCurve*
      AssignCurve(LcNwcCurve* self, LcNwcCurve* other)
    {
      LcNwcCurve__Handle* nwcCurveHandle = (LcNwcCurve__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcCurveCreateRef(nwcCurveHandle);
      return self;
    }

    internal unsafe static LcNwcCurve__Handle* GetCurveHandle(LcNwcCurve* self) => *(LcNwcCurve__Handle**) self;

    internal unsafe static LcNwcCurve2d*
      AssignCurve2d(LcNwcCurve2d* self, LcNwcCurve2d* other)
    {
      LcNwcCurve2d__Handle* nwcCurve2dHandle = (LcNwcCurve2d__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcCurve2dCreateRef(nwcCurve2dHandle);
      return self;
    }

    internal unsafe static LcNwcCurve2d__Handle* GetCurve2dHandle(LcNwcCurve2d* self) => *(LcNwcCurve2d__Handle**) self;

    internal unsafe static LcNwcSurface*
      AssignSurface(LcNwcSurface* self, LcNwcSurface* other)
    {
      LcNwcSurface__Handle* nwcSurfaceHandle = (LcNwcSurface__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcSurfaceCreateRef(nwcSurfaceHandle);
      return self;
    }

    internal unsafe static LcNwcSurface__Handle* GetSurfaceHandle(LcNwcSurface* self) => *(LcNwcSurface__Handle**) self;

    internal unsafe static LcNwcBRepEntity*
      AssignBRepEntity(LcNwcBRepEntity* self, LcNwcBRepEntity* other)
    {
      LcNwcBRepEntity__Handle* nwcBrepEntityHandle = (LcNwcBRepEntity__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcBRepEntityCreateRef(nwcBrepEntityHandle);
      return self;
    }

    internal unsafe static LcNwcBRepEntity__Handle* GetBRepEntityHandle(LcNwcBRepEntity* self) => *(LcNwcBRepEntity__Handle**) self;

    /// <summary>
    /// Same reference-taking copy pattern, using the plot font style handle type.
    /// </summary>
    internal unsafe static LcNwcPlotFontStyle*
      AssignPlotFontStyle(LcNwcPlotFontStyle* self, LcNwcPlotFontStyle* other)
    {
      LcNwcPlotFontStyle__Handle* plotFontStyleHandle = (LcNwcPlotFontStyle__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotFontStyleCreateRef(plotFontStyleHandle);
      return self;
    }

    internal unsafe static LcNwcPlotFontStyle__Handle*
      GetPlotFontStyleHandle(LcNwcPlotFontStyle* self)
    {
      return *(LcNwcPlotFontStyle__Handle**) self;
    }

    internal unsafe static LcNwcPlotPathStreamStyle*
      AssignPlotPathStreamStyle(
        LcNwcPlotPathStreamStyle* self,
        LcNwcPlotPathStreamStyle* other)
    {
      LcNwcPlotPathStreamStyle__Handle* streamStyleHandle = (LcNwcPlotPathStreamStyle__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotPathStreamStyleCreateRef(streamStyleHandle);
      return self;
    }

    internal unsafe static LcNwcPlotPathStreamStyle__Handle*
      GetPlotPathStreamStyleHandle(LcNwcPlotPathStreamStyle* self)
    {
      return *(LcNwcPlotPathStreamStyle__Handle**) self;
    }

    internal unsafe static LcNwcPlotArcSegment*
      AssignPlotArcSegment(LcNwcPlotArcSegment* self, LcNwcPlotArcSegment* other)
    {
      LcNwcPlotArcSegment__Handle* arcSegmentHandle = (LcNwcPlotArcSegment__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotArcSegmentCreateRef(arcSegmentHandle);
      return self;
    }

    internal unsafe static LcNwcPlotArcSegment__Handle* GetPlotArcSegmentHandle(LcNwcPlotArcSegment* self) => *(LcNwcPlotArcSegment__Handle**) self;

    internal unsafe static LcNwcPlotCircleSegment*
      AssignPlotCircleSegment(
        LcNwcPlotCircleSegment* self,
        LcNwcPlotCircleSegment* other)
    {
      LcNwcPlotCircleSegment__Handle* circleSegmentHandle = (LcNwcPlotCircleSegment__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotCircleSegmentCreateRef(circleSegmentHandle);
      return self;
    }

    internal unsafe static LcNwcPlotCircleSegment__Handle* GetPlotCircleSegmentHandle(LcNwcPlotCircleSegment* self) => *(LcNwcPlotCircleSegment__Handle**) self;

    internal unsafe static LcNwcPlotEllipseSegment*
      AssignPlotEllipseSegment(
        LcNwcPlotEllipseSegment* self,
        LcNwcPlotEllipseSegment* other)
    {
      LcNwcPlotEllipseSegment__Handle* ellipseSegmentHandle = (LcNwcPlotEllipseSegment__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotEllipseSegmentCreateRef(ellipseSegmentHandle);
      return self;
    }

    internal unsafe static LcNwcPlotEllipseSegment__Handle*
      GetPlotEllipseSegmentHandle(LcNwcPlotEllipseSegment* self)
    {
      return *(LcNwcPlotEllipseSegment__Handle**) self;
    }

    internal unsafe static LcNwcPlotCanvasStyle*
      AssignPlotCanvasStyle(LcNwcPlotCanvasStyle* self, LcNwcPlotCanvasStyle* other)
    {
      LcNwcPlotCanvasStyle__Handle* canvasStyleHandle = (LcNwcPlotCanvasStyle__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotCanvasStyleCreateRef(canvasStyleHandle);
      return self;
    }

    internal unsafe static LcNwcPlotCanvasStyle__Handle* GetPlotCanvasStyleHandle(LcNwcPlotCanvasStyle* self) => *(LcNwcPlotCanvasStyle__Handle**) self;

    internal unsafe static LcNwcPlotEmbeddedFont*
      AssignPlotEmbeddedFont(
        LcNwcPlotEmbeddedFont* self,
        LcNwcPlotEmbeddedFont* other)
    {
      LcNwcPlotEmbeddedFont__Handle* plotEmbeddedFontHandle = (LcNwcPlotEmbeddedFont__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotEmbeddedFontCreateRef(plotEmbeddedFontHandle);
      return self;
    }

    internal unsafe static LcNwcPlotEmbeddedFont__Handle*
      GetPlotEmbeddedFontHandle(LcNwcPlotEmbeddedFont* self)
    {
      return *(LcNwcPlotEmbeddedFont__Handle**) self;
    }

    /// <summary>
    /// The brush handle type carries an Lt prefix, unlike the neighbouring Lc handle types. The
    /// copy still goes through LiNwcPlotBrushCreateRef.
    /// </summary>
    internal unsafe static LcNwcPlotBrush*
      AssignPlotBrush(LcNwcPlotBrush* self, LcNwcPlotBrush* other)
    {
      LtNwcPlotBrush__Handle* plotBrushHandle = (LtNwcPlotBrush__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotBrushCreateRef(plotBrushHandle);
      return self;
    }

    internal unsafe static LtNwcPlotBrush__Handle* GetPlotBrushHandle(LcNwcPlotBrush* self) => *(LtNwcPlotBrush__Handle**) self;

    internal unsafe static LcNwcPlotPathFigureStyle*
      AssignPlotPathFigureStyle(
        LcNwcPlotPathFigureStyle* self,
        LcNwcPlotPathFigureStyle* other)
    {
      LcNwcPlotPathFigureStyle__Handle* figureStyleHandle = (LcNwcPlotPathFigureStyle__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotPathFigureStyleCreateRef(figureStyleHandle);
      return self;
    }

    internal unsafe static LcNwcPlotPathFigureStyle__Handle*
      GetPlotPathFigureStyleHandle(LcNwcPlotPathFigureStyle* self)
    {
      return *(LcNwcPlotPathFigureStyle__Handle**) self;
    }

    internal unsafe static LcNwcPlotPathStyle*
      AssignPlotPathStyle(LcNwcPlotPathStyle* self, LcNwcPlotPathStyle* other)
    {
      LcNwcPlotPathStyle__Handle* pathStyleHandle = (LcNwcPlotPathStyle__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotPathStyleCreateRef(pathStyleHandle);
      return self;
    }

    internal unsafe static LcNwcPlotPathStyle__Handle* GetPlotPathStyleHandle(LcNwcPlotPathStyle* self) => *(LcNwcPlotPathStyle__Handle**) self;

    internal unsafe static LcNwcPlotStroke*
      AssignPlotStroke(LcNwcPlotStroke* self, LcNwcPlotStroke* other)
    {
      LcNwcPlotStroke__Handle* plotStrokeHandle = (LcNwcPlotStroke__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotStrokeCreateRef(plotStrokeHandle);
      return self;
    }

    internal unsafe static LcNwcPlotStroke__Handle* GetPlotStrokeHandle(LcNwcPlotStroke* self) => *(LcNwcPlotStroke__Handle**) self;

    internal unsafe static LcNwcPlotTextStyle*
      AssignPlotTextStyle(LcNwcPlotTextStyle* self, LcNwcPlotTextStyle* other)
    {
      LcNwcPlotTextStyle__Handle* plotTextStyleHandle = (LcNwcPlotTextStyle__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotTextStyleCreateRef(plotTextStyleHandle);
      return self;
    }

    internal unsafe static LcNwcPlotTextStyle__Handle*
      GetPlotTextStyleHandle(LcNwcPlotTextStyle* self)
    {
      return *(LcNwcPlotTextStyle__Handle**) self;
    }

    internal unsafe static LcNwcPlotViewportStyle*
      AssignPlotViewportStyle(
        LcNwcPlotViewportStyle* self,
        LcNwcPlotViewportStyle* other)
    {
      LcNwcPlotViewportStyle__Handle* viewportStyleHandle = (LcNwcPlotViewportStyle__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotViewportStyleCreateRef(viewportStyleHandle);
      return self;
    }

    internal unsafe static LcNwcPlotViewportStyle__Handle* GetPlotViewportStyleHandle(LcNwcPlotViewportStyle* self) => *(LcNwcPlotViewportStyle__Handle**) self;

    internal unsafe static LcNwcPlotPaperStyle*
      AssignPlotPaperStyle(
        LcNwcPlotPaperStyle* self,
        LcNwcPlotPaperStyle* other)
    {
      LcNwcPlotPaperStyle__Handle* plotPaperStyleHandle = (LcNwcPlotPaperStyle__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcPlotPaperStyleCreateRef(plotPaperStyleHandle);
      return self;
    }

    internal unsafe static LcNwcPlotPaperStyle__Handle* GetPlotPaperStyleHandle(LcNwcPlotPaperStyle* self) => *(LcNwcPlotPaperStyle__Handle**) self;

    /// <summary>
    /// The grid line, grid level and grid system assign methods each take a new reference through
    /// their own *CreateRef call.
    /// </summary>
    internal unsafe static LcNwcGridLine*
      AssignGridLine(LcNwcGridLine* self, LcNwcGridLine* other)
    {
      LcNwcGridLine__Handle* nwcGridLineHandle = (LcNwcGridLine__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcGridLineCreateRef(nwcGridLineHandle);
      return self;
    }

    internal unsafe static GridLevelNative*
      AssignGridLevel(GridLevelNative* self, GridLevelNative* other)
    {
      LcNwcGridLevel__Handle* nwcGridLevelHandle = (LcNwcGridLevel__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcGridLevelCreateRef(nwcGridLevelHandle);
      return self;
    }

    internal unsafe static GridSystemNative*
      AssignGridSystem(GridSystemNative* self, GridSystemNative* other)
    {
      LcNwcGridSystem__Handle* nwcGridSystemHandle = (LcNwcGridSystem__Handle*) *(ulong*) other;
      *(long*) self = (long) Module1.LiNwcGridSystemCreateRef(nwcGridSystemHandle);
      return self;
    }

    /// <summary>
    /// Copies the raw 8-byte value from other to self without a *CreateRef call, unlike the other
    /// Assign methods here.
    /// </summary>
    internal unsafe static LcNwcSchema* AssignSchema(LcNwcSchema* self, LcNwcSchema* other)
    {
      *(long*) self = *(long*) other;
      return self;
    }

    internal unsafe static LcNwcSchemaBuilder__Handle* GetSchemaBuilderHandle(LcNwcSchemaBuilder* self) => *(LcNwcSchemaBuilder__Handle**) self;

    internal unsafe static LcNwcSchemaField__Handle* GetSchemaFieldHandle(LcNwcSchemaField* self) => *(LcNwcSchemaField__Handle**) self;

    /// <summary>
    /// Returns true for every parameters object; self is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsExportEnabled(ValvaBex.RevitExportParameters* self) => true;

    /// <summary>
    /// Returns false for every parameters object; self is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsExportSkipped(ValvaBex.RevitExportParameters* self) => false;

    /// <summary>
    /// Returns the same enum value for every className; neither argument is read.
    /// </summary>
    internal unsafe static ValvaBex.eHiddenObjectOption
      GetHiddenObjectOption(ValvaBex.RevitExportParameters* self, char* className)
    {
      return (ValvaBex.eHiddenObjectOption) 1;
    }

    /// <summary>
    /// Each data getter reads the handle from the wrapper's first 8 bytes and returns the library's
    /// result unchanged.
    /// </summary>
    internal unsafe static double GetDataFloat(DataNative* self) => Module1.LiNwcDataGetFloat((LcNwcData__Handle*)*(ulong*) self);

    internal unsafe static int GetDataInt32(DataNative* self) => Module1.LiNwcDataGetInt32((LcNwcData__Handle*)*(ulong*) self);

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetDataBoolean(DataNative* self) => Module1.LiNwcDataGetBoolean((LcNwcData__Handle*)*(ulong*) self);

    /// <summary>
    /// GetDataType also reads the handle from the first 8 bytes.
    /// </summary>
    internal unsafe static LtNwcDataType__tag GetDataType(DataNative* self) => Module1.LiNwcDataGetType((LcNwcData__Handle*)*(ulong*) self);

    internal unsafe static char* PassThroughCharValue(char* _Val) => _Val;

    /// <summary>
    /// ushort.MaxValue is the sentinel that ReplaceSentinelWithZero maps to 0.
    /// </summary>
    internal static ushort GetInvalidCharValue() => ushort.MaxValue;

    /// <summary>
    /// Maps the sentinel 0xFFFF to 0 and passes every other value through. For example, 65 returns
    /// 65 and 65535 returns 0.
    /// </summary>
    internal unsafe static ushort ReplaceSentinelWithZero(ushort* _Meta)
    {
      ushort value = *_Meta;
      if (value == ushort.MaxValue)
        return 0;
      return value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreUshortsEqual(ushort* _Left, ushort* _Right) => *_Left == *_Right;

    /// <summary>
    /// Reads one UTF-16 code unit as its numeric value.
    /// </summary>
    internal unsafe static ushort GetCharCode(char* _Ch) => *(ushort*) _Ch;

    /// <summary>
    /// The reverse of GetCharCode: the stored ushort is reinterpreted as a char.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U2)]
    internal unsafe static char ToCharFromUshort(ushort* _Meta) => (char) *_Meta;

    /// <summary>
    /// Maps input bits to output bits. Bit 1 clear gives 4. Bit 2 clear adds 2, bit 8 adds 8, and
    /// bit 4 adds 16.
    /// </summary>
    internal static int ComputeOpenModeFlags(int _Mode)
    {
      // Traced: _Mode 1 gives 0, then 2 is added because bit 2 is clear, for a result of 2. _Mode
      // 3 gives 0. _Mode 0 gives 4 | 2 = 6.
      int flags = (_Mode & 1) != 0 ? 0 : 4;
      if ((_Mode & 2) == 0)
        flags |= 2;
      if ((_Mode & 8) != 0)
        flags |= 8;
      if ((_Mode & 4) != 0)
        flags |= 16;
      return flags;
    }

    /// <summary>
    /// Compares the pointer values stored at each argument as unsigned numbers and returns the
    /// argument holding the larger one. On a tie, _Left is returned.
    /// </summary>
    internal unsafe static char** MaxPointerPair(char** _Left, char** _Right) => *(ulong*) _Left >= *(ulong*) _Right ? _Left : _Right;

    internal unsafe static std.nt* PassThroughStdNt(std.nt* _Val) => _Val;

    internal unsafe static char* PassThroughCharPointer(char* _Val) => _Val;

    /// <summary>
    /// True only when the value CompareExchange64 returns equals nComparand.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareExchangeInt64(long* pDest, long nValue, long nComparand) => Module1.CompareExchange64(pDest, nValue, nComparand) == nComparand;

    /// <summary>
    /// Both load wrappers reinterpret the 64 bits both ways, so values above long.MaxValue come
    /// back intact.
    /// </summary>
    internal unsafe static ulong LoadUInt64(ulong* pDest) => (ulong) Module1.LoadUInt64((long*) pDest);

    internal unsafe static ulong LoadUInt64Volatile(ulong* pDest) => (ulong) Module1.LoadUInt64Volatile((long*) pDest);

    /// <summary>
    /// The casts keep the bit pattern. nComparand = ulong.MaxValue becomes -1 on both sides and
    /// still compares equal when the swap succeeds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool
      CompareExchangeUInt64(ulong* pDest, ulong nValue, ulong nComparand)
    {
      return Module1.CompareExchange64((long*) pDest, (long) nValue, (long) nComparand) == (long) nComparand;
    }

    /// <summary>
    /// Picks the name handed to CreateProteinAssetWithSchema: the string value of the "BaseSchema" property when the asset
    /// has one, otherwise the asset's own name.
    /// </summary>
    internal unsafe static LcOglProteinAsset*
      CreateProteinAssetFromAsset(Autodesk.Revit.DB.Visual.Asset asset)
    {
      string assetName = asset.Name;
      // An asset with Size 0 skips the lookup and keeps its own name.
      if (asset.Size != 0)
      {
        try
        {
          // A BaseSchema entry of any other property type leaves assetName unchanged.
          if (asset.FindByName("BaseSchema") is Autodesk.Revit.DB.Visual.AssetPropertyString propertyByName)
            assetName = propertyByName.Value;
        }
        catch (NullReferenceException)
        {
        }
        catch (Autodesk.Revit.Exceptions.InternalException)
        {
        }
      }
      // The chosen string becomes the schema. The protein asset's name is still set from
      // asset.Name inside CreateProteinAssetWithSchema.
      return Module1.CreateProteinAssetWithSchema(asset, assetName);
    }

    /// <summary>
    /// Uses a fixed schema name for every asset, without looking up BaseSchema.
    /// </summary>
    internal unsafe static LcOglProteinAsset* CreatePhotometricLightAsset(Autodesk.Revit.DB.Visual.Asset asset) => Module1.CreateProteinAssetWithSchema(asset, "GenericPhotometricLightSchema");

    /// <summary>
    /// Point, spot and distant lights are all released through LiNwcCommonLightDestroy, using the
    /// handle in their first 8 bytes.
    /// </summary>
    internal unsafe static void DestroyPointLight(LcNwcPointLight* self) => Module1.LiNwcCommonLightDestroy((LcNwcCommonLight__Handle*)*(ulong*) self);

    internal unsafe static void DestroySpotLight(LcNwcSpotLight* self) => Module1.LiNwcCommonLightDestroy((LcNwcCommonLight__Handle*)*(ulong*) self);

    internal unsafe static void DestroyDistantLight(LcNwcDistantLight* self) => Module1.LiNwcCommonLightDestroy((LcNwcCommonLight__Handle*)*(ulong*) self);

    /// <summary>
    /// Leaves *value as the caller set it when the property is missing or not a Choice, so the
    /// caller's default survives. The other TryGet*Property methods behave the same way.
    /// </summary>
    internal unsafe static void
      TryGetChoiceProperty(LcOglProteinAsset* oglasset, char* name, int* value)
    {
      LcOglProteinProperty* oglPropertyPtr = Module1.FindAssetProperty(oglasset, name);
      if (oglPropertyPtr == null || Module1.GetPropertyType(oglPropertyPtr) != LcOglProteinProperty.Type.Choice)
        return;
      // The selected choice is read as the first int of the choice list.
      LcOglProteinProperty.LcOglProteinChoiceList* oglProteinChoiceListPtr = Module1.GetPropertyChoiceList(oglPropertyPtr);
      *value = *(int*) oglProteinChoiceListPtr;
    }

    /// <summary>
    /// Writes only when the property exists and its type is Integer.
    /// </summary>
    internal unsafe static void
      TryGetIntProperty(LcOglProteinAsset* oglasset, char* name, int* value)
    {
      LcOglProteinProperty* oglPropertyPtr = Module1.FindAssetProperty(oglasset, name);
      if (oglPropertyPtr == null || Module1.GetPropertyType(oglPropertyPtr) != LcOglProteinProperty.Type.Integer)
        return;
      *value = Module1.GetPropertyInteger(oglPropertyPtr);
    }

    /// <summary>
    /// Only a Scalar property is accepted; its value is read as a double.
    /// </summary>
    internal unsafe static void
      TryGetDoubleProperty(LcOglProteinAsset* oglasset, char* name, double* value)
    {
      LcOglProteinProperty* oglPropertyPtr = Module1.FindAssetProperty(oglasset, name);
      if (oglPropertyPtr == null || Module1.GetPropertyType(oglPropertyPtr) != LcOglProteinProperty.Type.Scalar)
        return;
      *value = Module1.GetPropertyFloat(oglPropertyPtr);
    }

    /// <summary>
    /// Only a Boolean property is accepted; otherwise *value keeps the caller's value.
    /// </summary>
    internal unsafe static void
      TryGetBoolProperty(LcOglProteinAsset* oglasset, char* name, bool* value)
    {
      LcOglProteinProperty* oglPropertyPtr = Module1.FindAssetProperty(oglasset, name);
      if (oglPropertyPtr == null || Module1.GetPropertyType(oglPropertyPtr) != LcOglProteinProperty.Type.Boolean)
        return;
      *value = Module1.GetPropertyBoolean(oglPropertyPtr);
    }

    /// <summary>
    /// Returns the distant light handle stored in the wrapper without taking a reference.
    /// </summary>
    internal unsafe static LcNwcDistantLight__Handle* GetDistantLightHandle(LcNwcDistantLight* self) => *(LcNwcDistantLight__Handle**) self;

    internal unsafe static void
      SetDistantLightDirection(LcNwcDistantLight* self, double x, double y, double z)
    {
      Module1.LiNwcDistantLightSetDirection((LcNwcDistantLight__Handle*)*(ulong*) self, x, y, z);
    }

    /// <summary>
    /// Stores a newly created distant light handle in self and ignores whatever the slot held.
    /// </summary>
    internal unsafe static LcNwcDistantLight* CreateDistantLight(LcNwcDistantLight* self)
    {
      *(long*) self = (long) Module1.LiNwcDistantLightCreate();
      return self;
    }

    internal unsafe static void
      SetSpotLightDirection(LcNwcSpotLight* self, double x, double y, double z)
    {
      Module1.LiNwcSpotLightSetDirection((LcNwcSpotLight__Handle*)*(ulong*) self, x, y, z);
    }

    internal unsafe static void
      SetSpotLightPosition(LcNwcSpotLight* self, double x, double y, double z)
    {
      Module1.LiNwcSpotLightSetPosition((LcNwcSpotLight__Handle*)*(ulong*) self, x, y, z);
    }

    /// <summary>
    /// Kc, Kl and Kq are passed in that order to LiNwcSpotLightSetAttenuation.
    /// </summary>
    internal unsafe static void
      SetSpotLightAttenuation(LcNwcSpotLight* self, double Kc, double Kl, double Kq)
    {
      Module1.LiNwcSpotLightSetAttenuation((LcNwcSpotLight__Handle*)*(ulong*) self, Kc, Kl, Kq);
    }

    /// <summary>
    /// The angle is forwarded as given; the parameter name says it is in radians, and no conversion
    /// is done.
    /// </summary>
    internal unsafe static void
      SetSpotLightCutOffAngle(LcNwcSpotLight* self, double radians)
    {
      Module1.LiNwcSpotLightSetCutOffAngle((LcNwcSpotLight__Handle*)*(ulong*) self, radians);
    }

    internal unsafe static LcNwcSpotLight__Handle* GetSpotLightHandle(LcNwcSpotLight* self) => *(LcNwcSpotLight__Handle**) self;

    internal unsafe static void
      SetSpotLightDropOffRate(LcNwcSpotLight* self, double rate)
    {
      Module1.LiNwcSpotLightSetDropOffRate((LcNwcSpotLight__Handle*)*(ulong*) self, rate);
    }

    /// <summary>
    /// Like CreateDistantLight, it overwrites self's slot with a handle from LiNwcSpotLightCreate.
    /// </summary>
    internal unsafe static LcNwcSpotLight* CreateSpotLight(LcNwcSpotLight* self)
    {
      *(long*) self = (long) Module1.LiNwcSpotLightCreate();
      return self;
    }

    /// <summary>
    /// The light handle is passed as given; this wrapper takes no reference of its own.
    /// </summary>
    internal unsafe static void
      AddLightToScene(SceneNative* self, LcNwcCommonLight__Handle* light)
    {
      Module1.LiNwcSceneAddLight((LcNwcScene__Handle*)*(ulong*) self, light);
    }

    /// <summary>
    /// Links the light to the asset handle passed in; the light is taken from self's first 8 bytes.
    /// </summary>
    internal unsafe static void
      SetCommonLightAutodeskLight(LcNwcCommonLight* self, LcNwcAutodeskAsset__Handle* lasset)
    {
      Module1.LiNwcCommonLightSetAutodeskLight((LcNwcCommonLight__Handle*)*(ulong*) self, lasset);
    }

    internal unsafe static LcNwcPointLight__Handle* GetPointLightHandle(LcNwcPointLight* self) => *(LcNwcPointLight__Handle**) self;

    internal unsafe static void
      SetPointLightPosition(LcNwcPointLight* self, double x, double y, double z)
    {
      Module1.LiNwcPointLightSetPosition((LcNwcPointLight__Handle*)*(ulong*) self, x, y, z);
    }

    /// <summary>
    /// The bool is marshalled as one byte, matching the native setter.
    /// </summary>
    internal unsafe static void
      SetCommonLightEye(LcNwcCommonLight* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
      Module1.LiNwcCommonLightSetEye((LcNwcCommonLight__Handle*)*(ulong*) self, value);
    }

    internal unsafe static void
      SetCommonLightSpecularColor(LcNwcCommonLight* self, double r, double g, double b)
    {
      Module1.LiNwcCommonLightSetSpecularColor((LcNwcCommonLight__Handle*)*(ulong*) self, r, g, b);
    }

    internal unsafe static void
      SetCommonLightAmbientColor(LcNwcCommonLight* self, double r, double g, double b)
    {
      Module1.LiNwcCommonLightSetAmbientColor((LcNwcCommonLight__Handle*)*(ulong*) self, r, g, b);
    }

    internal unsafe static void
      SetCommonLightDiffuseColor(LcNwcCommonLight* self, double r, double g, double b)
    {
      Module1.LiNwcCommonLightSetDiffuseColor((LcNwcCommonLight__Handle*)*(ulong*) self, r, g, b);
    }

    internal unsafe static LcNwcCommonLight__Handle* GetLightHandle(LcNwcCommonLight* self) => *(LcNwcCommonLight__Handle**) self;

    internal unsafe static void
      SetCommonLightOn(LcNwcCommonLight* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
      Module1.LiNwcCommonLightSetOn((LcNwcCommonLight__Handle*)*(ulong*) self, value);
    }

    /// <summary>
    /// Stores handle as is, without *CreateRef; flag is not read.
    /// </summary>
    internal unsafe static LcNwcCommonLight*
      WrapCommonLightHandle(
        LcNwcCommonLight* self,
        LcNwcCommonLight__Handle* handle,
        [MarshalAs(UnmanagedType.U1)] bool flag)
    {
      *(long*) self = (long) handle;
      return self;
    }

    /// <summary>
    /// Releases the handle in the first 8 bytes and does not clear the slot.
    /// </summary>
    internal unsafe static void DestroyCommonLight(LcNwcCommonLight* self) => Module1.LiNwcCommonLightDestroy((LcNwcCommonLight__Handle*)*(ulong*) self);

    /// <summary>
    /// Runs the release call for an object whose construction threw, so its memory is handed back
    /// while the exception propagates.
    /// </summary>
    internal unsafe static void ___CxxCallUnwindDelDtor(delegate*<void*, void> pDtor, void* pThis) => pDtor(pThis);

    /// <summary>
    /// Appends a new reference to _Val. The vector holds its first, last and end pointers; when it
    /// is full the elements move to a buffer twice as large (one slot when empty), and the new slot
    /// is built before the old elements are released, so _Val may point into the vector.
    /// </summary>
    internal unsafe static void AppendPropertyAttribute(PropertyVector* self, LcNwcPropertyAttribute* _Val)
    {
      // The vector is three pointers: v[0] is the first slot, v[1] is one past the last element,
      // and v[2] is the end of capacity.
      LcNwcPropertyAttribute** v = (LcNwcPropertyAttribute**) self;
      // Spare capacity exists, so the new reference is built in place at v[1] and the end pointer
      // advances by one.
      if (v[1] != v[2])
      {
        Module1.ConstructPropertyAttribute((std.PropertyAllocator*) self, v[1], _Val);
        ++v[1];
        return;
      }
      // Pointer subtraction counts elements, so a vector of 3 full slots gives count 3.
      ulong count = (ulong) (v[1] - v[0]);
      // Doubling keeps appends cheap: count 3 gives capacity 6, and an empty vector gets 1 slot.
      ulong capacity = count != 0UL ? count * 2UL : 1UL;
      // Each slot is 8 bytes, so capacity 6 requests 48 bytes.
      LcNwcPropertyAttribute* buffer = (LcNwcPropertyAttribute*) Module1.@new(capacity * 8UL);
      // The new element goes at buffer + count, after where the old elements will land. With count
      // 3 it is slot 3.
      Module1.ConstructPropertyAttribute((std.PropertyAllocator*) self, buffer + count, _Val);
      // The old elements fill slots 0 to count - 1 of the new buffer.
      Module1.UninitializedCopyAttributes(v[0], v[1], buffer, (std.PropertyAllocator*) self);
      // The old slots' handles are released one by one after their contents have gone to the new
      // buffer.
      for (LcNwcPropertyAttribute* p = v[0]; p != v[1]; ++p)
        Module1.LiNwcAttributeDestroy((LcNwcAttribute__Handle*) *(long*) p);
      // v[0] is null only before the first allocation. Otherwise the old block is freed with its
      // byte size, for example 3 slots give 24 bytes.
      if (v[0] != null)
        Module1.delete(v[0], (ulong) (v[2] - v[0]) * 8UL);
      // After growing from 3 elements: v[0] is the new buffer, v[1] is buffer + 4, and v[2] is
      // buffer + 6.
      v[0] = buffer;
      v[1] = buffer + count + 1;
      v[2] = buffer + capacity;
    }

    /// <summary>
    /// Makes a protein asset whose schema is schemaName and whose name is the Revit asset's own
    /// name. The wrapper is zeroed before the schema and name are set.
    /// </summary>
    internal unsafe static LcOglProteinAsset* CreateProteinAssetWithSchema(Autodesk.Revit.DB.Visual.Asset asset, string schemaName)
    {
      // The wrapper is one 8-byte slot, and it is zeroed before SetAssetSchema writes to it.
      LcOglProteinAsset* oglasset = (LcOglProteinAsset*) Module1.AllocateAligned(8UL, LcUMemory.Alignment.x64_LargePage, false);
      *(long*) oglasset = 0L;
      // The string is pinned only for the duration of the call, so SetAssetSchema must not keep
      // the char pointer.
      fixed (char* schema = schemaName)
        Module1.SetAssetSchema(oglasset, schema);
      // The name always comes from asset.Name, whatever schemaName was.
      fixed (char* name = asset.Name)
        Module1.SetAssetName(oglasset, name);
      // The caller owns the returned wrapper.
      return oglasset;
    }
}
