/*
 * Edits a CatalogBrowserOptions object in a modal window. Window_Loaded copies timeouts, converted
 * from milliseconds to whole seconds, the menu flags and the bounding-box overlay style into the
 * window's properties and controls, then makes the window its own DataContext. Any dependency
 * property change runs a recursive validation over the logical tree, which enables or disables the
 * submit button. Only btnOK_Click writes back to the options: it converts seconds to milliseconds,
 * packs colours into integers, pushes the timeout data to ConfigurationData and closes with
 * DialogResult true. Two help buttons open a compiled help file at different topics.
 */
namespace LANVARIO.MIPro
{
    using CatalogServicesUI;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using System.Windows.Forms;
    /// <summary>
    /// Interaction logic for OptionsDialog.xaml
    /// </summary>
    public partial class OptionsDialog : Window
    {
        /// <summary>
        /// Supplied by the caller and modified in place, so the caller sees changes only after OK
        /// succeeds.
        /// </summary>
        CatalogBrowserOptions _options;

        /// <summary>
        /// These three hold seconds while the dialog is open; the options object stores
        /// milliseconds.
        /// </summary>
        int _authenticationTimeout;
        int _getCapabilitiesTimeout;
        int _requestTimeout;

        bool _showLayerMenu;
        bool _showTableListMenu;

        public bool ShowLayerMenu
        {
            get { return _showLayerMenu;  }
            set { _showLayerMenu = value; }
        }

        public bool ShowTableListMenu
        {
            get { return _showTableListMenu; }
            set { _showTableListMenu = value; }
        }

        public int AuthenticationTimeout
        {
            get { return _authenticationTimeout;  }
            set { _authenticationTimeout = value; }
        }

        public int GetCapabilitiesTimeout
        {
            get { return _getCapabilitiesTimeout;  }
            set { _getCapabilitiesTimeout = value; }
        }

        public int RequestTimeout
        {
            get { return _requestTimeout;  }
            set { _requestTimeout = value; }
        }

        /// <summary>
        /// Also the fallback width in btnOK_Click when the combo box has no selection.
        /// </summary>
        public int BorderWidth
        {
            get;
            set;
        }

        public Color BorderColor
        {
            get;
            set;
        }

        /// <summary>
        /// Carries the pen pattern from Window_Loaded to btnOK_Click.
        /// </summary>
        public int BorderStyle
        {
            get;
            set;
        }

        public int FillPattern
        {
            get;
            set;
        }

        public Color FillForeColor
        {
            get;
            set;
        }

        public Color FillBackgroundColor
        {
            get;
            set;
        }

