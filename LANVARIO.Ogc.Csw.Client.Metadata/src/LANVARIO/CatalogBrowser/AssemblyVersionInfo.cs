/*
 * Holds the assembly's major, minor, build and revision numbers as compile-time string constants.
 */
namespace LANVARIO.CatalogBrowser
{
    #pragma warning disable CA1050
    internal class AssemblyVersionInfo
    {
        public const string MajorVersion = "7";
        public const string MinorVersion = "0";
        public const string BuildNumber = "0";
        public const string Revision = "1";
    }
    #pragma warning restore CA1050
}
