namespace SchemaProviderDefinitions
{
    /// <summary>
    /// The catalogue server a record was read from (CatalogServicesUI.Server implements it).
    /// </summary>
    public interface ICatalogServer
    {
        /// <summary>
        /// The CSW service address of the server.
        /// </summary>
        string Url { get; }
    }
}
