/*
 * Shows and edits the style of the map layers currently selected in the application: layer
 * translucency, label translucency, raster contrast and brightness, grayscale state and
 * point-symbol rotation. Subscribe hooks the application's layer events. A selection change
 * rebuilds _selectedLayers as (window id, layer number, layer type) tuples, enables the panels
 * that suit those types, and calls SetControlValue to load current values through LayerInfo
 * evaluations. Slider and rotation edits then go back out as MapBasic "Set Map Window" commands,
 * one per selected layer, built by FireCommand or FireSymbolRotationCommand. Whenever the code
 * writes control values itself, it wraps the writes in UnSubscribeEvents/SubscribeEvents, so
 * loading values does not send them straight back as commands.
 */
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Types;
using GartaTix.Properties;
using Syncfusion.Windows.Controls.Navigation;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace GartaTix.Tabs
{
    /// <summary>
    /// LayerStyleTab.xaml interaction logic.
    /// </summary>
    public partial class LayerStyleTab : TabBase
    {
        /// <summary>
        /// Reassigned from TeltaTroApplication.Instance on every Subscribe and Unsubscribe call,
        /// and null-checked before its events are used.
        /// </summary>
        internal ITeltaTroApplication Application;
        private static readonly int LAYER_INFO_LAYER_TRANSLUCENCY = 40;  // LayerInfo(window_id, layer_num, LAYER_INFO_TRANSLUCENCY)
        private static readonly int LAYER_INFO_LABEL_ALPHA = 41;  // LayerInfo(window_id, layer_num, LAYER_INFO_LABEL_ALPHA)
        /// <summary>
        /// Inserted as the {2} keyword of a command template, choosing whether the layer's
        /// translucency or its label translucency is set.
        /// </summary>
        private static readonly string ALPHA = "Alpha";
        private static readonly string LABEL_LABELALPHA = "Label LabelAlpha";

        /// <summary>
        /// Matches symbol strings of the form "Symbol (n, 0, 12)". LayerSymbolAngle reports angle 0
        /// for these instead of parsing a rotation.
        /// </summary>
        private static readonly string MIVectorFontPattern = @"Symbol \(\d+, 0, 12\)";
        /// <summary>
        /// Symbol angle last read from, or written to, the selected layers.
        /// FireSymbolRotationCommand rotates styles by the difference from this base, then stores
        /// the new value.
        /// </summary>
        private int _symbolRotation;
        /// <summary>
        /// True between a thumb's DragStarted and DragCompleted. While true, the ValueChanged
        /// handlers send nothing, so a drag produces one command on release rather than one per
        /// step.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Lazily filled caches for the static gallery-size properties below. They stay null until
        /// the first read and are shared by every instance.
        /// </summary>
        private static int? _labelPositionGalleryItemWidth;
        private static int? _labelPositionGalleryItemHeight;
        private static double? _labelPositionGalleryWidth;
        private static double? _labelPositionGalleryHeight;
        private static double? _labelPositionGalleryExpandHeight;
        private static double? _labelPositionGalleryExpandWidth;

        /// <summary>
        /// Creates an instance of the LayerStyleTab class.
        /// </summary>
        public LayerStyleTab()
          : this(false)
        {
        }

        /// <summary>
        /// Command template per layer type: {0} window id, {1} layer number, {2} render keyword
        /// (ALPHA or LABEL_LABELALPHA), {3} alpha value 0..255.
        /// </summary>
        private Dictionary<LayerType, string> commands = new Dictionary<LayerType, string>();
        /// <summary>
        /// Each tuple is (window id, layer number, layer type). The list is replaced, not edited,
        /// on every selection change.
        /// </summary>
        private List<Tuple<int, int, LayerType>> _selectedLayers = new List<Tuple<int, int, LayerType>>();

        /// <summary>
        /// Creates an instance of the LayerStyleTab class and configures the LayerStyle user interface controls bindings.
        /// </summary>
        /// <param name="initBinding">
        /// Indicates if the LayerStyleTab user interface controls are initialized.
        /// </param>
        public LayerStyleTab(bool initBinding)
        {
            InitBinding = initBinding;
            InitializeComponent();
            // Init writes to named sliders, so it must run after InitializeComponent has created
            // them.
            Init();
            // Raster, tile-server and grid templates only set the value, and FireCommand may
            // append a "Display Global" clause after the trailing space. Every other type's
            // template appends a second "Set Window {0} Enhanced On" statement.
            commands.Add(LayerType.Raster, "Set Map Window {0} Layer {1} {2} {3} ");
            commands.Add(LayerType.TileServer, "Set Map Window {0} Layer {1} {2} {3} ");
            commands.Add(LayerType.Grid, "Set Map Window {0} Layer {1} {2} {3} ");
            commands.Add(LayerType.Unknown, "Set Map Window {0} Layer {1} {2} {3} Set Window {0} Enhanced On");
            commands.Add(LayerType.FeatureGeometry, "Set Map Window {0} Layer {1} {2} {3} Set Window {0} Enhanced On");
            commands.Add(LayerType.Cosmetic, "Set Map Window {0} Layer {1} {2} {3} Set Window {0} Enhanced On");
            commands.Add(LayerType.ThematicMap, "Set Map Window {0} Layer {1} {2} {3} Set Window {0} Enhanced On");

        }

        #region Event Handlers

        /// <summary>
        /// Only raises the flag. The matching DragCompleted handler clears it and sends the final
        /// value.
        /// </summary>
        private void LabelThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            _isDragging = true;
        }

        private void LayerThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            _isDragging = true;
        }

        private void LayerThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            _isDragging = false;
            if (_selectedLayers.Count > 0)
            {
                // The dragged slider's own value is sent as the layer translucency. The current
                // contrast and brightness go along because raster layers carry them in the same
                // command.
                FireCommand(ALPHA, (int)((Slider)sender).Value, (int)ContrastSlider.Value, (int)BrightnessSlider.Value);
            }
        }

        private void LabelThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            _isDragging = false;
            if (_selectedLayers.Count > 0)
            {
                // Sends the label translucency. Contrast and brightness are still passed because
                // FireCommand appends them for raster-type layers.
                FireCommand(LABEL_LABELALPHA, (int)((Slider)sender).Value, (int)ContrastSlider.Value, (int)BrightnessSlider.Value);
            }
        }

        private void ContrastThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            _isDragging = true;
        }

        private void ContrastThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            _isDragging = false;
            if (_selectedLayers.Count > 0)
            {
                // A contrast change re-sends the layer translucency from LayerSlider, because the
                // raster contrast/brightness clause only travels inside that Alpha command.
                FireCommand(ALPHA, (int)LayerSlider.Value, (int)ContrastSlider.Value, (int)BrightnessSlider.Value);
            }
        }

        private void BrightnessThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            _isDragging = true;
        }

        private void BrightnessThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            _isDragging = false;
            if (_selectedLayers.Count > 0)
            {
                FireCommand(ALPHA, (int)LayerSlider.Value, (int)ContrastSlider.Value, (int)BrightnessSlider.Value);
            }
        }

        /// <summary>
        /// Subscribe application events
        /// </summary>
        public override void Subscribe()
        {
            // Subscribe and Unsubscribe both fetch the singleton afresh. With no application
            // instance, neither does anything.
            Application = TeltaTroApplication.Instance;
            if (Application != null)
            {
                // subscribe layer selection event
                Application.Events.LayerSelectionChanged += Events_LayerSelectionChanged;
                // subscribe layer updated event
                Application.Events.LayerUpdated += Events_LayerUpdated;
            }
        }

        /// <summary>
        /// Unsubscribe application events
        /// </summary>
        public override void Unsubscribe()
        {
            Application = TeltaTroApplication.Instance;
            if (Application != null)
            {
                // unsubscribe layer selection event
                Application.Events.LayerSelectionChanged -= Events_LayerSelectionChanged;
                // unsubscribe layer updated event
                Application.Events.LayerUpdated -= Events_LayerUpdated;
            }
        }

        /// <summary>
        /// fires LayerUpdated event
        /// </summary>
        private void Events_LayerUpdated(object sender, LayerEventArgs e)
        {
            // Acts only on a non-group layer's StyleChanged event, and only while this tab has at
            // least one selected layer.
            if (e != null)
            {
                if (!e.IsGroupLayer)
                {
                    if (_selectedLayers.Count > 0)
                    {
                        if (LayerEventTypes.StyleChanged == e.EventType)
                        {
                            // Stops if the controller does not implement ICoreController, which is
                            // needed for GetRasterImageStyles below.
                            ICoreController core = MapBasicCommand.CommandController as ICoreController;
                            if (core == null)
                                return;
                            string command = "LayerInfo({0}, {1}, {2})";

                            // UnSubscribe events to UI contorls
                            UnSubscribeEvents();

                            // Get the layer translucency
                            string translucencyValue = core.EvalMapBasicCommand(string.Format(command, e.WindowInfo.WindowId, e.LayerNumber, LAYER_INFO_LAYER_TRANSLUCENCY), echo: true, updateSession: true);
                            if (!String.IsNullOrWhiteSpace(translucencyValue))
                            {
                                int value = 0;
                                // A non-numeric answer leaves the slider at its current value.
                                LayerSlider.Value = int.TryParse(translucencyValue, out value) ? value : LayerSlider.Value;
                            }

                            // Get the label translucency
                            string alphaValue = core.EvalMapBasicCommand(string.Format(command, e.WindowInfo.WindowId, e.LayerNumber, LAYER_INFO_LABEL_ALPHA), echo: true, updateSession: true);
                            if (!String.IsNullOrWhiteSpace(alphaValue))
                            {
                                int value = 0;
                                // LayerInfo returns the label alpha on a 0..255 scale, and the
                                // slider shows a percent. For example, 153 becomes
                                // (255-153)*100/255 = 40.
                                LabelSlider.Value = AlphaToTranslucency((short)(int.TryParse(alphaValue, out value) ? value : LabelSlider.Value));
                            }
                            // image styles. Set the controls.
                            Dictionary<string, int> imageStyles = (MapBasicCommand.CommandController as ICoreController).GetRasterImageStyles(e.WindowInfo.WindowId,
                                                                                 e.LayerNumber);
                            if (imageStyles.Count > 0)
                            {
                                int gray;
                                imageStyles.TryGetValue("brightness", out int brightness);
                                imageStyles.TryGetValue("contrast", out int contrast);
                                imageStyles.TryGetValue("GreyScale", out gray);
                                ContrastSlider.Value = contrast;
                                BrightnessSlider.Value = brightness;
                                // Any non-zero "GreyScale" entry marks the grayscale button
                                // selected.
                                ImageStyleGrayScaleButton.IsSelected = gray != 0 ? true : false;
                            }

                            // Recomputes whether rotation is allowed before reading the rotation
                            // value, the same order used by the override-button handlers.
                            UpdateSymbolRotationEnabledState();
                            // Update the current rotation gauge for point layers.
                            UpdateSymbolRotationValue();
                            // Subscribe events to UI contorls again
                            SubscribeEvents();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Events_LayerSelectionChanged event handler
        /// </summary>
        private void Events_LayerSelectionChanged(object sender, LayerSelectionEventArgs e)
        {
            // The old selection is discarded first, so if no core controller is available the tab
            // ends up with an empty selection.
            _selectedLayers = new List<Tuple<int, int, LayerType>>();
            ICoreController core = TeltaTro.Commands.MapBasicCommand.CommandController as ICoreController;
            if (core == null)
                return;
            // Pairs with a negative window id or layer number are skipped.
            foreach (KeyValuePair<int, int> item in e.Items.Where(item => item.Key >= 0 && item.Value >= 0))
            {
                _selectedLayers.Add(Tuple.Create(item.Key, item.Value, core.GetLayerType(item.Key, item.Value)));
            }

            if (_selectedLayers.Count > 0)
            {
                // With quitIfUnlicensed false, an unlicensed control does not abort. The else
                // branch just disables both translucency panels.
                if (TeltaTro.Commands.MapBasicCommand.CommandController.IsUIControlLicensed(TeltaTroConstants.LayerTranslucencyControls, quitIfUnlicensed: false))
                {
                    // Enabled only when every selected layer has the same type. For example, a
                    // raster layer plus a feature layer form two groups, which disables the panel.
                    LayerTranslucencyPanel.IsEnabled = _selectedLayers.GroupBy(x => x.Item3).Count() == 1;
                    if (_selectedLayers.Count == 1)
                    {
                        // A single layer gets label translucency only if it is FeatureGeometry or
                        // Cosmetic.
                        LabelTranslucencyPanel.IsEnabled = _selectedLayers.First().Item3 == LayerType.FeatureGeometry || _selectedLayers.First().Item3 == LayerType.Cosmetic;
                    }
                    else
                    {
                        // With several layers, label translucency is enabled only when every one
                        // of them is FeatureGeometry.
                        int count = 0;
                        foreach (var item in _selectedLayers)
                        {
                            if (item.Item3 == LayerType.FeatureGeometry)
                            {
                                count++;
                            }
                        }
                        LabelTranslucencyPanel.IsEnabled = count == _selectedLayers.Count;
                    }
                }
                else
                {
                    LayerTranslucencyPanel.IsEnabled = false;
                    LabelTranslucencyPanel.IsEnabled = false;
                }

                UpdateSymbolRotationEnabledState();
                // Loads the newly selected layers' current values into the controls. This runs
                // only when the selection is non-empty.
                SetControlValue();
            }

            // Runs even for an empty selection. If the tab is visible and the tab-tracking
            // preference is non-zero, the tab becomes checked.
            if (IsVisible)
            {
                if (TeltaTro.Application.TeltaTroPreferenceProperties.TabTrackingType != 0)
                    IsChecked = true;
            }
        }

        private void LabelSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // update values for selected layers
            if (_selectedLayers.Count > 0 && !_isDragging)
            {
                FireCommand(LABEL_LABELALPHA, (int)LabelSlider.Value, (int)ContrastSlider.Value, (int)BrightnessSlider.Value);
            }
        }

        private void LayerSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // update values for selected layers
            if (_selectedLayers.Count > 0 && !_isDragging)
            {
                FireCommand(ALPHA, (int)LayerSlider.Value, (int)ContrastSlider.Value, (int)BrightnessSlider.Value);
            }
        }

        #endregion

        #region Dependency Properties

        #region IsSelectedChanged

        /// <summary>
        /// Toggling or enabling the style-override button changes whether rotation is possible, so
        /// both the enabled state and the shown angle are recomputed.
        /// </summary>
        private void LayerStyleOverrideButton_IsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpdateSymbolRotationEnabledState();
            UpdateSymbolRotationValue();
        }

        private void LayerStyleOverrideButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateSymbolRotationEnabledState();
            UpdateSymbolRotationValue();
        }

        #endregion IsSelectedChanged

        #endregion Dependency Properties

        private void LayerSymbolRotation_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_selectedLayers.Count > 0 && LayerSymbolRotation.IsEnabled)
            {
                // convert the control angle back to a symbol angle
                int angle = 270 - (int)LayerSymbolRotation.Value;
                FireSymbolRotationCommand(angle > 0 ? angle : 360 + angle);
            }
        }

        #region Implementation

        /// <summary>
        /// Initial map layer styling controll values
        /// </summary>
        private void Init()
        {
            // The sliders are zeroed before SubscribeEvents attaches the handlers, so construction
            // sends no commands.
            LayerSlider.Value = 0;
            LabelSlider.Value = 0;
            ContrastSlider.Value = 0;
            BrightnessSlider.Value = 0;
            SubscribeEvents();
            UpdateSymbolRotationEnabledState();
        }

        /// <summary>
        /// Resets contrast and brightness to 0 and switches to the non-raster groups first. Values
        /// are then read back only when exactly one layer is selected. With several layers, the
        /// layer and label sliders keep their previous values.
        /// </summary>
        private void SetControlValue()
        {
            string command = "LayerInfo({0}, {1}, {2})";
            ICommandController core = TeltaTro.Commands.MapBasicCommand.CommandController;

            if (core != null)
            {
                // UnSubscribe events to UI contorls
                UnSubscribeEvents();

                ContrastSlider.Value = 0;
                BrightnessSlider.Value = 0;
                EnableRasterControls(false);
                if (_selectedLayers.Count == 1)
                {
                    // A non-numeric LayerInfo result sets the slider to 0.
                    LayerSlider.Value = int.TryParse(core.EvalMapBasicCommand(string.Format(command, _selectedLayers.First().Item1, _selectedLayers.First().Item2, LAYER_INFO_LAYER_TRANSLUCENCY), echo: true, updateSession: true), out int value) ? value : 0;
                    // Converts the returned alpha to a percent. For example, alpha 255 becomes 0%
                    // translucency.
                    LabelSlider.Value = int.TryParse(core.EvalMapBasicCommand(string.Format(command, _selectedLayers.First().Item1, _selectedLayers.First().Item2, LAYER_INFO_LABEL_ALPHA), echo: true, updateSession: true), out int alpha) ? AlphaToTranslucency((short)alpha) : 0;

                    // The raster image-style group appears only for raster, grid or tile-server
                    // layers, and only when GetRasterImageStyles returns at least one entry.
                    if (LayerType.Raster == _selectedLayers.First().Item3 ||
                        LayerType.Grid == _selectedLayers.First().Item3 ||
                        LayerType.TileServer == _selectedLayers.First().Item3)
                    {
                        // Display Raster color scheme options in the ribbon
                        ICoreController core1 = MapBasicCommand.CommandController as ICoreController;
                        if (core1 != null)
                        {
                            Dictionary<string, int> imageStyles = core1.GetRasterImageStyles(_selectedLayers.First().Item1, _selectedLayers.First().Item2);
                            if (imageStyles.Count > 0)
                            {
                                imageStyles.TryGetValue("brightness", out int brightness);
                                imageStyles.TryGetValue("contrast", out int contrast);
                                ContrastSlider.Value = contrast;
                                BrightnessSlider.Value = brightness;
                                EnableRasterControls(true);
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached only when there is no command controller. Both translucency sliders drop
                // to 0.
                LayerSlider.Value = 0;
                LabelSlider.Value = 0;
            }
            // Update the current rotation gauge for point layers
            UpdateSymbolRotationValue();
            // Subscribe events to UI contorls again
            SubscribeEvents();
        }
        /// <summary>
        /// true shows the image-style group and hides the display and style groups, and false does
        /// the reverse. The contrast and brightness panels are also enabled only when their
        /// controls are licensed.
        /// </summary>
        private void EnableRasterControls(bool enable)
        {
            // Display Raster color scheme options in the ribbon
            if (LayerStyleImageStyles != null)
            {
                LayerStyleImageStyles.Visibility = enable ? Visibility.Visible : Visibility.Collapsed;
                if (TeltaTro.Commands.MapBasicCommand.CommandController.IsUIControlLicensed(TeltaTroConstants.LayerImageStyleControls, quitIfUnlicensed: false))
                {
                    ContrastPanel.IsEnabled = enable;
                    BrightnessPanel.IsEnabled = enable;
                }
                else
                {
                    ContrastPanel.IsEnabled = false;
                    BrightnessPanel.IsEnabled = false;
                }
            }
            if (LayerStyleDisplay != null)
            {
                LayerStyleDisplay.Visibility = enable ? Visibility.Collapsed : Visibility.Visible;
            }
            if (LayerStyleStyle != null)
            {
                LayerStyleStyle.Visibility = enable ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        /// <summary>
        /// For each selected layer, fills its type's template and runs it. The value is a
        /// translucency percent that is converted to alpha. For example, window 3, layer 1, ALPHA
        /// and 40 give "Set Map Window 3 Layer 1 Alpha 153 Set Window 3 Enhanced On" for a feature
        /// layer.
        /// </summary>
        private void FireCommand(string renderType, int value, int contrast, int brightness)
        {
            ICommandController core = TeltaTro.Commands.MapBasicCommand.CommandController;
            if (core != null)
            {
                foreach (var item in _selectedLayers)
                {
                    // Returns at the first layer whose type has no template, so layers after it in
                    // the list are not updated.
                    commands.TryGetValue(item.Item3, out string command);
                    if (String.IsNullOrEmpty(command))
                    {
                        return;
                    }
                    string extraRasterCommand = string.Empty;
                    if (LayerType.Raster == item.Item3 ||
                        LayerType.Grid == item.Item3 ||
                        LayerType.TileServer == item.Item3)
                    {
                        // add Display Global contrast x brightness y to the command
                        extraRasterCommand = string.Format("Display Global contrast {0} brightness {1}", contrast, brightness);
                    }
                    // For a raster layer with contrast 10 and brightness 5, this appends "Display
                    // Global contrast 10 brightness 5" after the template's trailing space.
                    core.RunMapBasicCommand(string.Format(command, item.Item1, item.Item2, renderType, TranslucencyToAlpha(value)) + extraRasterCommand, doNotRecord: false, showcommand: true);
                }
            }
        }

        /// <summary>
        /// Does nothing when the angle is unchanged. Otherwise every style of every selected layer
        /// is rotated by the same delta, so differences between styles are kept.
        /// </summary>
        private void FireSymbolRotationCommand(int value)
        {
            if (_symbolRotation != value)
            {
                // The command for symbol rotation
                string styleInfoCommand = "LayerStyleInfo({0}, {1}, {2}, {3}, {4})";
                string styleOverrideInfoCommand = "StyleOverrideInfo({0}, {1}, {2}, {3})";
                // The result is the rotation angle. Syntax: (symbol_number, symbol_color, symbol_size, angle_of_rotation)
                string setLayerStyleCommand = "Set Map Window {0} Layer {1} Global {2}";

                ICommandController core = TeltaTro.Commands.MapBasicCommand.CommandController;
                if (core != null)
                {
                    // For example, a stored rotation of 30 and a new value of 90 give a delta of
                    // 60, which is added to each style's own angle.
                    int delta = value - _symbolRotation; // delta to adjust rotation by.
                    // update values for selected layers
                    foreach (var item in _selectedLayers)
                    {
                        // check if there multiple layer styles
                        int layerStyleCount = int.Parse(core.EvalMapBasicCommand(string.Format(styleOverrideInfoCommand, item.Item1, item.Item2, 0, 15), true, true));
                        string setLayerStyleString = null;
                        // for each style, get the value for the selected layer.
                        for (int i = 1; i <= layerStyleCount; i++)
                        {
                            // Style indexes run from 1 to the count. Results that are not null are
                            // joined with ", " into one Global clause.
                            string tempLayerStyle = core.EvalMapBasicCommand(string.Format(styleInfoCommand, item.Item1, item.Item2, 0, i, 13), true, true);
                            if (tempLayerStyle != null)
                            {
                                int symbolRotationAngle = LayerSymbolAngle(tempLayerStyle);
                                symbolRotationAngle += delta;
                                // Replaces every ",digits)" in the style with the new angle. For
                                // example, ",30)" with delta 60 becomes ",90)". The sum is not
                                // wrapped, so 350 plus 30 is written as 380.
                                string newLayerStyle = Regex.Replace(tempLayerStyle, @",\d+\)", string.Format(",{0})", symbolRotationAngle));
                                if (i > 1)
                                {
                                    setLayerStyleString += ", ";
                                }

                                setLayerStyleString += newLayerStyle;
                            }
                        }
                        // A command is issued only if at least one style string was read for this
                        // layer.
                        if (setLayerStyleString != null)
                        {
                            core.RunMapBasicCommand(string.Format(setLayerStyleCommand, item.Item1, item.Item2, setLayerStyleString), doNotRecord: false, showcommand: true);
                        }
                    }
                }
                // Store this value as the new base _symbolRotation value.
                _symbolRotation = value;
            }
        }

        //Get the style
        private string FirstLayerSymbol()
        {
            // Evaluates the style of the first selected layer. First() throws on an empty
            // selection, so callers need at least one layer selected.
            string symbol = null;
            ICommandController core = TeltaTro.Commands.MapBasicCommand.CommandController;
            if (core != null)
            {
                symbol = core.EvalMapBasicCommand(string.Format("StyleOverrideInfo({0}, {1}, 0, 13)", _selectedLayers.First().Item1, _selectedLayers.First().Item2), true, true);
            }
            return symbol;
        }

        private int FirstLayerSymbolAngle()
        {
            int ret = 0;
            string symbol = FirstLayerSymbol();
            if (symbol != null)
            {
                ret = LayerSymbolAngle(symbol);
            }
            return ret;
        }

        /// <summary>
        /// Returns the final parameter of a symbol string. For example, "Symbol (35, 0, 12, 45)"
        /// yields " 45" between the last comma and the last parenthesis, and int.Parse accepts the
        /// leading space, giving 45. Null input gives 0.
        /// </summary>
        private int LayerSymbolAngle(string symbol)
        {
            if (symbol != null)
            {
                // Strings matching MIVectorFontPattern report 0 instead of being parsed.
                if (Regex.Matches(symbol, MIVectorFontPattern).Count == 0) // Exclude MIVector Font Symbol, since rotation is not supported
                {
                    // Parse the final parameter, which is the rotation angle.
                    int first = symbol.LastIndexOf(',');
                    int last = symbol.LastIndexOf(')');
                    return int.Parse(symbol.Substring(first + 1, last - first - 1));
                }
            }
            return 0;
        }

        /// <summary>
        /// Takes the first selected layer's angle when rotation is enabled, and 0 otherwise. The
        /// rotation control is then set to the converted angle, for example 270 for angle 0.
        /// </summary>
        private void UpdateSymbolRotationValue()
        {
            if (LayerSymbolRotation.IsEnabled)
            {
                _symbolRotation = FirstLayerSymbolAngle();
            }
            else
            {
                _symbolRotation = 0;
            }

            LayerSymbolRotation.Value = SymbolAngleToRotationControlAngle(_symbolRotation);
        }

        /// <summary>
        /// Rotation is enabled only when the style controls are licensed, the override button is
        /// both enabled and selected, and this tab has a selection. Even then, the layers checked
        /// come from the core controller's own selection list, not from _selectedLayers.
        /// </summary>
        private void UpdateSymbolRotationEnabledState()
        {
            bool haveIcons = false;
            if (TeltaTro.Commands.MapBasicCommand.CommandController.IsUIControlLicensed(TeltaTroConstants.LayerStyleControls, quitIfUnlicensed: false) && LayerStyleOverrideButton.IsEnabled && LayerStyleOverrideButton.IsSelected && _selectedLayers.Count > 0)
            {
                List<int> mapNumbers = new List<int>();
                List<int> layerNumbers = new List<int>();
                TeltaTro.Application.MICore.Instance.CoreController.GetSelectedLayers(mapNumbers, layerNumbers);
                haveIcons = StyleInterop.CanRotateSymbols(TeltaTro.Application.MICore.Instance.CoreController.GetToolListForLayerDisplayProps(mapNumbers, layerNumbers));
            }
            LayerSymbolRotationStackPanel.IsEnabled = haveIcons;
        }

        /// <summary>
        /// Maps a 0..100 translucency percent to a 0..255 alpha, truncating the fraction: 0 gives
        /// 255, 40 gives 153, and 100 gives 0.
        /// </summary>
        private static short TranslucencyToAlpha(int alpha)
        {
            return (short)(255 - alpha * 2.55);
        }

        /// <summary>
        /// The inverse mapping, with integer division: alpha 153 gives 10200/255 = 40, and alpha
        /// 100 gives 15500/255 = 60 after truncation.
        /// </summary>
        private static int AlphaToTranslucency(short alpha)
        {
            return ((255 - alpha) * 100) / 255;
        }

        /// <summary>
        /// The control runs opposite to the symbol angle and is offset by 270. Angle 0 gives 270,
        /// angle 300 gives -30, which wraps to 330, and angle 270 gives 0, which becomes 360.
        /// </summary>
        private static int SymbolAngleToRotationControlAngle(int angle)
        {
            int result = 270 - angle;
            if (result <= 0)
            {
                return 360 + result;
            }
            return result;
        }

        /// <summary>
        /// Each += adds another handler invocation, so calling this twice without UnSubscribeEvents
        /// in between makes every edit send its command twice.
        /// </summary>
        private void SubscribeEvents()
        {
            LayerSlider.ValueChanged += LayerSlider_ValueChanged;
            LabelSlider.ValueChanged += LabelSlider_ValueChanged;
            ContrastSlider.ValueChanged += ContrastSlider_ValueChanged;
            BrightnessSlider.ValueChanged += BrightnessSlider_ValueChanged;
            LayerStyleOverrideButton.IsSelectedChanged += LayerStyleOverrideButton_IsSelectedChanged;
            LayerStyleOverrideButton.IsEnabledChanged += LayerStyleOverrideButton_IsEnabledChanged;

        }

        private void BrightnessSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // update values for selected layers
            if (_selectedLayers.Count > 0 && !_isDragging)
            {
                // Uses the event's new value for brightness, and reads the other values from their
                // sliders.
                FireCommand(ALPHA, (int)LayerSlider.Value, (int)ContrastSlider.Value, (int)e.NewValue);
            }
        }

        private void ContrastSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // update values for selected layers
            if (_selectedLayers.Count > 0 && !_isDragging)
            {
                // Uses the event's new value for contrast, and reads the other values from their
                // sliders.
                FireCommand(ALPHA, (int)LayerSlider.Value, (int)e.NewValue, (int)BrightnessSlider.Value);
            }
        }

        /// <summary>
        /// Detaches the same six handlers that SubscribeEvents attaches, so control values can be
        /// written without sending commands.
        /// </summary>
        private void UnSubscribeEvents()
        {
            LayerSlider.ValueChanged -= LayerSlider_ValueChanged;
            LabelSlider.ValueChanged -= LabelSlider_ValueChanged;
            ContrastSlider.ValueChanged -= ContrastSlider_ValueChanged;
            BrightnessSlider.ValueChanged -= BrightnessSlider_ValueChanged;
            LayerStyleOverrideButton.IsSelectedChanged -= LayerStyleOverrideButton_IsSelectedChanged;
            LayerStyleOverrideButton.IsEnabledChanged -= LayerStyleOverrideButton_IsEnabledChanged;

        }

        #endregion Implementation


        // Label style Reading from .NET reseources
        public static int LabelPositionGalleryItemWidth
        {
            get
            {
                // Parsed once from the resource string using the current culture. If parsing
                // fails, 20 is used. The result is cached in a static field for all instances.
                if (!_labelPositionGalleryItemWidth.HasValue)
                {
                    _labelPositionGalleryItemWidth = int.TryParse(GartaTix.Properties.Resources.Ribbon_Labels_LabelPositionGallery_ItemWidth, out int value) ? value : 20;
                }
                return _labelPositionGalleryItemWidth.Value;
            }
        }

        public static int LabelPositionGalleryItemHeight
        {
            get
            {
                if (!_labelPositionGalleryItemHeight.HasValue)
                {
                    // The same lazy parse for the item height, with a fallback of 20.
                    _labelPositionGalleryItemHeight = int.TryParse(GartaTix.Properties.Resources.Ribbon_Labels_LabelPositionGallery_ItemHeight, out int value) ? value : 20;
                }
                return _labelPositionGalleryItemHeight.Value;
            }
        }

        public static double LabelPositionGalleryWidth
        {
            get
            {
                if (!_labelPositionGalleryWidth.HasValue)
                {
                    // Parsed with double.TryParse under the current culture, so the decimal
                    // separator follows that culture. The fallback is 90.
                    _labelPositionGalleryWidth = double.TryParse(GartaTix.Properties.Resources.Ribbon_Labels_LabelPositionGallery_Width, out double value) ? value : 90;
                }
                return _labelPositionGalleryWidth.Value;
            }
        }

        public static double LabelPositionGalleryHeight
        {
            get
            {
                if (!_labelPositionGalleryHeight.HasValue)
                {
                    // The same lazy parse for the gallery height, with a fallback of 70.
                    _labelPositionGalleryHeight = double.TryParse(GartaTix.Properties.Resources.Ribbon_Labels_LabelPositionGallery_Height, out double value) ? value : 70;
                }
                return _labelPositionGalleryHeight.Value;
            }
        }

        public static double LabelPositionGalleryExpandHeight
        {
            get
            {
                if (!_labelPositionGalleryExpandHeight.HasValue)
                {
                    // The same lazy parse for the expanded height, with a fallback of 0 when the
                    // resource is not numeric.
                    _labelPositionGalleryExpandHeight = double.TryParse(GartaTix.Properties.Resources.Ribbon_Labels_LabelPositionGallery_ExpandHeight, out double value) ? value : 0;
                }
                return _labelPositionGalleryExpandHeight.Value;
            }
        }

        public static double LabelPositionGalleryExpandWidth
        {
            get
            {
                if (!_labelPositionGalleryExpandWidth.HasValue)
                {
                    // The same lazy parse for the expanded width, with a fallback of 0 when the
                    // resource is not numeric.
                    _labelPositionGalleryExpandWidth = double.TryParse(GartaTix.Properties.Resources.Ribbon_Labels_LabelPositionGallery_ExpandWidth, out double value) ? value : 0;
                }
                return _labelPositionGalleryExpandWidth.Value;
            }
        }

    }
}
