using System.Windows.Controls;

namespace Iso19139SchemaProvider
{
    /// <summary>
    /// Full view of an ISO 19139 (gmd:MD_Metadata) record: metadata, contact, reference system, identification, extent, distribution and quality.
    /// </summary>
    public partial class Iso19139Full : UserControl
    {
        public Iso19139Full()
        {
            InitializeComponent();
        }
    }
}
