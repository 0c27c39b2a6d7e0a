/*
 * Adds one new ISO 19139 provider to the caller's collection. The overload is chosen by the
 * collection's element type: viewer or search semantics.
 */
using System.Collections.Generic;
using SchemaProviderDefinitions;

namespace Iso19139SchemaProvider
{
    public static class Register
    {
        public static void AddProviders(ICollection<ISchemaViewerProvider> list)
        {
            list.Add(new Iso19139SchemaViewerProviderImpl());
        }

        public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
        {
            list.Add(new Iso19139SchemaSearchDefinitionImpl());
        }
    }
}
