/*
 * Drop-down split button for choosing the style override: none, automatic palette colors, or a
 * manual color from PickerPalette. Its icon shows a label for none, or otherwise a 16×16 swatch of
 * SelectedColor. The palette's colors fill the picker's custom colors once the control has loaded.
 * Programmatic writes to PickerPalette.Color are wrapped in _internalSelectedColorChanged, so the
 * color-changed handler updates SelectedColor without forcing Manual mode. Hosts learn of changes
 * through SelectedColorChanged and StyleOverrideModeChanged.
 */
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TeltaTro.Controls.Annotations;
using TeltaTro.Controls.Properties;
using TeltaTro.Types;

namespace TeltaTro.Controls.Controls
{
  /// <summary>
  /// StyleOverrideControl.xaml 的交互逻辑
  /// </summary>
  public partial class StyleOverrideControl : INotifyPropertyChanged
  {
    public event EventHandler SelectedColorChanged;

    public event EventHandler StyleOverrideModeChanged;

    /// <summary>
    /// Static and shared by every instance; used as both icons in None mode.
    /// </summary>
    private static readonly BitmapImage Icon = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/backgroundFill_16x16.png"));
    private readonly StyleOverrideColorPalette _styleOverrideColorPalette = new StyleOverrideColorPalette();
    private bool _isLoaded;
    /// <summary>
    /// True only around code-driven PickerPalette.Color assignments. It lets
    /// PickerPalette_OnColorChanged tell them apart from a user's pick.
    /// </summary>
    private bool _internalSelectedColorChanged;
    private Color _selectedColor;
    private StyleOverrideMode _styleOverrideMode;

    public StyleOverrideControl()
    {
      InitializeComponent();
      Loaded += StyleOverrideControl_Loaded;
    }

    private void InitAutomaticColors()
    {
      if (_isLoaded)
      {
        var customColors = new ObservableCollection<CustomColor>();
        for (var i = 0; i < _styleOverrideColorPalette.NumColors; i++)
        {
          var color = _styleOverrideColorPalette.NextColor;
          customColors.Add(new CustomColor { Color = color, ColorName = color.ToString() });
        }
        PickerPalette.CustomColorsCollection = customColors;
        _internalSelectedColorChanged = true;
        PickerPalette.Color = _styleOverrideColorPalette.NextColor;
        _internalSelectedColorChanged = false;
      }
    }

    /// <summary>
    /// Puts the radios and picker into the given state without treating the call as a user pick.
    /// For Auto, resetAutoColor also moves the palette index onto the given color, so the next
    /// rotation continues after it.
    /// </summary>
    public void Reset(StyleOverrideMode mode, Color color, bool resetAutoColor = false)
    {
      if (mode == StyleOverrideMode.None)
      {
        RadioButtonNoOverride.IsChecked = true;
      }
      else if (mode == StyleOverrideMode.Auto)
      {
        RadioButtonAutoColor.IsChecked = true;
        if (resetAutoColor)
        {
          _styleOverrideColorPalette.CurrentColor = color;
          _internalSelectedColorChanged = true;
          PickerPalette.Color = color;
          _internalSelectedColorChanged = false;
        }
      }
      else
      {
        // The color is set before the Manual radio is checked. The guard flag keeps the change
        // handler from flipping the radios itself.
        _internalSelectedColorChanged = true;
        PickerPalette.Color = color;
        _internalSelectedColorChanged = false;
        RadioButtonManualColor.IsChecked = true;
      }
    }

    public Color SelectedColor
    {
      get => _selectedColor;
      // Only redraws the icon; it does not raise SelectedColorChanged.
      set
      {
        _selectedColor = value;
        UpdateSplitButtonIcon();
      }
    }

    /// <summary>
    /// Has no effect outside Auto mode. Each call moves the picker and SelectedColor on to the
    /// palette's next color.
    /// </summary>
    public void RotateNextColor()
    {
      if (StyleOverrideMode == StyleOverrideMode.Auto)
      {
        _internalSelectedColorChanged = true;
        PickerPalette.Color = _styleOverrideColorPalette.NextColor;
        _internalSelectedColorChanged = false;
        SelectedColor = PickerPalette.Color;
        UpdateSplitButtonIcon();
      }
    }

