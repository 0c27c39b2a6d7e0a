/*
 * Gives the GEMINI viewer provider an object to fill in; all of its behaviour and properties come
 * from SchemaViewerBase, since the constructor only calls the base one.
 */
using System.Windows;
using LANVARIO.Ogc.Ows;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using SchemaProviderCommon;
using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    class SchemaViewer : SchemaViewerBase
    {
        public SchemaViewer()
            : base()
        { }
    }
}
