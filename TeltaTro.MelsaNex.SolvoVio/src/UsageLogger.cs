using TeltaTro.MelsaNex.Addin;
using TeltaTro.MelsaNex.SolvoVio.Interfaces;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;

namespace TeltaTro.MelsaNex.SolvoVio
{
    public class UsageLogger
    {
        private static Interfaces.ILoggingDataSource _loggingDataSource = null;
        private static bool _eventLoggingPreference;
        private static EventSystemSettings _eventTrackingSettings = null;

        /// <summary>
        /// This must be set before ANY logging is attempted or it won't write the event for that session
        /// </summary>
        public static IUsageLoggingController UsageLoggingController { private get; set; }

        public static Version TeltaTroVersion => UsageLoggingController?.TeltaTroVersion;

        public static ILoggingDataSource LoggingDataSource
        {
            get
            {
                // Created lazily on first use; if no controller is set yet the path passed is null
                // and the instance is kept for the rest of the process.
                if (_loggingDataSource == null)
                {
                    _loggingDataSource = new SqliteLoggingDataSource(UsageLoggingController?.AppDataPath);
                }
                return _loggingDataSource;
            }

        }

        public static bool EventLoggingPreference
        {
            get => _eventLoggingPreference;

            set
            {
                _eventLoggingPreference = value;
                if (UsageLoggingController != null)
                    UsageLoggingController.ParticipateInUserExperienceProgram = _eventLoggingPreference;
            }
        }

        /// <summary>
        /// Whether to record at all: a LoggingModeValue in configuration overrides the user's
        /// preference, and any mode except Off records.
        /// </summary>
        private static bool _writeToLog => EventTrackingSettings.LoggingModeValue.HasValue
            ? Logging.Off != EventTrackingSettings.LoggingModeValue.Value
            : EventLoggingPreference;

