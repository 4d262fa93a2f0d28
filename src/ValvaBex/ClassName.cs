using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ValvaBex
{
  /// <summary>
  /// A 64-byte opaque block mirroring a native class; its contents are only touched through Copy.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 64)]
  [UnsafeValueType]
  [NativeCppClass]
  internal struct ClassName
  {
    private long m_data;

    [SpecialName]
    public static unsafe void Copy(ClassName* target, ClassName* source)
    {
      // The block is copied whole, so the bytes are not copied field by field.
      Module1.CopyClassName(target, source);
    }
  }
}
