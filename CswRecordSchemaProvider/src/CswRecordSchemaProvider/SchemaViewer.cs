/*
 * Gives SchemaViewerBase a concrete type the record viewer providers can create.
 */
using System.Windows;
using SchemaProviderCommon;
using SchemaProviderDefinitions;


namespace CswRecordSchemaProvider
{
    class SchemaViewer : SchemaViewerBase
    {
    }
}
