namespace TeltaTro.StylesWrapper
{
	/// <summary>
	/// Patterns numbered 0 to 10; PAT_NONE (0) and PAT_HOLLOW (1) are separate values.
	/// </summary>
	internal enum mPatternStyle : int
	{
		PAT_NONE		= 0,
		PAT_HOLLOW		= 1,
		PAT_SOLID		= 2,
		PAT_HORZ		= 3,
		PAT_VERT		= 4,
		PAT_FDIAG		= 5,
		PAT_BDIAG		= 6,
		PAT_CROSS		= 7,
		PAT_DIAGCROSS	= 8,
		PAT_RUBBER		= 9,
		PAT_SPECIAL		= 10
	}
}
