using System.Reflection;

// Information about this assembly is defined by the following attributes. 
// Change them to the values specific to your project.

[assembly: AssemblyTitle("")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Organization")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

namespace LANVARIO.CatalogBrowser
{
    class AssemblyVersionInfo
    {
        /// <summary>
        /// Version parts are strings so they can be joined into a constant version text at compile
        /// time.
        /// </summary>
        public const string MajorVersion = "7";
        public const string MinorVersion = "0";
        public const string BuildNumber = "0";
        public const string Revision = "1";
    }
}
