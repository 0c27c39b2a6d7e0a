/*
 * A concrete viewer that adds nothing to its base class.
 */
using SchemaProviderCommon;
using SchemaProviderDefinitions;
using System.Windows.Controls;

namespace FGDCSchemaProvider
{
    class SchemaViewer : SchemaViewerBase
    {
        public SchemaViewer() : base() { }

    }
}
