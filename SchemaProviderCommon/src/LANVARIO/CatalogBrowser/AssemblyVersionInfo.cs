/*
 * Holds the assembly version's major, minor, build and revision parts as compile-time string
 * constants.
 */
using System.Reflection;

namespace LANVARIO.CatalogBrowser
{
    /// <summary>
    /// Version Information for Assembly
    /// </summary>
    class AssemblyVersionInfo
    {
        public const string MajorVersion   = "7";
        public const string MinorVersion   = "0";
        public const string BuildNumber    = "0";

        public const string Revision       = "1";
    }
}
