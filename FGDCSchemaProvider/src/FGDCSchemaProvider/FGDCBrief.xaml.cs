using System.Windows.Controls;

namespace FGDCSchemaProvider
{
    /// <summary>
    /// Brief view of an FGDC record: title and metadata date.
    /// </summary>
    public partial class FGDCBrief : UserControl
    {
        public FGDCBrief()
        {
            InitializeComponent();
        }
    }
}