        /// <summary>
        /// False corresponds to the brush background value -1, which marks a brush without a
        /// background colour.
        /// </summary>
        public bool FillUseBackgroundColor
        {
            get;
            set;
        }
        /// <summary>
        /// The options are only stored here; nothing is read from them until the window has loaded.
        /// </summary>
        public OptionsDialog(CatalogBrowserOptions options)
        {
            this._options = options;

            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Background = SystemColors.WindowBrush;

            // Integer division truncates, so 2500 ms becomes 2 s, and any negative value is
            // clamped to 0.
            _authenticationTimeout = Math.Max(0, _options.AuthenticationTimeout / 1000);
            _getCapabilitiesTimeout = Math.Max(0, _options.GetCapabilitiesTimeout / 1000);
            _requestTimeout = Math.Max(0, _options.GetRecordsTimeout / 1000);

            _showLayerMenu = _options.ShowLayerControlMenuOptions; 
            _showTableListMenu = _options.ShowTableListMenuOptions;

            // Inverts translucency from 0..255 into a 0..100 slider percentage: 51 gives (255 -
            // 51) / 255 * 100 = 80.
            sliderTranslucency.Value = (255.0 - _options.BBoxOverlayStyle.LayerTranslucency) / 255.0 * 100.0;
            BorderColor = Color.FromRgb((byte)_options.BBoxOverlayStyle.Pen.Red, (byte)_options.BBoxOverlayStyle.Pen.Green, (byte)_options.BBoxOverlayStyle.Pen.Blue);
            BorderStyle = _options.BBoxOverlayStyle.Pen.Pattern;
            BorderWidth = _options.BBoxOverlayStyle.Pen.Width;
            FillPattern = _options.BBoxOverlayStyle.Brush.Pattern;
            // The colour is packed as 0xRRGGBB, so 0xFF8000 gives R 255, G 128, B 0.
            FillForeColor = Color.FromRgb((byte)((_options.BBoxOverlayStyle.Brush.ForegroundColor >> 16) & 0xFF), (byte)((_options.BBoxOverlayStyle.Brush.ForegroundColor >> 8) & 0xFF), (byte)(_options.BBoxOverlayStyle.Brush.ForegroundColor & 0xFF));
            FillUseBackgroundColor = !(_options.BBoxOverlayStyle.Brush.BackgroundColor == -1);
            // This is decoded even when the value is -1, but in that case the picker below is set
            // to Transparent instead.
            FillBackgroundColor = Color.FromRgb((byte)((_options.BBoxOverlayStyle.Brush.BackgroundColor >> 16) & 0xFF), (byte)((_options.BBoxOverlayStyle.Brush.BackgroundColor >> 8) & 0xFF), (byte)(_options.BBoxOverlayStyle.Brush.BackgroundColor & 0xFF));

            comboBoxBorderWidth.Items.Clear();
            // Adds boxed widths 0 through 7, so the SelectedItem assignment matches only a width
            // in that range; otherwise nothing is selected and OK falls back to BorderWidth.
            for (int i = 0; i <= 7; i++)
            {
                comboBoxBorderWidth.Items.Add(i);
            }
            comboBoxBorderWidth.SelectedItem = BorderWidth;
            colorPickerBorder.SelectedColor = BorderColor;
            colorPickerFillForeground.SelectedColor = FillForeColor;
            checkBoxUseBackground.IsChecked = FillUseBackgroundColor;
            if (FillUseBackgroundColor)
            {
                colorPickerFillBackground.SelectedColor = FillBackgroundColor;
                colorPickerFillBackground.IsEnabled = true;
            }
            else
            {
                colorPickerFillBackground.SelectedColor = Colors.Transparent;
                colorPickerFillBackground.IsEnabled = false;
            }
                       
            // This is assigned last because the plain properties raise no change notifications, so
            // bindings must first read them after they are filled.
            DataContext = this;
        }

