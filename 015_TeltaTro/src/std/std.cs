using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ixbemex;
namespace std
{
	/// <summary>
	/// Size must stay 16 bytes to match the native exception pointer layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
	internal struct exception_ptr
	{
		private long _Data1;

		/// <summary>
		/// Copy and destroy go through the native runtime helpers, which keep the shared exception
		/// reference counted.
		/// </summary>
		[SpecialName]
		public unsafe static void CopyFrom(exception_ptr* A_0, exception_ptr* A_1)
		{
			Module1.__ExceptionPtrCopy((void*)A_0, (void*)A_1);
		}

		[SpecialName]
		public unsafe static void Destroy(exception_ptr* A_0)
		{
			Module1.__ExceptionPtrDestroy((void*)A_0);
		}
	}

	[NativeCppClass]
	internal struct NativeTag
	{
		[SpecialName]
		public unsafe static void CopyTag(NativeTag* A_0, NativeTag* A_1)
		{
		}
	}
}
