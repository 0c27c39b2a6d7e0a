/*
 * A WPF control that offers two color palettes to pick from: the named colors of Colors (without
 * Transparent) and eight fixed primary colors, each selected by an index. Choosing an entry in one
 * palette sets the other palette's index to -1. Once a base color has been captured, each index
 * change pushes the chosen color, or BaseColor for -1, into the two-way CurrentColor property,
 * whose CLR setter also runs SelectedColorChangedCommand. BaseColor is taken from the first
 * CurrentColor with non-zero alpha and is taken again whenever the template grid's visibility
 * changes. Both palette lists are static, so every instance shares them.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using TeltaTro.RasterEngine.UI.Common.Commands;
using System.Windows.Input;
using System.Windows.Threading;

namespace TeltaTro.RasterEngine.UI.Controls.BrushEditor
{
    /// <summary>
    /// This class provides all the standard colors selector
    /// </summary>
    [TemplatePart(Name = "PART_StandardColors", Type = typeof(Grid))]
    public class StandardColors : Control, INotifyPropertyChanged
    {
        public static readonly DependencyProperty CurrentColorProperty;
        Grid _standardColorsGrid;
        /// <summary>
        /// Created and cached on the first read of SelectedColorCmd.
        /// </summary>
        public RelayCommand _selectedCommand;
        static DependencyProperty SelectedColorChangedCommandProperty;
        /// <summary>
        /// -1 means nothing is selected in that palette; the two index setters keep at most one of
        /// the two indexes different from -1.
        /// </summary>
        private int _selectedColorIndex = -1;
        private int _selectedPrimaryColorIndex = -1;
        RelayCommand _baseCommand;
        Color _baseColor;
        /// <summary>
        /// Gates InitializeBaseColor so BaseColor is captured once;
        /// StandardColorsGrid_IsVisibleChanged clears it to allow a new capture.
        /// </summary>
        bool _baseColorInitialized;
        /// <summary>
        /// Static lists are shared by all instances and filled on first access through
        /// PrimaryColors and KnownColors.
        /// </summary>
        static List<KeyValuePair<string, Brush>> listPrimaryColors = new List<KeyValuePair<string, Brush>>();
        static ObservableCollection<KeyValuePair<string, Brush>> listStandardColors = new ObservableCollection<KeyValuePair<string, Brush>>();

        /// <summary>
        /// Constructor
        /// </summary>
        public StandardColors()
        {
            // At this point _baseColorInitialized is false, so CurrentColor is left alone and only
            // change notifications are raised.
            this.SelectedColorIndex = -1;
        }

        static StandardColors()
        {
            // Transparent is the default and binding is two-way; the change callback captures the
            // base color and the coerce callback rejects values that are not Color.
            CurrentColorProperty = DependencyProperty.Register("CurrentColor", typeof(Color), typeof(StandardColors),
                new FrameworkPropertyMetadata(Colors.Transparent,
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnCurrentColorChanged, CoerceCurrentColorValue));

            SelectedColorChangedCommandProperty = DependencyProperty.Register("SelectedColorChangedCommand",
                typeof(ICommand), typeof(StandardColors));

            // Lets the theme style, which supplies the PART_StandardColors template, apply to this
            // type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StandardColors), new FrameworkPropertyMetadata(typeof(StandardColors)));
        }

        /// <summary>
        /// Color values pass through unchanged; anything else falls back to the control's current
        /// value, or to Transparent when the object is not a StandardColors.
        /// </summary>
        private static object CoerceCurrentColorValue(DependencyObject d, object baseValue)
        {
            if (baseValue != null && baseValue is Color)
            {
                return baseValue;
            }
            
            if (d is StandardColors)
            {
                return (d as StandardColors).CurrentColor;
            }

            return Colors.Transparent;
        }

        public Color CurrentColor
        {
            get
            {
                return (Color)GetValue(CurrentColorProperty);
            }
            set
            {
                // Bindings and styles call SetValue directly and skip this setter, so the command
                // and this notification run only when code assigns through the property, for
                // example from the index setters.
                SetValue(CurrentColorProperty, value);

                // Runs with the new color even when it equals the old one.
                if (SelectedColorChangedCommand != null)
                    SelectedColorChangedCommand.Execute(value);

                NotifyPropertyChanged("CurrentColor");
            }
        }

        /// <summary>
        /// A color with alpha 0 is ignored and leaves capture open. Example: Transparent arrives
        /// first and is skipped, then Red is captured, and a later Blue is ignored until the flag
        /// is reset.
        /// </summary>
        public void InitializeBaseColor(Color color)
        {
            if (!_baseColorInitialized)
            {
                if (color.A != 0)
                {
                    BaseColor = color;
                    _baseColorInitialized = true;
                }
            }
        }

        private static void OnCurrentColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is StandardColors))
            {
                return;
            }

            StandardColors picker = d as StandardColors;
            // Runs for every change, including those from bindings, so the first non-transparent
            // value that reaches the control becomes BaseColor.
            picker.InitializeBaseColor(picker.CurrentColor);
            picker.NotifyPropertyChanged<Color>(() => picker.CurrentColor);
        }

        /// <summary>
        /// This property gives all the standard colors
        /// </summary>
        public ObservableCollection<KeyValuePair<string, Brush>> KnownColors
        {
            get
            {
                // The first read returns the still-empty collection and queues LoadStdColors at
                // Loaded priority; bound views see the entries later through collection-change
                // events.
                if (listStandardColors.Count == 0)
                {
                    Dispatcher.BeginInvoke(new Action(LoadStdColors), DispatcherPriority.Loaded);
                }

                return listStandardColors;
            }
        }

        private void LoadStdColors()
        {
            // Several loads can be queued before the first one runs; only the first fills the list.
            if (listStandardColors.Count != 0)
                return;
            // parse through all the properties of the Colors object and get each given color's name and Brush
            foreach (PropertyInfo pi in typeof(Colors).GetProperties(BindingFlags.Static | BindingFlags.Public))
            {
                // Reads the static property; null is passed because there is no instance.
                Color clr = (Color)pi.GetValue(null, null);
                if (clr != Colors.Transparent)
                {
                    SolidColorBrush br = new SolidColorBrush(clr);
                    // Freezing makes each brush immutable, so one instance can be shared by every
                    // control using the static list.
                    br.Freeze();
                    listStandardColors.Add(new KeyValuePair<string, Brush>(pi.Name, br));
                }
            }
        }

        /// <summary>
        /// This Proprty gives all the primary colors
        /// </summary>
        public List<KeyValuePair<string, Brush>> PrimaryColors
        {
            get
            {
                // Filled once on first read. Order fixes the index mapping:
                // SelectedPrimaryColorIndex 1 is Red and 7 is Black.
                if (listPrimaryColors.Count == 0)
                {
                    listPrimaryColors.Add(new KeyValuePair<string, Brush>("White", Brushes.White));
                    listPrimaryColors.Add(new KeyValuePair<string, Brush>("Red", Brushes.Red));
                    listPrimaryColors.Add(new KeyValuePair<string, Brush>("Cyan", Brushes.Cyan));
                    listPrimaryColors.Add(new KeyValuePair<string, Brush>("Green", Brushes.Green));
                    listPrimaryColors.Add(new KeyValuePair<string, Brush>("Magenta", Brushes.Magenta));
                    listPrimaryColors.Add(new KeyValuePair<string, Brush>("Blue", Brushes.Blue));
                    listPrimaryColors.Add(new KeyValuePair<string, Brush>("Yellow", Brushes.Yellow));
                    listPrimaryColors.Add(new KeyValuePair<string, Brush>("Black", Brushes.Black));
                }
                return listPrimaryColors;
            }
        }

        /// <summary>
        /// This property gives selected colors
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                // The standard palette wins over the primary one, and BaseColor is used when
                // neither has a selection; a standard index is only valid once the list has
                // loaded.
                if (SelectedColorIndex != -1)
                {
                    return ((SolidColorBrush)KnownColors[SelectedColorIndex].Value).Color;
                }
                else if (SelectedPrimaryColorIndex != -1)
                {
                    return ((SolidColorBrush)PrimaryColors[SelectedPrimaryColorIndex].Value).Color;
                }
                else
                {
                    return BaseColor;
                }
            }
        }

        /// <summary>
        /// This property gives the selected colors index
        /// </summary>
        public int SelectedColorIndex
        {
            get { return _selectedColorIndex; }
            set
            {
                // Clearing the primary index runs its setter, which, with a captured base color,
                // first sets CurrentColor to BaseColor and runs the command. Example: primary 2
                // selected, then SelectedColorIndex = 5 sets CurrentColor to BaseColor and then to
                // KnownColors[5]. No recursion occurs, because that nested call passes -1.
                if (value != -1)
                    this.SelectedPrimaryColorIndex = -1;

                _selectedColorIndex = value;
                // Until a base color is captured, the index changes but CurrentColor does not.
                if (_baseColorInitialized)
                {
                    if (_selectedColorIndex == -1)
                        CurrentColor = BaseColor;
                    else
                        CurrentColor = ((SolidColorBrush)KnownColors[_selectedColorIndex].Value).Color;
                }

                NotifyPropertyChanged("SelectedColorIndex");
                NotifyPropertyChanged<Color>(() => SelectedColor);
            }
        }

        /// <summary>
        /// This property gives the selected primary colors index
        /// </summary>
        public int SelectedPrimaryColorIndex
        {
            get { return _selectedPrimaryColorIndex; }
            set
            {
                // Same as the other index setter: a non -1 value clears the standard index first,
                // which can briefly set CurrentColor to BaseColor.
                if (value != -1)
                    this.SelectedColorIndex = -1;

                _selectedPrimaryColorIndex = value;
                if (_baseColorInitialized)
                {
                    if (_selectedPrimaryColorIndex == -1)
                        CurrentColor = BaseColor;
                    else
                        CurrentColor = ((SolidColorBrush)PrimaryColors[_selectedPrimaryColorIndex].Value).Color;
                }

                NotifyPropertyChanged("SelectedPrimaryColorIndex");
                NotifyPropertyChanged<Color>(() => SelectedColor);
            }
        }

        /// <summary>
        /// This property gives base color
        /// </summary>
        public Color BaseColor
        {
            get
            {
                return _baseColor;
            }
            set
            {
                // Only stores and notifies; CurrentColor is not changed until an index is set to
                // -1.
                _baseColor = value;
                NotifyPropertyChanged("BaseColor");
            }
        }

        /// <summary>
        /// This event defines property change event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method notifies that property is changed
        /// </summary>
        /// <param name="propertyName">
        /// Property name to notify
        /// </param>
        public virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// This method notifies that property is changed
        /// </summary>
        /// <param name="property">
        /// Property lambda expression
        /// </param>
        public virtual void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            var lambda = property as LambdaExpression;
            // The name comes from the expression tree, so renaming a property keeps notifications
            // right.
            String propertyName = getPropertyName(lambda);

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private String getPropertyName(LambdaExpression lambdaExpression)
        {
            MemberExpression memberExpression;
            // A conversion node wraps the member access when the property type differs from T, so
            // it is unwrapped to reach the member.
            if (lambdaExpression.Body is UnaryExpression)
            {
                var unaryExpression = lambdaExpression.Body as UnaryExpression;
                memberExpression = unaryExpression.Operand as MemberExpression;
            }
            else
            {
                memberExpression = lambdaExpression.Body as MemberExpression;
            }
            if (memberExpression != null)
            {
                return memberExpression.Member.Name;
            }
            // When the body is not a member access, the event is raised with a null name, which
            // WPF reads as all properties changed.
            return null;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The part is optional; without a Grid there is no DataContext setup and no recapture
            // on visibility change.
            _standardColorsGrid = this.GetTemplateChild("PART_StandardColors") as Grid;

            if (_standardColorsGrid != null)
            {
                _standardColorsGrid.DataContext = this;
                _standardColorsGrid.IsVisibleChanged += new DependencyPropertyChangedEventHandler(StandardColorsGrid_IsVisibleChanged);
            }
        }

        void StandardColorsGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each show or hide of the grid starts a new capture, so BaseColor becomes the color
            // current at that moment if its alpha is non-zero.
            _baseColorInitialized = false;
            InitializeBaseColor(this.CurrentColor);
        }

        /// <summary>
        /// This property gives the base color command
        /// </summary>
        public ICommand BaseColorCmd
        {
            get
            {
                if (_baseCommand == null)
                {
                    _baseCommand = new RelayCommand(param => OnBaseColorClicked(param));
                }
                return _baseCommand;
            }
        }

        /// <summary>
        /// This method runs when Base Color Comand is clicked
        /// </summary>
        /// <param name="p">
        /// Parameter of the command
        /// </param>
        private void OnBaseColorClicked(object p)
        {
            // Both indexes are cleared. If a base color is captured, CurrentColor
            // returns to BaseColor.
            this.SelectedColorIndex = -1;
            // Both assignments are needed, because setting -1 does not clear the other palette's
            // index.
            this.SelectedPrimaryColorIndex = -1;
        }

        /// <summary>
        /// This property gives selected colors command
        /// </summary>
        public ICommand SelectedColorCmd
        {
            get
            {
                if (_selectedCommand == null)
                {
                    // Created once on first read and reused on every later read.
                    _selectedCommand = new RelayCommand(param => OnSelectedColorClicked(param));
                }
                return _selectedCommand;
            }
        }

        /// <summary>
        /// This method runs when Selected Color Comand is clicked
        /// </summary>
        /// <param name="param">
        /// Parameter of the command
        /// </param>
        private void OnSelectedColorClicked(object param)
        {

        }

        /// <summary>
        /// Registered without a default value, so it is null until set; the CurrentColor setter
        /// checks for null before running it.
        /// </summary>
        public ICommand SelectedColorChangedCommand
        {
            get { return (ICommand)GetValue(SelectedColorChangedCommandProperty); }
            set { SetValue(SelectedColorChangedCommandProperty, value); }
        }
    }
}
