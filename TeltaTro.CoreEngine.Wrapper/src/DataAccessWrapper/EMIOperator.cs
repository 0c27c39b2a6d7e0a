/*
 * Spatial comparison operators numbered 0 to 6; miEqual is 0 and thus the default.
 */
namespace TeltaTro.DataAccessWrapper
{
	internal enum EMIOperator : int
	{
		miEqual = 0,
		miWithin = 1,
		miContains = 2,
		miIntersects = 3,
		miCentroidWithin = 4,
		miContainsCentroid = 5,
		miEnvelopesIntersect = 6

	}
}
