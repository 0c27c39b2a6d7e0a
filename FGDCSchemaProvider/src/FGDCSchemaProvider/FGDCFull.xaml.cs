using System.Windows.Controls;

namespace FGDCSchemaProvider
{
    /// <summary>
    /// Full view of an FGDC (CSDGM) record: identification, keywords, extent, contact, distribution and metadata reference.
    /// </summary>
    public partial class FGDCFull : UserControl
    {
        public FGDCFull()
        {
            InitializeComponent();
        }
    }
}
