/*
 * Holds the assembly version as four string constants: major, minor, build number and revision.
 */
using System.Runtime.CompilerServices;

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
