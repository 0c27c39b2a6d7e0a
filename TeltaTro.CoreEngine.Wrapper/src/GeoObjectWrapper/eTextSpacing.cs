/*
 * Each value is an ordinal, not the spacing itself: T_SPACING_1 is 0.
 */
namespace TeltaTro.GeoObjectWrapper
{
	internal enum eTextSpacing : int // Enumeration
	{
		T_SPACING_1 = 0,
		T_SPACING_1POINT5 = 1, 
		T_SPACING_2 = 2 
	}
}
