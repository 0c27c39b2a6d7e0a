/*
 * Adds one FGDC viewer provider to the caller's collection. The search-semantics overload adds
 * nothing.
 */
using SchemaProviderDefinitions;
using System.Collections.Generic;

namespace FGDCSchemaProvider
{
    public static class Register
    {
        public static void AddProviders(ICollection<ISchemaViewerProvider> list)
        {
            list.Add(new FGDCSchemaViewerProviderImpl());
        }

        public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
        {
            // Nothing to do
        }
    }
}
