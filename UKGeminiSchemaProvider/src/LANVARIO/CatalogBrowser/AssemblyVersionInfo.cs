/*
 * Holds the version parts as string constants: major 7, minor 0, build 0, revision 1.
 */
namespace LANVARIO.CatalogBrowser
{
    class AssemblyVersionInfo
    {
        public const string MajorVersion = "7";
        public const string MinorVersion = "0";
        public const string BuildNumber = "0";
        public const string Revision = "1";
    }
}
