/*
 * Supplies search semantics for GEMINI records: GetSearchSemantics returns a new
 * UKGeminiSearchSemantics when the support key matches, and null otherwise.
 */
using System;
using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    class UKGeminiSchemaSearchDefinitionImpl : ISearchSemanticsProvider
    {
        #region ISearchSemanticsProvider Members

        public bool ActiveByDefault { get { return false; } }

        public ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey)
        {
            // ActiveByDefault is always false, so a match depends on the key equalling
            // "gemini:GEMINI" with case ignored; a null key compares unequal and yields null.
            if (ActiveByDefault || string.Compare(providerSupportKey, "gemini:GEMINI", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return new UKGeminiSearchSemantics();
            }
            return null;
        }

        #endregion
    }
}
