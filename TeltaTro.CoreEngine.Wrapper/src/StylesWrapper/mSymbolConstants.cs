/*
 * Symbol limits; MaxSymbolCode 32767 equals Int16.MaxValue, and the angle limits are symmetric.
 */
namespace TeltaTro.StylesWrapper
{
	internal enum mSymbolConstants : int
	{
		MinSymbolCode			= 0,
		MaxSymbolCode			= 32767,
		MinSymbolSize			= 1,
		MaxSymbolSize			= 240,
		MinSymbolAngle			= -3600,
		MaxSymbolAngle			= 3600
	}
}
