namespace TeltaTro.InterpolatorWrapper
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// The triplet struct contains a location and a value. Used for importing values.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential)]
	public struct Triplet
	{
		/// <summary>X location (in pixels) for the input value.</summary>
		public int xLoc;
		/// <summary>Y location (in pixels) for the input value.</summary>
		public int yLoc;
		/// <summary>Value associated with the location.</summary>
		public double dVal;
	}
}
