using System.Collections.Generic;
using LANVARIO.Ogc.Filter;
using SchemaProviderDefinitions;

namespace CatalogServicesUI
{
    /// <summary>
    /// Finds the schema provider for a record: each provider registered by the plug-ins is asked in
    /// turn, and the first that recognises the record answers. The more specific providers come
    /// first (VelteRel's IXVEMEX records before plain ISO 19139).
    /// </summary>
    public static class SchemaViewerFactory
    {
        private static List<ISchemaViewerProvider> _viewerProviders;
        private static List<ISearchSemanticsProvider> _searchProviders;
        private static readonly object _lock = new object();

        private static void EnsureProviders()
        {
            lock (_lock)
            {
                if (_viewerProviders != null)
                    return;
                List<ISchemaViewerProvider> viewers = new List<ISchemaViewerProvider>();
                List<ISearchSemanticsProvider> searches = new List<ISearchSemanticsProvider>();
                MimdSchemaProvider.Register.AddProviders(viewers);
                VelteRel.Register.AddProviders(viewers);
                UKGeminiSchemaProvider.Register.AddProviders(viewers);
                Iso19139SchemaProvider.Register.AddProviders(viewers);
                FGDCSchemaProvider.Register.AddProviders(viewers);
                CswRecordSchemaProvider.Register.AddProviders(viewers);
                MimdSchemaProvider.Register.AddProviders(searches);
                VelteRel.Register.AddProviders(searches);
                UKGeminiSchemaProvider.Register.AddProviders(searches);
                Iso19139SchemaProvider.Register.AddProviders(searches);
                FGDCSchemaProvider.Register.AddProviders(searches);
                CswRecordSchemaProvider.Register.AddProviders(searches);
                _searchProviders = searches;
                _viewerProviders = viewers;
            }
        }

        /// <summary>
        /// The viewer ("full", "summary" or "brief") of the first provider that knows the record, or null.
        /// </summary>
        public static IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo schemaInfo)
        {
            EnsureProviders();
            foreach (ISchemaViewerProvider provider in _viewerProviders)
            {
                IRecordViewer viewer = provider.GetViewerForRecord(viewName, xmlRecord, schemaInfo);
                if (viewer != null)
                {
                    if (viewer.SchemaInfo == null)
                        viewer.SchemaInfo = schemaInfo;
                    return viewer;
                }
            }
            return null;
        }

        /// <summary>The editor of the first provider that can edit the record, or null.</summary>
        public static IRecordViewer GetEditorForRecord(IRecordViewer record, ISchemaInfo schemaInfo)
        {
            EnsureProviders();
            foreach (ISchemaViewerProvider provider in _viewerProviders)
            {
                if (!provider.CanEditMetadataRecord(record, schemaInfo))
                    continue;
                IRecordViewer editor = provider.GetEditorForRecord(record, schemaInfo);
                if (editor != null)
                    return editor;
            }
            return null;
        }

        /// <summary>True when a provider can edit the record.</summary>
        public static bool CanEditRecord(IRecordViewer record, ISchemaInfo schemaInfo)
        {
            EnsureProviders();
            foreach (ISchemaViewerProvider provider in _viewerProviders)
            {
                if (provider.CanEditMetadataRecord(record, schemaInfo))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The search semantics for the catalogue's support key: the first provider that knows the
        /// key, else the first active-by-default provider's, else null.
        /// </summary>
        public static ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey)
        {
            EnsureProviders();
            foreach (ISearchSemanticsProvider provider in _searchProviders)
            {
                ISearchSemanticsDefinition d = provider.GetSearchSemantics(providerSupportKey);
                if (d != null)
                    return d;
            }
            return null;
        }

        /// <summary>
        /// The namespace that the record type's search semantics bind to its prefix (gmd:MD_Metadata's gmd), or
        /// null when no provider knows the type or its prefix.
        /// </summary>
        public static string GetRecordTypeNamespace(string recordTypeName)
        {
            ISearchSemanticsDefinition semantics = GetSearchSemantics(recordTypeName);
            int colon = recordTypeName.IndexOf(':');
            return semantics == null || colon < 1 ? null : semantics.Namespaces.LookupNamespace(recordTypeName.Substring(0, colon));
        }

        /// <summary>
        /// The filter of a text search on records of the type: the text matches any of the title,
        /// abstract and keyword fields that the type's search semantics name, or AnyText when no
        /// provider knows the type.
        /// </summary>
        public static IFilter CreateTextFilter(string recordTypeName, string text)
        {
            Literal literal = new Literal("*" + text + "*");
            ISearchSemanticsDefinition semantics = GetSearchSemantics(recordTypeName);
            IList<string> fields = semantics == null ? new List<string>()
                : semantics.GetFieldNames(SearchSemantic.Title, SearchSemantic.Abstract, SearchSemantic.Keyword);
            if (fields.Count == 0)
                return new PropertyIsLike("*", "_", "\\", new PropertyName(null, "AnyText", null), literal);
            List<IFilter> likes = new List<IFilter>();
            foreach (string field in fields)
            {
                // A prefixed name declares its prefix; a path goes as the provider wrote it.
                int colon = field.IndexOf(':');
                PropertyName name = colon > 0 && field.IndexOf('/') < 0
                    ? new PropertyName(field.Substring(0, colon), field.Substring(colon + 1), semantics.Namespaces.LookupNamespace(field.Substring(0, colon)))
                    : new PropertyName(null, field, null);
                likes.Add(new PropertyIsLike("*", "_", "\\", name, literal));
            }
            return likes.Count == 1 ? likes[0] : new Or(likes);
        }
    }
}
