/*
 * Concrete viewer with no members of its own; all its behaviour comes from SchemaViewerBase.
 */
using System.Windows.Controls;
using SchemaProviderDefinitions;
using SchemaProviderCommon;

namespace VelteRel
{
    class SchemaViewer : SchemaViewerBase
    {
        public SchemaViewer()
            : base()
        {

        }
    }
}
