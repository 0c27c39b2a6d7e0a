/*
 * Hands this assembly's providers to a host. Each overload is chosen by the collection's element
 * type and adds one new instance per call: a GEMINI record viewer provider or a search semantics
 * provider.
 */
using System.Collections.Generic;
using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    public static class Register
    {

        public static void AddProviders(ICollection<ISchemaViewerProvider> list)
        {
            list.Add(new UKGeminiSchemaViewerProviderImpl());
        }

        public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
        {
            list.Add(new UKGeminiSchemaSearchDefinitionImpl());
        }
    }
}
