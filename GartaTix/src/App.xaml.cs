using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using TeltaTro.Application;
using TeltaTro.Constants;
using TeltaTro.Controls.Windows;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.MelsaNex.SolvoVio;
using Microsoft.Win32;

namespace GartaTix
{
    public partial class App
    {
        /// <summary>
        /// Holds only the most recently started viewer thread; each LaunchViewerThread call
        /// overwrites it.
        /// </summary>
        private static Thread _viewThread;
        
        protected override void OnStartup(StartupEventArgs e)
        {
            // Disables MapX stylus functionality which causes MTA exception in MIPro with MapX loaded and touch enabled
            try
            {
                AppContext.SetSwitch("Switch.System.Windows.Input.Stylus.DisableStylusAndTouchSupport", true);
            }
            catch
            {
                // the disable stylus switch is only supported in .Net 4.6 Framework and above. Not available otherwise.
                // Fail silently in such case.
            }

            base.OnStartup(e);
        }

        internal static void StartApplication(string[] args)
        {
            // This default applies to HwndSources created afterwards, so it is set before any
            // window exists.
            HwndSource.DefaultAcquireHwndFocusInMenuMode = false;
            try
            {
                TeltaTroApplication._sIsGartaTix = true;

                var uiLocale = System.Configuration.ConfigurationManager.AppSettings["UiLocale"];
                // Missing or empty settings leave the core's own defaults unchanged.
                if (!string.IsNullOrEmpty(uiLocale))
                {
                    TeltaTroCore._uiLocale = uiLocale;
                }
                                
                var appLocale = System.Configuration.ConfigurationManager.AppSettings["AppLocale"];
                if (!string.IsNullOrEmpty(appLocale))
                {
                    TeltaTroCore._appLocale = appLocale;
                }
                                
                var sysCharset = System.Configuration.ConfigurationManager.AppSettings["SystemCharset"];
                if (!string.IsNullOrEmpty(sysCharset))
                {
                    TeltaTroCore._systemCharset = sysCharset;
                }
                
                // startup MapX
                bool applicationStarted = TeltaTroCore.StartCoreController(TeltaTroCore.ProcessCommmandLine(args));

                //Launch a second STA thread to own and run the Welcome window instance
                LaunchViewerThread(Dispatcher.CurrentDispatcher, OpenWelcomeWindow);
                // The two viewer threads run concurrently with each other and with the rest of
                // startup, so their windows have no fixed order.
                LaunchViewerThread(Dispatcher.CurrentDispatcher, OpenUsageTrackingOptInDialog);
                if (!applicationStarted)
                {
                    //we want to shutdown if we timeout or don't have the license to start
                    //we still need to start the WPF app because it looks for control events and timesout if it is missing - annoying.
                    //The very bad side effect is that our menu that we put into view only after we know the app is valid is showing up in the taskbar.
                    TeltaTroCore._ignoreState = true;
                }

                // The core controller has already started here, before any Application object
                // exists; OnStartup runs later, inside Run.
                var app = new App();
                app.InitializeComponent();
                var window = new MainWindow();
                // The window has handed the usage logger its controller; the session start is logged once.
                UsageLogger.LogStartupEvent(TeltaTroCore._systemCharset, TeltaTroConstants.IsSubscription.ToString(), TeltaTroConstants.SubscriptionPlan);

                //This event is used to decouple the StackPanel(containing the ribbon and document tab host) being visible while the application is exiting
                app.Activated += window.App_OnActivated;
                app.Deactivated += window.App_OnDeactivated;
                if (!applicationStarted)
                {
                    //even if the welcome message is closed we want the view hidden because it will be reset once we know it is to be used
                    window.Height = 1;
                    window.Width = 1;
                    window.WindowStyle = WindowStyle.None;
                    window.WindowState = WindowState.Minimized;
                    window.ShowInTaskbar = false;
                }
                // Blocks until the application shuts down; the handlers are detached only after
                // that.
                app.Run(window);
                app.Activated -= window.App_OnActivated;
                app.Deactivated -= window.App_OnDeactivated;
            }
            catch (Exception exception)
            {
                // A failure to log is swallowed so the original exception is still rethrown.
                try
                {
                    var eventLog = new EventLog { Source = @"TeltaTro Pro" };
                    eventLog.WriteEntry(exception.Message + "\nStacktrace:\n" + exception.StackTrace, EventLogEntryType.Error);
                    eventLog.Close();
                    //Also log as a crash report event in SolvoVio log
                    UsageLogger.LogCrashEvent(exception.Message, exception.StackTrace, false);
                }
                catch
                {
                    // let it go, logging will fail at times
                    // e.g no write access to the machine log
                }
                // Rethrows with the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Runs the action on its own STA thread, since WPF windows need STA, and then pumps that
        /// thread's dispatcher so its windows stay responsive.
        /// </summary>
        private static void LaunchViewerThread(Dispatcher mainThreadDispatcher, Action<Dispatcher> actionToPerform)
        {            
            _viewThread = new Thread(
                () =>
                {
                    // Any exception from the action or the dispatcher loop is swallowed and only
                    // ends this thread.
                    try
                    {
                        actionToPerform(mainThreadDispatcher);
                        // Reached only after the action returns, i.e. after its modal dialog
                        // closes; it then blocks for the rest of the process.
                        Dispatcher.Run();
                    }
                    catch (Exception)
                    {
                        // Ignore
                    }
                });

            _viewThread.SetApartmentState(ApartmentState.STA);
            // Background, so this thread never keeps the process alive once the main window's Run
            // returns.
            _viewThread.IsBackground = true;
            // A new thread does not take the creating thread's culture, so both cultures are
            // copied to keep dialog text and formatting consistent with the main thread.
            _viewThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            _viewThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            _viewThread.Start();
        }

        /// <summary>
        /// For subscriptions the machine value wins over the user value; the dialog shows only when
        /// both are missing.
        /// </summary>
        private static void OpenUsageTrackingOptInDialog(Dispatcher mainWindowDispatcher)
        {

            if (ConstantsC.IsSubscription())
            {
                // UsageLoggingOptIn registry keys READ ONLY now unless MIPU detects no keys.
                int? usageOptInMachine;
                using (RegistryKey hkey = Registry.LocalMachine.OpenSubKey($@"{ConstantsC.RegAppSoftware()}\{ConstantsC.TeltaTroVersion()}\"))
                {
                    // A missing key or a value not stored as an int gives null and counts as
                    // missing.
                    usageOptInMachine = hkey?.GetValue(ConstantsC.RegUsageTrackingOptIn()) as int?;
                }

                if (!usageOptInMachine.HasValue)
                {
                    int? usageOptIn;
                    using (RegistryKey hkey = Registry.CurrentUser.OpenSubKey($@"{ConstantsC.RegAppSoftware()}\{ConstantsC.TeltaTroVersion()}\"))
                    {
                        usageOptIn = hkey?.GetValue(ConstantsC.RegUsageTrackingOptIn()) as int?;
                    }

                    // When a user value exists, EventLoggingPreference is not set here.
                    if (!usageOptIn.HasValue)
                    {
                        // missing - show the dialog 
                        var launchWindow = new LaunchWindow();

                        //we have to show modal so MIPU doesn't get a negative branchid non-subscription value or a null branchid. It always show a 1 or 0
                        launchWindow.ShowDialog();
                        try
                        {
                            RegistryKey key = Registry.CurrentUser.CreateSubKey($@"{ConstantsC.RegAppSoftware()}\{ConstantsC.TeltaTroVersion()}\");
                            // Writes 1 so the next start finds a user value and skips the dialog;
                            // write failures are ignored.
                            key?.SetValue(ConstantsC.RegUsageTrackingOptIn(), 1);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // Any non-zero value enables event logging.
                    if (usageOptInMachine == 0)
                        UsageLogger.EventLoggingPreference = false;
                    else
                        UsageLogger.EventLoggingPreference = true;
                }
            }
            else
            {
                // Outside subscriptions only the machine value is read, and only after the user
                // installer ran; nothing is written back.
                if (InteropUtility.RanUserInstaller)
                {
                    int? usageOptIn;
                    using (RegistryKey hkey = Registry.LocalMachine.OpenSubKey($@"{ConstantsC.RegAppSoftware()}\{ConstantsC.TeltaTroVersion()}\"))
                    {
                        usageOptIn = hkey?.GetValue(ConstantsC.RegUsageTrackingOptIn()) as int?;
                    }

                    if (!usageOptIn.HasValue)
                    {
                        var launchWindow = new LaunchWindow();
                        launchWindow.ShowDialog();
                    }
                    else
                    {
                        if (usageOptIn == 0)
                            UsageLogger.EventLoggingPreference = false;
                        else
                            UsageLogger.EventLoggingPreference = true;
                    }
                }
            }
        }

        private static void OpenWelcomeWindow(Dispatcher mainWindowDispatcher)
        {
            // ShowDialog below blocks only this viewer thread, not the main one.
            if (!_showWelcomeScreen) return;
            var welcomeWindow = new WelcomeWindow(mainWindowDispatcher);
            if (TeltaTroCore.ApplicationWndStateMinOrMax == WindowState.Maximized)
                welcomeWindow.SyncWindowState();

            // modal to prevent win7 taskbar behind app.
            welcomeWindow.ShowDialog();
        }

        /// <summary>
        /// Determines whether the welcome screen should be displayed on start of the application.
        /// </summary>
        private static bool _showWelcomeScreen
        {
            get
            {
                // True if PreventDisplayOfWelcomeWindow isn't set
                // and
                // the app.config ShowWelcomeScreen value, or the user preference when it is not configured, is true
                return !TeltaTroCore.PreventDisplayOfWelcomeWindow && (_showWelcomeScreenConfigValue ?? _showWelcomeScreenPreference);
            }
        }

        private static bool _showWelcomeScreenPreference => InteropUtility.ShowWelcomeWindow;

        /// <summary>
        /// Checks whether the ShowWelcomeScreen value is configured
        /// </summary>
        private static bool? _showWelcomeScreenConfigValue
        {
            get
            {
                bool booleanValue;
                // Parsing ignores case and surrounding spaces, so "True" gives true; a missing key
                // or text such as "yes" gives null.
                return bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["ShowWelcomeScreen"], out booleanValue)
                    ? (bool?)booleanValue
                    : null;
            }
        }
    }
}
