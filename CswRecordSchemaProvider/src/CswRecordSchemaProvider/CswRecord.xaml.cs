using System.Windows.Controls;

namespace CswRecordSchemaProvider
{
    /// <summary>
    /// Full view of a CSW record (csw:Record or dc:metadata): every Dublin Core element.
    /// </summary>
    public partial class CswRecord : UserControl
    {
        public CswRecord()
        {
            InitializeComponent();
        }
    }
}
