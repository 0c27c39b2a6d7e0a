/*
 * Dialog for editing a map's time display options: whether the start and end of each period are
 * included and whether each is inclusive, the date/time format string, which period bound the
 * format shows, and playback speed. The Loaded handler copies these values from the map into
 * bindable properties. Submit builds a "Set Map window" command for the interval and begin/end
 * options, runs it, then writes playback speed, format string and format type straight to the map.
 * The two include setters keep TimeFormatType in step. Changes to the format string or type
 * rebuild a preview sample from a time period queried from the map. Submit is enabled only while
 * the format combo box has no validation error and at least one include flag is on.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using TeltaTro.Constants;
using TeltaTro.Controls.Annotations;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.MelsaNex.Controls;


namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// Interaction logic for MapTimeOptionsDialog.xaml
    /// </summary>
    internal partial class MapTimeOptionsDialog : WpfWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Surface the public properties so they can be utilized by the dialog controls
        /// </summary>
        public ObservableCollection<string> StandardFormatSpecifier { get; set; }
        /// <summary>
        /// The three choices the format type can take, filled in the constructor.
        /// </summary>
        public ObservableCollection<TimeFormatType> TimeFormatTypes { get; set; }

        /// <summary>
        /// Context help id passed by ExecuteHelp.
        /// </summary>
        public static int DialogHelpId => (int)ConstantsC.TimeSeriesMapOptionsDialogHelpId();
        private readonly ITeltaTroApplication _application;
        private readonly IMap _map;
        /// <summary>
        /// Created lazily by SubmitCommand so that the CommandBinding and any bound controls share
        /// one instance.
        /// </summary>
        private RoutedCommand _submitCommand;
        /// <summary>
        /// The two include flags together decide TimeFormatType through their setters.
        /// </summary>
        private bool _mapTimeStartInclude;
        private bool _mapTimeEndInclude;
        private TimeFormatType _timeFormatType;
        private string _timeFormatString;

        /// <summary>
        /// Needs a real window handle, so it runs from OnSourceInitialized. It reads the window
        /// style, clears the minimize and maximize box bits, and writes the style back.
        /// </summary>
        private void SetDialogStyle()
        {
            HWND dialogHwnd = new HWND(new WindowInteropHelper(this).Handle);
            int windowStyle = NativeMethods.GetWindowLong(dialogHwnd, GWL.GWL_STYLE);
            windowStyle &= ~(WindowStylesLocal.WS_MINIMIZEBOX | WindowStylesLocal.WS_MAXIMIZEBOX);
            NativeMethods.SetWindowLong(dialogHwnd, GWL.GWL_STYLE, windowStyle);
        }

        /// <summary>
        /// The handle exists at this point, so style and icon changes can be applied before the
        /// base handler runs.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            SetDialogStyle();
            Background = SystemColors.ControlBrush;
            Win32Helper.RemoveIcon(this);
            base.OnSourceInitialized(e);
        }

        /// <summary>
        /// DataContext is set to the dialog before InitializeComponent so XAML bindings resolve
        /// against these properties. The CommandBinding is added afterwards. Map values are loaded
        /// later, in the Loaded handler.
        /// </summary>
        public MapTimeOptionsDialog(ITeltaTroApplication application, IMap map)
        {
            Owner = System.Windows.Application.Current.MainWindow;
            _application = application;
            _map = map;

            // Fill out the standard date time format specifiers
            // https://learn.microsoft.com/en-us/dotnet/standard/base-types/standard-date-and-time-format-strings
            StandardFormatSpecifier = new ObservableCollection<string>
            {
                "d", "D", "f", "F", "g", "G", "m", 
                "o", "r", "s", "t", "T", "u", "U", "y"
            };
            // Fill out the TimeFormatTypes collection, Will use this instead of an enum
            TimeFormatTypes = new ObservableCollection<TimeFormatType>()
            {
                TimeFormatType.MapTimeFormatStart,
                TimeFormatType.MapTimeFormatEnd,
                TimeFormatType.MapTimeFormatStartToEnd,
            };

            // ExecuteHelp is static, so each new dialog replaces the command.
            ExecuteHelp = new RelayCommand(o => { HelpCommands.ContextHelp.Execute((int)DialogHelpId, true); });

            DataContext = this;

            InitializeComponent();

            // Ties SubmitCommand to its execute handler and to the CanExecute check that gates it.
            CommandBindings.Add(new CommandBinding(SubmitCommand, ExecutedSubmitCommand, CanExecuteSubmitCommand));
        }

        public bool MapTimeStartInclude
        {
            get { return _mapTimeStartInclude; }
            set
            {
                if (value != _mapTimeStartInclude)
                {
                    _mapTimeStartInclude = value;
                    OnPropertyChanged();

                    // Both on, or both off, gives StartToEnd. Start on with end off gives Start.
                    // Start off with end on gives End.
                    var newTimeFormatType = TimeFormatType.MapTimeFormatStartToEnd;
                    if (!_mapTimeStartInclude && _mapTimeEndInclude)
                        newTimeFormatType = TimeFormatType.MapTimeFormatEnd;
                    else if (!_mapTimeEndInclude && _mapTimeStartInclude)
                        newTimeFormatType = TimeFormatType.MapTimeFormatStart;
                    TimeFormatType = newTimeFormatType;
                }
            }
        }
        /// <summary>
        /// The inclusive and exclusive flags are plain properties with no change notification.
        /// SetMapProperties raises their notifications by hand, and submit reads only the inclusive
        /// flags.
        /// </summary>
        public bool MapTimeStartInclusive { get; set; }
        public bool MapTimeStartExclusive { get; set; }

        public bool MapTimeEndInclude
        {
            get { return _mapTimeEndInclude; }
            set
            {
                if (value != _mapTimeEndInclude)
                {
                    _mapTimeEndInclude = value;
                    OnPropertyChanged();

                    // Same mapping as the start setter with the checks in the other order. For
                    // example, end on with start off gives End.
                    var newTimeFormatType = TimeFormatType.MapTimeFormatStartToEnd;
                    if (!_mapTimeEndInclude && _mapTimeStartInclude)
                        newTimeFormatType = TimeFormatType.MapTimeFormatStart;
                    else if (_mapTimeEndInclude && !_mapTimeStartInclude)
                        newTimeFormatType = TimeFormatType.MapTimeFormatEnd;
                    TimeFormatType = newTimeFormatType;
                }
            }
        }

        public bool MapTimeEndInclusive { get; set; }
        public bool MapTimeEndExclusive { get; set; }

        /// <summary>
        /// Set only by OnSampleChanged, which raises the change notification itself.
        /// </summary>
        public string TimeFormatSample { get; set; }
        
        public double TimePlaybackSpeed { get; set; }
        /// <summary>
        /// The setters skip notification when the value equals the current field, for example false
        /// on first load. The explicit OnPropertyChanged calls make sure bound controls refresh
        /// anyway.
        /// </summary>
        private void SetMapProperties()
        {
            //Fetch the start & end include, inclusive, exclusive
            MapTimeStartInclude = _map.TimeStartInclude;
            MapTimeStartInclusive = _map.TimeStartInclusive;
            MapTimeStartExclusive = !_map.TimeStartInclusive;
            OnPropertyChanged(nameof(MapTimeStartInclude));
            OnPropertyChanged(nameof(MapTimeStartInclusive));
            OnPropertyChanged(nameof(MapTimeStartExclusive));
            MapTimeEndInclude = _map.TimeEndInclude;
            MapTimeEndInclusive = _map.TimeEndInclusive;
            MapTimeEndExclusive = !_map.TimeEndInclusive;
            OnPropertyChanged(nameof(MapTimeEndInclude));
            OnPropertyChanged(nameof(MapTimeEndInclusive));
            OnPropertyChanged(nameof(MapTimeEndExclusive));

            // Runs after the include flags, whose setters recompute TimeFormatType. This
            // assignment then restores the type stored on the map.
            TimeFormatType = _map.TimeFormatType;
            TimeFormatString = _map.TimeFormatString;

            // Map time playback speed
            TimePlaybackSpeed = _map.PlaybackSpeed;
            OnPropertyChanged(nameof(TimePlaybackSpeed));
        }

        /// <summary>
        /// Default tooltip text. CanExecuteSubmitCommand replaces it on every requery.
        /// </summary>
        private string _disabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_Enabled;
        public string DisabledToolTip
        {
            get { return _disabledToolTip; }
            set
            {
                _disabledToolTip = value;
                OnPropertyChanged();
            }
        }

        public static ICommand ExecuteHelp { get; private set; }
        public ICommand SubmitCommand => _submitCommand ?? (_submitCommand = new RoutedCommand());
        /// <summary>
        /// If _map is not a Map, nothing is written but the dialog still closes with DialogResult
        /// true. Any exception shows a message box and leaves the dialog open. Changes are made
        /// inside the scope returned by DisableTimeProcessing, which is disposed on exit.
        /// </summary>
        private void ExecutedSubmitCommand(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                var mapDoc = _map as global::TeltaTro.Types.Data.Map;
                if (mapDoc != null)
                {
                    using (mapDoc.DisableTimeProcessing())
                    {
                        try
                        {
                            // Echo is switched on for these statements, and the finally block
                            // switches it off again even if the command throws.
                            mapDoc.EchoMBStatement = true;
                            // 1. Set time interval and basic include/exclude options
                            string commandString = $"Set Map window {_map.WindowInfo.WindowId} time interval {_map.TimeInterval} " +
                                                   $"\"{_map.TimeIntervalUnit.GetDescription()}\" ";
                            // 2. Append time begin / end options
                            if (MapTimeStartInclude)
                                commandString += "begin " + (MapTimeStartInclusive ? "inclusive" : "exclusive") + " ";
                            else
                                commandString += "begin off ";
                            // The interval and its unit come unchanged from the map. Start
                            // included and inclusive with end not included adds "begin inclusive
                            // end off ".
                            if (MapTimeEndInclude)
                                commandString += "end " + (MapTimeEndInclusive ? "inclusive" : "exclusive") + " ";
                            else
                                commandString += "end off ";
                            //Run the MB command
                            RunMapBasicCommand(commandString);
                            // Not reached if the command throws, so a failed command leaves speed,
                            // format string and format type unchanged on the map.
                            _map.PlaybackSpeed = TimePlaybackSpeed;

                            // The map's properties are assigned only when the values differ.
                            if (_map.TimeFormatString != TimeFormatString)
                            {
                                //update the map time formatting string
                                _map.TimeFormatString = TimeFormatString;
                            }

                            if (_map.TimeFormatType != TimeFormatType)
                            {
                                _map.TimeFormatType = TimeFormatType;
                            }
                        }
                        finally
                        {
                            mapDoc.EchoMBStatement = false;
                        }
                    }
                }

                // Closing with DialogResult true reports success to the code that opened the
                // dialog.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, miui.Properties.Resources.Message_Caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // Marked handled on both success and failure.
            e.Handled = true;
        }

        /// <summary>
        /// Turns an ExternalException into a MapBasicException with the same message and error
        /// code. Other exceptions pass through to ExecutedSubmitCommand's catch.
        /// </summary>
        private void RunMapBasicCommand(string command)
        {
            try
            {
                GartaTixApplication.ApplicationInstance.RunMapBasicCommand(command, true, false); 
            }
            catch (ExternalException ex)
            {
                throw new MapBasicException(ex.Message, ex.ErrorCode);
            }
        }
        /// <summary>
        /// The format validation error is checked before the include flags, so it wins when both
        /// apply. The tooltip text changes as a side effect each time WPF requeries.
        /// </summary>
        private void CanExecuteSubmitCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            //Check for a valid Datetime Format string
            if (Validation.GetHasError(ComboBoxTimeFormat))
            {
                DisabledToolTip = Properties.Resources.Invalid_DateTimeFormat_Error;
                e.CanExecute = false;
            }
            else if (!MapTimeStartInclude && !MapTimeEndInclude)
            {
                // Make sure we don't have both range include flags turned off
                DisabledToolTip = StringResources.Properties.Resources.S_MI_1197;
                e.CanExecute = false;
            }
            else
            {
                DisabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_Enabled;
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Raised by OnPropertyChanged, which takes the caller's member name when no name is given.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only a bare F1 opens help. F1 with any modifier is ignored.
        /// </summary>
        private void MapTimeOptionsDialog_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F1 && 
                e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                ExecuteHelp.Execute(null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closes without setting DialogResult and writes nothing to the map.
        /// </summary>
        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// The setter has no equality check, so every assignment raises a notification and rebuilds
        /// the sample.
        /// </summary>
        public string TimeFormatString
        {
            get { return _timeFormatString; }
            set
            {
                _timeFormatString = value;
                OnPropertyChanged();
                //need to update this sample so this will work
                OnSampleChanged(null, null);
            }
        }
        /// <summary>
        /// Notifies and rebuilds the sample only when the value actually changes.
        /// </summary>
        public TimeFormatType TimeFormatType
        {
            get { return _timeFormatType; }
            set
            {
                if (value != _timeFormatType)
                {
                    _timeFormatType = value;
                    OnPropertyChanged();
                    OnSampleChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Map values are loaded here, after bindings exist, rather than in the constructor.
        /// </summary>
        private void MapTimeOptionsDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            SetMapProperties();
        }

        /// <summary>
        /// The sample is updated only when the format has no validation error, is not blank, time
        /// is enabled and the map has at least one period. Otherwise, or when formatting throws,
        /// the previous sample stays.
        /// </summary>
        private void OnSampleChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!Validation.GetHasError(ComboBoxTimeFormat) &&
                    !string.IsNullOrWhiteSpace(TimeFormatString) &&
                    _map.TimeEnabled && _map.TimePeriodCount > 0)
                {
                    // The argument 1 becomes period number 2 in the MapperInfo call, because each
                    // helper passes i + 1.
                    var timeFormatSampleStart = GetTimePeriodStart(1).ToString(TimeFormatString);
                    var timeFormatSampleEnd = GetTimePeriodEnd(1).ToString(TimeFormatString);

                    // With start text A and end text B, StartToEnd gives "A - B".
                    if (TimeFormatType == TimeFormatType.MapTimeFormatStartToEnd)
                        TimeFormatSample = string.Format(timeFormatSampleStart + " - " + timeFormatSampleEnd);
                    else if (TimeFormatType == TimeFormatType.MapTimeFormatStart)
                        TimeFormatSample = timeFormatSampleStart;
                    else
                        TimeFormatSample = timeFormatSampleEnd;
                    OnPropertyChanged(nameof(TimeFormatSample));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Evaluates a MapperInfo expression for period number i + 1 and parses the result exactly
        /// as yyyyMMddHHmmssfff in the invariant culture. A result that does not parse gives
        /// 1601-01-01, and any exception gives DateTime.MinValue.
        /// </summary>
        private DateTime GetTimePeriodStart(int i)
        {
            DateTime value = DateTime.MinValue;

            try
            {
                var command =
                    $"MapperInfo({_map.WindowInfo.WindowId}, " +
                    $"MAPPER_INFO_TIME_PERIOD_START, {i + 1})";

                if (_map != null && !DateTime.TryParseExact(_application.EvalMapBasicCommand(command, true), "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out value))
                    //This is a invalid date time format, teltatro can't have times before 1/1/1601
                    value = new DateTime(1601, 1, 1);
            }
            catch
            {
                value = DateTime.MinValue;
            }

            return value;
        }

        /// <summary>
        /// Mirrors GetTimePeriodStart for the period end. A result that does not parse also gives
        /// 1601-01-01, but an exception gives DateTime.MaxValue.
        /// </summary>
        private DateTime GetTimePeriodEnd(int i)
        {
            DateTime value = DateTime.MaxValue;

            try
            {
                var command =
                    $"MapperInfo({_map.WindowInfo.WindowId}, " +
                    $"MAPPER_INFO_TIME_PERIOD_END, {i + 1})";

                if (_map != null && !DateTime.TryParseExact(_application.EvalMapBasicCommand(command, true), "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out value))
                    //This is a invalid date time format, teltatro can't have times before 1/1/1601
                    value = new DateTime(1601, 1, 1);
            }
            catch
            {
                value = DateTime.MaxValue;
            }

            return value;
        }
    }
}
