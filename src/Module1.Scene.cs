using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ValvaBex;

internal partial class Module1
{
	/// <summary>
	/// Copies into a slot that holds nothing yet: other's handle gets a new reference from
	/// LiNwcAttributeCreateRef, so the two wrappers can be released separately. What a held before
	/// is overwritten without being released; ReassignAutodeskMaterial is the version for an
	/// occupied slot.
	/// </summary>
	[SpecialName]
	internal static unsafe LcNwcAutodeskMaterial* AssignAutodeskMaterial(LcNwcAutodeskMaterial* a, LcNwcAutodeskMaterial* other)
	{
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcAttributeCreateRef(ptr);
		return a;
	}

	/// <summary>
	/// Destructor helper: always releases the native attribute; bit 0 of _Flags also frees the 8-byte
	/// wrapper itself, so pass 0 for wrappers that live inside other storage and 1 for
	/// heap-allocated ones.
	/// </summary>
	internal static unsafe void* DeleteMaterial(LcNwcMaterial* a, uint _Flags)
	{
		// The handle is read and released before the wrapper's own memory may be freed on the next
		// step, while a still points at live storage.
		LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
		if ((_Flags & 1) != 0)
		{
			delete(a, 8uL);
		}
		return a;
	}

	/// <summary>
	/// Same reference-taking copy as AssignAutodeskMaterial. A material slot holds a handle that
	/// the generic attribute reference call accepts.
	/// </summary>
	[SpecialName]
	internal static unsafe LcNwcMaterial* AssignMaterial(LcNwcMaterial* a, LcNwcMaterial* other)
	{
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcAttributeCreateRef(ptr);
		return a;
	}

	/// <summary>
	/// Follows the rule of DeleteMaterial: _Flags 1 or 3 also frees the 8-byte wrapper, and 0 or 2
	/// only release the native transform.
	/// </summary>
	internal static unsafe void* DeleteTransform(LcNwcTransform* a, uint _Flags)
	{
		LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
		if ((_Flags & 1) != 0)
		{
			delete(a, 8uL);
		}
		return a;
	}

	/// <summary>
	/// Copy into an empty slot: both wrappers end up with their own reference to the same
	/// transform.
	/// </summary>
	[SpecialName]
	internal static unsafe LcNwcTransform* AssignTransform(LcNwcTransform* a, LcNwcTransform* other)
	{
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcAttributeCreateRef(ptr);
		return a;
	}

	/// <summary>
	/// Guid slots are released with the guid destroy call, not the attribute one. This matches
	/// AssignGuid and CreateGuidCopy, which make copies instead of shared references.
	/// </summary>
	internal static unsafe void* DeleteGuid(GuidNative* a, uint _Flags)
	{
		LiNwcGuidDestroy((LcNwcGuid__Handle*)(*(long*)a));
		if ((_Flags & 1) != 0)
		{
			delete(a, 8uL);
		}
		return a;
	}

	/// <summary>
	/// Same release-then-optional-free order as DeleteMaterial, for a URL attribute slot.
	/// </summary>
	internal static unsafe void* DeleteUrlAttribute(LcNwcURLAttribute* a, uint _Flags)
	{
		LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
		if ((_Flags & 1) != 0)
		{
			delete(a, 8uL);
		}
		return a;
	}

	[SpecialName]
	internal static unsafe LcNwcURLAttribute* AssignUrlAttribute(LcNwcURLAttribute* a, LcNwcURLAttribute* other)
	{
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcAttributeCreateRef(ptr);
		return a;
	}

	/// <summary>
	/// Groups are held as node handles (AssignGroup and CreateGroupFromHandle take node
	/// references), so the node destroy call releases them.
	/// </summary>
	internal static unsafe void* DeleteGroup(GroupNative* a, uint _Flags)
	{
		LiNwcNodeDestroy((LcNwcNode__Handle*)(*(long*)a));
		if ((_Flags & 1) != 0)
		{
			delete(a, 8uL);
		}
		return a;
	}

