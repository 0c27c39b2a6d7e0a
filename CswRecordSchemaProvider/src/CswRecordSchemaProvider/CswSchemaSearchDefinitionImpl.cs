/*
 * Hands out a new CswSearchSemantics for the csw:record provider key, and null for any other key.
 */
using System;
using SchemaProviderDefinitions;


namespace CswRecordSchemaProvider
{
    class CswSchemaSearchDefinitionImpl : ISearchSemanticsProvider
    {
        public bool ActiveByDefault { get { return false; } }

        public ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey)
        {
            // ActiveByDefault is false, so the key match alone decides, ignoring case; a null key
            // compares unequal and gets null.
            if (ActiveByDefault || 0 == String.Compare(providerSupportKey, "csw:record", StringComparison.InvariantCultureIgnoreCase))
	        {
                return new CswSearchSemantics();
	        }
            return null;
        }
    }
}
