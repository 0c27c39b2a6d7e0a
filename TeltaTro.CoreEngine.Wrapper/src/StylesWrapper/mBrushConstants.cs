/*
 * Brush pattern limits; 0 to 255 spans 256 values, the range of one byte.
 */
namespace TeltaTro.StylesWrapper
{
	internal enum mBrushConstants : int
	{
		MinBrushPat				= 0,
		MaxBrushPat				= 255
	}
}
