/*
 * Exports a time-enabled map's time series as a sequence of images, which can then be combined
 * into an animated GIF or a video, from a WPF dialog. The user's choices sit in static fields
 * behind notifying properties, so the format, folder, suffix, options and window bounds carry over
 * to the next instance of the dialog. The constructor seeds defaults from MapBasic queries against
 * the map window. The submit command checks time playback, deletes earlier frames if the user
 * agrees, and then hands the export to the core controller. UpdateControlStates and the Get*
 * helpers decide which options count at export time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using TeltaTro.Application;
using TeltaTro.Commands;
using static TeltaTro.Commands.HelpCommands;
using static TeltaTro.Commands.MapBasicCommand;
using TeltaTro.Controls.Annotations;
using TeltaTro.Controls.Properties;
using TeltaTro.Enumerators;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using GartaTix;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace TeltaTro.Controls.Dialogs
{
    internal partial class ExportTimeSeriesDialog : WpfWindow,INotifyPropertyChanged
    {
        /// <summary>
        /// Window style bits that SetDialogStyle clears from the native window, removing the
        /// maximize and minimize buttons.
        /// </summary>
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_MINIMIZEBOX = 0x00020000;

        /// <summary>
        /// Becomes true on the first load. Every later load then restores the bounds that Closing
        /// saved.
        /// </summary>
        private static bool _wndInitDefault = false;
        private static double _windowTop;
        private static double _windowLeft;
        private static double _windowHeight;
        private static double _windowWidth;

        /// <summary>
        /// These are static, so each option keeps the value from the previous dialog for the rest
        /// of the process.
        /// </summary>
        private static bool _bOpenFolderLocation = true;
        private static bool _bExportMapTimeSlider = true;
        private static bool _bExportLayout = false;
        private static bool _bExportMap = true;
        private static bool _bExportAnimatedGIF = true;
        private static bool _bExportVideo = false;
        /// <summary>
        /// Whole seconds between frames. The constructor overwrites it from the map's playback
        /// speed.
        /// </summary>
        private static int _nDelayBetweenFrames = 1;
        private static VideoExportFormat _eVideoExportFormat = VideoExportFormat.AVI;
        private RoutedCommand _submitCommand;
        private static string _selectedFolderPath;
        private static string _selectedImageFormat;
        private static Suffixes _selectedSuffix;
        public static int DialogHelpId
        {
            get { return TeltaTro.Constants.ConstantsC.TimeSeriesExportHelpId(); }
        }

        /// <summary>
        /// Maps the numeric file-type codes passed to the core controller onto the format names
        /// shown to the user. Code reads it in both directions: by key for the default, and by
        /// value to turn a chosen name back into a code.
        /// </summary>
        private Dictionary<int, string> dictFileTypeValue = new Dictionary<int, string>
            {
                { 31, "BMP" },
                { 47, "GIF" },
                { 48, "TIFF" },
                { 73, "TIFFCMYK" },
                { 87, "TIFFG4" },
                { 86, "TIFFLZW" },
                { 89, "FT_GEOTIFF" },
                { 35, "WMF" },
                { 72, "EMF" },
                { 90, "EMF+" },
                { 91, "EMF+DUAL" },
                { 54, "JPEG" },
                { 74, "JP2" },
                { 65, "PSD" },
                { 64, "PNG" }
            };

        public bool IsOpenFolderLocation
        {
            get => _bOpenFolderLocation;
            set
            {
                // The Equals guard skips the change notification when nothing changed. Every
                // setter below follows the same pattern.
                if (Equals(_bOpenFolderLocation, value))
                    return;

                _bOpenFolderLocation = value;
                OnPropertyChanged();
            }
        }
        public string SelectedFolderPath
        {
            get { return _selectedFolderPath; }
            set
            {
                if (Equals(_selectedFolderPath, value))
                    return;
                _selectedFolderPath = value;
                OnPropertyChanged();
            }
        }

        public bool ExportMapTimeSlider
        {
            get => _bExportMapTimeSlider;
            set
            {
                if (Equals(_bExportMapTimeSlider, value))
                    return;

                _bExportMapTimeSlider = value;
                OnPropertyChanged();
            }
        }
        public bool ExportLayout
        {
            get => _bExportLayout;
            set
            {
                if (Equals(_bExportLayout, value))
                    return;

                _bExportLayout = value;
                OnPropertyChanged();
            }
        }
        public bool ExportMap
        {
            get => _bExportMap;
            set
            {
                if (Equals(_bExportMap, value))
                    return;

                _bExportMap = value;
                OnPropertyChanged();
            }
        }
        public bool ExportAnimatedGIF
        {
            get => _bExportAnimatedGIF;
            set
            {
                if (Equals(_bExportAnimatedGIF, value))
                    return;

                _bExportAnimatedGIF = value;
                OnPropertyChanged();
            }
        }
        public bool ExportVideo
        {
            get => _bExportVideo;
            set
            {
                if (Equals(_bExportVideo, value))
                    return;

                _bExportVideo = value;
                OnPropertyChanged();
            }
        }
        public int DelayBetweenFrames
        {
            get => _nDelayBetweenFrames;
            set
            {
                if (Equals(_nDelayBetweenFrames, value))
                    return;

                _nDelayBetweenFrames = value;
                OnPropertyChanged();
            }
        }        
        public VideoExportFormat ExportVideoFormat
        {
            get => _eVideoExportFormat;
            set
            {
                if (Equals(_eVideoExportFormat, value))
                    return;

                _eVideoExportFormat = value;
                OnPropertyChanged();
            }
        }        
        /// <summary>
        /// Builds a new two-item collection, AVI and MP4, on every read.
        /// </summary>
        public ObservableCollection<VideoExportFormat> VideoExportFormats
        {
            get => new ObservableCollection<VideoExportFormat>() { VideoExportFormat.AVI, VideoExportFormat.MP4 };
        }

        /// <summary>
        /// Shared by all instances. Its first entry is the default suffix when none has been chosen
        /// yet.
        /// </summary>
        public static SuffixCollection SuffixList { get; } = new SuffixCollection();
        public string FileName { get; set; }
        public string SelectedImageFormat
        {
            get { return _selectedImageFormat; }
            set
            {
                if (Equals(_selectedImageFormat, value))
                    return;
                _selectedImageFormat = value;
                // Clearing the cached image properties makes submit fetch them again for the new
                // format, rather than reusing settings picked in Advanced for the old one.
                _imagePropertiesMB = "";
                OnPropertyChanged();
            }
        }
        public List<string> ImageFormatList => dictFileTypeValue.Values.ToList();
        public Suffixes SelectedSuffix
        {
            get { return _selectedSuffix; }
            set
            {
                if (Equals(_selectedSuffix, value))
                    return;
                _selectedSuffix = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Created lazily. The constructor binds it to ExecutedSubmitCommand and
        /// CanExecuteSubmitCommand through CommandBindings.
        /// </summary>
        public ICommand SubmitCommand => _submitCommand ?? (_submitCommand = new RoutedCommand());
     
        /// <summary>
        /// Runs the export. It first checks time playback, then deletes old frames with consent,
        /// closes the dialog, exports the frames and optionally builds a GIF or video from them,
        /// and finally opens the target folder.
        /// </summary>
        private void ExecutedSubmitCommand(object sender, ExecutedRoutedEventArgs e)
        {
            int winId = InteropUtility.MapBasicWindowIDFromWindow((long)_mapWindow);
            string strIsTimePlaybackEnable = string.Format("MapperInfo({0},{1})", winId, (int)MapperInfoType.TimePlaybackEnable);
            // MapperInfo must answer "T" for time playback. Any other answer closes the dialog
            // with an error and nothing is exported.
            if (CommandController.EvalMapBasicCommand(strIsTimePlaybackEnable, true, true).Trim() != "T")
            {
                DialogResult = true;
                Close();
                MessageBox.Show(TeltaTro.Controls.Properties.Resources.TimeSeries_Export_Mapper_Not_Time_Enabled, Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // If the user cancels the delete prompt, the method returns and the dialog stays open.
            if (!ShowDeleteWarningMessageAndContinue())
                return;

            // Looks up the code by name: "PNG" gives 64, and a name missing from the dictionary
            // gives 0 from the default pair.
            int fileType = dictFileTypeValue.FirstOrDefault(x => x.Value == SelectedImageFormat).Key;

            // Reuses the properties chosen through Advanced when present; otherwise fetches them
            // with the third argument false.
            if (string.IsNullOrEmpty(_imagePropertiesMB))
                _imagePropertiesMB = MICore.Instance.CoreController.GetSaveImageMB(GetWindowHandle(), fileType, false, GetExportMapTimeSlider());

            var fullFileName = SelectedFolderPath + "\\" + FileName;
            // The dialog closes before the export runs, so its controls are gone afterwards. Only
            // fields and the static-backed properties are read from here on.
            DialogResult = true;
            Close();

            List<string> lstFrames = null;

            // A frame list is created only when a GIF or video is wanted; otherwise null is passed
            // and nothing is collected.
            if (GetExportAnimatedGIF() || GetExportVideo())
            {
                lstFrames = new List<string>();            
            }

            // When exporting the layout, the embedded parent window is brought to the front before
            // the frames are captured from it.
            if (_map != null && ExportLayout)
            {
                CommandController.RunMapBasicCommand($"set window {_map.WindowInfo.EmbeddedParentWindowId} front", true);
            }

            MICore.Instance.CoreController.ExportTimeSeriesImages(GetWindowHandle(), _mapWindow, _imagePropertiesMB, fullFileName, fileType, (int)SelectedSuffix.Id, lstFrames);
            // The GIF and video are built only when more than one frame path came back. A single
            // frame produces neither.
            if (lstFrames != null && lstFrames.Count > 1)
            {
                if (GetExportAnimatedGIF() && lstFrames.Count > 0)
                {
                    // DelayBetweenFrames is in seconds, so 2 becomes 2000 here.
                    GifEncoder.ExportImagesToGIF(lstFrames, System.IO.Path.ChangeExtension(fullFileName, "gif"), (uint)(DelayBetweenFrames * 1000));
                }

                if (GetExportVideo())
                {
                    try
                    {
                        (GartaTixApplication.Instance as GartaTixApplicationImpl)
                            ?.ExportToVideo(lstFrames.ToArray(), System.IO.Path.ChangeExtension(fullFileName, ExportVideoFormat == VideoExportFormat.AVI?"avi":"mp4"), (uint)DelayBetweenFrames, 12, ExportVideoFormat);
                    }
                    catch(Exception ex)
                    {
                        // A failed video export is reported in a message box and does not stop the
                        // folder from opening.
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            if (IsOpenFolderLocation)
            {
                OpenFolder(SelectedFolderPath);
            }
        }
        /// <summary>
        /// Opens the folder in Explorer only when it exists. Any failure is swallowed, since it is
        /// a convenience after a finished export.
        /// </summary>
        private void OpenFolder(string folderPath)
        {
            try
            {
                if (Directory.Exists(folderPath))
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo
                    {
                        Arguments = folderPath,
                        FileName = "explorer.exe"
                    };
                    Process.Start(startInfo);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Static and reassigned by every constructor, so it always runs help for the current
        /// dialog id.
        /// </summary>
        public static ICommand ExecuteHelp { get; private set; }

        private void SetDialogStyle()
        {
            HWND thisHwnd = new HWND(new System.Windows.Interop.WindowInteropHelper(this).Handle);
            int styleFlags = NativeMethods.GetWindowLong(thisHwnd, GWL.GWL_STYLE);
            // Clears only the two button bits and keeps every other style flag as it was.
            styleFlags &= ~(WS_MAXIMIZEBOX | WS_MINIMIZEBOX);
            NativeMethods.SetWindowLong(thisHwnd, GWL.GWL_STYLE, styleFlags);
        }

        /// <summary>
        /// The native handle exists from this point, which is why the style change and icon removal
        /// happen here and not in the constructor.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            SetDialogStyle();
            Background = SystemColors.ControlBrush;
            Win32Helper.RemoveIcon(this);
            base.OnSourceInitialized(e);
        }
        private void ExportTimeSeriesDialog_OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // A modifier value of 0 means no Ctrl, Shift or Alt is held, so only plain F1 opens
            // help.
            if (e.Key == System.Windows.Input.Key.F1 && (int)e.KeyboardDevice.Modifiers == 0)
            {
                ExecuteHelp.Execute(null);
                e.Handled = true;
            }
        }
        private void ExportTimeSeriesDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The first load keeps the default placement. Later loads put the window back where
            // the previous instance closed.
            if (!_wndInitDefault)
            {
                _wndInitDefault = true;
            }
            else
            {
                Top = _windowTop;
                Left = _windowLeft;
                Height = _windowHeight;
                Width = _windowWidth;
            }

            try
            {
                // Video export needs a Python folder. Without one, the video grid is disabled and
                // its tooltip explains why.
                if (GartaTixApplication.Instance is GartaTixApplicationImpl appimpl && !appimpl.HasPythonFolder())
                {
                    VideoExportGrid.IsEnabled = false;
                    VideoExportGrid.ToolTip = TeltaTro.Types.Properties.Resources.PythonAddin_Err_Python_NotFound;
                }
                else
                {
                    VideoExportGrid.IsEnabled = true;
                    VideoExportGrid.ToolTip = null;
                }
            }
            catch
            {
            }

            // Runs after the named controls exist, so the enabling rules apply to the initial
            // format.
            UpdateControlStates();
        }
        private void ExportTimeSeriesDialog_Closing(object sender, CancelEventArgs e)
        {
            // Saves the bounds to statics so the next instance's Loaded can restore them.
            _windowTop = Top;
            _windowLeft = Left;
            _windowHeight = Height;
            _windowWidth = Width;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Cached image-property settings from Advanced or submit. It is emptied whenever the
        /// format changes.
        /// </summary>
        string _imagePropertiesMB = "";
        /// <summary>
        /// The map window handle this dialog exports from. The constructor turns it into a MapBasic
        /// window id.
        /// </summary>
        readonly IntPtr _mapWindow;
        /// <summary>
        /// The map object found for that window id. ExportLayout and GetWindowHandle use its
        /// embedded-window info.
        /// </summary>
        readonly IMap _map;

        /// <summary>
        /// Seeds the static defaults only when they are still empty, so earlier choices survive
        /// between dialogs. It also reads the default file name and frame delay from MapBasic.
        /// </summary>
        public ExportTimeSeriesDialog(IntPtr mapWin)
        {
            _mapWindow = mapWin;

            if (string.IsNullOrEmpty(_selectedImageFormat))
                _selectedImageFormat = dictFileTypeValue[64];

            var winId = InteropUtility.MapBasicWindowIDFromWindow((long)_mapWindow);
            _map = TeltaTro.Types.GartaTixApplication.Instance.Maps.GetMapByWindowId(winId);
            FileName = GetLayerName(winId);

            if (_selectedSuffix == null)
                _selectedSuffix = SuffixList[0];

            if (string.IsNullOrEmpty(_selectedFolderPath))
            {
                try
                {
                    // Prefers the layout-images preference path. If that MapBasic call throws, it
                    // falls back to the user's Pictures folder.
                    _selectedFolderPath = CommandController.EvalMapBasicCommand("GetPreferencePath$(PREFERENCE_PATH_LAYOUTIMAGES) ");
                }
                catch
                {
                    _selectedFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
                }
            }

            ExecuteHelp = new RelayCommand
            (o =>
            {
                ContextHelp.Execute(DialogHelpId, true);
            });

            int framesDelay = 1000;
            try
            {
                // Playback speed comes back in milliseconds. Any parse failure or exception leaves
                // the 1000 default.
                if (!int.TryParse(TeltaTro.Commands.MapBasicCommand.CommandController.EvalMapBasicCommand($"MapperInfo({winId}, MAPPER_INFO_TIME_PLAYBACK_SPEED)", false), out framesDelay))
                    framesDelay = 1000;
            }
            catch
            {
                framesDelay = 1000;
            }
            // Integer division gives whole seconds: 1500 becomes 1, and 500 becomes 0.
            DelayBetweenFrames = framesDelay / 1000;

            // The DataContext is set before InitializeComponent, so bindings resolve against this
            // instance as the XAML loads.
            DataContext = this;
            InitializeComponent();
            // An embedded map defaults to exporting its layout. Otherwise the layout panel is
            // disabled and the map alone is exported.
            if (_map.WindowInfo.IsEmbedded)
            {
                StackPanelLayout.IsEnabled = true;
                ExportLayout = true;
                ExportMap = false;
            }
            else
            {
                StackPanelLayout.IsEnabled = false;
                ExportLayout = false;
                ExportMap = true;
            }

            CommandBindings.Add(new CommandBinding(SubmitCommand, ExecutedSubmitCommand, CanExecuteSubmitCommand));

            // Closing is hooked here so the bounds are saved no matter how the dialog closes.
            Closing += ExportTimeSeriesDialog_Closing;
        }

        /// <summary>
        /// Net count of validation errors currently on the folder text box. Submit stays disabled
        /// while it is above zero.
        /// </summary>
        int _nErrors;

        private void Validation_OnError(object sender, System.Windows.Controls.ValidationErrorEventArgs e)
        {
            if (e.Action == System.Windows.Controls.ValidationErrorEventAction.Added)
                ++_nErrors;
            if (e.Action == System.Windows.Controls.ValidationErrorEventAction.Removed)
                --_nErrors;
            // Raises a change for SubmitCommand after every add or remove, so the binding can pick
            // up the new error count.
            OnPropertyChanged("SubmitCommand");
        }
        private void FolderSelectTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox tb)
            {
                // Attaches the error counter to this text box only.
                System.Windows.Controls.Validation.AddErrorHandler(tb, Validation_OnError);
            }
        }
        void CanExecuteSubmitCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Submit needs a file name, a format, a folder and no outstanding validation errors.
            e.CanExecute = !string.IsNullOrEmpty(FileName)
                           && !string.IsNullOrEmpty(SelectedImageFormat)
                           && !string.IsNullOrEmpty(SelectedFolderPath)
                           && _nErrors == 0;
        }
        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Asks MapBasic how many layers the map has, then walks them from 1 upward. It returns the
        /// first LayerInfo query result for a layer whose Selectable value is nonzero, and the
        /// constructor uses that as the default file name.
        /// </summary>
        public string GetLayerName(int winId)
        {
            var cmd = String.Format("MapperInfo({0},{1})", winId, (int)MapperInfoType.NumLayers);
            cmd = CommandController.EvalMapBasicCommand(cmd);
            // A layer count that does not parse, or no selectable layer, leads to the empty string
            // below.
            if (long.TryParse(cmd, out var numLayers))
            {
                for (int i = 1; i <= numLayers; i++)
                {
                    cmd = "LayerInfo({0},{1},{2})";
                    if (long.TryParse(CommandController.EvalMapBasicCommand(String.Format(cmd, winId, i, (int)LayerInfo.Selectable)), out var nSelectable) && nSelectable != 0)
                    {
                        cmd = "LayerInfo({0},{1},1)";
                        return CommandController.EvalMapBasicCommand(String.Format(cmd, winId, i, (int)LayerInfo.Name));
                    }
                }
            }
            return "";
        }

     
        /// <summary>
        /// Looks for frames from an earlier export with the same base name. The user can delete
        /// them or cancel the export.
        /// </summary>
        private bool ShowDeleteWarningMessageAndContinue()
        {
            // For a file name of "Roads" the pattern is "Roads_*.*", matching every suffixed
            // frame.
            var searchPattern = String.Format("{0}_*.*", FileName);
            string[] files = Directory.GetFiles(SelectedFolderPath, searchPattern);
            if (files.Length == 0)
                return true;
            if (MessageBoxResult.Cancel == MessageBox.Show(string.Format(TeltaTro.Controls.Properties.Resources.TimeSeries_Export_Delete_Files_Text, searchPattern, SelectedFolderPath), Title, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                return false;

            // Deletion happens only after the user chooses OK.
            DeleteMatchingFiles(files);
            return true;
        }

        /// <summary>
        /// Deletes each file on its own, so one locked or missing file does not stop the rest.
        /// </summary>
        private void DeleteMatchingFiles(string[] files)
        {
            try
            {
                foreach (var file in files)
                {
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Folder path selection
        /// </summary> 
         private void FolderButton_Click(object sender, RoutedEventArgs e)
        {
            // Any failure while browsing leaves the current folder unchanged.
            try
            {
                var dir = "";
                try
                {
                    // Opens the browser one level up: "C:\Images\" gives "C:\Images", and
                    // "C:\Images" gives "C:\".
                    dir = System.IO.Path.GetDirectoryName(SelectedFolderPath);
                }
                catch
                {
                }
                System.Windows.Forms.FolderBrowserDialog m_Dialog = new System.Windows.Forms.FolderBrowserDialog {SelectedPath = dir, ShowNewFolderButton = true, Description = TeltaTro.Controls.Properties.Resources.InputDialog_SelectFolder_Message};
                if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The stored path always ends with a backslash after browsing.
                    if (!m_Dialog.SelectedPath.EndsWith("\\"))
                        m_Dialog.SelectedPath += "\\";
                    SelectedFolderPath = m_Dialog.SelectedPath;
                    OnPropertyChanged("SelectedFolderPath");
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Each Get helper returns false when its control is disabled, even if the bound value is
        /// true, so hidden options never reach the export.
        /// </summary>
        bool GetExportAnimatedGIF()
        {
            if (!AnimationGroup.IsEnabled)
                return false;
            return ExportAnimatedGIF;
        }
        bool GetExportMapTimeSlider()
        {
            if (!ExportMapTimeSliderCheckbox.IsEnabled)
                return false;
            return ExportMapTimeSlider;
        }

        bool GetExportVideo()
        {
            // Video also needs the video grid enabled, which Loaded sets according to whether a
            // Python folder exists.
            if (!AnimationGroup.IsEnabled || !VideoExportGrid.IsEnabled)
                return false;
            return ExportVideo;
        }

        /// <summary>
        /// When exporting the layout, returns the handle of the embedded parent window instead of
        /// the map window.
        /// </summary>
        IntPtr GetWindowHandle()
        {
            var window = _mapWindow;
            if (_map != null && ExportLayout)
            {
                window = new IntPtr(InteropUtility.WindowIdFromMapBasicWindowId(_map.WindowInfo.EmbeddedParentWindowId));
            }

            return window;
        }
        /// <summary>
        /// Asks for image properties with the third argument true and caches them for submit, until
        /// the format changes.
        /// </summary>
        private void BtnAdvanced_Click(object sender, RoutedEventArgs e)
        {
            int fileType = dictFileTypeValue.FirstOrDefault(x => x.Value == SelectedImageFormat).Key;            

            _imagePropertiesMB = MICore.Instance.CoreController.GetSaveImageMB(GetWindowHandle(), fileType, true, GetExportMapTimeSlider());
        }

        private void CmbFormat_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UpdateControlStates();
        }
        private void UpdateControlStates()
        {
            // Skips the update while the named elements are still null.
            if (ExportMapTimeSliderCheckbox != null && AnimationGroup != null)
            {
                // Animation is offered only for BMP, JPEG, PNG and TIFF. Every other format
                // disables the group and dims it to half opacity.
                var isValid = SelectedImageFormat == "BMP"
                              || SelectedImageFormat== "JPEG"
                              || SelectedImageFormat == "PNG"
                              || SelectedImageFormat == "TIFF";
                if (isValid)
                {
                    AnimationGroup.ToolTip = null;
                    AnimationGroup.IsEnabled = true;
                    AnimationGroup.Opacity = 1D;
                }
                else
                {
                    AnimationGroup.ToolTip = TeltaTro.Controls.Properties.Resources.TimeSeries_Export_AnimationGroup_GroupBox_Disabled_ToolTip;
                    AnimationGroup.IsEnabled = false;
                    AnimationGroup.Opacity = 0.5D;
                }

                // The time-slider option also needs the layout panel disabled, so it is
                // unavailable whenever the map is embedded in a layout.
                if (isValid && !StackPanelLayout.IsEnabled)
                {
                    ExportMapTimeSliderCheckbox.ToolTip = null;
                    ExportMapTimeSliderCheckbox.IsEnabled = true;
                    ExportMapTimeSliderCheckbox.Opacity = 1D;
                }
                else
                {
                    ExportMapTimeSliderCheckbox.ToolTip = TeltaTro.Controls.Properties.Resources.TimeSeries_Export_ExportMapTimeSlider_Checkbox_ToolTip;
                    ExportMapTimeSliderCheckbox.IsEnabled = false;
                    ExportMapTimeSliderCheckbox.Opacity = 0.5D;
                }
            }
        }
        /// <summary>
        /// Reapplies the enabling rules when the map or layout choice changes.
        /// </summary>
        private void ExportMapRadio_OnClick(object sender, RoutedEventArgs e)
        {
            UpdateControlStates();
        }
    }
}