	/// <summary>
	/// Takes a node-level reference to other's group, which DeleteGroup later releases with the
	/// matching node call.
	/// </summary>
	[SpecialName]
	internal static unsafe GroupNative* AssignGroup(GroupNative* a, GroupNative* other)
	{
		LcNwcNode__Handle* ptr = (LcNwcNode__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcNodeCreateRef(ptr);
		return a;
	}

	/// <summary>
	/// The per-element copy that ConstructAttribute also performs, here with the destination
	/// returned for chaining.
	/// </summary>
	[SpecialName]
	internal static unsafe LcNwcPropertyAttribute* AssignPropertyAttribute(LcNwcPropertyAttribute* a, LcNwcPropertyAttribute* other)
	{
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcAttributeCreateRef(ptr);
		return a;
	}

	/// <summary>
	/// The first 8 bytes of the storage hold the block address. Zero means nothing was allocated
	/// (AllocateBuffer returns null for a zero count), and the release is then skipped.
	/// </summary>
	internal static unsafe void ReleaseStorage(std.PropertyStorage* a)
	{
		ulong block = (ulong)(*(long*)a);
		if (block != 0L)
		{
			DeallocateBlock(block);
		}
	}

	/// <summary>
	/// Reinterprets the vector's address as its allocator, which is taken to sit at offset 0, so no
	/// pointer arithmetic is involved. The other *AsAllocator and Get*Allocator casts below follow
	/// the same rule.
	/// </summary>
	internal static unsafe std.PropertyAllocator* PropertyVectorAsAllocator(std.PropertyVector* a)
	{
		return (std.PropertyAllocator*)a;
	}

	/// <summary>
	/// Returns a unchanged; _Al has no part in the result.
	/// </summary>
	internal static unsafe std.PropertyAllocator* GetAllocatorBase(std.PropertyAllocator* a, std.PropertyAllocator* _Al)
	{
		return a;
	}

	/// <summary>
	/// Forwards to AssignContainerCore, which copies the whole struct bit for bit and takes no
	/// native references.
	/// </summary>
	internal static unsafe std.ContainerProxy* AssignContainer(std.ContainerProxy* a, std.ContainerProxy* _Right)
	{
		return AssignContainerCore(a, _Right);
	}

	internal static unsafe std.PropertyAllocator* PropertyVectorDataAsAllocator(std.PropertyVectorData* a)
	{
		return (std.PropertyAllocator*)a;
	}

	internal static unsafe std.PropertyAllocator* GetPropertyVectorAllocator(std.PropertyVector* a)
	{
		return (std.PropertyAllocator*)a;
	}

	/// <summary>
	/// Allocates raw, unconstructed storage for _Count slots of 8 bytes each. Callers fill the
	/// slots with ConstructAttribute or CopyAttributeRange.
	/// </summary>
	internal static unsafe LcNwcPropertyAttribute* AllocateBuffer(std.PropertyAllocator* a, ulong _Count)
	{
		// 2305843009213693951 is the largest count whose byte size fits in 64 bits. Multiplied by
		// 8 it gives 18446744073709551608, and one more element would wrap around to a tiny size.
		if (_Count > 2305843009213693951L)
		{
			ThrowLengthError(null);
		}
		ulong bytes = _Count * 8;
		void* result;
		// Blocks of 4096 bytes or more take the large-block path. For example, 512 slots make 4096
		// bytes and go there, while 511 slots make 4088 bytes and use new.
		if (bytes >= 4096)
		{
			result = AllocateLargeBlock(bytes);
		}
		else if (bytes != 0L)
		{
			result = @new(bytes);
		}
		else
		{
			// A zero count allocates nothing and returns null, which ReleaseStorage treats as
			// having no block.
			result = null;
		}
		return (LcNwcPropertyAttribute*)result;
	}

	internal static unsafe std.PropertyAllocator* GetPropertyVectorDataAllocator(std.PropertyVectorData* a)
	{
		return (std.PropertyAllocator*)a;
	}

	/// <summary>
	/// Adds the transform to the group as a node attribute only if both handles are non-null and
	/// valid; otherwise it does nothing and reports no error. The &amp;&amp; chain stops at the
	/// first null, so IsValid is never called on null.
	/// </summary>
	internal static unsafe void AttachTransform(ValvaBex.TransformHandle from, ValvaBex.GroupHandle to)
	{
		if (from != null && from.IsValid() && to != null && to.IsValid())
		{
			GroupNative* ptr = to.Instance();
			// from.Instance() is cast to the generic attribute wrapper; only its first 8 bytes,
			// the handle, are read.
			LcNwcAttribute* ptr2 = (LcNwcAttribute*)from.Instance();
			// A group slot holds a node handle, so the node-level add call works for groups.
			LiNwcNodeAddAttribute((LcNwcNode__Handle*)(*(long*)ptr), (LcNwcAttribute__Handle*)(*(long*)ptr2));
		}
	}

	/// <summary>
	/// Same checks and effect as AttachTransform, with a material attribute.
	/// </summary>
	internal static unsafe void AttachMaterial(ValvaBex.MaterialHandle from, ValvaBex.GroupHandle to)
	{
		if (from != null && from.IsValid() && to != null && to.IsValid())
		{
			GroupNative* ptr = to.Instance();
			LcNwcAttribute* ptr2 = (LcNwcAttribute*)from.Instance();
			LiNwcNodeAddAttribute((LcNwcNode__Handle*)(*(long*)ptr), (LcNwcAttribute__Handle*)(*(long*)ptr2));
		}
	}

	/// <summary>
	/// Same checks and effect as AttachTransform, with an Autodesk material attribute.
	/// </summary>
	internal static unsafe void AttachAutodeskMaterial(ValvaBex.AutodeskMaterialHandle from, ValvaBex.GroupHandle to)
	{
		if (from != null && from.IsValid() && to != null && to.IsValid())
		{
			GroupNative* ptr = to.Instance();
			LcNwcAttribute* ptr2 = (LcNwcAttribute*)from.Instance();
			LiNwcNodeAddAttribute((LcNwcNode__Handle*)(*(long*)ptr), (LcNwcAttribute__Handle*)(*(long*)ptr2));
		}
	}

	/// <summary>
	/// Same checks and effect as AttachTransform, with a URL attribute.
	/// </summary>
	internal static unsafe void AttachUrlAttribute(ValvaBex.UrlAttributeHandle from, ValvaBex.GroupHandle to)
	{
		if (from != null && from.IsValid() && to != null && to.IsValid())
		{
			GroupNative* ptr = to.Instance();
			LcNwcAttribute* ptr2 = (LcNwcAttribute*)from.Instance();
			LiNwcNodeAddAttribute((LcNwcNode__Handle*)(*(long*)ptr), (LcNwcAttribute__Handle*)(*(long*)ptr2));
		}
	}

	/// <summary>
	/// Copy-constructs [_First, _Last) into raw storage at _Dest, using the vector's address as the
	/// allocator. It returns _Dest moved past the copies: three source elements give _Dest + 3.
	/// </summary>
	internal static unsafe LcNwcPropertyAttribute* CopyAttributeRange(std.PropertyVector* a, LcNwcPropertyAttribute* _First, LcNwcPropertyAttribute* _Last, LcNwcPropertyAttribute* _Dest)
	{
		return UninitializedCopyAttributes(_First, _Last, _Dest, (std.PropertyAllocator*)a);
	}

	internal static unsafe std.ContainerProxy* IdentityContainer(std.ContainerProxy* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same limit and multiplication as AllocateBuffer, without allocating: a count of 10 gives 80
	/// bytes.
	/// </summary>
	internal static unsafe ulong ComputeByteSize(ulong _Count)
	{
		if (_Count > 2305843009213693951L)
		{
			ThrowLengthError(null);
		}
		return _Count * 8;
	}

	internal static unsafe std.PropertyAllocator* IdentityAllocator(std.PropertyAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe LcNwcPropertyAttribute* IdentityAttributePointer(LcNwcPropertyAttribute* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Releases the element's native reference but leaves its 8-byte slot allocated. Freeing the
	/// block is left to ReleaseStorage, and _Al is not read.
	/// </summary>
	internal static unsafe void DestroyAttribute(std.PropertyAllocator* _Al, LcNwcPropertyAttribute* _Ptr)
	{
		LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)_Ptr));
	}

	internal static unsafe LcNwcPropertyAttribute* ForwardAttributePointer(LcNwcPropertyAttribute* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe LcNwcPropertyAttribute* ForwardAttributeArg(LcNwcPropertyAttribute* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Fills the uninitialized slot _Ptr with a new reference to the handle held in a.
	/// UninitializedCopyAttributes calls this once per element.
	/// </summary>
	internal static unsafe void ConstructAttribute(std.PropertyAllocator* _Al, LcNwcPropertyAttribute* _Ptr, LcNwcPropertyAttribute* a)
	{
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)a);
		*(long*)_Ptr = (long)LiNwcAttributeCreateRef(ptr);
	}

	/// <summary>
	/// Handle getters read the slot without taking a reference, so the pointer they return stays
	/// good only while the wrapper holds its own.
	/// </summary>
	internal static unsafe LcNwcURLAttribute__Handle* GetUrlAttributeHandle(LcNwcURLAttribute* a)
	{
		return (LcNwcURLAttribute__Handle*)(*(long*)a);
	}

	internal static unsafe LcNwcTransform__Handle* GetTransformHandle(LcNwcTransform* a)
	{
		return (LcNwcTransform__Handle*)(*(long*)a);
	}

	internal static unsafe LcNwcAutodeskMaterial__Handle* GetAutodeskMaterialHandle(LcNwcAutodeskMaterial* a)
	{
		return (LcNwcAutodeskMaterial__Handle*)(*(long*)a);
	}

	/// <summary>
	/// Reference-taking copy into an empty slot. ReassignAttribute is the version for an occupied
	/// slot.
	/// </summary>
	[SpecialName]
	internal static unsafe LcNwcAttribute* AssignAttribute(LcNwcAttribute* a, LcNwcAttribute* other)
	{
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcAttributeCreateRef(ptr);
		return a;
	}

	/// <summary>
	/// Stores a newly created native property attribute in the slot; an earlier value is
	/// overwritten, not released.
	/// </summary>
	internal static unsafe LcNwcPropertyAttribute* CreatePropertyAttribute(LcNwcPropertyAttribute* a)
	{
		*(long*)a = (long)LiNwcPropertyAttributeCreate();
		return a;
	}

	/// <summary>
	/// Stores handle as it is, with no extra reference, unlike CreateNodeFromHandle. The wrapper
	/// therefore carries the same reference the caller passed in.
	/// </summary>
	internal static unsafe NodeNative* WrapNodeHandleOwned(NodeNative* a, LcNwcNode__Handle* handle, [MarshalAs(UnmanagedType.U1)] bool __unnamed001)
	{
		*(long*)a = (long)handle;
		return a;
	}

	/// <summary>
	/// Puts a newly created group in the slot. Its handle is used both as a group handle and as a
	/// node handle elsewhere.
	/// </summary>
	internal static unsafe GroupNative* CreateGroup(GroupNative* a)
	{
		*(long*)a = (long)LiNwcGroupCreate();
		return a;
	}

	/// <summary>
	/// Duplicates the guid with LiNwcGuidCreateCopy instead of sharing it, so each slot owns its
	/// own guid, which DeleteGuid or DestroyGuid releases.
	/// </summary>
	[SpecialName]
	internal static unsafe GuidNative* AssignGuid(GuidNative* a, GuidNative* other)
	{
		LcNwcGuid__Handle* ptr = (LcNwcGuid__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcGuidCreateCopy(ptr);
		return a;
	}

	internal static unsafe LcNwcGuid__Handle* GetGuidHandle(GuidNative* a)
	{
		return (LcNwcGuid__Handle*)(*(long*)a);
	}

	/// <summary>
	/// Reads the same slot as GetGuidHandle; neither call changes ownership.
	/// </summary>
	internal static unsafe LcNwcGuid__Handle* PeekGuidHandle(GuidNative* a)
	{
		return (LcNwcGuid__Handle*)(*(long*)a);
	}

	/// <summary>
	/// The wide-character name pointer is passed on as given; no managed conversion or copy is made
	/// here.
	/// </summary>
	internal static unsafe void SetNodeName(NodeNative* a, char* name)
	{
		LiNwcNodeSetName((LcNwcNode__Handle*)(*(long*)a), name);
	}

	/// <summary>
	/// The bool is marshalled as one byte to match the native flag argument.
	/// </summary>
	internal static unsafe void SetNat64StableId(LcNwcNat64Attribute* a, [MarshalAs(UnmanagedType.U1)] bool b)
	{
		LiNwcNat64AttributeSetStableId((LcNwcNat64Attribute__Handle*)(*(long*)a), b);
	}

	internal static unsafe LcNwcNat64Attribute__Handle* GetNat64AttributeHandle(LcNwcNat64Attribute* a)
	{
		return (LcNwcNat64Attribute__Handle*)(*(long*)a);
	}

	internal static unsafe void SetNat64Value(LcNwcNat64Attribute* a, ulong value)
	{
		LiNwcNat64AttributeSetValue((LcNwcNat64Attribute__Handle*)(*(long*)a), value);
	}

	/// <summary>
	/// Puts a new 64-bit attribute in the slot; its value and stable-id flag are set afterwards
	/// through SetNat64Value and SetNat64StableId.
	/// </summary>
	internal static unsafe LcNwcNat64Attribute* CreateNat64Attribute(LcNwcNat64Attribute* a)
	{
		*(long*)a = (long)LiNwcNat64AttributeCreate();
		return a;
	}

	/// <summary>
	/// The display name is wide characters and the internal name single-byte characters; both are
	/// forwarded unchanged.
	/// </summary>
	internal static unsafe void SetNodeClassName(NodeNative* a, char* user_name, sbyte* internal_name)
	{
		LiNwcNodeSetClassName((LcNwcNode__Handle*)(*(long*)a), user_name, internal_name);
	}

	internal static unsafe void SetGroupInsert(GroupNative* a, [MarshalAs(UnmanagedType.U1)] bool b)
	{
		LiNwcGroupSetInsert((LcNwcGroup__Handle*)(*(long*)a), b);
	}

	internal static unsafe void SetGroupComposite(GroupNative* a, [MarshalAs(UnmanagedType.U1)] bool b)
	{
		LiNwcGroupSetComposite((LcNwcGroup__Handle*)(*(long*)a), b);
	}

	/// <summary>
	/// Returns the native count as is; no caching happens here, so each call goes to the native
	/// side.
	/// </summary>
	internal static unsafe int GetGroupChildCount(GroupNative* a)
	{
		return LiNwcGroupGetNumChildren((LcNwcGroup__Handle*)(*(long*)a));
	}

	internal static unsafe LcNwcNode__Handle* GetNodeHandle(NodeNative* a)
	{
		return (LcNwcNode__Handle*)(*(long*)a);
	}

	internal static unsafe LcNwcGroup__Handle* GetGroupHandle(GroupNative* a)
	{
		return (LcNwcGroup__Handle*)(*(long*)a);
	}

	internal static unsafe void AddNodeToGroup(GroupNative* a, LcNwcNode__Handle* node)
	{
		LiNwcGroupAddNode((LcNwcGroup__Handle*)(*(long*)a), node);
	}

	/// <summary>
	/// Takes a new reference to handle, so the caller keeps its own and both references need
	/// releasing.
	/// </summary>
	internal static unsafe NodeNative* CreateNodeFromHandle(NodeNative* a, LcNwcNode__Handle* handle)
	{
		*(long*)a = (long)LiNwcNodeCreateRef(handle);
		return a;
	}

	/// <summary>
	/// The group handle is passed as a node handle, so the slot gets a node reference, matching the
	/// node release in DeleteGroup.
	/// </summary>
	internal static unsafe GroupNative* CreateGroupFromHandle(GroupNative* a, LcNwcGroup__Handle* handle)
	{
		*(long*)a = (long)LiNwcNodeCreateRef((LcNwcNode__Handle*)handle);
		return a;
	}

	/// <summary>
	/// Sends one vertex to the geometry stream per call; the coordinates are doubles passed on
	/// unchanged.
	/// </summary>
	internal static unsafe void AddTriangleVertex(LcNwcGeometryStream* a, double x, double y, double z)
	{
		LiNwcGeometryStreamTriangleVertex((LcNwcGeomStream__Handle*)(*(long*)a), x, y, z);
	}

	/// <summary>
	/// Colour channels are forwarded as doubles with no clamping or range check here.
	/// </summary>
	internal static unsafe void SetMaterialDiffuseColor(LcNwcMaterial* a, double r, double g, double b)
	{
		LiNwcMaterialSetDiffuseColor((LcNwcMaterial__Handle*)(*(long*)a), r, g, b);
	}

	internal static unsafe void SetMaterialTransparency(LcNwcMaterial* a, double t)
	{
		LiNwcMaterialSetTransparency((LcNwcMaterial__Handle*)(*(long*)a), t);
	}

	internal static unsafe LcNwcMaterial* CreateMaterial(LcNwcMaterial* a)
	{
		*(long*)a = (long)LiNwcMaterialCreate();
		return a;
	}

	/// <summary>
	/// The material handle is treated as an attribute handle to take the reference, the same path
	/// AssignMaterial uses.
	/// </summary>
	internal static unsafe LcNwcMaterial* CreateMaterialFromHandle(LcNwcMaterial* a, LcNwcMaterial__Handle* handle)
	{
		*(long*)a = (long)LiNwcAttributeCreateRef((LcNwcAttribute__Handle*)handle);
		return a;
	}

	internal static unsafe LcNwcAutodeskMaterial* CreateAutodeskMaterialFromHandle(LcNwcAutodeskMaterial* a, LcNwcAutodeskMaterial__Handle* handle)
	{
		*(long*)a = (long)LiNwcAttributeCreateRef((LcNwcAttribute__Handle*)handle);
		return a;
	}

	internal static unsafe LcNwcAttribute* CreateAttributeFromHandle(LcNwcAttribute* a, LcNwcAttribute__Handle* handle)
	{
		*(long*)a = (long)LiNwcAttributeCreateRef(handle);
		return a;
	}

	internal static unsafe LcNwcPropertyAttribute* CreatePropertyAttributeFromHandle(LcNwcPropertyAttribute* a, LcNwcPropertyAttribute__Handle* handle)
	{
		*(long*)a = (long)LiNwcAttributeCreateRef((LcNwcAttribute__Handle*)handle);
		return a;
	}

	/// <summary>
	/// Sets the data to an enumerated value that carries a display name and a single-byte type
	/// name.
	/// </summary>
	internal static unsafe void SetDataNameEnum(DataNative* a, char* user_name, sbyte* type_name, int value)
	{
		LiNwcDataSetNameEnum((LcNwcData__Handle*)(*(long*)a), user_name, type_name, value);
	}

	/// <summary>
	/// The property handle is passed as is; this wrapper takes no reference of its own on it.
	/// </summary>
	internal static unsafe void AddPropertyToAttribute(LcNwcPropertyAttribute* a, char* user_name, sbyte* internal_name, LcNwcData__Handle* property)
	{
		LiNwcPropertyAttributeAddProperty((LcNwcPropertyAttribute__Handle*)(*(long*)a), user_name, internal_name, property);
	}

	internal static unsafe void SetDataWideString(DataNative* a, char* value)
	{
		LiNwcDataSetWideString((LcNwcData__Handle*)(*(long*)a), value);
	}

	internal static unsafe void SetDataBoolean(DataNative* a, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		LiNwcDataSetBoolean((LcNwcData__Handle*)(*(long*)a), value);
	}

	internal static unsafe void SetDataInt32(DataNative* a, int value)
	{
		LiNwcDataSetInt32((LcNwcData__Handle*)(*(long*)a), value);
	}

	internal static unsafe void SetDataFloat(DataNative* a, double value)
	{
		LiNwcDataSetFloat((LcNwcData__Handle*)(*(long*)a), value);
	}

	internal static unsafe void SetAttributeClassName(LcNwcAttribute* a, char* user_name, sbyte* internal_name)
	{
		LiNwcAttributeSetClassName((LcNwcAttribute__Handle*)(*(long*)a), user_name, internal_name);
	}

	/// <summary>
	/// Releases the guid but leaves the old handle value in the slot, unlike
	/// FreeExternalEventHandle, which sets its slot to zero.
	/// </summary>
	internal static unsafe void DestroyGuid(GuidNative* a)
	{
		LiNwcGuidDestroy((LcNwcGuid__Handle*)(*(long*)a));
	}

	internal static unsafe GuidNative* CreateGuidCopy(GuidNative* a, LcNwcGuid__Handle* handle)
	{
		*(long*)a = (long)LiNwcGuidCreateCopy(handle);
		return a;
	}

	/// <summary>
	/// Adopts handle without CreateRef, in the same way as WrapNodeHandleOwned does for nodes.
	/// </summary>
	internal static unsafe LcNwcAttribute* WrapAttributeHandle(LcNwcAttribute* a, LcNwcAttribute__Handle* handle, [MarshalAs(UnmanagedType.U1)] bool __unnamed001)
	{
		*(long*)a = (long)handle;
		return a;
	}

	/// <summary>
	/// matrix is forwarded as a raw double pointer with no length check, so it must point at as
	/// many doubles as the native call reads.
	/// </summary>
	internal static unsafe LcNwcTransform* CreateAffineTransform(LcNwcTransform* a, double* matrix, [MarshalAs(UnmanagedType.U1)] bool reverses)
	{
		*(long*)a = (long)LiNwcTransformCreateAffine(matrix, reverses);
		return a;
	}

	internal static unsafe LcNwcAttribute__Handle* GetAttributeHandle(LcNwcAttribute* a)
	{
		return (LcNwcAttribute__Handle*)(*(long*)a);
	}

	internal static unsafe void AddAttributeToNode(NodeNative* a, LcNwcAttribute__Handle* attrib)
	{
		LiNwcNodeAddAttribute((LcNwcNode__Handle*)(*(long*)a), attrib);
	}

	internal static unsafe LcNwcPropertyAttribute__Handle* GetPropertyAttributeHandle(LcNwcPropertyAttribute* a)
	{
		return (LcNwcPropertyAttribute__Handle*)(*(long*)a);
	}

	/// <summary>
	/// Returns the native size as a 32-bit int, unchanged.
	/// </summary>
	internal static unsafe int GetPropertyAttributeSize(LcNwcPropertyAttribute* a)
	{
		return LiNwcPropertyAttributeSize((LcNwcPropertyAttribute__Handle*)(*(long*)a));
	}

	internal static unsafe LcNwcData__Handle* GetDataHandle(DataNative* a)
	{
		return (LcNwcData__Handle*)(*(long*)a);
	}

	internal static unsafe void AddSavedSetToScene(SceneNative* a, LcNwcSavedSet__Handle* set)
	{
		LiNwcSceneAddSavedSet((LcNwcScene__Handle*)(*(long*)a), set);
	}

	/// <summary>
	/// Returns the native string pointer itself; no managed copy is made here.
	/// </summary>
	internal static unsafe char* GetDataWideString(DataNative* a)
	{
		return LiNwcDataGetWideString((LcNwcData__Handle*)(*(long*)a));
	}

	internal static unsafe void SetGroupLayer(GroupNative* a, [MarshalAs(UnmanagedType.U1)] bool b)
	{
		LiNwcGroupSetLayer((LcNwcGroup__Handle*)(*(long*)a), b);
	}

	internal static unsafe void AddNodeToScene(SceneNative* a, LcNwcNode__Handle* node)
	{
		LiNwcSceneAddNode((LcNwcScene__Handle*)(*(long*)a), node);
	}

	internal static unsafe LcNwcGroup__Handle* GetGroupNodeHandle(GroupNative* a)
	{
		return (LcNwcGroup__Handle*)(*(long*)a);
	}

	/// <summary>
	/// Reinterprets the vector's address as its components laid out as consecutive doubles. The
	/// same cast is used for the position, vector and colour types below.
	/// </summary>
	internal static unsafe double* AsDoublePtrVec2Base(LcLBaseVec2f* a)
	{
		return (double*)a;
	}

	internal static unsafe double* AsDoublePtrPos2(LcLPos2f* a)
	{
		return (double*)a;
	}

	internal static unsafe double* AsDoublePtrVec3Base(LcLBaseVec3f* a)
	{
		return (double*)a;
	}

	internal static unsafe double* AsDoublePtrVec3(LcLVec3f* a)
	{
		return (double*)a;
	}

	internal static unsafe void ClearColor3(LcLColor3f* a)
	{
	}

	internal static unsafe double* AsDoublePtrColor3(LcLColor3f* a)
	{
		return (double*)a;
	}

	internal static unsafe double* AsDoublePtrPos3(LcLPos3f* a)
	{
		return (double*)a;
	}

	/// <summary>
	/// Delegates to AssignMatrix4Elements and returns a so calls can be chained. Element e12 lands
	/// at index 1*4+2 = 6.
	/// </summary>
	internal static unsafe LcLMatrix4f* SetMatrix4Elements(LcLMatrix4f* a, double e00, double e01, double e02, double e03, double e10, double e11, double e12, double e13, double e20, double e21, double e22, double e23, double e30, double e31, double e32, double e33)
	{
		AssignMatrix4Elements(a, e00, e01, e02, e03, e10, e11, e12, e13, e20, e21, e22, e23, e30, e31, e32, e33);
		return a;
	}

	/// <summary>
	/// For a slot that already holds a node: it releases the old reference, then takes one on
	/// other's handle.
	/// </summary>
	internal static unsafe GroupNative* ReassignGroup(GroupNative* a, GroupNative* other)
	{
		LiNwcNodeDestroy((LcNwcNode__Handle*)(*(long*)a));
		LcNwcNode__Handle* ptr = (LcNwcNode__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcNodeCreateRef(ptr);
		return a;
	}

	/// <summary>
	/// Same as AssignGroup, a reference-taking copy into an empty slot.
	/// </summary>
	internal static unsafe GroupNative* CopyGroupNode(GroupNative* a, GroupNative* other)
	{
		LcNwcNode__Handle* ptr = (LcNwcNode__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcNodeCreateRef(ptr);
		return a;
	}

	internal static unsafe LcNwcGridSystem__Handle* GetGridSystemHandle(GridSystemNative* a)
	{
		return (LcNwcGridSystem__Handle*)(*(long*)a);
	}

	internal static unsafe void AddGridSystemToScene(SceneNative* a, LcNwcGridSystem__Handle* system)
	{
		LiNwcSceneAddGridSystem((LcNwcScene__Handle*)(*(long*)a), system);
	}

	internal static unsafe LcNwcGridLine__Handle* GetGridLineHandle(LcNwcGridLine* a)
	{
		return (LcNwcGridLine__Handle*)(*(long*)a);
	}

	/// <summary>
	/// Hands the line's handle to the grid system; this wrapper's own reference is unchanged.
	/// </summary>
	internal static unsafe void AddGridLineToSystem(GridSystemNative* a, LcNwcGridLine__Handle* line)
	{
		LiNwcGridSystemAddGridLine((LcNwcGridSystem__Handle*)(*(long*)a), line);
	}

	/// <summary>
	/// Start and end are raw double pointers forwarded unchanged.
	/// </summary>
	internal static unsafe void AddLinearSegment(LcNwcGridLine* a, double* start, double* end)
	{
		LiNwcGridLineAddLinearSegment((LcNwcGridLine__Handle*)(*(long*)a), start, end);
	}

	internal static unsafe void AddArcSegment(LcNwcGridLine* a, double* centre, double* start, double* end)
	{
		LiNwcGridLineAddArcSegment((LcNwcGridLine__Handle*)(*(long*)a), centre, start, end);
	}

	/// <summary>
	/// Passes the two elevations in the given order; no check that min is below max happens here.
	/// </summary>
	internal static unsafe void SetVerticalExtents(LcNwcGridLine* a, double min_elevation, double max_elevation)
	{
		LiNwcGridLineSetVerticalExtents((LcNwcGridLine__Handle*)(*(long*)a), min_elevation, max_elevation);
	}

	/// <summary>
	/// Releases the line's handle but leaves its value in the slot.
	/// </summary>
	internal static unsafe void DestroyGridLine(LcNwcGridLine* a)
	{
		LiNwcGridLineDestroy((LcNwcGridLine__Handle*)(*(long*)a));
	}

	/// <summary>
	/// Creates a labelled grid line in the slot; segments and extents are added afterwards through
	/// the calls above.
	/// </summary>
	internal static unsafe LcNwcGridLine* CreateGridLine(LcNwcGridLine* a, char* label)
	{
		*(long*)a = (long)LiNwcGridLineCreate(label);
		return a;
	}

	internal static unsafe LcNwcGridLevel__Handle* GetGridLevelHandle(GridLevelNative* a)
	{
		return (LcNwcGridLevel__Handle*)(*(long*)a);
	}

	internal static unsafe void AddGridLevelToSystem(GridSystemNative* a, LcNwcGridLevel__Handle* level)
	{
		LiNwcGridSystemAddGridLevel((LcNwcGridSystem__Handle*)(*(long*)a), level);
	}

	internal static unsafe void DestroyGridLevel(GridLevelNative* a)
	{
		LiNwcGridLevelDestroy((LcNwcGridLevel__Handle*)(*(long*)a));
	}

	/// <summary>
	/// Creates a labelled level at the given elevation, ready for AddGridLevelToSystem.
	/// </summary>
	internal static unsafe GridLevelNative* CreateGridLevel(GridLevelNative* a, char* label, double elevation)
	{
		*(long*)a = (long)LiNwcGridLevelCreate(label, elevation);
		return a;
	}

	internal static unsafe void DestroyGridSystem(GridSystemNative* a)
	{
		LiNwcGridSystemDestroy((LcNwcGridSystem__Handle*)(*(long*)a));
	}

	/// <summary>
	/// The origin and both axes are passed as raw double pointers; the label is wide characters.
	/// </summary>
	internal static unsafe GridSystemNative* CreateGridSystem(GridSystemNative* a, char* label, double* origin, double* x_axis, double* y_axis)
	{
		*(long*)a = (long)LiNwcGridSystemCreate(label, origin, x_axis, y_axis);
		return a;
	}

	internal static unsafe void SetDataLinearFloat(DataNative* a, double value)
	{
		LiNwcDataSetLinearFloat((LcNwcData__Handle*)(*(long*)a), value);
	}

	internal static unsafe void SetAttributeName(LcNwcAttribute* a, char* name)
	{
		LiNwcAttributeSetName((LcNwcAttribute__Handle*)(*(long*)a), name);
	}

	internal static unsafe void AddAttributeToScene(SceneNative* a, LcNwcAttribute__Handle* attribute)
	{
		LiNwcSceneAddAttribute((LcNwcScene__Handle*)(*(long*)a), attribute);
	}

	internal static unsafe void SetGroupCollection(GroupNative* a, [MarshalAs(UnmanagedType.U1)] bool b)
	{
		LiNwcGroupSetCollection((LcNwcGroup__Handle*)(*(long*)a), b);
	}

	/// <summary>
	/// Both colours are raw double pointers forwarded unchanged.
	/// </summary>
	internal static unsafe void SetGraduatedBackground(SceneNative* a, double* colour1, double* colour2)
	{
		LiNwcSceneSetGraduatedBackground((LcNwcScene__Handle*)(*(long*)a), colour1, colour2);
	}

	internal static unsafe LcNwcView__Handle* GetViewHandle(ViewNative* a)
	{
		return (LcNwcView__Handle*)(*(long*)a);
	}

	internal static unsafe void SetSceneCurrentView(SceneNative* a, LcNwcView__Handle* view)
	{
		LiNwcSceneSetCurrentView((LcNwcScene__Handle*)(*(long*)a), view);
	}

	internal static unsafe void SetViewRenderStyle(ViewNative* a, LtNwcRenderStyle__tag style)
	{
		LiNwcViewSetRenderStyle((LcNwcView__Handle*)(*(long*)a), style);
	}

	internal static unsafe LcNwcSavedView__Handle* GetSavedViewHandle(SavedViewNative* a)
	{
		return (LcNwcSavedView__Handle*)(*(long*)a);
	}

	internal static unsafe LcNwcView__Handle* PeekViewHandle(ViewNative* a)
	{
		return (LcNwcView__Handle*)(*(long*)a);
	}

	internal static unsafe void SetViewWorldUpVector(ViewNative* a, double x, double y, double z)
	{
		LiNwcViewSetWorldUpVector((LcNwcView__Handle*)(*(long*)a), x, y, z);
	}

	internal static unsafe void DescribeSceneXRef(SceneNative* a, char* xref_name, char* resolved_name)
	{
		LiNwcSceneDescribeXRef((LcNwcScene__Handle*)(*(long*)a), xref_name, resolved_name);
	}

	/// <summary>
	/// Releases a's current node before taking a reference to other's handle, so a must already
	/// hold a handle. An empty slot goes with CreateNodeFromHandle instead.
	/// </summary>
	internal static unsafe NodeNative* AssignNode(NodeNative* a, NodeNative* other)
	{
		LiNwcNodeDestroy((LcNwcNode__Handle*)(*(long*)a));
		LcNwcNode__Handle* ptr = (LcNwcNode__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcNodeCreateRef(ptr);
		return a;
	}

	internal static unsafe LcNwcTransform__Handle* PeekTransformHandle(LcNwcTransform* a)
	{
		return (LcNwcTransform__Handle*)(*(long*)a);
	}

	internal static unsafe void ApplySceneTransform(SceneNative* a, LcNwcTransform__Handle* transform)
	{
		LiNwcSceneApplyTransform((LcNwcScene__Handle*)(*(long*)a), transform);
	}

	internal static unsafe void SetSceneLinearUnits(SceneNative* a, LtNwcLinearUnits__tag units)
	{
		LiNwcSceneSetLinearUnits((LcNwcScene__Handle*)(*(long*)a), units);
	}

	internal static unsafe void SetSceneWorldUpVector(SceneNative* a, double x, double y, double z)
	{
		LiNwcSceneSetWorldUpVector((LcNwcScene__Handle*)(*(long*)a), x, y, z);
	}

	/// <summary>
	/// Frees p as a block allocated with 16-byte alignment, so it is paired only with memory
	/// allocated that way.
	/// </summary>
	internal static unsafe void FreeMemory(void* p)
	{
		FreeAligned(p, 16uL, LcUMemory.Alignment.A16);
	}

	/// <summary>
	/// Occupied-slot counterpart of AssignPropertyAttribute: it releases first, then takes the new
	/// reference.
	/// </summary>
	internal static unsafe LcNwcPropertyAttribute* ReassignPropertyAttribute(LcNwcPropertyAttribute* a, LcNwcPropertyAttribute* other)
	{
		LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcAttributeCreateRef(ptr);
		return a;
	}

	internal static unsafe LcNwcAutodeskMaterial* ReassignAutodeskMaterial(LcNwcAutodeskMaterial* a, LcNwcAutodeskMaterial* other)
	{
		LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcAttributeCreateRef(ptr);
		return a;
	}

	/// <summary>
	/// Bitwise struct copy through AssignStringAdapterCore; nothing inside the adapter is
	/// duplicated.
	/// </summary>
	internal static unsafe std.StringAdapter* AssignStringAdapter(std.StringAdapter* a, std.StringAdapter* _Right)
	{
		return AssignStringAdapterCore(a, _Right);
	}

	internal static unsafe LcNwcAutodeskMaterial* CreateAutodeskMaterial(LcNwcAutodeskMaterial* a)
	{
		*(long*)a = (long)LiNwcAutodeskMaterialCreate();
		return a;
	}

	internal static unsafe LcNwcAttribute* ReassignAttribute(LcNwcAttribute* a, LcNwcAttribute* other)
	{
		LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)a));
		LcNwcAttribute__Handle* ptr = (LcNwcAttribute__Handle*)(*(long*)other);
		*(long*)a = (long)LiNwcAttributeCreateRef(ptr);
		return a;
	}

	internal static unsafe void SetMaterialAsset(LcNwcAutodeskMaterial* a, LcNwcAutodeskAsset__Handle* asset)
	{
		LiNwcAutodeskMaterialSetMaterialAsset((LcNwcAutodeskMaterial__Handle*)(*(long*)a), asset);
	}

	internal static unsafe void SetMaterialEmissiveColor(LcNwcMaterial* a, double r, double g, double b)
	{
		LiNwcMaterialSetEmissiveColor((LcNwcMaterial__Handle*)(*(long*)a), r, g, b);
	}

	internal static unsafe void SetMaterialShininess(LcNwcMaterial* a, double t)
	{
		LiNwcMaterialSetShininess((LcNwcMaterial__Handle*)(*(long*)a), t);
	}

	internal static unsafe void SetMaterialAmbientColor(LcNwcMaterial* a, double r, double g, double b)
	{
		LiNwcMaterialSetAmbientColor((LcNwcMaterial__Handle*)(*(long*)a), r, g, b);
	}

	/// <summary>
	/// Hands back the result of LoadResourceString, marshalled as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryConvertToWide(sbyte* str, LcUWideStringBuffer* buf)
	{
		return LoadResourceString(str, -1, buf);
	}

	internal static unsafe void SetDataName(DataNative* a, char* user_name, sbyte* internal_name)
	{
		LiNwcDataSetName((LcNwcData__Handle*)(*(long*)a), user_name, internal_name);
	}

	internal static unsafe void SetDataVolumeFloat(DataNative* a, double value)
	{
		LiNwcDataSetVolumeFloat((LcNwcData__Handle*)(*(long*)a), value);
	}

	internal static unsafe void SetDataAreaFloat(DataNative* a, double value)
	{
		LiNwcDataSetAreaFloat((LcNwcData__Handle*)(*(long*)a), value);
	}

	/// <summary>
	/// Opens a timing scope named by the null-terminated wide string message. a is returned
	/// untouched, so the tracker struct holds no state and StopTimingTracker closes whichever scope
	/// is innermost.
	/// </summary>
	internal static unsafe ValvaBex.TimingTracker* StartTimingTracker(ValvaBex.TimingTracker* a, char* message)
	{
		TimingReporter.Start(new string(message));
		return a;
	}

	internal static unsafe void StopTimingTracker(ValvaBex.TimingTracker* a)
	{
		TimingReporter.Stop();
	}

	internal static unsafe double ReadVec3FirstValue(LcLVec3f* a)
	{
		return *(double*)a;
	}

	internal static unsafe double ReadPos3FirstValue(LcLPos3f* a)
	{
		return *(double*)a;
	}

	internal static unsafe LcLMatrix3f* SetMatrix3Rotation(LcLMatrix3f* a, LcLRotation3f* rotation)
	{
		CopyMatrix3fData(a, rotation);
		return a;
	}

	/// <summary>
	/// Reads the first 4 bytes of the camera as its projection value.
	/// </summary>
	internal static unsafe LcNvCamera.Projection GetCameraProjection(LcNvCamera* a)
	{
		return (LcNvCamera.Projection)(*(int*)a);
	}

	/// <summary>
	/// Native progress callback: user_data is not read, and the returned flag tells the caller
	/// whether to go on.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReportExportProgress(double progressVal, void* user_data)
	{
		RevitProgress progress = ExporterStates.GetProgress();
		// Pushes the value to the shared progress object before asking whether to continue, so
		// each call updates the display first.
		progress.SetProgress(progressVal);
		return progress.GetKeepGoing();
	}

	/// <summary>
	/// Queues ExitHandlerOne through _atexit_m; the returned status is discarded.
	/// </summary>
	internal static unsafe void RegisterExitHandlerOne()
	{
		_atexit_m(&ExitHandlerOne);
	}

	internal static void ExitHandlerOne()
	{
	}

	/// <summary>
	/// Same registration for ExitHandlerTwo.
	/// </summary>
	internal static unsafe void RegisterExitHandlerTwo()
	{
		_atexit_m(&ExitHandlerTwo);
	}

	internal static void ExitHandlerTwo()
	{
	}

	/// <summary>
	/// Same registration for ExitHandlerThree.
	/// </summary>
	internal static unsafe void RegisterExitHandlerThree()
	{
		_atexit_m(&ExitHandlerThree);
	}

	internal static void ExitHandlerThree()
	{
	}

	/// <summary>
	/// The slot stores the GCHandle's IntPtr. Casting it back gives the handle, and Target gives
	/// the event, so this works only between AllocExternalEventHandle and FreeExternalEventHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe global::Autodesk.Revit.UI.ExternalEvent GetExternalEventFromHandle(ExternalEventHandle* a)
	{
		IntPtr intPtr = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (global::Autodesk.Revit.UI.ExternalEvent)gCHandle.Target;
	}

	/// <summary>
	/// Same lookup as GetExternalEventFromHandle, reading the slot without changing it.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe global::Autodesk.Revit.UI.ExternalEvent ReadExternalEventHandle(ExternalEventHandle* a)
	{
		IntPtr intPtr = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (global::Autodesk.Revit.UI.ExternalEvent)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the existing GCHandle instead of allocating a new one, so the slot
	/// value stays the same.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ExternalEventHandle* SetExternalEventHandle(ExternalEventHandle* a, global::Autodesk.Revit.UI.ExternalEvent t)
	{
		IntPtr intPtr = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return a;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeExternalEventHandle(ExternalEventHandle* a)
	{
		// Frees the GCHandle so the event is no longer kept alive by it, then sets the slot to
		// zero. Converting zero back to a GCHandle throws InvalidOperationException.
		IntPtr intPtr = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)a = 0L;
	}

	/// <summary>
	/// GCHandle.Alloc makes a normal handle that keeps t reachable through the slot until the
	/// handle is freed.
	/// </summary>
	internal static unsafe ExternalEventHandle* AllocExternalEventHandle(ExternalEventHandle* a, global::Autodesk.Revit.UI.ExternalEvent t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = (long)intPtr.ToPointer();
		return a;
	}

	[SecuritySafeCritical]
	internal static unsafe global::Autodesk.Revit.UI.UIApplication GetUIApplicationFromHandle(UIApplicationHandle* a)
	{
		// Same lookup pattern as GetExternalEventFromHandle, for the application object.
		IntPtr intPtr = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (global::Autodesk.Revit.UI.UIApplication)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe UIApplicationHandle* SetUIApplicationHandle(UIApplicationHandle* a, global::Autodesk.Revit.UI.UIApplication t)
	{
		// Swaps the target in place; the slot keeps the same handle value.
		IntPtr intPtr = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeUIApplicationHandle(UIApplicationHandle* a)
	{
		// Frees the handle and sets the slot to zero, as FreeExternalEventHandle does.
		IntPtr intPtr = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)a = 0L;
	}

	/// <summary>
	/// Allocates the handle with a null target; SetUIApplicationHandle fills it in later without
	/// changing the slot.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe UIApplicationHandle* AllocUIApplicationHandle(UIApplicationHandle* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)a = (long)intPtr.ToPointer();
		return a;
	}

	/// <summary>
	/// Frees a block from AllocateBuffer by its address alone; both the large-block path and plain
	/// new take their blocks from the same heap, so one release serves either.
	/// </summary>
	internal static unsafe void DeallocateBlock(ulong block)
	{
		Marshal.FreeHGlobal((IntPtr)(long)block);
	}

	/// <summary>
	/// Takes the block from the unmanaged global heap; the size is passed through as a
	/// pointer-sized integer.
	/// </summary>
	internal static unsafe void* AllocateLargeBlock(ulong size)
	{
		return Marshal.AllocHGlobal((IntPtr)(long)size).ToPointer();
	}

	/// <summary>
	/// Bitwise struct copy; no native references are taken or released.
	/// </summary>
	internal static unsafe std.ContainerProxy* AssignContainerCore(std.ContainerProxy* a, std.ContainerProxy* _Right)
	{
		*a = *_Right;
		return a;
	}

	internal static unsafe std.StringAdapter* AssignStringAdapterCore(std.StringAdapter* a, std.StringAdapter* _Right)
	{
		*a = *_Right;
		return a;
	}

	/// <summary>
	/// Builds each destination slot from the matching source element with its own reference, and
	/// returns the slot after the last one built.
	/// </summary>
	internal static unsafe LcNwcPropertyAttribute* UninitializedCopyAttributes(LcNwcPropertyAttribute* _First, LcNwcPropertyAttribute* _Last, LcNwcPropertyAttribute* _Dest, std.PropertyAllocator* _Al)
	{
		// Walks both pointers together one element at a time, so the destination must have room
		// for _Last - _First slots.
		for (; _First != _Last; _First++, _Dest++)
		{
			ConstructAttribute(_Al, _Dest, _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Stores the elements row by row as 16 consecutive doubles.
	/// </summary>
	internal static unsafe void AssignMatrix4Elements(LcLMatrix4f* a, double e00, double e01, double e02, double e03, double e10, double e11, double e12, double e13, double e20, double e21, double e22, double e23, double e30, double e31, double e32, double e33)
	{
		double* m = (double*)a;
		m[0] = e00;
		m[1] = e01;
		m[2] = e02;
		m[3] = e03;
		m[4] = e10;
		m[5] = e11;
		m[6] = e12;
		m[7] = e13;
		m[8] = e20;
		m[9] = e21;
		m[10] = e22;
		m[11] = e23;
		m[12] = e30;
		m[13] = e31;
		m[14] = e32;
		m[15] = e33;
	}

	/// <summary>
	/// Registers a function to run when the app domain unloads or the process exits; functions
	/// registered later run first. Returns 0 on success, as the C runtime call does.
	/// </summary>
	internal static unsafe int _atexit_m(delegate*<void> func)
	{
		// The lambda captures the function pointer and calls it when the uninitializer raises its
		// event.
		Lifecycle.ModuleUninitializer._ModuleUninitializer.AddHandler((object sender, EventArgs e) => func());
		return 0;
	}

	/// <summary>
	/// Times nested scopes: Start opens a scope with its message, Stop closes the innermost one and
	/// writes its message and elapsed time to the trace output.
	/// </summary>
	internal static class TimingReporter
	{
		/// <summary>
		/// Open scopes, innermost on top; each pairs a message with a stopwatch started on Start.
		/// </summary>
		private static readonly System.Collections.Generic.Stack<System.Collections.Generic.KeyValuePair<string, Stopwatch>> s_scopes = new System.Collections.Generic.Stack<System.Collections.Generic.KeyValuePair<string, Stopwatch>>();

		internal static void Start(string message)
		{
			s_scopes.Push(new System.Collections.Generic.KeyValuePair<string, Stopwatch>(message, Stopwatch.StartNew()));
		}

		internal static void Stop()
		{
			// Stop with no open scope does nothing, so an extra Stop produces no output.
			if (s_scopes.Count != 0)
			{
				System.Collections.Generic.KeyValuePair<string, Stopwatch> scope = s_scopes.Pop();
				scope.Value.Stop();
				// For example, a scope named Export that ran 1500 ms writes "Export: 1500 ms".
				Trace.WriteLine(scope.Key + ": " + scope.Value.ElapsedMilliseconds + " ms");
			}
		}
	}
}
