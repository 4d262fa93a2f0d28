/*
 * Copies and destroys a 16-byte native exception pointer through the module's helpers, which
 * receive the raw addresses.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct exception_ptr
	{
		private long m_data;

		[SpecialName]
		public static unsafe void Copy(exception_ptr* target, exception_ptr* source)
		{
			Module1.__ExceptionPtrCopy(target, source);
		}

		[SpecialName]
		public static unsafe void Destroy(exception_ptr* ptr)
		{
			Module1.__ExceptionPtrDestroy(ptr);
		}
	}
}
