using System.Windows.Controls;

namespace VelteRel
{
    /// <summary>
    /// Full view of an ISO 19139 record from the IXVEMEX distributor, with its distributor and data files.
    /// </summary>
    public partial class IxveMexFull : UserControl
    {
        public IxveMexFull()
        {
            InitializeComponent();
        }
    }
}
