namespace TeltaTro.DataAccessWrapper
{
	/// <summary>
	/// Numbering starts at 1, so a zeroed value is not a valid MBR type.
	/// </summary>
	internal enum eMBRType : int
	{
		//
		// Summary:
		//     Alternate MBR
		MBR_ALTERNATE = 1,
		//
		// Summary:
		//     Default MBR
		MBR_DEFAULT = 2,
		//
		// Summary:
		//     Entire MBR
		MBR_ENTIRE = 3,
	}
}
