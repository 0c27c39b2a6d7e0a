// The ribbon controls, validation rules and types that the shell's tab XAML (031: HomeTab, SpatialTab,
// LabelingTab, ThemeTab) names in TeltaTro.Controls and no file holds. Built in code on the Syncfusion
// stand-in and standard WPF controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Controls.Extensions;

using TeltaTro.MelsaNex.Models;
using TeltaTro.Types.ColorPaletteUtilities;
using TeltaTro.Types.Controls;

namespace TeltaTro.Controls
{
    /// <summary>The ribbon's Undo button: runs the Undo command on the focused element.</summary>
    public class UndoRedoRibbonButton : RibbonButton
    {
        /// <summary>
        /// Because Command is the routed Undo command and no CommandTarget is set, WPF routes it
        /// from the element with keyboard focus, and that element's CanExecute enables or disables
        /// the button.
        /// </summary>
        public UndoRedoRibbonButton()
        {
            Label = Properties.Resources.Command_Undo_Label;
            Command = ApplicationCommands.Undo;
        }
    }

    /// <summary>The label font of a layer: font name, size, bold, italic and underline.</summary>
    public class LayerLabelStyleControl : UserControl
    {
        /// <summary>
        /// Builds two rows, with the font name and size in the first and the bold, italic and
        /// underline toggles in the second. It wires no bindings or handlers, so the host reads and
        /// wires the five controls exposed below.
        /// </summary>
        public LayerLabelStyleControl()
        {
            // OrderBy uses the default string comparer, which is culture-sensitive, so the order
            // of font names follows the current culture.
            FontNameComboBox = new ComboBox { Width = 140, IsEditable = true, ItemsSource = Fonts.SystemFontFamilies.Select(f => f.Source).OrderBy(n => n).ToList() };
            // The sizes are ints, so SelectedItem is a boxed int, but because the box is editable
            // its Text can hold anything typed; nothing here parses or checks that text.
            FontSizeComboBox = new ComboBox { Width = 50, IsEditable = true, ItemsSource = new[] { 6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36, 48, 72 } };
            BoldButton = new ToggleButton { Content = "B", FontWeight = FontWeights.Bold, Width = 24 };
            ItalicButton = new ToggleButton { Content = "I", FontStyle = FontStyles.Italic, Width = 24 };
            UnderlineButton = new ToggleButton { Content = new TextBlock { Text = "U", TextDecorations = TextDecorations.Underline }, Width = 24 };
            var fontRow = new StackPanel { Orientation = Orientation.Horizontal };
            fontRow.Children.Add(FontNameComboBox);
            fontRow.Children.Add(FontSizeComboBox);
            var styleRow = new StackPanel { Orientation = Orientation.Horizontal };
            styleRow.Children.Add(BoldButton);
            styleRow.Children.Add(ItalicButton);
            styleRow.Children.Add(UnderlineButton);
            var panel = new StackPanel();
            panel.Children.Add(fontRow);
            panel.Children.Add(styleRow);
            Content = panel;
        }

        public ComboBox FontNameComboBox { get; }
        public ComboBox FontSizeComboBox { get; }
        public ToggleButton BoldButton { get; }
        public ToggleButton ItalicButton { get; }
        public ToggleButton UnderlineButton { get; }
    }

