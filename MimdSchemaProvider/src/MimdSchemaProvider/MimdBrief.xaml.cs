using System.Windows.Controls;

namespace MimdSchemaProvider
{
    /// <summary>
    /// Brief view of a MIMD record: title, target and type.
    /// </summary>
    public partial class MimdBrief : UserControl
    {
        public MimdBrief()
        {
            InitializeComponent();
        }
    }
}
