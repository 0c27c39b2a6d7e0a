using System.Windows.Controls;

namespace VelteRel
{
    /// <summary>
    /// Brief view of an IXVEMEX ISO 19139 record: title and date.
    /// </summary>
    public partial class IxveMexBrief : UserControl
    {
        public IxveMexBrief()
        {
            InitializeComponent();
        }
    }
}