    /// <summary>The pie start angle: a number from 0 to 360.</summary>
    public class PieAngelValidationRule : ValidationRule
    {
        /// <summary>
        /// Both bounds are inclusive. For example, "0" and "360" pass, "360.5" gets the range
        /// message and "abc" gets the number message.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return DoubleRange.Validate(value, cultureInfo, 0, 360);
        }
    }

    /// <summary>The bar size and the value at that size: a number above 0.</summary>
    public class BarSizeAtValueValidationRule : ValidationRule
    {
        /// <summary>
        /// The check is strictly greater than 0, so "0" and "-2" fail and "0.001" passes.
        /// Unparsable text and a non-positive number both get the same Range_Validation message,
        /// formatted with 0 and double.MaxValue.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double number;
            if (!DoubleRange.TryParse(value, cultureInfo, out number) || number <= 0)
            {
                return new ValidationResult(false, string.Format(Properties.Resources.Range_Validation, 0, double.MaxValue));
            }
            return ValidationResult.ValidResult;
        }
    }

    /// <summary>The dot size of a dot density theme: a number from MinValue to MaxValue.</summary>
    public class DotDensitySizeValidationRule : ValidationRule
    {
        /// <summary>
        /// The defaults span every finite double, so a rule whose bounds are not set only checks
        /// that the value parses.
        /// </summary>
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return DoubleRange.Validate(value, cultureInfo, MinValue, MaxValue);
        }
    }

    /// <summary>Parsing and inclusive range check shared by the theme rules.</summary>
    internal static class DoubleRange
    {
        /// <summary>
        /// A boxed double is taken as it is, with no culture involved. Any other value, including a
        /// boxed int, is turned into text and parsed with NumberStyles.Number in the given culture,
        /// or in the current culture when none is given. That style allows signs, a decimal point
        /// and group separators but no exponent, so in en-US "1,234.5" gives 1234.5 while "1e3"
        /// fails. A null value gives null text, and the parse fails.
        /// </summary>
        public static bool TryParse(object value, CultureInfo cultureInfo, out double number)
        {
            if (value is double d)
            {
                number = d;
                return true;
            }
            return double.TryParse(value?.ToString(), NumberStyles.Number, cultureInfo ?? CultureInfo.CurrentCulture, out number);
        }

        /// <summary>
        /// Returns two different messages: Float_Validation when the value does not parse and
        /// Range_Validation when it lies outside [min, max]. Both messages are formatted with min
        /// and max. For example, with min 0 and max 360, "x" gives the first message and "-1" gives
        /// the second.
        /// </summary>
        public static ValidationResult Validate(object value, CultureInfo cultureInfo, double min, double max)
        {
            double number;
            if (!TryParse(value, cultureInfo, out number))
            {
                return new ValidationResult(false, string.Format(Properties.Resources.Float_Validation, min, max));
            }
            if (number < min || number > max)
            {
                return new ValidationResult(false, string.Format(Properties.Resources.Range_Validation, min, max));
            }
            return ValidationResult.ValidResult;
        }
    }

    /// <summary>A symbol of the symbol font, as the graduated-symbol pickers list it.</summary>
    public class SymbolPickerItem
    {
        public SymbolPickerItem(int code, string fontName)
        {
            Code = code;
            FontName = fontName;
        }

        /// <summary>
        /// Glyph casts Code to a single char, so a code only draws correctly if it fits in one
        /// UTF-16 unit. The picker uses codes 33 to 67.
        /// </summary>
        public int Code { get; }
        public string FontName { get; }
        /// <summary>The character that draws the symbol.</summary>
        public string Glyph => ((char)Code).ToString();
        /// <summary>The key tip of the item: its place in the list.</summary>
        public string SymbolTab { get; set; }
        public string SymbolToolTip => string.Format(CultureInfo.CurrentCulture, "{0} {1}", FontName, Code);
    }

    /// <summary>The graduated-symbol theme's symbol picker: the symbols of the symbol font.</summary>
    public class CustomSymbolPicker : VirtualizingListView
    {
        /// <summary>
        /// The same name sets the TextBlock font in the template and the first part of each item's
        /// tooltip, for example "MapInfo Symbols 33".
        /// </summary>
        public const string SymbolFontName = "MapInfo Symbols";
        private const int FirstSymbolCode = 33;
        private const int LastSymbolCode = 67;

        public CustomSymbolPicker()
        {
            var items = new ObservableCollection<SymbolPickerItem>();
            // Both ends are inclusive, so the loop makes 67 - 33 + 1 = 35 items.
            for (int code = FirstSymbolCode; code <= LastSymbolCode; code++)
            {
                // Count is read before Add, so the first item gets SymbolTab "1" and the last gets
                // "35". The invariant culture keeps the digits plain.
                items.Add(new SymbolPickerItem(code, SymbolFontName) { SymbolTab = (items.Count + 1).ToString(CultureInfo.InvariantCulture) });
            }
            ItemsSource = items;
            // Each item is drawn as a TextBlock in the symbol font at size 18, with its Text bound
            // to the item's Glyph.
            var glyph = new FrameworkElementFactory(typeof(TextBlock));
            glyph.SetValue(TextBlock.FontFamilyProperty, new FontFamily(SymbolFontName));
            glyph.SetValue(TextBlock.FontSizeProperty, 18.0);
            glyph.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(nameof(SymbolPickerItem.Glyph)));
            ItemTemplate = new DataTemplate { VisualTree = glyph };
            // A WrapPanel with the fixed width of 260 wraps the glyphs into rows instead of a
            // single column.
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            Width = 260;
        }

        /// <summary>The chosen symbol.</summary>
        public SymbolPickerItem SelectedSymbol => SelectedItem as SymbolPickerItem;
    }

    /// <summary>The colour schemes of an individual value theme: the qualitative schemes.</summary>
    public class IndividualThemeColorBrewer : ColorBrewer
    {
        /// <summary>
        /// The field starts as an empty collection, so a binding read before Loaded sees no schemes
        /// rather than null.
        /// </summary>
        private ObservableCollection<ColorGroup> _qualitativeColorGroups = new ObservableCollection<ColorGroup>();

        public IndividualThemeColorBrewer()
        {
            var list = new QualitativeColorScheme { DataContext = this };
            list.SelectedColorGroupChanged += ColorSelectionChanged;
            Content = list;
            // WPF can raise Loaded again when the control re-enters the visual tree. Each time,
            // the schemes are read again and the collection is replaced.
            Loaded += (s, e) => LoadSchemes();
        }

        public ObservableCollection<ColorGroup> QualitativeColorGroups
        {
            get { return _qualitativeColorGroups; }
            // The setter replaces the whole collection and raises change notice, which is how the
            // bound list picks up the schemes loaded later.
            set
            {
                _qualitativeColorGroups = value;
                NotifyPropertyChanged(nameof(QualitativeColorGroups));
            }
        }

        private void LoadSchemes()
        {
            // Task.Result blocks the UI thread until ColorSchemesTask finishes and, if the task
            // faulted, throws an AggregateException here.
            ColorSchemes = ColorSchemesTask.Result;
            List<ColorGroup> schemes;
            // The dictionary key is the description text of ColorGroupType.Qualitative. If that
            // key is missing, the list is empty.
            QualitativeColorGroups = ColorSchemes.TryGetValue(ColorGroupType.Qualitative.GetEnumDescription(), out schemes)
                ? new ObservableCollection<ColorGroup>(schemes)
                : new ObservableCollection<ColorGroup>();
        }

        private class QualitativeColorScheme : ColorScheme
        {
            /// <summary>
            /// Gives the base the name of the brewer's QualitativeColorGroups property; the brewer
            /// is the DataContext set in its constructor.
            /// </summary>
            public QualitativeColorScheme() : base(nameof(QualitativeColorGroups))
            {
            }
        }
    }

    /// <summary>The bar chart's placement: nine buttons, one per anchor; the chosen one runs the orientation command.</summary>
    public class PlacementControl : UserControl
    {
        /// <summary>
        /// The buttons fill the 3x3 grid row by row, so index 0 is top-left, 4 is the centre and 8
        /// is bottom-right. That index is the placement written to ThemeModel.Orientation and
        /// compared with the view model's Placement.
        /// </summary>
        private readonly ToggleButton[] _buttons = new ToggleButton[9];
        private BarOrientationViewModel _viewModel;

        public PlacementControl()
        {
            var grid = new UniformGrid { Rows = 3, Columns = 3 };
            for (int i = 0; i < _buttons.Length; i++)
            {
                // The for loop has one variable i shared by all iterations. Capturing i would give
                // every button 9 by the time any of them is clicked, so each handler captures its
                // own copy.
                int placement = i;
                var button = new ToggleButton { Width = 22, Height = 22, Margin = new Thickness(1) };
                button.Click += (s, e) => OnPlacementClicked(placement);
                _buttons[i] = button;
                grid.Children.Add(button);
            }
            Content = grid;
            DataContextChanged += (s, e) => Refresh();
        }

        private void Refresh()
        {
            // A DataContext that is not a bar clears the view model but leaves the buttons' images
            // and checks as they were. The next bar builds a new view model and sets the images
            // again.
            var bar = DataContext as BarRibbonBarViewModel;
            if (bar == null)
            {
                _viewModel = null;
                return;
            }
            if (_viewModel == null)
            {
                _viewModel = new BarOrientationViewModel(bar.ThemeModel);
                // The images are listed in the grid's row order, north-west through south-east, so
                // images[i] belongs to _buttons[i]. Each path must be an absolute URI, or the Uri
                // constructor throws.
                string[] images =
                {
                    _viewModel.ImageNorthWest, _viewModel.ImageNorth, _viewModel.ImageNorthEast,
                    _viewModel.ImageWest, _viewModel.ImageCenter, _viewModel.ImageEast,
                    _viewModel.ImageSouthWest, _viewModel.ImageSouth, _viewModel.ImageSouthEast
                };
                for (int i = 0; i < _buttons.Length; i++)
                {
                    _buttons[i].Content = new Image { Source = new BitmapImage(new Uri(images[i], UriKind.Absolute)) };
                }
                ToolTip = _viewModel.ToolTip;
            }
            else
            {
                _viewModel.RefreshState(bar.ThemeModel);
            }
            // Exactly one button is checked, the one whose index equals Placement. A Placement
            // outside 0 to 8 leaves all nine unchecked.
            for (int i = 0; i < _buttons.Length; i++)
            {
                _buttons[i].IsChecked = i == _viewModel.Placement;
            }
        }

        /// <summary>
        /// A ToggleButton flips its own IsChecked before Click fires, so clicking the button that
        /// is already checked would uncheck it. The loop below checks it again. Orientation is
        /// written before RefreshState so the view model holds the new placement before its command
        /// runs.
        /// </summary>
        private void OnPlacementClicked(int placement)
        {
            var bar = DataContext as BarRibbonBarViewModel;
            if (bar == null || _viewModel == null)
            {
                return;
            }
            bar.ThemeModel.Orientation = placement;
            _viewModel.RefreshState(bar.ThemeModel);
            for (int i = 0; i < _buttons.Length; i++)
            {
                _buttons[i].IsChecked = i == placement;
            }
            // The view model's Command receives this control as its first argument and null as its
            // second.
            _viewModel.Command.Execute(this, null);
        }
    }
}

namespace TeltaTro.Controls.Layouts
{
    /// <summary>The layout the thematic ribbon bars use for their groups.</summary>
    public class CustomGroupLayoutDefinition : GroupLayoutDefinition
    {
    }
}

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>The ranged theme's controls; the ribbon's method buttons pass its RangeMethod values.</summary>
    public class ThemeRangedControlViewModel
    {
        /// <summary>How a ranged theme splits the values into ranges.</summary>
        public enum RangeMethod
        {
            /// <summary>
            /// The members have no explicit values, so they number from 0 in declaration order,
            /// EqualCount 0 through Custom 5. Reordering them changes any integer that was stored
            /// or passed.
            /// </summary>
            EqualCount,
            EqualRange,
            StdDev,
            NaturalBreaks,
            Quantile,
            Custom
        }
    }
}
