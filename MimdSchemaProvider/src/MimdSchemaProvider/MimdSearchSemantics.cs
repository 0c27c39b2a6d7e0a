/*
 * Maps generic search semantics to field names and XPath expressions for one metadata schema,
 * registering them through the base class's AddFieldName while the object is built. The
 * constructor runs the title, abstract and keyword setters, then the four date setters, then
 * namespace setup, and each override adds its entries to state held by the base class.
 */
using SchemaProviderDefinitions;

namespace MimdSchemaProvider
{
	public class MimdSearchSemantics : SearchSemanticsBase
	{

		#region Constructor methods

		public MimdSearchSemantics()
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


		private void SetDateFields()
		{
			SetCreationDateFields();
			SetPublishedDateFields();
			SetModifiedDateFields();
			SetGeneralDateFields();
		}

		#endregion
		

		#region Override methods

		protected override void SetTitleFields()
		{
			AddFieldName(SearchSemantic.TITLE, "title");
		}


		protected override void SetAbstractFields()
		{
			AddFieldName(SearchSemantic.ABSTRACT, "abstract");
		}


		protected override void SetKeywordFields()
		{
			AddFieldName(SearchSemantic.KEYWORD, "subject");
		}


		protected override void SetCreationDateFields()
		{
			// Creation date gets two entries under one semantic: a full path from the document
			// root down to the gco:Date element, and a shorter prefixed element name.
			AddFieldName(SearchSemantic.FILECREATION, "/mimd:Metadata/mimd:createdDateStamp/gco:Date");
			AddFieldName(SearchSemantic.FILECREATION, "mimd:createdDateStamp");
		}
		

		protected override void SetPublishedDateFields()
		{
			// No explicit publication field, so no additional specifications needed
		}
		

		protected override void SetModifiedDateFields()
		{
			AddFieldName(SearchSemantic.FILEMODIFICATION, "mimd:modifiedDateStamp");
			AddFieldName(SearchSemantic.FILEMODIFICATION, "/mimd:Metadata/mimd:modifiedDateStamp/gco:Date");
		}

		protected override void SetGeneralDateFields()
		{
			// No additional specifications needed
		}

		protected override void SetNamespaces()
		{
			// Adds the dc and csw prefixes to the base class's _namespaces collection.
			_namespaces.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
			_namespaces.AddNamespace("csw", "http://www.opengis.net/cat/csw/2.0.2");
		}

		#endregion
	}
}
