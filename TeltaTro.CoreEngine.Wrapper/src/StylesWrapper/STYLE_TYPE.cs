/*
 * Style kinds numbered 0 to 7; NULL_STYLE is 0 and so the default.
 */
namespace TeltaTro.StylesWrapper
{
	internal enum STYLE_TYPE : int
	{
		NULL_STYLE	= 0,
		POINT_STYLE	= 1,
		LINE_STYLE	= 2,
		AREA_STYLE	= 3,
		TEXT_STYLE	= 4,
		COLLECT_STYLE = 5,
		GRID_STYLE	= 6,
		IMAGE_STYLE	= 7
	}
}
