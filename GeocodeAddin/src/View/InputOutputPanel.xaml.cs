using System.Windows.Controls;

namespace GeocodeAddin.View
{
	/// <summary>
	/// Interaction logic for InputOutputPanel.xaml
	/// </summary>
	public partial class InputOutputPanel : UserControl
	{
		/// <summary>
		/// Builds the scrollable input and output setting groups declared in the markup.
		/// </summary>
		public InputOutputPanel()
		{
			InitializeComponent();
		}


	}
}
