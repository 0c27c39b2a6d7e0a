using System.Windows.Controls;

namespace MimdSchemaProvider
{
    /// <summary>
    /// Full view of a MIMD (mimd:Metadata) record: every element the record holds.
    /// </summary>
    public partial class MimdFull : UserControl
    {
        public MimdFull()
        {
            InitializeComponent();
        }
    }
}
