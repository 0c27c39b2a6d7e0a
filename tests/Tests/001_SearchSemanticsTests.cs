/*
 * Checks each schema provider plug-in the way the catalogue browser uses it. Provider registers
 * one plug-in into a fresh list and requires exactly one provider to be added. The tests then ask
 * that provider for the semantics of a support key and compare the field names it returns. Names
 * are joined with "|", so the expected strings fix both which fields each semantic yields and
 * their order.
 */
using System;
using System.Collections.Generic;
using SchemaProviderDefinitions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The schema providers' search semantics, taken as the catalogue browser takes them: each
    /// plug-in's Register.AddProviders, then GetSearchSemantics with the catalogue's support key.
    /// </summary>
    public class SearchSemanticsTests
    {
        /// <summary>
        /// Title, abstract and keyword together make a text search, and the four date semantics
        /// make a date search. Asking for several semantics gives one combined list of fields.
        /// </summary>
        private static readonly SearchSemantic[] TextSearch = { SearchSemantic.Title, SearchSemantic.Abstract, SearchSemantic.Keyword };
        private static readonly SearchSemantic[] DateSearch = { SearchSemantic.Created, SearchSemantic.Published, SearchSemantic.Modified, SearchSemantic.GeneralDate };

        private static ISearchSemanticsProvider Provider(string part)
        {
            List<ISearchSemanticsProvider> list = new List<ISearchSemanticsProvider>();
            // An unknown part number adds nothing, so Assert.Single fails instead of a provider
            // being returned.
            switch (part)
            {
                case "001": CswRecordSchemaProvider.Register.AddProviders(list); break;
                case "012": Iso19139SchemaProvider.Register.AddProviders(list); break;
                case "036": MimdSchemaProvider.Register.AddProviders(list); break;
                case "042": UKGeminiSchemaProvider.Register.AddProviders(list); break;
                case "043": VelteRel.Register.AddProviders(list); break;
            }
            Assert.Single(list);
            return list[0];
        }

        [Theory]
        [InlineData("001", "csw:Record", "dc:title|dct:abstract|dc:subject", "dct:modified")]
        [InlineData("012", "GMD:MD_METADATA", "gmd:title|gmd:alternateTitle|gmd:abstract|gmd:keyword", "gmd:date|gmd:dateStamp|gmd:dateStamp/gco:DateTime")]
        [InlineData("036", "mimd:Metadata", "title|abstract|subject", "/mimd:Metadata/mimd:createdDateStamp/gco:Date|mimd:createdDateStamp|mimd:modifiedDateStamp|/mimd:Metadata/mimd:modifiedDateStamp/gco:Date")]
        [InlineData("043", "gmd:MD_Metadata", "gmd:title|gmd:alternateTitle|gmd:abstract|gmd:keyword", "gmd:date|gmd:dateStamp|gmd:dateStamp/gco:DateTime")]
        public void SupportKeyGivesTheFieldsOfATextAndADateSearch(string part, string key, string textFields, string dateFields)
        {
            ISearchSemanticsProvider provider = Provider(part);

            ISearchSemanticsDefinition semantics = provider.GetSearchSemantics(key);

            Assert.NotNull(semantics);
            Assert.Equal(textFields, string.Join("|", semantics.GetFieldNames(TextSearch)));
            Assert.Equal(dateFields, string.Join("|", semantics.GetFieldNames(DateSearch)));
            // Each provider must also return null for a key outside its schema, here
            // fgdc:metadata.
            Assert.Null(provider.GetSearchSemantics("fgdc:metadata"));
        }

        [Fact]
        public void CswRecordTextSearchNamesTheDublinCoreTermsNamespace()
        {
            string filter = LANVARIO.Ogc.Filter.Utilities.ToXmlString(CatalogServicesUI.SchemaViewerFactory.CreateTextFilter("csw:Record", "Kent"));

            // Passes only if the dct namespace is declared on the very PropertyName element that
            // uses the prefix.
            Assert.Contains("<ogc:PropertyName xmlns:dct=\"http://purl.org/dc/terms/\">dct:abstract</ogc:PropertyName>", filter);
        }

        [Fact]
        public void GeminiSpellingsMeanTheSameSemantics()
        {
            // GEMINI adds its fields as Subject, LastModified and General.
            ISearchSemanticsDefinition semantics = Provider("042").GetSearchSemantics("gemini:GEMINI");

            // Only the first field of Keyword and of Modified is pinned. GeneralDate must give
            // exactly two fields, and the text search seven in total.
            Assert.Equal("gmd:keyword", semantics.GetFieldNames(SearchSemantic.Keyword)[0]);
            Assert.Equal("gmd:dateStamp", semantics.GetFieldNames(SearchSemantic.Modified)[0]);
            Assert.Equal(2, semantics.GetFieldNames(SearchSemantic.GeneralDate).Count);
            Assert.Equal(7, semantics.GetFieldNames(TextSearch).Count);
            // The gmd prefix must resolve through the semantics' own namespace table.
            Assert.Equal("http://www.isotc211.org/schemas/2005/gmd", semantics.Namespaces.LookupNamespace("gmd"));
        }
    }
}
