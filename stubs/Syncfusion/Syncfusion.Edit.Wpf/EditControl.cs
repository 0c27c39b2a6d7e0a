// Stand-in for the Syncfusion WPF suite (commercial, not served): the code editor and its language base,
// written from the project's callers (MapBasicLanguage) on the standard WPF text box.
using System.Windows.Controls;
using System.Windows.Media;

namespace Syncfusion.Windows.Edit
{
    public partial class EditControl : TextBox
    {
    }

    public partial class ProceduralLanguageBase
    {
        public ProceduralLanguageBase(EditControl control)
        {
            Control = control;
        }

        public EditControl Control { get; }

        public string Name { get; set; }

        public string FileExtension { get; set; }

        public bool SupportsIntellisense { get; set; }

        public bool SupportsOutlining { get; set; }

        public Brush TextForeground { get; set; }
    }
}
