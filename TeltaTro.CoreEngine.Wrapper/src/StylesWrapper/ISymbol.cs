namespace TeltaTro.StylesWrapper
{
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Implementers return an untyped native pointer, usable only in unsafe code, together with an
	/// mSymbolType.
	/// </summary>
	internal interface ISymbol
	{
		// Methods
		unsafe void* GetUnManagedcSymbolInternal();
		mSymbolType SymbolType();

	}
}
