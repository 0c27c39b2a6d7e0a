/*
 * A WPF combo-box colour picker whose list is filled with every named colour from Colors, each
 * shown under a name split into words. SelectedColor and SelectedBrush are dependency properties
 * kept in step. Setting a solid brush sets the colour. A colour change sets a new solid brush,
 * adds the colour to the list if no entry has it yet, and raises the bubbling ColorChanged routed
 * event with the old and new values. The equality checks in both change callbacks stop the two
 * properties from updating each other endlessly.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Interaction logic for ComboColorPicker.xaml
    /// </summary>
    public partial class ComboColorPicker : UserControl
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
      "SelectedColor", typeof(Color), typeof(ComboColorPicker),
      new FrameworkPropertyMetadata(OnSelectedColorChanged));

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        /// <summary>
        /// Returns early when the value is unchanged. Otherwise a colour not yet listed, such as a
        /// custom #FF123456, is added under its ToString text, then SelectedBrush is replaced and
        /// ColorChanged is raised.
        /// </summary>
        private static void OnSelectedColorChanged(DependencyObject obj,
          DependencyPropertyChangedEventArgs args)
        {
            ComboColorPicker colorPicker = obj as ComboColorPicker;
            Color newColor = (Color)args.NewValue;
            Color oldColor = (Color)args.OldValue;

            if (newColor == oldColor)
                return;

            // Add color to list if necessary
            ColorViewModel comboBoxSelectedItem = colorPicker.ColorList1.SelectedValue as ColorViewModel;

            if (comboBoxSelectedItem == null || comboBoxSelectedItem.Color != newColor)
            {
                if (!colorPicker.ListContains(newColor))
                {
                    // The name starts with '#', so AddColor keeps it as given.
                    colorPicker.AddColor(newColor, newColor.ToString());
                }
            }

            // Update SelectedColor property
            colorPicker.SelectedBrush = new SolidColorBrush(newColor);
            // Setting SelectedBrush just above re-entered OnSelectedBrushChanged, which stopped
            // because SelectedColor already matches. ColorChanged is raised last.
            colorPicker.OnColorChanged(oldColor, newColor);
        }

        /// <summary>
        /// Linear scan comparing Color values; items that are not ColorViewModel are ignored.
        /// </summary>
        private bool ListContains(Color newColor)
        {
            foreach (object item in ColorList1.Items)
            {
                ColorViewModel colorViewModel = item as ColorViewModel;
                if (colorViewModel != null && colorViewModel.Color == newColor)
                    return true;
            }

            return false;
        }

        public static readonly DependencyProperty SelectedBrushProperty = DependencyProperty.Register(
    "SelectedBrush", typeof(System.Windows.Media.Brush), typeof(ComboColorPicker),
    new FrameworkPropertyMetadata(new PropertyChangedCallback(OnSelectedBrushChanged)));

        public System.Windows.Media.Brush SelectedBrush
        {
            get { return (System.Windows.Media.Brush)GetValue(SelectedBrushProperty); }
            set { SetValue(SelectedBrushProperty, value); }
        }

        private static void OnSelectedBrushChanged(DependencyObject obj,
          DependencyPropertyChangedEventArgs args)
        {
            ComboColorPicker colorPicker = (ComboColorPicker)obj;
            // Only a SolidColorBrush carries a single colour. A null or any other brush type leaves SelectedColor as is.
            SolidColorBrush brush = args.NewValue as SolidColorBrush;

            if (brush != null && colorPicker.SelectedColor != brush.Color)
                colorPicker.SelectedColor = brush.Color;
        }


        /// <summary>
        /// Bubbling, so handlers on any ancestor element also receive this control's colour
        /// changes.
        /// </summary>
        public static readonly RoutedEvent ColorChangedEvent = EventManager.RegisterRoutedEvent(
    "ColorChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color>),
    typeof(ComboColorPicker));

        // Provide CLR accessors for the event
        public event RoutedPropertyChangedEventHandler<Color> ColorChanged
        {
            add { AddHandler(ColorChangedEvent, value); }
            remove { RemoveHandler(ColorChangedEvent, value); }
        }

        /// <summary>
        /// Overridable hook that raises ColorChanged from this control with the old and new
        /// colours.
        /// </summary>
        protected virtual void OnColorChanged(Color oldValue, Color newValue)
        {
            RoutedPropertyChangedEventArgs<Color> args = new RoutedPropertyChangedEventArgs<Color>(
              oldValue, newValue);
            args.RoutedEvent = ComboColorPicker.ColorChangedEvent;
            RaiseEvent(args);
        }

        /// <summary>
        /// Built once when the type is initialised; CheckerBrush returns this same instance to
        /// every caller.
        /// </summary>
        private static System.Windows.Media.Brush _CheckerBrush = CreateCheckerBrush();
        public static System.Windows.Media.Brush CheckerBrush
        {
            get { return _CheckerBrush; }
        }

        /// <summary>
        /// The list is filled after InitializeComponent, which creates ColorList1.
        /// </summary>
        public ComboColorPicker()
        {
            InitializeComponent();
            InitializeColors();
        }

        /// <summary>
        /// Clears the list and refills it from every public property of Colors, in reflection
        /// order. SelectedValuePath points item selection at each entry's Color property.
        /// </summary>
        public void InitializeColors()
        {
            ColorList1.Items.Clear();

            foreach (PropertyInfo colorProp in typeof(Colors).GetProperties())
            {
                // Static properties take a null target and no index arguments.
                AddColor((Color)colorProp.GetValue(null, null), colorProp.Name);
            }

            ColorList1.SelectedValuePath = "Color";
        }

        /// <summary>
        /// Colour property names get spaces between their words. Names starting with '#' come from
        /// OnSelectedColorChanged as hex text and are kept as they are.
        /// </summary>
        private void AddColor(Color color, string name)
        {
            // Force nice names on the web colors
            if (!name.StartsWith("#", StringComparison.Ordinal))
            {
                name = NiceName(name);
            }

            ColorViewModel viewModel = new ColorViewModel {Color = color, Name = name };
            ColorList1.Items.Add(viewModel);
        }

        /// <summary>
        /// Inserts a space before each upper-case letter after the first; for example,
        /// LightGoldenrodYellow becomes Light Goldenrod Yellow.
        /// </summary>
        private static string NiceName(string name)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && Char.IsUpper(name[i]))
                {
                    sb.Append(" ");
                }

                sb.Append(name[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Draws an 8 by 8 white square with black 4 by 4 squares in its top-left and bottom-right
        /// quarters, giving one two-by-two checker tile.
        /// </summary>
        public static System.Windows.Media.Brush CreateCheckerBrush()
        {
            DrawingBrush checkerBrush = new DrawingBrush();

            GeometryDrawing backgroundSquare =
                new GeometryDrawing(
                Brushes.White, null,
                new RectangleGeometry(new Rect(0, 0, 8, 8)));

            GeometryGroup aGeometryGroup = new GeometryGroup();
            aGeometryGroup.Children.Add(new RectangleGeometry(new Rect(0, 0, 4, 4)));
            aGeometryGroup.Children.Add(new RectangleGeometry(new Rect(4, 4, 4, 4)));

            // Make a DrawingBrush out of the rectangles.
            GeometryDrawing checkers = new GeometryDrawing(Brushes.Black, null, aGeometryGroup);

            // Associate the drawing with a DrawingBrush.
            DrawingGroup checkersDrawingGroup = new DrawingGroup();
            checkersDrawingGroup.Children.Add(backgroundSquare);
            checkersDrawingGroup.Children.Add(checkers);
            checkerBrush.Drawing = checkersDrawingGroup;

            // Drawings automatically create seams when tiled. 
            // Set the brush's ViewPort and TileMode to 
            // ensure proper tiling of the brush.
            checkerBrush.Viewport = new Rect(0, 0, .5, .5);
            // With the default relative viewport units, 0.5 by 0.5 repeats the tile twice along
            // each axis, four tiles over the painted area.
            checkerBrush.TileMode = TileMode.Tile;
            return checkerBrush;
        }

    }
}
