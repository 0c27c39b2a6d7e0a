/*
 * Three states numbered 0 to 2; Off is 0 and thus the default.
 */
namespace TeltaTro.GeoObjectDocWrapper
{
	internal enum emBackingStoreState : int // Enumeration
	{
		Off = 0,
		On = 1,
		Share = 2
	}                          
}
