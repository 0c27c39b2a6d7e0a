// Stand-in for the Syncfusion WPF suite (commercial, not served): ComboBoxAdv, ColorPickerPalette, NotifyIcon and
// the list view, written from the project's callers on standard WPF controls.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Syncfusion.Windows.Tools.Controls
{
    /// <summary>A combo box that can also pick several items (AllowMultiSelect): picking an item then adds it to
    /// SelectedItems, or takes it out again, and the box shows the picked items joined by SelectedValueDelimiter.</summary>
    public partial class ComboBoxAdv : ComboBox
    {
        public static readonly DependencyProperty AllowMultiSelectProperty = DependencyProperty.Register(
            nameof(AllowMultiSelect), typeof(bool), typeof(ComboBoxAdv), new PropertyMetadata(false, OnAllowMultiSelectChanged));

        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(
            nameof(SelectedItems), typeof(IEnumerable), typeof(ComboBoxAdv),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ComboBoxAdv)d).ShowSelectedItems()));

        public static readonly DependencyProperty SelectedValueDelimiterProperty = DependencyProperty.Register(
            nameof(SelectedValueDelimiter), typeof(string), typeof(ComboBoxAdv), new PropertyMetadata(";", (d, e) => ((ComboBoxAdv)d).ShowSelectedItems()));

        private bool _picking;

        public bool AllowMultiSelect
        {
            get { return (bool)GetValue(AllowMultiSelectProperty); }
            set { SetValue(AllowMultiSelectProperty, value); }
        }

        public IEnumerable SelectedItems
        {
            get { return (IEnumerable)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>The text put between the selected values when they are shown or joined.</summary>
        public string SelectedValueDelimiter
        {
            get { return (string)GetValue(SelectedValueDelimiterProperty); }
            set { SetValue(SelectedValueDelimiterProperty, value); }
        }

        /// <summary>
        /// Picking an item here toggles it in SelectedItems and clears the single selection,
        /// whereas Syncfusion's ComboBoxAdv shows a check box beside each item in its drop-down
        /// when AllowMultiSelect is on.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (AllowMultiSelect && !_picking && SelectedItem != null)
            {
                var picked = SelectedItem;
                var list = SelectedItems as IList;
                if (list == null || list.IsReadOnly || list.IsFixedSize)
                {
                    list = new ObservableCollection<object>((SelectedItems ?? Enumerable.Empty<object>()).Cast<object>());
                }

                if (list.Contains(picked))
                {
                    list.Remove(picked);
                }
                else
                {
                    list.Add(picked);
                }

                _picking = true;
                try
                {
                    if (!ReferenceEquals(list, SelectedItems))
                    {
                        SelectedItems = list;
                    }

                    // The single selection is cleared so that the same item can be picked again to take it out.
                    SelectedIndex = -1;
                    ShowSelectedItems();
                }
                finally
                {
                    _picking = false;
                }
            }

            base.OnSelectionChanged(e);
        }

        private static void OnAllowMultiSelectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (ComboBoxAdv)d;
            if ((bool)e.NewValue)
            {
                box.IsTextSearchEnabled = false;
                box.IsEditable = true;
                box.IsReadOnly = true;
            }

            box.ShowSelectedItems();
        }

        private void ShowSelectedItems()
        {
            if (!AllowMultiSelect)
            {
                return;
            }

            var items = (SelectedItems ?? Enumerable.Empty<object>()).Cast<object>().Select(Display);
            var picking = _picking;
            _picking = true;
            Text = string.Join(SelectedValueDelimiter ?? string.Empty, items);
            _picking = picking;
        }

        private string Display(object item)
        {
            if (item == null || string.IsNullOrEmpty(DisplayMemberPath))
            {
                return item?.ToString();
            }

            return TypeDescriptor.GetProperties(item).Find(DisplayMemberPath, false)?.GetValue(item)?.ToString();
        }
    }

    /// <summary>A colour chosen from the palette's custom colours.</summary>
    public partial class CustomColor
    {
        public Color Color { get; set; }

        public string ColorName { get; set; }
    }

    /// <summary>A colour button that opens a palette of standard and custom colours.</summary>
    public partial class ColorPickerPalette : ContentControl
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            nameof(Color), typeof(Color), typeof(ColorPickerPalette),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnColorChanged));

        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            nameof(IsExpanded), typeof(bool), typeof(ColorPickerPalette),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty CustomColorsCollectionProperty = DependencyProperty.Register(
            nameof(CustomColorsCollection), typeof(ObservableCollection<CustomColor>), typeof(ColorPickerPalette),
            new PropertyMetadata(null, (d, e) => ((ColorPickerPalette)d).FillPalette()));

        /// <summary>
        /// The stub offers only these fixed colours followed by CustomColorsCollection;
        /// Syncfusion's ColorPickerPalette also has a theme colour panel, a recently used panel and
        /// a More Colors dialog, none of which exist here.
        /// </summary>
        private static readonly Color[] StandardColors =
        {
            Colors.Black, Colors.White, Colors.Gray, Colors.Silver, Colors.Red, Colors.Maroon, Colors.Orange, Colors.Yellow,
            Colors.Olive, Colors.Lime, Colors.Green, Colors.Aqua, Colors.Teal, Colors.Blue, Colors.Navy, Colors.Fuchsia,
            Colors.Purple, Colors.Brown, Colors.Pink, Colors.Gold, Colors.SkyBlue, Colors.Transparent,
        };

        private readonly Border _swatch = new Border { Width = 24, Height = 14, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) };
        private readonly WrapPanel _palette = new WrapPanel { Width = 8 * 20, Margin = new Thickness(2) };

        public ColorPickerPalette()
        {
            var toggle = new ToggleButton { Content = _swatch, Padding = new Thickness(2) };
            toggle.SetBinding(ToggleButton.IsCheckedProperty, new System.Windows.Data.Binding(nameof(IsExpanded)) { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay });
            var popup = new Popup
            {
                PlacementTarget = toggle,
                Placement = PlacementMode.Bottom,
                StaysOpen = false,
                Child = new Border { Background = SystemColors.MenuBrush, BorderBrush = SystemColors.ControlDarkBrush, BorderThickness = new Thickness(1), Child = _palette },
            };
            popup.SetBinding(Popup.IsOpenProperty, new System.Windows.Data.Binding(nameof(IsExpanded)) { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay });
            var grid = new Grid();
            grid.Children.Add(toggle);
            grid.Children.Add(popup);
            Content = grid;
            Focusable = false;
            _swatch.Background = new SolidColorBrush(Color);
            FillPalette();
        }

        /// <summary>Raised when Color changes, with the old and new colour.</summary>
        public event PropertyChangedCallback ColorChanged;

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>Whether the palette is open.</summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>Colours shown after the standard ones.</summary>
        public ObservableCollection<CustomColor> CustomColorsCollection
        {
            get { return (ObservableCollection<CustomColor>)GetValue(CustomColorsCollectionProperty); }
            set { SetValue(CustomColorsCollectionProperty, value); }
        }

        private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var palette = (ColorPickerPalette)d;
            palette._swatch.Background = new SolidColorBrush((Color)e.NewValue);
            palette.ColorChanged?.Invoke(d, e);
        }

        private void FillPalette()
        {
            _palette.Children.Clear();
            var custom = CustomColorsCollection?.Select(c => Tuple.Create(c.Color, c.ColorName)) ?? Enumerable.Empty<Tuple<Color, string>>();
            foreach (var entry in StandardColors.Select(c => Tuple.Create(c, c.ToString())).Concat(custom))
            {
                var color = entry.Item1;
                var cell = new Button
                {
                    Width = 18,
                    Height = 18,
                    Margin = new Thickness(1),
                    ToolTip = entry.Item2,
                    Background = new SolidColorBrush(color),
                    Focusable = false,
                };
                cell.Click += (s, e) =>
                {
                    Color = color;
                    IsExpanded = false;
                };
                _palette.Children.Add(cell);
            }
        }
    }

    public enum BalloonTipIcon
    {
        None,
        Info,
        Warning,
        Error,
        CustomLogo,
    }

    public enum BalloonTipShapes
    {
        Rectangle,
        RoundedRectangle,
        Callout,
    }

    /// <summary>A notification icon: it stores the balloon's title, text, icon and place, and ShowBalloonTip shows
    /// them in a popup at BalloonTipLocation (screen coordinates) for the given time. Clicking the balloon raises
    /// Click; clicking the element raises IconClick.</summary>
    public partial class NotifyIcon : FrameworkElement
    {
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent(
            "Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NotifyIcon));

        public static readonly RoutedEvent IconClickEvent = EventManager.RegisterRoutedEvent(
            "IconClick", RoutingStrategy.Bubble, typeof(MouseButtonEventHandler), typeof(NotifyIcon));

        private readonly Popup _balloon = new Popup { Placement = PlacementMode.AbsolutePoint, StaysOpen = true, AllowsTransparency = true };
        private readonly DispatcherTimer _timer = new DispatcherTimer();

        /// <summary>
        /// The stub puts no icon in the Windows notification area: Icon and Text are only stored,
        /// IconClick comes from clicks on this element inside the window, and the balloon is a WPF
        /// popup, whereas Syncfusion's NotifyIcon shows its icon and balloon in the system tray.
        /// </summary>
        public NotifyIcon()
        {
            _timer.Tick += (s, e) => HideBalloonTip();
        }

        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        public event MouseButtonEventHandler IconClick
        {
            add { AddHandler(IconClickEvent, value); }
            remove { RemoveHandler(IconClickEvent, value); }
        }

        public event CancelEventHandler BalloonTipHiding;

        public string BalloonTipTitle { get; set; }

        public string BalloonTipText { get; set; }

        public BalloonTipIcon BalloonTipIcon { get; set; }

        public Point BalloonTipLocation { get; set; }

        public BalloonTipShapes BalloonTipShape { get; set; }

        public ImageSource Icon { get; set; }

        public string Text { get; set; }

        /// <summary>Shows the balloon for <paramref name="timeout"/> milliseconds (until hidden when 0 or less).</summary>
        public void ShowBalloonTip(int timeout)
        {
            var panel = new DockPanel { Margin = new Thickness(8), MaxWidth = 360 };
            if (BalloonTipIcon == BalloonTipIcon.CustomLogo && Icon != null)
            {
                var image = new Image { Source = Icon, Width = 32, Height = 32, Margin = new Thickness(0, 0, 8, 0), VerticalAlignment = VerticalAlignment.Top };
                DockPanel.SetDock(image, Dock.Left);
                panel.Children.Add(image);
            }

            var texts = new StackPanel();
            texts.Children.Add(new TextBlock { Text = BalloonTipTitle, FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap });
            texts.Children.Add(new TextBlock { Text = BalloonTipText, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 4, 0, 0) });
            panel.Children.Add(texts);
            var border = new Border
            {
                Child = panel,
                Background = SystemColors.InfoBrush,
                BorderBrush = SystemColors.ControlDarkBrush,
                BorderThickness = new Thickness(1),
                CornerRadius = BalloonTipShape == BalloonTipShapes.Rectangle ? new CornerRadius(0) : new CornerRadius(6),
                Cursor = Cursors.Hand,
            };
            border.MouseLeftButtonUp += (s, e) =>
            {
                RaiseEvent(new RoutedEventArgs(ClickEvent, this));
                HideBalloonTip();
            };

            _balloon.Child = border;
            _balloon.HorizontalOffset = BalloonTipLocation.X;
            _balloon.VerticalOffset = BalloonTipLocation.Y;
            _balloon.IsOpen = true;
            _timer.Stop();
            if (timeout > 0)
            {
                _timer.Interval = TimeSpan.FromMilliseconds(timeout);
                _timer.Start();
            }
        }

        /// <summary>Hides the balloon unless a BalloonTipHiding handler cancels.</summary>
        public void HideBalloonTip()
        {
            _timer.Stop();
            if (!_balloon.IsOpen)
            {
                return;
            }

            var args = new CancelEventArgs();
            BalloonTipHiding?.Invoke(this, args);
            if (!args.Cancel)
            {
                _balloon.IsOpen = false;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            RaiseEvent(new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, e.ChangedButton) { RoutedEvent = IconClickEvent, Source = this });
        }
    }

    /// <summary>A list view whose items are ListViewItem.</summary>
    public partial class VirtualizingListView : ListView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ListViewItem;
        }
    }

    public partial class ListViewItem : System.Windows.Controls.ListViewItem
    {
    }
}
