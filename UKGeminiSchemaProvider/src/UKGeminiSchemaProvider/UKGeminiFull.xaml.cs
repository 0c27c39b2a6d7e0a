using System.Windows.Controls;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// Full view of a UK GEMINI (GEMINI_Metadata) record: identification, extent, contact, distribution, quality and metadata.
    /// </summary>
    public partial class UKGeminiFull : UserControl
    {
        public UKGeminiFull()
        {
            InitializeComponent();
        }
    }
}
