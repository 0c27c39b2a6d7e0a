using System.Windows.Controls;

namespace GeocodeAddin.View
{
	/// <summary>
	/// Interaction logic for MainPanel.xaml
	/// </summary>
	public partial class MainPanel : UserControl
	{
		/// <summary>
		/// Builds the table, options, readiness check and record count sections declared in the
		/// markup.
		/// </summary>
		public MainPanel()
		{
			InitializeComponent();
		}
	}
}
