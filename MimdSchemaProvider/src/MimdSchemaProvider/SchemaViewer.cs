using SchemaProviderDefinitions;
using SchemaProviderCommon;


namespace MimdSchemaProvider
{
	/// <summary>
	/// Viewers from this provider are all marked editable.
	/// </summary>
	class SchemaViewer : SchemaViewerBase
	{
		// Overrides the default behavior to indicate that a
		// record is editable.
		public SchemaViewer()
			: base()
		{
			IsEditable = true;
		}
	}
}
