using System.Windows.Controls;

namespace FGDCSchemaProvider
{
    /// <summary>
    /// Summary view of an FGDC record: title, originator, abstract, keywords, extent and metadata date.
    /// </summary>
    public partial class FGDCSummary : UserControl
    {
        public FGDCSummary()
        {
            InitializeComponent();
        }
    }
}
