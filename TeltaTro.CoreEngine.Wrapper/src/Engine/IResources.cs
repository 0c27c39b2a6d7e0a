using System.Resources;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace TeltaTro.Engine
{
	/// <summary>
	/// A service for providing localized strings from inside of the TeltaTro Engine.
	/// </summary>
	public interface IResources
	{
		/// <summary>
		/// Retreives the string that has the specified resource name of the
		/// specified table name. 
		/// </summary>
		/// <param name="resourceTable">
		/// Value of the ResourceTable attribute of the StringResourceAttribute
		/// </param>
		/// <param name="resName">
		/// The name of the resource to retrieve. This will be the object name in
		/// mapbasic format without the 'I'. So for ICustomSymbol use CustomSymbol.
		///</param>
		string GetTableString(string resourceTable, string resName);
	}
}
