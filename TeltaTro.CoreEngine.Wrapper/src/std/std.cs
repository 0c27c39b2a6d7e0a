/*
 * Gives managed layouts for native standard-library types, with exception_ptr copy and destroy
 * forwarded to native helpers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ixbemex;
namespace std
{
	/// <summary>
	/// Size = 16 pads the struct to 16 bytes, although only one 8-byte field is declared.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
	internal struct exception_ptr
	{
		private long _Data1;

		[SpecialName]
		public unsafe static void CopyFrom(exception_ptr* destination, exception_ptr* source)
		{
			Module1.__ExceptionPtrCopy((void*)destination, (void*)source);
		}

		[SpecialName]
		public unsafe static void Destroy(exception_ptr* ptr)
		{
			Module1.__ExceptionPtrDestroy((void*)ptr);
		}
	}

	[NativeCppClass]
	internal struct NativeTag
	{
		[SpecialName]
		public unsafe static void CopyTag(NativeTag* destination, NativeTag* source)
		{
		}
	}
}
