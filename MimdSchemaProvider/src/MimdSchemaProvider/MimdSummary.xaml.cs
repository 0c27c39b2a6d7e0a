using System.Windows.Controls;

namespace MimdSchemaProvider
{
    /// <summary>
    /// Summary view of a MIMD record: title, description, target, type, dates, extent and keywords.
    /// </summary>
    public partial class MimdSummary : UserControl
    {
        public MimdSummary()
        {
            InitializeComponent();
        }
    }
}
