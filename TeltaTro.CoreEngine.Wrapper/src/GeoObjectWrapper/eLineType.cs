namespace TeltaTro.GeoObjectWrapper
{
	/// <summary>
	/// Specifies a line type.
	/// </summary>
	internal enum eLineType : int
	{
		/// <summary>
		/// Zero means no line.
		/// </summary>
		T_LINETYPE_NONE = 0,
		T_LINETYPE_SIMPLE = 1,
		T_LINETYPE_ARROW = 2
	}
}
