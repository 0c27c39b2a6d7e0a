using System.Windows.Controls;

namespace GeocodeAddin.View
{
	/// <summary>
	/// Interaction logic for GeoCodeOptions.xaml
	/// </summary>
	public partial class GeoCodeOptions : UserControl
	{
		/// <summary>
		/// Builds the back button and the point creation check box declared in the markup.
		/// </summary>
		public GeoCodeOptions()
		{
			InitializeComponent();
		}


	}
}
