/*
 * Modal view picker, centred on screen and owned by the caller's window: on OK it turns the
 * checked radio button into a short code in SelectedView and closes with DialogResult true.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.Controls
{
  /// <summary>
  /// Interaction logic for PreferredView.xaml
  /// </summary>
  public partial class PreferredView : Window
  {
    public short SelectedView { get; private set; }

    public PreferredView(Window owner, string title)
    {
      InitializeComponent();
      WindowStartupLocation = WindowStartupLocation.CenterScreen;
      this.Title = title;
      this.Owner = owner;
    }

    /// <summary>
    /// The checks run in order, so a later checked button overrides an earlier one; with none
    /// checked, SelectedView stays 0 on a new dialog.
    /// </summary>
    private void OnOkClick(object sender, RoutedEventArgs e)
    {
      if (NoViewRadio.IsChecked == true)
        this.SelectedView = 0;

      if (BrowserRadio.IsChecked == true)
        this.SelectedView = 1;

      if (NewMapperRadio.IsChecked == true)
        this.SelectedView = 2;

      if (CurrentMapperRadio.IsChecked == true)
        this.SelectedView = 16;

      this.DialogResult = true;
    }
  }
}
