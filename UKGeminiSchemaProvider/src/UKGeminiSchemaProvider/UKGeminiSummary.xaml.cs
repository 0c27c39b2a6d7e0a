using System.Windows.Controls;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// Summary view of a UK GEMINI record: title, date, abstract, keywords, scope, extent and links.
    /// </summary>
    public partial class UKGeminiSummary : UserControl
    {
        public UKGeminiSummary()
        {
            InitializeComponent();
        }
    }
}
