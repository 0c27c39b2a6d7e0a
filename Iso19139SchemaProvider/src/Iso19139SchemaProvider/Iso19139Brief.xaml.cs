using System.Windows.Controls;

namespace Iso19139SchemaProvider
{
    /// <summary>
    /// Brief view of an ISO 19139 record: title and date.
    /// </summary>
    public partial class Iso19139Brief : UserControl
    {
        public Iso19139Brief()
        {
            InitializeComponent();
        }
    }
}
