using System.Windows.Controls;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// Brief view of a UK GEMINI record: title and date.
    /// </summary>
    public partial class UKGeminiBrief : UserControl
    {
        public UKGeminiBrief()
        {
            InitializeComponent();
        }
    }
}
