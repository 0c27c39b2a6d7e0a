using System.Windows.Controls;

namespace CswRecordSchemaProvider
{
    /// <summary>
    /// Brief view of a CSW record: title and type.
    /// </summary>
    public partial class CswBrief : UserControl
    {
        public CswBrief()
        {
            InitializeComponent();
        }
    }
}
