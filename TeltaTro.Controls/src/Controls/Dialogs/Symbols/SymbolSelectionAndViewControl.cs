// The symbol browser that SymbolsDialog hosts (the code names its controls without a home in the repo): a list of
// the font's symbol codes, the size, the rotation and the background effect. Built in code on standard WPF controls.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TeltaTro.MelsaNex.NativeInterop;

namespace TeltaTro.Controls.Dialogs
{
  /// <summary>Chooses a symbol: the symbol list with its pattern, and the rotation.</summary>
  public class SymbolSelectionAndViewControl : UserControl
  {
    private SymbolProperties _initial;

    public SymbolSelectionAndViewControl()
    {
      UsrCntrlSymbolView = new SymbolsViewControl();
      UsrCntrlSymbolRotation = new SymbolRotationUserControl();
      var panel = new DockPanel();
      DockPanel.SetDock(UsrCntrlSymbolRotation, Dock.Bottom);
      panel.Children.Add(UsrCntrlSymbolRotation);
      panel.Children.Add(UsrCntrlSymbolView);
      Content = panel;
      Loaded += (s, e) => Initialize((DataContext as SymbolsDialog)?.SymbolPropery);
    }

    public SymbolsViewControl UsrCntrlSymbolView { get; }

    public SymbolRotationUserControl UsrCntrlSymbolRotation { get; }

    /// <summary>Shows the given symbol as the current choice.</summary>
    public void Initialize(SymbolProperties symbol)
    {
      _initial = symbol;
      UsrCntrlSymbolView.Select(symbol);
      UsrCntrlSymbolRotation.Angle = (symbol as TTFSymbolProperties)?.Angle ?? 0;
      UsrCntrlSymbolView.UsrContrlSymbolPattern.Show((symbol as TTFSymbolProperties)?.Background ?? 0);
    }

    /// <summary>
    /// The chosen symbol, of the kind the dialog was given: a bitmap symbol keeps its file with the chosen size, a vector
    /// symbol takes the chosen code and size, a font symbol (also for a new symbol) the code, size, rotation and background.
    /// Null when no code is chosen for a vector or font symbol.
    /// </summary>
    public SymbolProperties CollectSelectedSymbolProperties()
    {
      int? code = UsrCntrlSymbolView.SelectedCode;
      if (_initial is BitmapSymbolProperties bitmap)
        return new BitmapSymbolProperties { FileName = bitmap.FileName, FontStyleBits = bitmap.FontStyleBits, Code = bitmap.Code, Color = bitmap.Color, Size = UsrCntrlSymbolView.SymbolSize };
      if (code == null)
        return null;
      if (_initial != null && _initial.Type == SymbolProperties.SymbolType.Vector)
      {
        var eff = _initial as EFFSymbolProperties;
        var vector = eff == null ? new SymbolProperties() : new EFFSymbolProperties { ShowBackground = eff.ShowBackground, ApplyColor = eff.ApplyColor, RenderNativeSize = eff.RenderNativeSize, Extended = eff.Extended };
        vector.Code = code.Value;
        vector.Size = UsrCntrlSymbolView.SymbolSize;
        vector.Color = _initial.Color;
        return vector;
      }
      var initialTtf = _initial as TTFSymbolProperties;
      return new TTFSymbolProperties
      {
        Code = code.Value,
        Size = UsrCntrlSymbolView.SymbolSize,
        Color = _initial?.Color ?? 0,
        FontName = initialTtf?.FontName ?? new TTFSymbolProperties().FontName,
        FontStyle = initialTtf?.FontStyle ?? 0,
        Angle = UsrCntrlSymbolRotation.Angle,
        Background = UsrCntrlSymbolView.UsrContrlSymbolPattern.PatternInfo.Pattern,
        SymbolInfo = initialTtf?.SymbolInfo ?? new SymbolInfo()
      };
    }

    /// <summary>Which properties the user changed (TN_* bits).</summary>
    public uint ChangedMixedProperties()
    {
      uint changed = 0;
      if (UsrCntrlSymbolView.SelectedCode != _initial?.Code)
        changed |= SymbolsViewControl.TN_SYMBOL_CODE_OR_NAME_CHANGE;
      if (UsrCntrlSymbolView.SymbolSize != (_initial?.Size ?? UsrCntrlSymbolView.SymbolSize))
        changed |= SymbolsViewControl.TN_SYMBOL_SIZE;
      if (Math.Abs(UsrCntrlSymbolRotation.Angle - ((_initial as TTFSymbolProperties)?.Angle ?? 0)) > double.Epsilon)
        changed |= SymbolRotationUserControl.TN_SYMBOL_ANGLE;
      if (UsrCntrlSymbolView.UsrContrlSymbolPattern.Changed)
        changed |= SymbolPatternUserControl.TN_SYMBOL_BACKGROUND_EFFECTS;
      return changed;
    }
  }

