/*
 * Shows the ribbon style bar that matches the thematic layer the user picks, and binds that bar to
 * a view model for the layer's theme. Subscribe hooks application and command events, and a single
 * selected layer drives RefreshThemeState. RefreshThemeState asks the thematic ribbon controller
 * whether the layer is thematic, records its theme type, and creates or refreshes one shared view
 * model. ToggleRibbonBarsVisibility then shows only that theme's bar. The six typed view-model
 * properties share one backing field and only return it while the stored theme type matches. Later
 * layer updates, paper unit changes, scale changes and MapBasic failures re-run the refresh for
 * the stored map and layer; Unsubscribe undoes Subscribe.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Controls;
using TeltaTro.Controls.Dialogs;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix.Tabs
{
    public partial class ThemeTab : TabBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned by Subscribe and Unsubscribe, each of which reads TeltaTroApplication.Instance
        /// again.
        /// </summary>
        private TeltaTroApplication _application;
        /// <summary>
        /// Built once in the constructor by MapThemeWithRibbonBar and never changed after that;
        /// each theme type maps to the bars shown while a layer of that theme is current.
        /// </summary>
        private Dictionary<ThemeType, List<RibbonBar>> _ribbonBars;
        /// <summary>
        /// Theme type of the last layer the controller accepted, or null before any valid layer is
        /// seen; the typed view-model getters compare against it.
        /// </summary>
        private ThemeType? _themeType;
        /// <summary>
        /// Null when MapBasicCommand.CommandController is not an ICoreController;
        /// OnLayerSelectionChanged then skips the refresh and hides every theme bar.
        /// </summary>
        private readonly ICoreController _controller;
        /// <summary>
        /// One field backs all six typed view-model properties, so setting any of them replaces the
        /// view model the others would return.
        /// </summary>
        private ThemeViewModelBase _currentThemeViewModel;
        /// <summary>
        /// Replaced with a new instance on every successful RefreshThemeState.
        /// </summary>
        private CustomizeStyleViewModel _customizeStyleViewModel;

        /// <summary>
        /// Fixed bounds of 1 and 999 for dot size, static so they can be read without a tab
        /// instance.
        /// </summary>
        public static int DotMinSize
        {
            get { return 1; }
        }

        public static int DotMaxSize
        {
            get { return 999; }
        }

        /// <summary>
        /// The method and type items of the graduated symbol, pie and bar chart bars: the clicked item (the
        /// parameter) becomes checked, and its IsChecked binding applies that choice to the theme through the view model.
        /// </summary>
        public static ICommand ChooseItemCommand { get; } = new DelegateCommand(item => (item as RibbonButton)?.SetCurrentValue(RibbonButton.IsCheckedProperty, true));

        /// <summary>
        /// Returns null unless the current theme is a pie chart, so bindings on the pie bar see a
        /// view model only while a pie layer is current; it is also null if the shared field holds
        /// another view-model type.
        /// </summary>
        public PieThemeViewModel PieRibbonBarViewModel
        {
            get
            {
                if (_themeType != ThemeType.PieChart)
                {
                    return null;
                }
                return _currentThemeViewModel as PieThemeViewModel;
            }
            set
            {
                _currentThemeViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Non-null only while the current theme is a graduated symbol theme and the shared field
        /// holds this type.
        /// </summary>
        public GraduatedSymbolRibbonBarViewModel GraduatedSymbolRibbonBarViewModel
        {
            get
            {
                if (_themeType != ThemeType.GraduatedSymbol)
                {
                    return null;
                }
                return _currentThemeViewModel as GraduatedSymbolRibbonBarViewModel;
            }
            set
            {
                _currentThemeViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Non-null only while the current theme is a bar chart theme; BarSlider_OnMouseDoubleClick
        /// also reads this type from the slider's DataContext.
        /// </summary>
        public BarRibbonBarViewModel BarRibbonBarViewModel
        {
            get
            {
                if (_themeType != ThemeType.BarChart)
                {
                    return null;
                }
                return _currentThemeViewModel as BarRibbonBarViewModel;
            }
            set
            {
                _currentThemeViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Non-null only for ThemeType.Range; ThemeType.None also shows the ranged bar, but this
        /// getter returns null for it.
        /// </summary>
        public RangeRibbonBarViewModel RangeRibbonBarViewModel
        {
            get
            {
                if (_themeType != ThemeType.Range)
                {
                    return null;
                }
                return _currentThemeViewModel as RangeRibbonBarViewModel;
            }
            set
            {
                _currentThemeViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Non-null only while the current theme is an individual value theme.
        /// </summary>
        public IndividualThemeViewModel IndividualThemeViewModel
        {
            get
            {
                if (_themeType != ThemeType.IndividualValue)
                {
                    return null;
                }
                return _currentThemeViewModel as IndividualThemeViewModel;
            }
            set
            {
                _currentThemeViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Non-null only while the current theme is a dot density theme.
        /// </summary>
        public DotDensityThemeViewModel DotDensityThemeViewModel
        {
            get
            {
                if (_themeType != ThemeType.DotDensity)
                {
                    return null;
                }
                return _currentThemeViewModel as DotDensityThemeViewModel;
            }
            set
            {
                _currentThemeViewModel = value;
                OnPropertyChanged();
            }
        }

        public CustomizeStyleViewModel CustomizeStyleViewModel
        {
            get { return _customizeStyleViewModel; }
            set
            {
                _customizeStyleViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Passes false for initBinding.
        /// </summary>
        public ThemeTab() : this(false)
        {
        }

        public ThemeTab(bool initBinding)
        {
            InitBinding = initBinding;
            // The Customize Style button's routed command runs through the command itself, as the application's bindings run theirs.
            CommandBindings.Add(new CommandBinding(ThemeCommands.ThmCustomize, (s, e) => ThemeCommands.ThmCustomize.Execute(s, e), (s, e) => e.CanExecute = ThemeCommands.ThmCustomize.CanExecute(s, e)));
            // Must run before MapThemeWithRibbonBar, because the named ribbon bars are only
            // assigned by InitializeComponent; otherwise the dictionary would hold nulls.
            InitializeComponent();
            _controller = MapBasicCommand.CommandController as ICoreController;
            MapThemeWithRibbonBar();
            // Bars in the markup bind to this tab's typed view-model properties.
            DataContext = this;
            // The mouse-up handler is added on each Loaded and removed on each Unloaded, so load
            // and unload cycles leave at most one copy attached.
            if (ColorPickerPalette != null)
            {
                ColorPickerPalette.Loaded += (sender, e) =>
                {
                    ColorPickerPalette.MouseLeftButtonUp += ColorPickerPalette_MouseLeftButtonUp;
                };
                ColorPickerPalette.Unloaded += (sender, e) =>
                {
                    ColorPickerPalette.MouseLeftButtonUp -= ColorPickerPalette_MouseLeftButtonUp;
                };
            }
        }

        /// <summary>
        /// Only pie and bar chart themes are refreshed here; passing true lets RefreshThemeState
        /// keep the existing view model when the layer is unchanged.
        /// </summary>
        private void ThemePieBarChartDimensionChanged()
        {
            if (_themeType.HasValue)
            {
                if (_themeType == ThemeType.PieChart || _themeType == ThemeType.BarChart)
                {
                    if (_currentThemeViewModel != null)
                    {
                        RefreshThemeState(_currentThemeViewModel.MapId, _currentThemeViewModel.LayerId, true);
                    }
                }
            }
        }

        /// <summary>
        /// Any paper unit change refreshes the current pie or bar chart theme.
        /// </summary>
        private void OnPaperUnitChanged(object sender, EventArgs e)
        {
            if (_currentThemeViewModel == null)
            {
                return;
            }
            ThemePieBarChartDimensionChanged();
        }

        /// <summary>
        /// Reacts only to scale changes in the map window that holds the current view model's
        /// layer.
        /// </summary>
        private void OnMapperScaleChanged(object sender, MapperScaleChangedEventArgs e)
        {
            if (_currentThemeViewModel == null)
            {
                return;
            }
            if (e.WindowId == _currentThemeViewModel.MapId)
            {
                ThemePieBarChartDimensionChanged();
            }
        }

        /// <summary>
        /// Handles only Changed events that carry window info. It refreshes as a layer update, so
        /// an event for a different layer leaves the state alone. Bars are toggled only when the
        /// refresh succeeds and the theme type differs, for example when a range theme on the same
        /// layer becomes a pie chart.
        /// </summary>
        private void OnLayerUpdated(object sender, LayerEventArgs e)
        {
            if (e.EventType == LayerEventTypes.Changed && e.WindowInfo != null)
            {
                int mapWindowId = e.WindowInfo.WindowId;
                int layerId = e.LayerNumber;
                ThemeType? previousThemeType = _themeType;
                if (RefreshThemeState(mapWindowId, layerId, true) && _themeType != previousThemeType)
                {
                    ToggleRibbonBarsVisibility(true);
                }
            }
        }

        /// <summary>
        /// Only a single selected item is evaluated; its key is passed as the map window id and its
        /// value as the layer id. Zero or several items, or a null controller, give false, which
        /// hides every theme bar.
        /// </summary>
        private void OnLayerSelectionChanged(object sender, LayerSelectionEventArgs e)
        {
            bool isValidThemeLayer = false;
            if (e.Items.Count() == 1 && _controller != null)
            {
                KeyValuePair<int, int> item = e.Items.FirstOrDefault();
                isValidThemeLayer = RefreshThemeState(item.Key, item.Value, false);
            }
            ToggleRibbonBarsVisibility(isValidThemeLayer);
        }

        /// <summary>
        /// Enter moves focus on only when the text passes validation; invalid text keeps focus and
        /// Enter is left unhandled. ValidateWithoutUpdate runs the binding's rules without writing
        /// to the source.
        /// </summary>
        private void TxtAngle_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox textBox = sender as TextBox;
                if (textBox != null)
                {
                    BindingExpression binding = textBox.GetBindingExpression(TextBox.TextProperty);
                    if (binding != null)
                    {
                        binding.ValidateWithoutUpdate();
                        if (!binding.HasValidationError)
                        {
                            e.Handled = true;
                            textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When focus leaves, invalid text is replaced by the source value through UpdateTarget,
        /// and valid text is written to the source.
        /// </summary>
        private void ValueAtSizeTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                BindingExpression binding = textBox.GetBindingExpression(TextBox.TextProperty);
                if (binding != null)
                {
                    binding.ValidateWithoutUpdate();
                    if (binding.HasValidationError)
                    {
                        binding.UpdateTarget();
                        return;
                    }
                    binding.UpdateSource();
                }
            }
        }

        /// <summary>
        /// On Enter, valid text is written to the source; invalid text stays on screen because
        /// revertIfError is false.
        /// </summary>
        private void ValueAtSizeTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox textBox = sender as TextBox;
                ValidateAndUpdateSourceBinding(textBox, TextBox.TextProperty, false);
            }
        }

        /// <summary>
        /// Unlike the symbol size box, invalid dot density text is reverted to the source value on
        /// Enter.
        /// </summary>
        private void DotDensitySizeComboBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                RibbonComboBox comboBox = sender as RibbonComboBox;
                ValidateAndUpdateSourceBinding(comboBox, ComboBox.TextProperty, true);
            }
        }

        /// <summary>
        /// Invalid symbol size text is left in place on Enter, not reverted.
        /// </summary>
        private void SymbolSizeComboBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                RibbonComboBox comboBox = sender as RibbonComboBox;
                ValidateAndUpdateSourceBinding(comboBox, ComboBox.TextProperty, false);
            }
        }

        /// <summary>
        /// Same rule on losing focus: valid text is pushed, invalid text stays.
        /// </summary>
        private void SymbolSizeComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            RibbonComboBox comboBox = sender as RibbonComboBox;
            ValidateAndUpdateSourceBinding(comboBox, ComboBox.TextProperty, false);
        }

        /// <summary>
        /// Dot density size reverts invalid text on losing focus as well as on Enter.
        /// </summary>
        private void DotDensitySizeComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            RibbonComboBox comboBox = sender as RibbonComboBox;
            ValidateAndUpdateSourceBinding(comboBox, ComboBox.TextProperty, true);
        }

        /// <summary>
        /// Writes the control's value to its source when validation passes; on failure it reverts
        /// to the source only if revertIfError is set. A null control, or one with no binding on
        /// the property, is ignored.
        /// </summary>
        private void ValidateAndUpdateSourceBinding(FrameworkElement control, DependencyProperty dependencyProperty, bool revertIfError = false)
        {
            if (control != null)
            {
                BindingExpression binding = control.GetBindingExpression(dependencyProperty);
                if (binding != null)
                {
                    binding.ValidateWithoutUpdate();
                    if (!binding.HasValidationError)
                    {
                        binding.UpdateSource();
                        return;
                    }
                    if (revertIfError)
                    {
                        binding.UpdateTarget();
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the controller accepts the layer as thematic, and changes state only
        /// when it does. Selection events always rebuild the view model; layer-updated events need
        /// extra checks before they touch anything.
        /// </summary>
        private bool RefreshThemeState(int mapWindowId, int layerId, bool isLayerUpdatedEvent = false)
        {
            bool layerFlag;
            LayerType layerType;
            ThemeType themeType;
            UIntPtr viewLayerHandle;
            bool createViewModel = true;
            // Out values give the layer's theme type and its view layer handle; the handle is
            // compared with the current view model to tell whether a layer-updated event concerns
            // the same layer.
            bool isValidThemeLayer = _controller.ThematicRibbonController.IsValidThematicLayer(mapWindowId, layerId, out layerType, out themeType, out layerFlag, out viewLayerHandle);
            if (isValidThemeLayer)
            {
                if (isLayerUpdatedEvent)
                {
                    // A layer-updated event is ignored, returning false, when no theme is tracked
                    // yet or when the event's map, layer or handle differs from the current view
                    // model.
                    if (!_themeType.HasValue
                        || (_currentThemeViewModel != null
                            && (_currentThemeViewModel.MapId != mapWindowId
                                || _currentThemeViewModel.LayerId != layerId
                                || _currentThemeViewModel.ViewLayerHandle != viewLayerHandle)))
                    {
                        return false;
                    }
                }
                if (isLayerUpdatedEvent && _themeType.HasValue)
                {
                    // Same theme on the same map, layer and handle: the view model is only
                    // refreshed, not replaced, so the bar keeps its instance.
                    if (_themeType == themeType
                        && _currentThemeViewModel != null
                        && _currentThemeViewModel.MapId == mapWindowId
                        && _currentThemeViewModel.ViewLayerHandle == viewLayerHandle
                        && _currentThemeViewModel.LayerId == layerId)
                    {
                        createViewModel = false;
                    }
                }
                // Set before CreateAndOrUpdateViewModel because its switch picks the view-model
                // type from this field.
                _themeType = themeType;
                CreateAndOrUpdateViewModel(mapWindowId, layerId, viewLayerHandle, createViewModel);
                if (_themeType.HasValue)
                {
                    CustomizeStyleViewModel = new CustomizeStyleViewModel(_themeType.Value);
                }
            }
            return isValidThemeLayer;
        }

        /// <summary>
        /// Wraps creation and refresh in the controller's IsUpdating flag. When bCreate is false,
        /// or the theme type has no case, the view model already in the shared field is refreshed
        /// instead.
        /// </summary>
        private void CreateAndOrUpdateViewModel(int mapWindowId, int layerId, UIntPtr hViewLayer, bool bCreate)
        {
            _controller.ThematicRibbonController.IsUpdating = true;
            if (bCreate)
            {
                switch (_themeType)
                {
                    case ThemeType.Range:
                        RangeRibbonBarViewModel = new RangeRibbonBarViewModel(_controller, mapWindowId, layerId, hViewLayer);
                        break;
                    case ThemeType.BarChart:
                        BarRibbonBarViewModel = new BarRibbonBarViewModel(_controller, mapWindowId, layerId, hViewLayer);
                        break;
                    case ThemeType.DotDensity:
                        DotDensityThemeViewModel = new DotDensityThemeViewModel(_controller, mapWindowId, layerId, hViewLayer);
                        break;
                    case ThemeType.GraduatedSymbol:
                        GraduatedSymbolRibbonBarViewModel = new GraduatedSymbolRibbonBarViewModel(_controller, mapWindowId, layerId, hViewLayer);
                        break;
                    case ThemeType.PieChart:
                        PieRibbonBarViewModel = new PieThemeViewModel(_controller, mapWindowId, layerId, hViewLayer);
                        break;
                    case ThemeType.IndividualValue:
                        IndividualThemeViewModel = new IndividualThemeViewModel(_controller, mapWindowId, layerId, hViewLayer);
                        break;
                    default:
                        break;
                }
            }
            if (_currentThemeViewModel != null)
            {
                // Loads the layer's theme model from the controller and pushes it into the current
                // view model.
                _currentThemeViewModel.RefreshState(_controller.ThematicRibbonController.GetThemeModel(mapWindowId, layerId, false));
            }
            _controller.ThematicRibbonController.IsUpdating = false;
        }

        /// <summary>
        /// Marking the event handled keeps the slider from also acting on the double click.
        /// IsValueChanging stays true while the maximum-size dialog is open, and the command runs
        /// only when the dialog returns true.
        /// </summary>
        private void SizeSlider_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            if (SizeSlider.DataContext != null)
            {
                PieControlViewModel pieControlViewModel = SizeSlider.DataContext as PieControlViewModel;
                if (pieControlViewModel != null)
                {
                    pieControlViewModel.PieViewModel.IsValueChanging = true;
                    Window dialog = new PieThemeEditMaximumSizeDialog(pieControlViewModel.PieViewModel);
                    dialog.Owner = Application.Current.MainWindow;
                    bool? result = dialog.ShowDialog();
                    if (result.HasValue && result.Value && pieControlViewModel.Command != null)
                    {
                        pieControlViewModel.Command.Execute(null, null);
                    }
                    pieControlViewModel.PieViewModel.IsValueChanging = false;
                }
            }
        }

        /// <summary>
        /// Runs the bar height command only when the dialog returns true and reports changed
        /// values. The cast assumes ThemeBarHeight is a TeltaTroCommand, since Execute is called
        /// with two arguments.
        /// </summary>
        private void BarSlider_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            Slider slider = (Slider)sender;
            if (slider.DataContext != null)
            {
                BarRibbonBarViewModel barViewModel = slider.DataContext as BarRibbonBarViewModel;
                if (barViewModel != null)
                {
                    ThemeBarEditDimension dialog = new ThemeBarEditDimension(barViewModel) { Owner = Application.Current.MainWindow };
                    bool? result = dialog.ShowDialog();
                    if (result.HasValue && result.Value && dialog.ValuesModified)
                    {
                        ((TeltaTroCommand)barViewModel.ThemeBarHeight).Execute(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Closes the dot density colour drop-down when the button is released while the pointer is
        /// not over the palette.
        /// </summary>
        private void ColorPickerPalette_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!ColorPickerPalette.IsMouseOver)
            {
                DotDensityColorDropDownButton.IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// After a MapBasic command fails, the current layer's theme model is read again and pushed
        /// into the view model.
        /// </summary>
        private void OnMapBasicExecutionFailed(object sender, EventArgs e)
        {
            if (_currentThemeViewModel != null)
            {
                RefreshThemeState(_currentThemeViewModel.MapId, _currentThemeViewModel.LayerId, true);
            }
        }

        /// <summary>
        /// ThemeType.None reuses RangedStyleBar, so that bar appears under two keys.
        /// </summary>
        private void MapThemeWithRibbonBar()
        {
            _ribbonBars = new Dictionary<ThemeType, List<RibbonBar>>
            {
                { ThemeType.Range, new List<RibbonBar> { RangedStyleBar } },
                { ThemeType.BarChart, new List<RibbonBar> { BarChartStyleBar } },
                { ThemeType.DotDensity, new List<RibbonBar> { DotDensityStyleBar } },
                { ThemeType.PieChart, new List<RibbonBar> { PieChartStyleBar } },
                { ThemeType.None, new List<RibbonBar> { RangedStyleBar } },
                { ThemeType.GraduatedSymbol, new List<RibbonBar> { GraduatedSymbolStyleBar } },
                { ThemeType.IndividualValue, new List<RibbonBar> { IndividualValueStyleBar } }
            };
        }

        /// <summary>
        /// Every bar is collapsed first, then only the current theme's bars are shown, so at most
        /// one theme's bars are visible. An invalid layer or a theme type without an entry leaves
        /// all theme bars collapsed.
        /// </summary>
        private void ToggleRibbonBarsVisibility(bool isValidThemeLayer)
        {
            // The tab selects itself only while visible and when the tab tracking preference is
            // non-zero.
            if (IsVisible && TeltaTroPreferenceProperties.TabTrackingType != 0)
            {
                IsChecked = true;
            }
            foreach (ThemeType themeType in _ribbonBars.Keys)
            {
                _ribbonBars[themeType].ForEach(x => x.Visibility = Visibility.Collapsed);
            }
            if (isValidThemeLayer && _themeType.HasValue && _ribbonBars.ContainsKey(_themeType.Value))
            {
                _ribbonBars[_themeType.Value].ForEach(x => x.Visibility = Visibility.Visible);
                // The Customize Style bar is hidden for graduated symbol and dot density themes
                // and shown for the rest.
                CustomizeStyleBar.Visibility = _themeType.Value == ThemeType.GraduatedSymbol || _themeType.Value == ThemeType.DotDensity
                    ? Visibility.Collapsed
                    : Visibility.Visible;
            }
        }

        /// <summary>
        /// Does nothing when no application instance exists. MapBasicExecutionFailed is a static
        /// event, so it holds a reference to this tab until Unsubscribe removes the handler.
        /// </summary>
        public override void Subscribe()
        {
            _application = TeltaTroApplication.Instance;
            if (_application == null)
            {
                return;
            }
            ((IEventsCommon)_application.Events).LayerSelectionChanged += OnLayerSelectionChanged;
            _application.Events.PaperUnitChanged += OnPaperUnitChanged;
            _application.Events.MapperScaleChanged += OnMapperScaleChanged;
            ((IEventsCommon)_application.Events).LayerUpdated += OnLayerUpdated;
            ThemeCommandBase.MapBasicExecutionFailed += OnMapBasicExecutionFailed;
        }

        /// <summary>
        /// Reads the application instance again and removes every handler that Subscribe added.
        /// </summary>
        public override void Unsubscribe()
        {
            _application = TeltaTroApplication.Instance;
            if (_application == null)
            {
                return;
            }
            ((IEventsCommon)_application.Events).LayerSelectionChanged -= OnLayerSelectionChanged;
            _application.Events.PaperUnitChanged -= OnPaperUnitChanged;
            _application.Events.MapperScaleChanged -= OnMapperScaleChanged;
            ((IEventsCommon)_application.Events).LayerUpdated -= OnLayerUpdated;
            ThemeCommandBase.MapBasicExecutionFailed -= OnMapBasicExecutionFailed;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the property name when a typed property setter calls this
        /// without an argument.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
