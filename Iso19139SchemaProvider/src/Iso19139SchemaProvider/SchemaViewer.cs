using System.Windows.Controls;
using SchemaProviderDefinitions;
using SchemaProviderCommon;
using LANVARIO.Ogc.Ows;

namespace Iso19139SchemaProvider
{
    /// <summary>
    /// A concrete SchemaViewerBase that adds nothing. The viewer provider creates it and fills in
    /// its members.
    /// </summary>
    class SchemaViewer : SchemaViewerBase
    {
        public SchemaViewer()
        {

        }
    }
}
