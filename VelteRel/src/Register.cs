using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using SchemaProviderDefinitions;
using SchemaProviderCommon;

namespace VelteRel
{
    /// <summary>
    /// Static class to REGISTER the metadata providers.
    /// Initial registration should take place at application startup.
    /// </summary>
    public static class Register
    {
        /// <summary>
        /// Adds providers for viewing records
        /// </summary>
        /// <param name="list">the collection to add new ISchemaViewerProviders to</param>
        public static void AddProviders(ICollection<ISchemaViewerProvider> list)
        {
            // One viewer provider instance is added per call; calling twice registers it twice.
            list.Add(new IxveMexSchemaViewerProviderImpl());
        }

        /// <summary>
        /// Adds providers for search via OpenSearch
        /// </summary>
        /// <param name="list">the collection to add new ISearchSemanticsProviders to</param>
        public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
        {
            // Search semantics are added to a separate list from the viewer providers.
            list.Add(new IxveMexSchemaSearchDefinitionImpl());
        }
    }    
}
