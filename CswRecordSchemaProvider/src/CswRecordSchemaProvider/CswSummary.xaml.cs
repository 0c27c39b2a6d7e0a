using System.Windows.Controls;

namespace CswRecordSchemaProvider
{
    /// <summary>
    /// Summary view of a CSW record: title, type, abstract, keywords, date and extent.
    /// </summary>
    public partial class CswSummary : UserControl
    {
        public CswSummary()
        {
            InitializeComponent();
        }
    }
}
