/*
 * Maps OpenSearch semantics onto gmd element names for IxveMex records. The constructor fills in
 * the title, abstract and keyword fields, then the date fields, and finally registers the
 * namespace prefixes those names use. The creation, published and modified date fields add
 * nothing, so every date search goes through the generic date names.
 */
using System;
using System.Windows.Controls;
using SchemaProviderDefinitions;
using SchemaProviderCommon;

namespace VelteRel
{
    public class IxveMexSearchSemantics : SearchSemanticsBase
    {
        public IxveMexSearchSemantics()
            : base()
        {
            // SetNamespaces writes into _namespaces, so it depends on the base constructor having
            // created that manager before these calls run.
            SetTextFields();
            SetDateFields();
            SetNamespaces();
        }

        #region specific search fields

        private void SetTextFields()
        {
            SetTitleFields();
            SetAbstractFields();
            SetKeywordFields();
        }

        protected override void SetTitleFields()
        {
            // title fields for opensearch binding
            AddFieldName(SearchSemantic.Title, "gmd:title");
            // Title gets two names, so a title search matches either the title or the
            // alternateTitle element.
            AddFieldName(SearchSemantic.Title, "gmd:alternateTitle");
        }

        protected override void SetAbstractFields()
        {
            // abstract fields for opensearch binding
            AddFieldName(SearchSemantic.Abstract, "gmd:abstract");
        }

        protected override void SetKeywordFields()
        {
            // keyword fields for opensearch binding
            AddFieldName(SearchSemantic.Keyword, "gmd:keyword");
        }

        private void SetDateFields()
        {
            SetCreationDateFields();
            SetPublishedDateFields();
            SetModifiedDateFields();
            SetGeneralDateFields();
        }

        protected override void SetCreationDateFields()
        {
        }

        protected override void SetPublishedDateFields()
        {
        }

        protected override void SetModifiedDateFields()
        {
        }

        protected override void SetGeneralDateFields()
        {
            // general date fields for opensearch binding
            AddFieldName(SearchSemantic.GenericDate, "gmd:date");
            AddFieldName(SearchSemantic.GenericDate, "gmd:dateStamp");
            // dateStamp is listed both on its own and with its gco:DateTime child path.
            AddFieldName(SearchSemantic.GenericDate, "gmd:dateStamp/gco:DateTime");
        }

        #endregion

        #region xml namespaces

        protected override void SetNamespaces()
        {
            // Only gmd and gco are registered, and every field name added above uses one of these
            // two prefixes.
            _namespaces.AddNamespace("gmd", "http://www.isotc211.org/2005/gmd");
            _namespaces.AddNamespace("gco", "http://www.isotc211.org/2005/gco");
        }

        #endregion
    }
}
