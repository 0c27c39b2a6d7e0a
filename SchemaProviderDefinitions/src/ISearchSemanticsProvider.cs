namespace SchemaProviderDefinitions
{
    /// <summary>
    /// Hands out the search semantics of one format for the support key a catalogue reports.
    /// </summary>
    public interface ISearchSemanticsProvider
    {
        /// <summary>True when the provider answers for any key.</summary>
        bool ActiveByDefault { get; }

        /// <summary>The semantics for the key, or null when the provider does not know it.</summary>
        ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey);
    }
}
