namespace LANVARIO.CatalogBrowser
{
    /// <summary>
    /// The version parts are kept as string constants so they can be joined into version attribute
    /// strings.
    /// </summary>
    class AssemblyVersionInfo
    {
        public const string MajorVersion = "7";
        public const string MinorVersion = "0";
        public const string BuildNumber = "0";
        public const string Revision = "1";

    }
}
