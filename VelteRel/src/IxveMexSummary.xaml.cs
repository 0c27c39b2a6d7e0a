using System.Windows.Controls;

namespace VelteRel
{
    /// <summary>
    /// Summary view of an IXVEMEX ISO 19139 record: title, date, abstract, keywords, distributor, extent and links.
    /// </summary>
    public partial class IxveMexSummary : UserControl
    {
        public IxveMexSummary()
        {
            InitializeComponent();
        }
    }
}
