/*
 * Symbol kinds 0 to 2, the type returned by ISymbol.SymbolType.
 */
namespace TeltaTro.StylesWrapper
{
	internal enum mSymbolType : int
	{
		VectorSymbolType		= 0,
		FontSymbolType			= 1,
		EffSymbolType			= 2
	}
}