  /// <summary>The list of symbol codes and the symbol size, with the background-effect picker.</summary>
  public class SymbolsViewControl : UserControl
  {
    public const uint TN_SYMBOL_CODE_OR_NAME_CHANGE = 0x0001;
    public const uint TN_SYMBOL_SIZE = 0x0002;

    /// <summary>A symbol in the list was double-clicked (the dialog takes it as OK).</summary>
    public static event RoutedEventHandler SymbolListItemDoubleClicked;

    private readonly ListBox _list = new ListBox { Height = 220, Width = 260 };
    private readonly TextBox _size = new TextBox { Width = 60, Text = "12" };

    public SymbolsViewControl()
    {
      // Symbol codes of a symbol font: 31 (blank) to 255.
      foreach (var code in Enumerable.Range(31, 225))
        _list.Items.Add(code);
      _list.MouseDoubleClick += (s, e) => SymbolListItemDoubleClicked?.Invoke(this, new RoutedEventArgs());
      UsrContrlSymbolPattern = new SymbolPatternUserControl();

      var sizePanel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 6, 0, 0) };
      sizePanel.Children.Add(new Label { Content = "_Size:", Target = _size });
      sizePanel.Children.Add(_size);

      var panel = new StackPanel();
      panel.Children.Add(_list);
      panel.Children.Add(sizePanel);
      panel.Children.Add(UsrContrlSymbolPattern);
      Content = panel;
    }

    public SymbolPatternUserControl UsrContrlSymbolPattern { get; }

    public int? SelectedCode => _list.SelectedItem as int?;

    /// <summary>The size in points (12 when the text is no whole number from 1 to 240).</summary>
    public int SymbolSize
    {
      get
      {
        int size;
        return int.TryParse(_size.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out size) && size >= 1 && size <= 240 ? size : 12;
      }
    }

    public void Select(SymbolProperties symbol)
    {
      if (symbol == null)
        return;
      _list.SelectedItem = symbol.Code;
      _list.ScrollIntoView(symbol.Code);
      _size.Text = symbol.Size.ToString(CultureInfo.CurrentCulture);
    }
  }

  /// <summary>The symbol's rotation in degrees.</summary>
  public class SymbolRotationUserControl : UserControl
  {
    public const uint TN_SYMBOL_ANGLE = 0x0008;

    private readonly Slider _slider = new Slider { Minimum = 0, Maximum = 360, Width = 200, TickFrequency = 15, IsSnapToTickEnabled = false };

    public SymbolRotationUserControl()
    {
      var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 6, 0, 0) };
      panel.Children.Add(new Label { Content = "_Rotation:", Target = _slider });
      panel.Children.Add(_slider);
      Content = panel;
    }

    public double Angle
    {
      get { return _slider.Value; }
      set { _slider.Value = value; }
    }
  }

}

namespace TeltaTro.Controls
{
  /// <summary>The symbol's background effect (none, halo, border). Used by the symbol dialog and the layout ribbon.</summary>
  public class SymbolPatternUserControl : UserControl
  {
    /// <summary>Raised, with the control as sender, when the user picks another effect in any of these controls.</summary>
    public static event EventHandler SymbolPatternChangedEvent;

    public const uint TN_SYMBOL_BACKGROUND_EFFECTS = 0x0010;

    private readonly ComboBox _pattern = new ComboBox { Width = 120 };

    public SymbolPatternUserControl()
    {
      _pattern.Items.Add("None");
      _pattern.Items.Add("Halo");
      _pattern.Items.Add("Border");
      _pattern.SelectedIndex = 0;
      _pattern.SelectionChanged += (s, e) =>
      {
        if (_showing)
          return;
        Changed = true;
        SymbolPatternChangedEvent?.Invoke(this, new EventArgs());
      };
      var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 6, 0, 0) };
      panel.Children.Add(new Label { Content = "_Background:", Target = _pattern });
      panel.Children.Add(_pattern);
      Content = panel;
    }

    /// <summary>Whether the user chose another effect.</summary>
    public bool Changed { get; private set; }

    private bool _showing;

    /// <summary>Shows a symbol's own effect (0 none, 1 halo, 2 border) without counting it as the user's choice.</summary>
    public void Show(int background)
    {
      _showing = true;
      _pattern.SelectedIndex = background >= 0 && background < _pattern.Items.Count ? background : 0;
      _showing = false;
    }

    public SymbolPatternInfo PatternInfo => new TTFSymbolPatternInfo(_pattern.SelectedIndex, false, false);
  }
}