        private static bool _uploadLog
        {
            get
            {
                bool writeLog;
                try
                {
                    // Uploading needs the Upload mode specifically, or the user's preference when
                    // configuration sets no mode.
                    writeLog = EventTrackingSettings.LoggingModeValue.HasValue
                    ? Logging.Upload == EventTrackingSettings.LoggingModeValue.Value
                    : EventLoggingPreference;

                    if (writeLog)
                    {
                        var timeSinceLastUpload = DateTime.Now - LoggingDataSource.LastUploadTime;
                        // After a successful upload, upload again once either the event count
                        // reaches UploadThreshold or UploadTimeLimit has elapsed; after a failed
                        // one, only time counts, so retries wait OfflineRetryTimeLimit.
                        if (LoggingDataSource.LastUploadSucceeded)
                        {
                            writeLog = LoggingDataSource.NumberOfLoggedEvents >= EventTrackingSettings.UploadThreshold ||
                                timeSinceLastUpload >= EventTrackingSettings.UploadTimeLimit;
                        }
                        else
                        {
                            writeLog = timeSinceLastUpload >= EventTrackingSettings.OfflineRetryTimeLimit;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while reading the store or settings means no upload this time;
                    // the next logged event checks again.
                    writeLog = false;
                }
                return writeLog;
            }
        }

        public static EventSystemSettings EventTrackingSettings
        {
            get
            {
                // Read once and cached for the process; a missing or malformed section falls back
                // to default settings instead of throwing.
                if (_eventTrackingSettings == null)
                {
                    try
                    {
                        _eventTrackingSettings = ConfigurationManager.GetSection("eventSystemDataSection") as EventSystemSettings
                            ?? new EventSystemSettings();
                    }
                    catch (ConfigurationErrorsException)
                    {
                        _eventTrackingSettings = new EventSystemSettings();
                    }
                }
                return _eventTrackingSettings;
            }
        }

        internal static Encoding _logFileEncoding => Encoding.UTF8;

        /// <summary>
        /// Every public Log method funnels through here; failures while storing or posting are
        /// swallowed so usage logging never throws to the caller.
        /// </summary>
        private static void LogEvent(Event _event)
        {
            if (_writeToLog)
            {
                try
                {
                    // The event is stored before the upload check, so it is counted toward
                    // UploadThreshold and included in the batch.
                    LoggingDataSource.LogEvent(_event);
                    // During shutdown no parent window handle is passed to the upload.
                    if (_uploadLog)
                        FusionEventController.AsynchPostLog(!FusionEventController.ShuttingDown ? UsageLoggingController.ParentHwnd : IntPtr.Zero, LoggingDataSource);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Logs information about an addin's action (e.g. "MelsaNexFireEvent", "GetAddinInfo" or "NewSplash"), as well as details of the action in a dictionary
        /// Do not use for pre-MelsaNex-6.3 addin action logging
        /// </summary>
        /// <param name="addinName">Name of the logging addin (e.g. "DLGGeneric", "MelsaNexCodeLib", etc)</param>
        /// <param name="eventType">Addin action (e.g. "NewSplash", "FileDLG", etc)</param>
        /// <param name="eventDetails">Additional deatils regarding the event, (e.g. "Title/Header" and "Messages" for splash, or "File" and "Location" for FileDialog</param>
        public static void LogAddinEvent(string addinName, string eventType, Dictionary<string, string> eventDetails) => LogEvent(new AddInEvent(addinName, eventType, eventDetails));

        /// <summary>
        /// Logs a user action
        /// </summary>
        /// <param name="eventType">Any string, no restriction on what gets logged.  Keep it short, 50ish characters</param>
        /// <param name="eventDetails">Additional deatils regarding the event, (e.g. "Title/Header" and "Messages" for splash, or "File" and "Location" for FileDialog</param>
        public static void LogGenericEvent(string eventType, Dictionary<string, string> eventDetails) => LogEvent(new GenericEvent(eventType, eventDetails));

        /// <summary>
        /// Logs a crash event - stack trace is optional.
        /// </summary>
        /// <param name="exceptionType">This is generally the name of the Exception class causing the crash</param>
        /// <param name="stackTrace">if isFile==true, then the full path to a file containing the stack trace
        ///                          if isFile==false, then the stack trace itself</param>
        public static void LogCrashEvent(string exceptionType, string stackTrace, bool isFile)
        {
            // A missing file or empty input leaves an empty stack trace; the crash is still
            // logged.
            var stackTraceString = string.Empty;
            if (!string.IsNullOrEmpty(stackTrace))
            {
                if (isFile)
                {
                    // ReadAllText is outside any try, so an unreadable existing file throws to the
                    // caller before anything is logged.
                    if (File.Exists(stackTrace))
                        stackTraceString = File.ReadAllText(stackTrace);
                }
                else
                {
                    stackTraceString = stackTrace;
                }
            }
            LogEvent(new MelsaNexCrash("TeltaTro Pro", exceptionType, stackTraceString));
        }

        /// <summary>
        /// Logs a start of session event - if this is a new machine id, a new machine id event will be logged
        /// </summary>
        /// <param name="charset">This was supposed to be just a metric simply logged, but charset comes up as Windows-1252 regardless</param>
        public static void LogStartupEvent(string charset, string subscriptionStatus, string subscriptionPlan)
        {
            // The session start is logged before the device info event, so a new device id follows
            // its session in the store.
            var startup = new MelsaNexSession("start", charset)
            {
                SubscriptionStatus = subscriptionStatus,
                SubscriptionPlan = subscriptionPlan,
            };
            LogEvent(startup);
            // NewDeviceId is cleared inside LogDeviceInfoEvent, so device info is logged only once
            // per new id.
            if (Event.NewDeviceId)
                LogDeviceInfoEvent();
        }

        /// <summary>
        /// Logs an enterprise license event - Distinct from the ProvisioningChecksum because people are a little more anonymous with their license checksums
        /// </summary>
        /// <param name="enterpriseName">Name of the enterprise</param>
        /// <param name="serialNumber">Serial number of the license</param>
        public static void LogEnterpriseEvent(string enterpriseName, string serialNumber)
        {
            // Empty strings are rejected too, though reported as ArgumentNullException.
            if (string.IsNullOrEmpty(enterpriseName))
                throw new ArgumentNullException("enterpriseName");

            if (string.IsNullOrEmpty(serialNumber))
                throw new ArgumentNullException("serialNumber");

            LogEvent(new MelsaNexEnterprise(enterpriseName, serialNumber));
        }

        /// <summary>
        /// Logs an end of session event.  
        /// </summary>
        public static void LogShutDownEvent()
        {
            // Set before logging the close event so any upload it triggers runs without the parent
            // window handle.
            FusionEventController.ShuttingDown = true;
            LogEvent(new MelsaNexSession("close", null));
        }

        /// <summary>
        /// This allows for the logging of new machine guids that weren't available at startup - don't log if the machine id can't be read then.
        /// </summary>
        public static void LogDeviceInfoEvent()
        {
            // Cleared before logging so a later startup does not log the same device again, even
            // if this write fails.
            Event.NewDeviceId = false;
            LogEvent(new DeviceInfo());
        }

        /// <summary>
        /// Logs a command execution
        /// </summary>
        /// <param name="commandClass">Command class; for "mapbasic" commands, menu command ids are logged by name</param>
        /// <param name="commandName">Command name string (in all cases the ProLABS, or MapBasic, name)</param>
        /// <param name="commandDescription">optional description of the command</param>
        public static void LogCommandEvent(string commandClass, string commandName, string commandDescription = null)
        {
            string roundTrippedCommandString = null;
            // Only "mapbasic" commands get their numeric menu id translated to a name; all other
            // classes are logged as given.
            if (commandClass == "mapbasic")
            {
                // Substring throws for names shorter than the prefix, and Convert.ToInt32 for
                // non-numeric ids; both land in the catch and fall back to the raw commandName.
                try
                {
                    // first, if it's a menu command, try to convert it
                    if (string.Equals("run menu command ", commandName.Substring(0, "run menu command ".Length), StringComparison.OrdinalIgnoreCase))
                    {
                        var menu = commandName.Substring("run menu command ".Length);
                        // e.g., "run menu command 22039"
                        if (!string.IsNullOrEmpty(menu))
                        {
                            var menuString = RunMenuCommandIds.GetName(Convert.ToInt32(menu));
                            // E.g. "run menu command 22039" becomes "run menu command " plus the
                            // name RunMenuCommandIds returns for 22039.
                            roundTrippedCommandString = "run menu command " + menuString;// = MapBasic Prefix + Menu command name string
                        }
                    }
                }
                catch (Exception)
                {
                    roundTrippedCommandString = null;
                }
            }
            // An empty or failed translation logs the command name unchanged.
            if (string.IsNullOrEmpty(roundTrippedCommandString))
                roundTrippedCommandString = commandName;

            LogEvent(new CommandExecution(commandClass, roundTrippedCommandString, commandDescription));
        }

        /// <summary>
        /// Logs the amount of time a dialog was displayed/responded to
        /// </summary>
        /// <param name="dialogId">Should match the GUID in the subclassed MelsaNexDialog (e.g. TimingDialogSummary)</param>
        /// <param name="timeInSeconds">rounded to seconds for the most part (mainly because it needed to fit in a long)</param>
        /// <param name="isDialogCanceled">Whether the user OK'd or Canceled the dialog</param>
        public static void LogDialogTimeEvent(string dialogId, int timeInSeconds, bool isDialogCanceled) => LogEvent(new DialogDisplayInfo(dialogId, timeInSeconds, isDialogCanceled));

        /// <summary>
        /// Logs statistics about the upload, were there connectivity issues/file issues, how long did it take, how long did the events take to record in a local file
        /// </summary>
        /// <param name="batchSize">Size of the batch being attempted to upload</param>
        /// <param name="wasSuccessful">Whether the log file successfully uploaded</param>
        /// <param name="timeInSeconds">Total time from attempted upload until log file upload was successful or completely failed (with retries, the times add up)</param>
        public static void LogUploadInfoEvent(long batchSize, bool wasSuccessful, int timeInSeconds) => LogEvent(new BatchUploadInfo(batchSize, wasSuccessful, timeInSeconds));

        /// <summary>
        /// Logs a raster eval event for crash analysis.
        /// </summary>
        public static void LogRasterEvalEvent() => LogEvent(new MiRasterEvalEvent());


        /// <summary>
        /// Logs information about life cycle actions on Add-ins.
        /// </summary>
        /// <param name="addInName">Provide add-in GUID (preferable) or at least add-in name string</param>
        /// <param name="addInAction">Logical action code (Initialize, Register, Terminated)</param>
        public static void LogAddInInfo(string addInName, string addInAction) => LogEvent(new AddInInfo(addInName, addInAction));

        /// <summary>
        /// Logs a hyperlink navigation event
        /// </summary>
        public static void LogHyperlinkNavigateEvent(string hyperlinkUri)
        {
            // Null or empty links are silently dropped.
            if (!string.IsNullOrEmpty(hyperlinkUri))
                LogEvent(new HyperlinkNavigate(hyperlinkUri));
        }
    }

    /// <summary>
    /// Needs to be implemented by the hosting control (in portal, the frame)
    /// Can't really be an abstract class because the hosting app will already have a base class
    /// </summary>
    public interface IUsageLoggingController
    {
        /// <summary>
        /// Will typically be a two-way bind.
        /// It's a good idea to write this to the registry (so you can remember the setting across sessions)
        /// </summary>
        bool ParticipateInUserExperienceProgram { set; }

        /// <summary>Gets the base path for a users data.</summary>
        string AppDataPath { get; }

        /// <summary>Gets the product version.</summary>
        Version TeltaTroVersion { get; }

        /// <summary>
        /// Used as the parent window for the asynchronous upload while the app is not shutting
        /// down.
        /// </summary>
        IntPtr ParentHwnd { get; }
    }


}
