using System.Windows.Controls;

namespace Iso19139SchemaProvider
{
    /// <summary>
    /// Summary view of an ISO 19139 record: title, date, abstract, keywords, extent and links.
    /// </summary>
    public partial class Iso19139Summary : UserControl
    {
        public Iso19139Summary()
        {
            InitializeComponent();
        }
    }
}
