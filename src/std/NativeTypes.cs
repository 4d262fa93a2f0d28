/*
 * Declares value types that mirror native objects, plus the enums whose values the export compares
 * with native results. Each struct uses sequential layout with an explicit Size, so sizeof and
 * pointer steps in unsafe code match the native object's byte count. Each also has a single
 * private long and the NativeCppClass marker from System.Runtime.CompilerServices. No member reads
 * the field. Code instead allocates memory of the struct's size, hands typed pointers to Module1
 * functions and frees the memory, as Export does with SceneNative. The enums take their numbers
 * from declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

// Opaque native value types: each stands for a native object of the given size that the
// export handles only through pointers; a native handle, where one is held, is in the first 8 bytes.

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct DataNative
{
    /// <summary>
    /// Because the only field is a long, DataNative and every struct below count as unmanaged
    /// types, which is what lets the export declare pointers such as SceneNative* and take sizeof
    /// of them.
    /// </summary>
    private long m_handle;
}

/// <summary>
/// For the 8-byte types the Size equals the field's own size, so the layout adds no padding and a
/// pointer step p + 1 moves exactly 8 bytes.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct ExternalEventHandle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct GridLevelNative
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct GridSystemNative
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct GroupNative
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct GuidNative
{
    private long m_handle;
}

/// <summary>
/// HICON__, HINSTANCE__, HMENU__ and HWND__ are not interchangeable with IntPtr, which Host uses
/// for window handles; turning one into the other takes a pointer cast.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct HICON__
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct HINSTANCE__
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct HMENU__
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct HWND__
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcIRevitParameters
{
    private long m_handle;
}

/// <summary>
/// LcLBaseVec2f is 16 bytes, twice its named field: sizeof reports 16 and a pointer step moves 16,
/// while the field covers only the first 8, so the rest is reachable only by casting the pointer;
/// default(LcLBaseVec2f) zeroes all 16.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 16 )]
[NativeCppClass]
public struct LcLBaseVec2f
{
    private long m_handle;
}

/// <summary>
/// The 24-, 32- and 48-byte structs below behave the same way; for a pointer p to LcLBaseVec3f, p +
/// 2 lies 48 bytes past p, not 16.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 24 )]
[NativeCppClass]
public struct LcLBaseVec3f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 32 )]
[NativeCppClass]
public struct LcLBaseVec4f
{
    private long m_handle;
}

/// <summary>
/// LcLBox3f and LcLLine3f are both 48 bytes, so pointers to either step alike, yet C# keeps them
/// distinct and passing one where the other is taken needs a pointer cast.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 48 )]
[NativeCppClass]
public struct LcLBox3f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 24 )]
[NativeCppClass]
public struct LcLColor3f
{
    private long m_handle;
}

/// <summary>
/// LcLFrustum3f is only 8 bytes, its field's own size, unlike the larger math types around it, so
/// it holds no room beyond the field.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcLFrustum3f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 48 )]
[NativeCppClass]
public struct LcLLine3f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 32 )]
[NativeCppClass]
public struct LcLMatrix2f
{
    private long m_handle;
}

/// <summary>
/// LcLMatrix3f takes 72 bytes, nine times its field; Matrix3fData further down has the same size,
/// so either can be viewed through a pointer to the other without reading past its end.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 72 )]
[NativeCppClass]
public struct LcLMatrix3f
{
    private long m_handle;
}

/// <summary>
/// LcLMatrix4f and LcLTransform3f are both 128 bytes, the largest math size here, and Matrix4fData
/// below matches them.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 128 )]
[NativeCppClass]
public struct LcLMatrix4f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 16 )]
[NativeCppClass]
public struct LcLPos2f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 24 )]
[NativeCppClass]
public struct LcLPos3f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 32 )]
[NativeCppClass]
public struct LcLRotation3f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 128 )]
[NativeCppClass]
public struct LcLTransform3f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 16 )]
[NativeCppClass]
public struct LcLUnitVec2f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 24 )]
[NativeCppClass]
public struct LcLUnitVec3f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 16 )]
[NativeCppClass]
public struct LcLVec2f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 24 )]
[NativeCppClass]
public struct LcLVec3f
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNvCamera
{
    private long m_handle;

    /// <summary>
    /// Projection declares no members, so default(Projection) is 0 and any other value exists only
    /// through an explicit cast from an integer.
    /// </summary>
    public enum Projection { }
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcAttribute
{
    private long m_handle;
}

/// <summary>
/// Each __Handle struct is a separate type from its plain counterpart though both are 8 bytes, so
/// C# rejects an LcNwcAttribute* where an LcNwcAttribute__Handle* is expected.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcAttribute__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcAutodeskAssetData
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcAutodeskAssetData__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcAutodeskAsset__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcAutodeskMaterial__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcBRepEntity
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcBRepEntity__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcCommonLight
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcCommonLight__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcCurve
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcCurve2d
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcCurve2d__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcCurve__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcData__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcDistantLight
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcDistantLight__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcFolderSet__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcFolderView__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGeomStream__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGeometry
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGeometryStream
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGeometry__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGridLevel__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGridLine
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGridLine__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGridSystem__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGroup__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcGuid__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcImageHeader
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcImageHeader__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcMaterial__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcNat64Attribute
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcNat64Attribute__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcNode__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcOptionSet
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcOptionSet__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotArcSegment
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotArcSegment__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotBrush
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotCanvasStyle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotCanvasStyle__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotCircleSegment
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotCircleSegment__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotEllipseSegment
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotEllipseSegment__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotEmbeddedFont
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotEmbeddedFont__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotFontStyle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotFontStyle__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotPaperStyle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotPaperStyle__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotPathFigureStyle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotPathFigureStyle__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotPathStreamStyle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotPathStreamStyle__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotPathStyle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotPathStyle__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotStroke
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotStroke__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotTextStyle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotTextStyle__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotViewportStyle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPlotViewportStyle__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPointLight
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPointLight__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPresenterData
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPresenterData__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcPropertyAttribute__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSavedSet__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSavedView__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcScene__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSchema
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSchemaBuilder
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSchemaBuilder__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSchemaField
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSchemaField__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSelectionSet__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSpotLight
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSpotLight__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSurface
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcSurface__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcTransform
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcTransform__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcURLAttribute
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcURLAttribute__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcView__Handle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcNwcXRefAttribute__Handle
{
    private long m_handle;
}

/// <summary>
/// C# structs cannot inherit, so LcOaBase and the types declared near it have no conversions
/// between them; any base-and-derived pairing on the native side can be crossed only by casting
/// pointers.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcOaBase
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcOaNodeImplicitFragPathIt
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcOaPathLinkImplicitFragPathIt
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcOglNode
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcOglProteinAsset
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcOglProteinAssetEncoder
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcOglProteinAssetFileResolver
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcOglProteinProperty
{
    private long m_handle;

    /// <summary>
    /// Type's values come from their order: Boolean 0, Integer 1, Scalar 2, Choice 3; inserting a
    /// member before Choice would renumber it wherever these numbers are stored or compared.
    /// </summary>
    public enum Type { Boolean, Integer, Scalar, Choice }

    /// <summary>
    /// The nested choice-list struct is written LcOglProteinProperty.LcOglProteinChoiceList;
    /// nesting affects only its name, and the outer struct holds no field of that type, so the
    /// outer layout stays 8 bytes.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct LcOglProteinChoiceList
    {
        private long m_handle;
    }
}

/// <summary>
/// LcOmWin32TrackBackData reserves 522 bytes, the largest size in this set, of which the named
/// field covers only the first 8.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 522 )]
[NativeCppClass]
public struct LcOmWin32TrackBackData
{
    private long m_handle;
}

/// <summary>
/// LcUAnonWeakReference, LcUBaseWeakReference and LcUWeakReferenceTarget are three unrelated 8-byte
/// types; a pointer to one is not accepted where another is expected.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUAnonWeakReference
{
    private long m_handle;
}

/// <summary>
/// Having no constructor, finaliser or Dispose, LcUAutoCriticalSection runs no code when a managed
/// value of it is created or goes out of scope.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUAutoCriticalSection
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUBaseWeakReference
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUComponent
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUCondition
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUData
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUErrorLogStream
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUErrorPostStream
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUFastArena
{
    private long m_handle;
}

/// <summary>
/// LcUGuid is 16 bytes while GuidNative above is 8, so reading an LcUGuid through a GuidNative
/// pointer sees only half of it, and the reverse reads 8 bytes past the end.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 16 )]
[NativeCppClass]
public struct LcUGuid
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUMemory
{
    private long m_handle;

    /// <summary>
    /// Alignment's values are A16 = 0 and x64_LargePage = 1, from their order.
    /// </summary>
    public enum Alignment { A16, x64_LargePage }
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUNameVoidPtrDictIt
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUOwnSchemaInstanceVector
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcURawArena
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcURegistry
{
    private long m_handle;

    /// <summary>
    /// Mode here, SearchDir and Severity below are memberless like Projection: each defaults to 0,
    /// and named values exist only through casts.
    /// </summary>
    public enum Mode { }
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUResource
{
    private long m_handle;

    public enum SearchDir { }
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUSchemaField
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUSemaphore
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUStrVoidPtrDictIt
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUStreamBlockStore
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUString
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUStringBuffer
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUSysCondition
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUSysError
{
    private long m_handle;

    public enum Severity { }
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUSysFile
{
    private long m_handle;

    /// <summary>
    /// The four file mode enums are distinct empty types, so an AccessMode value cannot be passed
    /// as a ShareMode without a cast, even though both default to 0.
    /// </summary>
    public enum AccessMode { }
    public enum CreationMode { }
    public enum TranslationMode { }
    public enum ShareMode { }
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUSysSemaphore
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUTempFile
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUVoidPtrDictIt
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUVoidPtrVector
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUWeakReferenceTarget
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUWideStrVoidPtrDictIt
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUWideString
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LcUWideStringBuffer
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct LtNwcPlotBrush__Handle
{
    private long m_handle;
}

/// <summary>
/// Matrix3fData has the 72 bytes of LcLMatrix3f and Matrix4fData the 128 of LcLMatrix4f, so the
/// paired types occupy identical space.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 72 )]
[NativeCppClass]
public struct Matrix3fData
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 128 )]
[NativeCppClass]
public struct Matrix4fData
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct NativeData
{
    private long m_handle;
}

/// <summary>
/// NativeGeometry is 16 bytes, twice the 8 of LcNwcGeometry and LcNwcGeometry__Handle, so a pointer
/// to it steps twice as far.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 16 )]
[NativeCppClass]
public struct NativeGeometry
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct NodeNative
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct SavedViewNative
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct SceneNative
{
    /// <summary>
    /// SceneNative's 8 bytes match the 8UL that Export passes to both Module1.@new and
    /// Module1.delete, and Export stores the handle from LiNwcSceneCreate by writing a long through
    /// the scene pointer into this slot; a larger Size would no longer fit that allocation.
    /// </summary>
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct UIApplicationHandle
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct ViewNative
{
    private long m_handle;
}

/// <summary>
/// _Container_base12 here and std._Container_base0 further down live in different namespaces, so a
/// global type and a std type never clash even when named alike.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct _Container_base12
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct _Fake_allocator
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct _Fake_proxy_ptr_impl
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct _Iterator_base0
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct _Iterator_base12
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct _Zero_then_variadic_args_t
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct __std_exception_data
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct _iobuf
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct _s__ThrowInfo
{
    private long m_handle;
}

/// <summary>
/// WideStringPtrVector and SchemaFieldPtrVector are 8 bytes like LcUVoidPtrVector but remain
/// separate types.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct WideStringPtrVector
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct mw
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct mx
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct SchemaFieldPtrVector
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct tagOFNW
{
    private long m_handle;
}

[StructLayout( LayoutKind.Sequential, Size = 8 )]
[NativeCppClass]
public struct _EXCEPTION_POINTERS
{
    private long m_handle;
}

/// <summary>
/// The data types take implicit values BOOL 0, I32 1, R64 2, STRING 3, ENUM 4; reordering or
/// inserting a member renumbers every one after it.
/// </summary>
public enum LtNwcDataType__tag
{
    LT_NWC_DATA_TYPE_BOOL,
    LT_NWC_DATA_TYPE_I32,
    LT_NWC_DATA_TYPE_R64,
    LT_NWC_DATA_TYPE_STRING,
    LT_NWC_DATA_TYPE_ENUM,
}

/// <summary>
/// Export compares LiNwcApiInitialise's result with LT_NWC_API_OK (0): any other status leaves
/// s_sceneApiInitialised false, so the next Export calls the initialiser again rather than skipping
/// it.
/// </summary>
public enum LtNwcApiStatus__tag
{
    LT_NWC_API_OK,
}

public enum LtNwcLinearUnits__tag
{
    /// <summary>
    /// FEET is value 0 and is the unit Export passes to SetSceneLinearUnits for every scene it
    /// builds.
    /// </summary>
    LT_NWC_LINEAR_UNITS_FEET,
}

public enum LtNwcProjection__tag
{
}

/// <summary>
/// Like the projection enum, the render style has no named members; its default is 0.
/// </summary>
public enum LtNwcRenderStyle__tag
{
}

/// <summary>
/// After its cancel check, Export treats only LT_NWC_WRITE_OK (0) as success; any other status
/// returns Failed, with LiNwcSceneGetWriteStatusErrorMessage's text, written into a 256-char stack
/// buffer, joined onto message.
/// </summary>
public enum LtNwcWriteStatus__tag
{
    LT_NWC_WRITE_OK,
}

// Native block and tree types that only Module1.NativeValues.cs names.
namespace std
{
    /// <summary>
    /// Inside namespace std a bare name such as TreeNode resolves to the std type; elsewhere it
    /// must be written std.TreeNode.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct AllocatorCore
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct Chunk
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct DeBlock
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct DfBlock
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct DrHandle
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct ErrorTag
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct EsBlock
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct EwBlock
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct EwBoxed
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct ExceptionBlock
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct ExceptionBoxed
    {
        private long m_handle;
    }

    /// <summary>
    /// KdTree, KeTree and KgTree are three distinct 8-byte types, so none of their pointers
    /// converts to another implicitly.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct KdTree
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct KeTree
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct KgTree
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct PrimaryBuffer
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeAllocator
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeAllocatorRef
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeCompare
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeComparer
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeHead
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeIterator
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeKey
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeList
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeNode
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeRoot
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TreeSentinel
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct NodeIterator
    {
        private long m_handle;
    }
}

namespace std
{
    /// <summary>
    /// std is opened a second time here; C# merges both blocks into one namespace, so any type name
    /// may appear only once across them.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct _Container_base0
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct ContainerProxy
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct PropertyAllocator
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct PropertyStorage
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct PropertyVectorData
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct StringAdapter
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct ci
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct df
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct wostream
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct wios
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct wstreambuf
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct fa
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct ios_base
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct ji
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct jj
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct jk
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct wistream
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct mj
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct mo
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct nt
    {
        private long m_handle;
    }
}

namespace ValvaBex
{
    /// <summary>
    /// TimingTracker and RevitExportParameters sit in ValvaBex, the namespace of LcRevitUIExport,
    /// so code there names them without qualification.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct TimingTracker
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct RevitExportParameters
    {
        private long m_handle;
    }
}

namespace Lifecycle
{
    /// <summary>
    /// Outside its namespace this type must be written Lifecycle.Progress; it shares no declaration
    /// with RevitExportProgress, which Export creates.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct Progress
    {
        private long m_handle;
    }
}

namespace autodesk.platform.core.@string
{
    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct WideString
    {
        private long m_handle;
    }
}

namespace autodesk.platform.assets
{
    /// <summary>
    /// IAssetLibrary and IAssetLibraryManager are 8-byte structs despite their interface-style
    /// names, so no class can implement them and they are copied by value.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct IAssetLibrary
    {
        private long m_handle;
    }

    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct IAssetLibraryManager
    {
        private long m_handle;
    }
}

namespace protein
{
    /// <summary>
    /// protein.ProteinAssetEncoder and the global LcOglProteinAssetEncoder are both 8 bytes yet
    /// separate types, so a pointer to one needs a cast to stand for the other.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Size = 8 )]
    [NativeCppClass]
    public struct ProteinAssetEncoder
    {
        private long m_handle;
    }
}
