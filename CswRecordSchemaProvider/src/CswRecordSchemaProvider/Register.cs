/*
 * Fills caller-supplied collections with this assembly's providers: the CSW and Dublin Core
 * metadata record viewers, in that order, and the CSW search semantics provider. Each call adds
 * new instances.
 */
using System.Collections.Generic;
using SchemaProviderDefinitions;

namespace CswRecordSchemaProvider
{
    public static class Register
    {
        public static void AddProviders(ICollection<ISchemaViewerProvider> list)
        {
            list.Add(new CswSchemaViewerProvider());
            list.Add(new dcMetadataSchemaViewerProvider());
        }

        public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
        {
            list.Add(new CswSchemaSearchDefinitionImpl());
        }
    }
}
