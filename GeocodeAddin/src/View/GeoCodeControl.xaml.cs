/*
 * WPF view for geocoding that creates its own view model, sets it as DataContext, and exposes the
 * host window info with change notification. Construction also stores the control's Dispatcher in
 * DispatchService.DispatchObject, so each new control replaces the dispatcher stored by the
 * previous one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GeocodeAddin.View
{
  using System.ComponentModel;

  using TeltaTro.Types;

  using GeocodeAddin.ViewModel;
  using TeltaTro.StyleResources.Converters;

  /// <summary>
  /// Interaction logic for GeoCodeControl.xaml
  /// </summary>
  public partial class GeoCodeControl : UserControl, INotifyPropertyChanged
  {
    private IWindowInfo _windowInfo;
    public GeoCodeControlViewModel ViewModel;
    public static Brush DefaultContentBackground { get; }
    static GeoCodeControl()
    {
      try
      {
        // Uses the host style brush when the key resolves to a Brush. If the conversion throws,
        // white is used; if it returns anything else, DefaultContentBackground stays null.
        if (StyleKeyToBrushProvider.Convert("ToolWindowBackgroundBrush") is Brush defaultContentBackgroundBrush && defaultContentBackgroundBrush != DependencyProperty.UnsetValue)
          DefaultContentBackground = defaultContentBackgroundBrush;
      }
      catch { DefaultContentBackground = Brushes.White; }
    }
    public GeoCodeControl()
    {
      InitializeComponent();
      DispatchService.DispatchObject = this.Dispatcher;
      var geoCodeControlVM = new GeoCodeControlViewModel();
      this.DataContext = geoCodeControlVM;
      this.ViewModel = geoCodeControlVM;
    }

    public IWindowInfo WindowInfo
    {
      get
      {
        return _windowInfo;
      }
      set
      {
        _windowInfo = value;
        // Notification is raised on every set, even when the value has not changed.
        this.OnPropertyChanged("WindowInfo");
      }
    }
    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;
    private void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion
  }
}
