/*
 * Font size limits 1 to 999; MaxFontStyle 32767 equals Int16.MaxValue.
 */
namespace TeltaTro.StylesWrapper
{
	internal enum mFontConstants : int
	{
		MinFontSize				= 1,
		MaxFontSize				= 999,
		MinFontStyle			= 0,
		MaxFontStyle			= 32767
	}
}