        /// <summary>
        /// Runs for every dependency property change, including during InitializeComponent before
        /// buttonSubmit is assigned, hence the null and IsInitialized guard; focus is not moved
        /// here.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (buttonSubmit != null && buttonSubmit.IsInitialized)
            {
                buttonSubmit.IsEnabled = IsValid(this, false);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the dialog open and moves focus to the first control with a validation error.
            if (!IsValid(this, true))
            {
                return;
            }

            _options.AuthenticationTimeout = _authenticationTimeout * 1000;
            _options.GetCapabilitiesTimeout = _getCapabilitiesTimeout * 1000;
            _options.GetRecordsTimeout = _requestTimeout * 1000;

            _options.ShowLayerControlMenuOptions = _showLayerMenu;
            _options.ShowTableListMenuOptions = _showTableListMenu;

            // Copies the updated timeout data into ConfigurationData as well as the options
            // object.
            ConfigurationData.TimeoutConfigurationData = _options.TimeoutConfigurationData;

            // Inverse of the load mapping: 80 percent gives 255 - 0.8 * 255 = 51.
            _options.BBoxOverlayStyle.LayerTranslucency = (int)(255.0 - (this.sliderTranslucency.Value / 100.0) * 255.0);

            BorderColor = colorPickerBorder.SelectedColor;
            _options.BBoxOverlayStyle.Pen.Red = BorderColor.R;
            _options.BBoxOverlayStyle.Pen.Green = BorderColor.G;
            _options.BBoxOverlayStyle.Pen.Blue = BorderColor.B;
            _options.BBoxOverlayStyle.Pen.Pattern = BorderStyle;
            // SelectedItem holds the boxed int added in Window_Loaded, so the cast succeeds.
            _options.BBoxOverlayStyle.Pen.Width = comboBoxBorderWidth.SelectedItem != null ? (int)comboBoxBorderWidth.SelectedItem : BorderWidth;

            _options.BBoxOverlayStyle.Brush.Pattern = FillPattern;
            // Packs the picker colour as R << 16 | G << 8 | B; R 255, G 128, B 0 becomes 0xFF8000.
            _options.BBoxOverlayStyle.Brush.ForegroundColor = colorPickerFillForeground.SelectedColor.B | (colorPickerFillForeground.SelectedColor.G << 8) | (colorPickerFillForeground.SelectedColor.R << 16);
            if (checkBoxUseBackground.IsChecked == true)
            {
                _options.BBoxOverlayStyle.Brush.BackgroundColor = colorPickerFillBackground.SelectedColor.B | (colorPickerFillBackground.SelectedColor.G << 8) | (colorPickerFillBackground.SelectedColor.R << 16);
            }
            else
            {
                // -1 records that the fill has no background colour, whatever the picker shows.
                _options.BBoxOverlayStyle.Brush.BackgroundColor = -1;
            }

            DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Depth-first walk of the logical tree that stops at the first node with a validation
        /// error and, when setFocus is true, focuses that node if it can take input.
        /// </summary>
        private bool IsValid(DependencyObject node, bool setFocus)
        {
            if (node != null && Validation.GetHasError(node))
            {
                if (node is IInputElement && setFocus)
                {
                    Keyboard.Focus((IInputElement)node);
                }

                return false;
            }

            // Non-DependencyObject children such as plain strings are skipped.
            foreach (object obj in LogicalTreeHelper.GetChildren(node))
            {
                if ((obj is DependencyObject) && !IsValid((DependencyObject)obj, setFocus))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Looks for the help file in a subfolder named after the UI culture, then in the assembly
        /// folder, and opens the options topic; any failure is reported in a message box and not
        /// rethrown.
        /// </summary>
        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // call the Help
                string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string language = Thread.CurrentThread.CurrentUICulture.Name;
                string path = assemblyPath + "\\" + language;
                path = System.IO.Path.Combine(path, "CatalogBrowser.chm");
                // If neither file exists, ShowHelp receives the fallback path anyway, and any
                // resulting exception is reported by the catch below.
                if (!File.Exists(path))
                {
                    path = System.IO.Path.Combine(assemblyPath, "CatalogBrowser.chm");
                }
                Help.ShowHelp(null, path, HelpNavigator.TopicId, HelpIDs.ID_OptionsWindow);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(Properties.Resources.OD_ERRORLAUNCHINGHELP, ex.Message), CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER);
            }
        }

        private void checkBoxUseBackground_Checked(object sender, RoutedEventArgs e)
        {
            colorPickerFillBackground.IsEnabled = true;
        }

        /// <summary>
        /// Clears the picker so it shows no stale colour while disabled; on OK the unchecked box
        /// still writes -1.
        /// </summary>
        private void checkBoxUseBackground_Unchecked(object sender, RoutedEventArgs e)
        {
            colorPickerFillBackground.SelectedColor = Colors.Transparent;
            colorPickerFillBackground.IsEnabled = false;
        }

        /// <summary>
        /// Same lookup and error handling as buttonHelp_Click, but opens the fill-pattern topic.
        /// </summary>
        private void buttonHelpFillPatterns_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // call the Help
                string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string language = Thread.CurrentThread.CurrentUICulture.Name;
                string path = assemblyPath + "\\" + language;
                path = System.IO.Path.Combine(path, "CatalogBrowser.chm");
                if (!File.Exists(path))
                {
                    path = System.IO.Path.Combine(assemblyPath, "CatalogBrowser.chm");
                }
                Help.ShowHelp(null, path, HelpNavigator.TopicId, HelpIDs.ID_OptionsWindowFillPatterns);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(Properties.Resources.OD_ERRORLAUNCHINGHELP, ex.Message), CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER);
            }
        }
    }
}
