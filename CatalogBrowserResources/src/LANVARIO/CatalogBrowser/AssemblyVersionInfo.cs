/*
 * Holds the assembly version as four string constants: major, minor, build and revision.
 */
#region Using Directives


#endregion Using Directives

namespace LANVARIO.CatalogBrowser
{
    /// <summary>
    /// Summary description for AssemblyVersionInfo.
    /// </summary>
    internal class AssemblyVersionInfo
    {
        /// <summary>
        /// Const values are inlined at compile time wherever they are referenced.
        /// </summary>
        public const string MajorVersion = "7";
        public const string MinorVersion = "0";
        public const string BuildNumber = "0";
        public const string Revision = "1";
    }
}
