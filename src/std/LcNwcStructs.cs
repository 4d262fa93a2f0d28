/*
 * Declares 8-byte native layouts that each hold one attribute handle as a long. _Assign stores
 * into the target a new reference to the source's handle, and _Destroy releases the target's
 * handle. PropertyVector is a 24-byte layout whose copying and destruction are passed to Module1.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 1591   // allow undocumented enums and stuff

/// <summary>
/// Size = 8 matches the 8uL blocks that the handle classes allocate for these structs.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcMaterial
{
    private long m_handle;

    [SpecialName]
    public unsafe static void _Assign( LcNwcMaterial* target, LcNwcMaterial* source )
    {
        // _Assign overwrites the target's long without releasing it, so the target should be empty
        // or already destroyed.
        LcNwcAttribute__Handle* data = (LcNwcAttribute__Handle*)(*(long*)source);
        *(long*)target = (long)Module1.LiNwcAttributeCreateRef( data );
    }

    [SpecialName]
    public unsafe static void _Destroy( LcNwcMaterial* target )
    {
        // The block itself is not freed here; whoever allocated it frees it.
        Module1.LiNwcAttributeDestroy( (LcNwcAttribute__Handle*)(*(long*)target) );
    }
}
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcAutodeskMaterial
{
    private long m_handle;

    [SpecialName]
    public unsafe static void _Assign( LcNwcAutodeskMaterial* target, LcNwcAutodeskMaterial* source )
    {
        LcNwcAttribute__Handle* data = (LcNwcAttribute__Handle*)(*(long*)source);
        *(long*)target = (long)Module1.LiNwcAttributeCreateRef( data );
    }

    [SpecialName]
    public unsafe static void _Destroy( LcNwcAutodeskMaterial* target )
    {
        Module1.LiNwcAttributeDestroy( (LcNwcAttribute__Handle*)(*(long*)target) );
    }
}
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPropertyAttribute
{
    private long m_handle;

    [SpecialName]
    public unsafe static void _Assign( LcNwcPropertyAttribute* target, LcNwcPropertyAttribute* source )
    {
        LcNwcAttribute__Handle* data = (LcNwcAttribute__Handle*)(*(long*)source);
        *(long*)target = (long)Module1.LiNwcAttributeCreateRef( data );
    }

    [SpecialName]
    public unsafe static void _Destroy( LcNwcPropertyAttribute* target )
    {
        Module1.LiNwcAttributeDestroy( (LcNwcAttribute__Handle*)(*(long*)target) );
    }
}
namespace std
{
    /// <summary>
    /// Size = 24 matches the 24uL that PropertySet frees. Only m_first is declared, and Size
    /// reserves the rest.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Size = 24 )]
    [NativeCppClass]
    public struct PropertyVector
    {
        private long m_first;

        [SpecialName]
        public unsafe static void CopyFrom( PropertyVector* target, PropertyVector* source )
        {
            // Copying goes through Module1.CopyPropertyVector rather than a bytewise copy of the
            // 24 bytes.
            Module1.CopyPropertyVector( target , source );
        }

        [SpecialName]
        public unsafe static void Destroy( PropertyVector* target )
        {
            Module1.DestroyPropertyVector( target );
        }
    }
}
