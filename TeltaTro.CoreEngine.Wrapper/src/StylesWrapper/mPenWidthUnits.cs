/*
 * Pen width units; PEN_WIDTH_PIXELS is 0 and thus the default.
 */
namespace TeltaTro.StylesWrapper
{
	internal enum mPenWidthUnits : int
	{
		PEN_WIDTH_PIXELS		= 0,
		PEN_WIDTH_POINTS		= 1
	}
}
