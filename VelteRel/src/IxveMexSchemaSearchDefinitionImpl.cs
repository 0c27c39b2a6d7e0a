/*
 * Supplies IxveMex search semantics only when the provider support key is gmd:MD_Metadata; any
 * other key gets null. ActiveByDefault is fixed at false, so the key comparison alone decides.
 */
using System;
using System.Windows.Controls;
using SchemaProviderDefinitions;
using SchemaProviderCommon;

namespace VelteRel
{
    internal class IxveMexSchemaSearchDefinitionImpl : ISearchSemanticsProvider
    {
        #region ISearchSemanticsProvider Members


        public bool ActiveByDefault
        {
            get
            {
                return false;
            }
        }


        public ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey)
        {
            // The comparison ignores case, so "GMD:md_metadata" also matches.
            if (ActiveByDefault || string.Compare(providerSupportKey, "gmd:MD_Metadata", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return new IxveMexSearchSemantics();
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
