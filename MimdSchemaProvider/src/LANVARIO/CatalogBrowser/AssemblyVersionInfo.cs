/*
 * Holds four version parts as string constants: major, minor, build and revision.
 */
namespace LANVARIO.CatalogBrowser
{
	/// <summary>
	/// Semantic versioning.
	/// </summary>
	class AssemblyVersionInfo
	{
		public const string MajorVersion = "7";
		public const string MinorVersion = "0";
		public const string BuildNumber = "0";
		public const string Revision = "1";
	}
}
