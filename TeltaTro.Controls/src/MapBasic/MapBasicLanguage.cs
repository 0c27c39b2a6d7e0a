/*
 * Registers MapBasic with the Syncfusion edit control as a procedural language for .mb files,
 * drawn in black, without IntelliSense or outlining.
 */
using Syncfusion.Windows.Edit;
using System.Windows.Media;

namespace MapBasic
{
    internal class MapBasicLanguage : ProceduralLanguageBase
    {
        internal MapBasicLanguage(EditControl control)
            : base(control)
        {
            Name = "MapBasic";
            FileExtension = "mb";
            SupportsIntellisense = false;
            SupportsOutlining = false;
            TextForeground = Brushes.Black;
        }
    }
}
