/*
 * Supplies search semantics for ISO 19139 metadata. The semantics object maps title, abstract,
 * keyword and general date searches to gmd element names and registers the gmd and gco namespaces
 * those names need. The provider creates it only for the "gmd:MD_Metadata" support key.
 */
using System;
using SchemaProviderDefinitions;


namespace Iso19139SchemaProvider
{
    public class Iso19139SearchSemantics : SearchSemanticsBase
    {
        #region constructors

        /// <summary>
        /// Constructor that sets all fields
        /// </summary>
        public Iso19139SearchSemantics()
            : base()
        {
            // The base constructor has already run, so the inherited field lists and namespace
            // collection are ready before these calls add to them.
            SetTextFields();
            SetDateFields();
            SetNamespaces();
        }

        private void SetTextFields()
        {
            SetTitleFields();
            SetAbstractFields();
            SetKeywordFields();
        }

        /// <summary>
        /// Each call adds one more field name, so a title search covers both titles.
        /// </summary>
        protected override void SetTitleFields()
        {
            AddFieldName(SearchSemantic.Title, "gmd:title");
            AddFieldName(SearchSemantic.Title, "gmd:alternateTitle");
        }

        protected override void SetAbstractFields()
        {
            AddFieldName(SearchSemantic.Abstract, "gmd:abstract");
        }

        protected override void SetKeywordFields()
        {
            AddFieldName(SearchSemantic.Keyword, "gmd:keyword");
        }

        private void SetDateFields()
        {
            SetCreationDateFields();
            SetPublishedDateFields();
            SetModifiedDateFields();
            SetGeneralDateFields();
        }

        /// <summary>
        /// Left empty, as are the published and modified date setters, so those semantics get no
        /// fields here.
        /// </summary>
        protected override void SetCreationDateFields()
        {
        }

        protected override void SetPublishedDateFields()
        {
        }

        protected override void SetModifiedDateFields()
        {
        }

        /// <summary>
        /// These three entries let a general date search match the date element, the date stamp and
        /// the DateTime inside the date stamp.
        /// </summary>
        protected override void SetGeneralDateFields()
        {
            AddFieldName(SearchSemantic.GeneralDate, "gmd:date");
            AddFieldName(SearchSemantic.GeneralDate, "gmd:dateStamp");
            AddFieldName(SearchSemantic.GeneralDate, "gmd:dateStamp/gco:DateTime");
        }

        /// <summary>
        /// These prefixes must match the ones used in the field names above.
        /// </summary>
        protected override void SetNamespaces()
        {
            _namespaces.AddNamespace("gmd", "http://www.isotc211.org/2005/gmd");
            _namespaces.AddNamespace("gco", "http://www.isotc211.org/2005/gco");
        }
        #endregion

    }

    class Iso19139SchemaSearchDefinitionImpl : ISearchSemanticsProvider
    {
        #region ISearchSemanticsProvider Members

        /// <summary>
        /// Indicates that this provider should be used by default if it can.
        /// </summary>
        public bool ActiveByDefault
        {
            get { return false; }
        }

        public ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey)
        {
            // ActiveByDefault is false, so only the key decides. The match ignores case, so
            // "GMD:md_metadata" matches. A null key compares as unequal and yields null.
            if (ActiveByDefault || String.Compare(providerSupportKey, "gmd:MD_Metadata", StringComparison.InvariantCultureIgnoreCase)==0 )
            {
                return new Iso19139SearchSemantics();
            }
            return null;
        }

        #endregion
    }
}
