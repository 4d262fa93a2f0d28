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
      // The copy is done in native code, so the bytes must not be copied field by field.
      Module1.cyv(target, source);
    }
  }
}
