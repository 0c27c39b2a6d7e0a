// Stand-in for the host's TeltaTro.Types object model: the reusable WPF controls the host ships
// (TeltaTro.Types.Controls: the colour-scheme pickers and the slider with formatted tooltips).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using TeltaTro.Types.ColorPaletteUtilities;

namespace TeltaTro.Types.Controls
{
    /// <summary>Base of the colour-scheme pickers: loads the schemes and relays the chosen scheme.</summary>
    public partial class ColorBrewer : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty RibbonBarViewModelProperty =
            DependencyProperty.Register("RibbonBarViewModel", typeof(object), typeof(ColorBrewer), new PropertyMetadata(null));

        public ColorBrewer()
        {
            ColorSchemesTask = ColorBrewerXmlDataProvider.Instance.GetColorsAsync();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised with the scheme the user chose (as adjusted by the picker).</summary>
        public event EventHandler<ColorGroup> SelectedColorGroupChanged;

        /// <summary>The view model of the ribbon bar that hosts the picker.</summary>
        public object RibbonBarViewModel
        {
            get { return GetValue(RibbonBarViewModelProperty); }
            set { SetValue(RibbonBarViewModelProperty, value); }
        }

        /// <summary>The loading of the schemes.</summary>
        protected Task<Dictionary<string, List<ColorGroup>>> ColorSchemesTask { get; set; }

        /// <summary>The schemes by kind, once loaded.</summary>
        public Dictionary<string, List<ColorGroup>> ColorSchemes { get; protected set; } = new Dictionary<string, List<ColorGroup>>();

        /// <summary>The last scheme raised.</summary>
        public ColorGroup SelectedColorGroup { get; private set; }

        /// <summary>Handler for the inner lists' SelectedColorGroupChanged.</summary>
        protected void ColorSelectionChanged(object sender, ColorGroup colorGroup)
        {
            if (colorGroup != null)
                OnSelectedItemChanged(colorGroup);
        }

        /// <summary>Called with the chosen scheme; the default raises it unchanged.</summary>
        protected virtual void OnSelectedItemChanged(ColorGroup selectedColor)
        {
            RaiseSelectedColorGroupChangedEvent(selectedColor);
        }

        protected void RaiseSelectedColorGroupChangedEvent(ColorGroup colorGroup)
        {
            SelectedColorGroup = colorGroup;
            SelectedColorGroupChanged?.Invoke(this, colorGroup);
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>A list of colour schemes, each shown as a row of swatches.</summary>
    public partial class ColorScheme : ListBox
    {
        public ColorScheme() : this("DivergingColorGroups")
        {
        }

        protected ColorScheme(string itemsPath)
        {
            ItemTemplate = SwatchTemplate();
            if (itemsPath != null)
                SetBinding(ItemsSourceProperty, new Binding(itemsPath));
            SelectionChanged += (s, e) => SelectedColorGroupChanged?.Invoke(this, SelectedItem as ColorGroup);
        }

        public event EventHandler<ColorGroup> SelectedColorGroupChanged;

        internal static DataTemplate SwatchTemplate()
        {
            var swatch = new FrameworkElementFactory(typeof(Border));
            swatch.SetValue(Border.WidthProperty, 16.0);
            swatch.SetValue(Border.HeightProperty, 16.0);
            swatch.SetBinding(Border.BackgroundProperty, new Binding { Converter = new ColorToBrushConverter() });
            var itemTemplate = new DataTemplate { VisualTree = swatch };

            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            var itemsPanel = new ItemsPanelTemplate(panel);

            var row = new FrameworkElementFactory(typeof(ItemsControl));
            row.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Colors"));
            row.SetValue(ItemsControl.ItemTemplateProperty, itemTemplate);
            row.SetValue(ItemsControl.ItemsPanelProperty, itemsPanel);
            row.SetBinding(FrameworkElement.ToolTipProperty, new Binding("GroupName"));
            return new DataTemplate { VisualTree = row };
        }

        private sealed class ColorToBrushConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                var c = value as ColorPaletteColor;
                return c == null ? Brushes.Transparent : new SolidColorBrush(Color.FromRgb((byte)c.R, (byte)c.G, (byte)c.B));
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }

    /// <summary>Two lists of sequential schemes: single hue and multi hue.</summary>
    public partial class DualColorScheme : ContentControl
    {
        private readonly ColorSchemeList _singleHue = new ColorSchemeList("SequentialSingleHueColorGroups");
        private readonly ColorSchemeList _multiHue = new ColorSchemeList("SequentialMultiHueColorGroups");

        public DualColorScheme()
        {
            var panel = new StackPanel();
            panel.Children.Add(_singleHue);
            panel.Children.Add(_multiHue);
            Content = panel;
            _singleHue.SelectedColorGroupChanged += (s, g) => OnSelected(_singleHue, g);
            _multiHue.SelectedColorGroupChanged += (s, g) => OnSelected(_multiHue, g);
        }

        public event EventHandler<ColorGroup> SelectedColorGroupChanged;

        private void OnSelected(ListBox source, ColorGroup group)
        {
            if (group == null)
                return;
            var other = ReferenceEquals(source, _singleHue) ? _multiHue : _singleHue;
            other.SelectedItem = null;
            SelectedColorGroupChanged?.Invoke(this, group);
        }

        private sealed class ColorSchemeList : ColorScheme
        {
            public ColorSchemeList(string itemsPath) : base(itemsPath)
            {
            }
        }
    }

    /// <summary>Formats a slider value for its tooltip.</summary>
    public partial interface ISliderToolTipFormatter
    {
        string GetFormattedToolTip(double value, bool bAddValue = false);
    }

    /// <summary>A slider whose tooltip shows its value through a formatter.</summary>
    public partial class SliderEx : Slider
    {
        public ISliderToolTipFormatter ToolTipFormatter { get; set; }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            if (ToolTipFormatter != null)
                ToolTip = ToolTipFormatter.GetFormattedToolTip(newValue, true);
        }
    }
}
