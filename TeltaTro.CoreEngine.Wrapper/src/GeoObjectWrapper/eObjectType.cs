/*
 * Object kinds numbered 0 to 14; OT_NULL is 0, so default(eObjectType) is OT_NULL.
 */
namespace TeltaTro.GeoObjectWrapper
{
	internal enum eObjectType : int
	{
		OT_NULL = 0,
		OT_POINT = 1,
		OT_LINE = 2,
		OT_ARC = 3,
		OT_PLINE = 4,
		OT_REGION = 5,
		OT_TEXT = 6,
		OT_RECT = 7,
		OT_ROUNDRECT = 8,
		OT_ELLIPSE = 9,
		OT_WINDOWPORT = 10,
		OT_PIECHART = 11,
		OT_BARCHART = 12,
		OT_MPOINT = 13,
		OT_COLLECTION = 14
	}
}
