namespace SchemaProviderDefinitions
{
    /// <summary>
    /// One way to get at the data a record describes: a download, a service request or a file.
    /// </summary>
    public interface IDistributionInfo
    {
        string Url { get; }
        string Protocol { get; }
        string Name { get; }
        string Description { get; }
    }
}