    public StyleOverrideMode StyleOverrideMode
    {
      get => _styleOverrideMode;
      set
      {
        // The event fires only on a real change, so assigning the same mode twice stays silent.
        if (value != _styleOverrideMode)
        {
          _styleOverrideMode = value;
          StyleOverrideModeChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    private void StyleOverrideControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Set first, because InitAutomaticColors and UpdateSplitButtonIcon do nothing until the
      // control is loaded.
      _isLoaded = true;
      InitAutomaticColors();
      UpdateSplitButtonIcon();
      RadioButtonNoOverride.IsChecked = true;
      // Unsubscribing keeps a later Loaded event from rebuilding the colors and resetting the mode
      // to None.
      Loaded -= StyleOverrideControl_Loaded;
    }

    private void UpdateSplitButtonIcon()
    {
      if (_isLoaded)
        if (StyleOverrideMode == StyleOverrideMode.None)
        {
          Label = TeltaTro.Controls.Properties.Resources.StyleOverrideControl_None;
          SmallIcon = Icon;
          LargeIcon = Icon;
        }
        else
        {
          Label = string.Empty;
          Pen border = null;
          if (StyleOverrideMode == StyleOverrideMode.Auto)
            border = new Pen((LinearGradientBrush)StyleOverrideGrid.FindResource("AutoColorBorderBrush"), 2);
          else if (_selectedColor.A == 0 || _selectedColor == Colors.White) // fully transparent
            border = new Pen { Thickness = 1, Brush = new SolidColorBrush(Colors.Black) };

          var colorRect = new GeometryDrawing(
              new SolidColorBrush(_selectedColor),
              border,
              new RectangleGeometry(new Rect(0, 0, 16, 16)));
          var drawingGroup = new DrawingGroup { Children = { colorRect } };
          var image = new DrawingImage(drawingGroup);
          // A frozen DrawingImage cannot be modified, and WPF can share it without tracking
          // changes.
          image.Freeze();
          SmallIcon = image;
          LargeIcon = image;
        }
    }

    private void RadioButtonNoOverride_OnChecked(object sender, RoutedEventArgs e)
    {
      IsDropDownOpen = false;
      StyleOverrideMode = StyleOverrideMode.None;
      UpdateSplitButtonIcon();
    }

    private void RadioButtonAutoColor_OnChecked(object sender, RoutedEventArgs e)
    {
      IsDropDownOpen = false;
      StyleOverrideMode = StyleOverrideMode.Auto;
      _internalSelectedColorChanged = true;
      PickerPalette.Color = _styleOverrideColorPalette.CurrentColor;
      _internalSelectedColorChanged = false;
      SelectedColor = PickerPalette.Color;
      UpdateSplitButtonIcon();
      SelectedColorChanged?.Invoke(this, EventArgs.Empty);
    }

    private void RadioButtonManualColor_OnChecked(object sender, RoutedEventArgs e)
    {
      IsDropDownOpen = false;
      StyleOverrideMode = StyleOverrideMode.Manual;
      UpdateSplitButtonIcon();
    }

    private void PickerPalette_OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      SelectedColor = PickerPalette.Color;
      IsDropDownOpen = false;
      PickerPalette.IsExpanded = false;
      // A user pick switches to Manual and sets all three radios explicitly. The color event fires
      // either way.
      if (!_internalSelectedColorChanged)
      {
        StyleOverrideMode = StyleOverrideMode.Manual;
        RadioButtonAutoColor.IsChecked = false;
        RadioButtonNoOverride.IsChecked = false;
        RadioButtonManualColor.IsChecked = true;
      }
      UpdateSplitButtonIcon();
      SelectedColorChanged?.Invoke(this, EventArgs.Empty);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
