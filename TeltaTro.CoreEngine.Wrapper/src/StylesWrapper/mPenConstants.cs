/*
 * Pen limits: 2047 is 2^11 - 1, and 127 is 2^7 - 1.
 */
namespace TeltaTro.StylesWrapper
{
	internal enum mPenConstants : int
	{
		MinPenWidth				= 0,
		MaxPenWidth				= 2047,
		MinPenPat				= 0,
		MaxPenPat				= 127
	}
}
