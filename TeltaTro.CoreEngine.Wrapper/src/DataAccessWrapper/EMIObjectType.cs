/*
 * Object categories numbered 0 to 8; eUnknownObjects is 0 and therefore the default.
 */
namespace TeltaTro.DataAccessWrapper
{
	internal enum EMIObjectType : int
	{
		eUnknownObjects = 0,
		eMiscObjects = 1,
		ePinObjects = 2,
		eThemeObjects = 3,
		ePointObjects = 4,
		eLineObjects = 5,
		eAreaObjects = 6,
		eRasterObjects = 7,
		eTileObjects = 8
	}
}
