namespace TeltaTro.GeoObjectWrapper
{
	/// <summary>
	/// This enum determines the justification of a text object.
	/// </summary>
	internal enum eTextJustify : int
	{
		/// <summary>
		/// Zero is left justified.
		/// </summary>
		T_JUSTIFY_LEFT = 0, 
		T_JUSTIFY_CENTER = 1, 
		T_JUSTIFY_RIGHT = 2,
		T_JUSTIFY_FULL = 3
	}
}
