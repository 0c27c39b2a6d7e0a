// Stand-in for the Syncfusion WPF suite (commercial, not served): the colour picker the 3D layer panel reads,
// written from its callers (Color, SelectedColorChanged) on a standard WPF swatch.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Syncfusion.Windows.Shared
{
    public partial class ColorPicker : ContentControl
    {
        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color?>), typeof(ColorPicker));

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            nameof(Color), typeof(Color), typeof(ColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnColorChanged));

        /// <summary>
        /// This stub shows only a swatch of Color and no editor, so Color changes only from code or
        /// a binding, unlike Syncfusion's ColorPicker, which lets the user pick a colour.
        /// </summary>
        private readonly Border _swatch = new Border { MinWidth = 24, MinHeight = 14, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) };

        public ColorPicker()
        {
            _swatch.Background = new SolidColorBrush(Color);
            Content = _swatch;
        }

        public event RoutedPropertyChangedEventHandler<Color?> SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (ColorPicker)d;
            picker._swatch.Background = new SolidColorBrush((Color)e.NewValue);
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<Color?>((Color)e.OldValue, (Color)e.NewValue, SelectedColorChangedEvent));
        }
    }
}
