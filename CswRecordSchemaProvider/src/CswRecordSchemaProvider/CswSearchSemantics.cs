using CswRecordSchemaProvider.Properties;
using SchemaProviderDefinitions;

namespace CswRecordSchemaProvider
{
    /// <summary>
    /// Maps search semantics to CSW record element names; only title, abstract, keyword and
    /// modified date have a matching element.
    /// </summary>
    public class CswSearchSemantics : SearchSemanticsBase
    {
        public CswSearchSemantics()
            : base ()
        {
            // Fields are registered before namespaces, so the prefixes used in the field names are
            // bound afterwards.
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

        protected override void SetTitleFields()
        {
            AddFieldName(SearchSemantic.Title, "dc:title");
        }

        protected override void SetAbstractFields()
        {
            AddFieldName(SearchSemantic.Abstract, "dct:abstract");
        }

        protected override void SetKeywordFields()
        {
            AddFieldName(SearchSemantic.Keyword, "dc:subject");
        }

        private void SetDateFields()
        {
            SetCreationDateFields();
            SetPublishedDateFields();
            SetModifiedDateFields();
            SetGeneralDateFields();
        }

        /// <summary>
        /// Left empty on purpose so no creation date field is registered.
        /// </summary>
        protected override void SetCreationDateFields()
        {
            //no CreationDate element in CSW, may be copied in abused in the csw:AnyText
        }

        protected override void SetPublishedDateFields()
        {
            //no PublishedDate element in CSW, may be copied in abused in the csw:AnyText
        }

        protected override void SetModifiedDateFields()
        {
            AddFieldName(SearchSemantic.Modified, "dct:modified");
        }

        protected override void SetGeneralDateFields()
        {
            //no GeneralDate element in CSW, may be copied in abused in the csw:AnyText
        }

        protected override void SetNamespaces()
        {
            _namespaces.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
            // This URI has a trailing slash, like the dct namespace bound in the viewer
            // providers, so the two match as XML namespaces.
            _namespaces.AddNamespace("dct", "http://purl.org/dc/terms/");
        }
    }
}
