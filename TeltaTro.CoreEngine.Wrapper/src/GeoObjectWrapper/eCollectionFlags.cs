/*
 * Bit flags for part kinds; a collection with a region and a pline gives 0x03.
 */
namespace TeltaTro.GeoObjectWrapper
{
	internal enum eCollectionFlags : int
	{
		COLLECTION_EMPTY = 0,
		COLLECTION_HAS_REGION = 0x01,
		COLLECTION_HAS_PLINE = 0x02,
		COLLECTION_HAS_MPOINT = 0x04
	}
}
