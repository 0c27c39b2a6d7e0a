/*
 * Describes where searchable fields sit in a GEMINI record. The constructor first registers title,
 * abstract and keyword paths, then date paths, then namespace prefixes. Each step is an override
 * of a SearchSemanticsBase hook that calls AddFieldName. Most semantics get both a bare element
 * name and an absolute XPath rooted at GEMINI_Metadata.
 */
using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    public class UKGeminiSearchSemantics : SearchSemanticsBase 
    {
        public UKGeminiSearchSemantics()
        {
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
            // The bare name matches the element wherever it appears, while the full paths pin it
            // to the dataset citation; the third entry targets the character string child.
            AddFieldName(SearchSemantic.Title, "gmd:title");
            AddFieldName(SearchSemantic.Title, "/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:citation/gmd:GEMINI_Citation/gmd:title");
            AddFieldName(SearchSemantic.Title, "/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:citation/gmd:GEMINI_Citation/gmd:title/gco:GEMINI_CharacterString");
        }

        protected override void SetAbstractFields()
        {
            AddFieldName(SearchSemantic.Abstract, "gmd:abstract");
            AddFieldName(SearchSemantic.Abstract, "/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:abstract/gco:GEMINI_CharacterString");
        }

        protected override void SetKeywordFields()
        {
            AddFieldName(SearchSemantic.Subject, "gmd:keyword");
            AddFieldName(SearchSemantic.Subject, "/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:descriptiveKeywords/gmd:GEMINI_MD_Keywords/gmd:keyword/gco:GEMINI_CharacterString");
        }

        private void SetDateFields()
        {
            SetCreationDateFields();
            SetPublishedDateFields();
            SetModifiedDateFields();            
            SetGeneralDateFields();
        }
        /// <summary>
        /// No creation or published date paths are registered, so those semantics have no fields
        /// for this schema.
        /// </summary>
        protected override void SetCreationDateFields()
        {
            ;
        }

        protected override void SetPublishedDateFields()
        {
            ;
        }

        protected override void SetModifiedDateFields()
        {
            // Last-modified covers both the record's own date stamp and the dataset's citation
            // date.
            AddFieldName(SearchSemantic.LastModified, "gmd:dateStamp");
            AddFieldName(SearchSemantic.LastModified, "/gemini:GEMINI_Metadata/gmd:dateStamp/gco:Date");
            AddFieldName(SearchSemantic.LastModified, "/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:citation/gmd:GEMINI_Citation/gmd:date/gmd:GEMINI_CI_Date/gmd:date/gco:Date");
        }

        protected override void SetGeneralDateFields()
        {
            // Start and end positions are told apart only by the gml:id values in the predicates,
            // so both must equal the record's attribute values exactly.
            AddFieldName(SearchSemantic.General, "/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:extent/gmd:GEMINI_Extent/gmd:temporalElement/gmd:GEMINI_TemporalExtent/gmd:extent/gts:GEMINI_TimePrimitive[@gml:id='GEMINI_TimePrimitive']/gml:begin/gml:GEMINI_TimeInstant[@gml:id='datasetStartDate']/gml:timePosition");
            AddFieldName(SearchSemantic.General, "/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:extent/gmd:GEMINI_Extent/gmd:temporalElement/gmd:GEMINI_TemporalExtent/gmd:extent/gts:GEMINI_TimePrimitive[@gml:id='GEMINI_TimePrimitive']/gml:end/gml:GEMINI_TimeInstant[@gml:id='datasetEndDate']/gml:timePosition");
        }


        /// <summary>
        /// Binds the gemini and gmd prefixes in the namespace manager inherited from the base
        /// class.
        /// </summary>
        protected override void SetNamespaces()
        {
            _namespaces.AddNamespace("gemini", "http://www.gigateway.org.uk/gemini");
            _namespaces.AddNamespace("gmd", "http://www.isotc211.org/schemas/2005/gmd");
        }
    }
}
