/*
 * Welcome window shown while the main application starts, acting on the main window through the
 * dispatcher passed in. The constructor applies style overrides from the app settings before
 * InitializeComponent. It then creates the view model and starts an asynchronous hide of the main
 * window. It also registers its close, minimize and visibility methods on static view-model
 * actions, but only where none are set yet. When the source is initialized, the window restores
 * its position from a saved ribbon-state XML file or maximizes. On close it marks itself closing,
 * makes the main window visible again and logs how long it was open and whether it was cancelled.
 */
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls.Models;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.SolvoVio;
using TeltaTro.Types;
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;

namespace TeltaTro.Controls.Windows
{
    /// <summary>
    /// Interaction logic for WelcomeWindow.xaml
    /// </summary>
    public partial class WelcomeWindow : Window
    {
        #region Private fields

        /// <summary>
        /// Dispatcher for main window on maproot thread
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _mainWindowDispatcher;

        /// <summary>
        /// application launch time
        /// </summary>
        private readonly DateTime _startDateTime;

        /// <summary>
        /// value indicating the window is closing
        /// </summary>
        private bool _isClosing;

        /// <summary>
        /// Starts as true, so a close that never goes through CloseWelcomeWindow is logged as
        /// cancelled; only CloseWelcomeWindow changes it.
        /// </summary>
        private bool _isCanceled = true;

        /// <summary>
        /// value indicating that the command line argument is welcome or startup
        /// </summary>
        private bool _isCmdArgumentWndMax;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WelcomeWindow"/> class.
        ///  Takes in the dispatcher that the maproot thread is running on.
        /// </summary>
        /// <param name="mainThreadDispatcher">The dispatcher for map thread</param>
        public WelcomeWindow(System.Windows.Threading.Dispatcher mainThreadDispatcher)
        {
            _mainWindowDispatcher = mainThreadDispatcher;
            // Construction time; OnClosed subtracts it to get the number of seconds the window was
            // open.
            _startDateTime = DateTime.Now;

            // Make sure that we have up-to-date style for this process before control styles are used.
            SetStyleOverrides();
            InitializeComponent();
            if (TeltaTroConstants.IsSubscription)
            {
                // A failure to set the taskbar overlay is swallowed, and the window carries on
                // without the badge.
                try
                {
                    this.TaskbarItemInfo.Overlay = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/cloud.png", System.UriKind.RelativeOrAbsolute));
                }
                catch
                {
                }
            }

            // set the command utilities
            ResourceBarControl.MbCommandUtilities = new MapBasicCommandUtilities(_mainWindowDispatcher);
            // The view model gets the same dispatcher, so it also reaches the main application's
            // thread.
            var wmvm = new WelcomeWindowViewModel(mainThreadDispatcher);
            DataContext = wmvm;
            // This is async void and not awaited, so the constructor finishes first. The hide runs
            // later, once IsAppInstantiated completes.
            this.AfterTeltaTroCoreLoadsAsync();

            // These static actions are set only once, so the first WelcomeWindow's methods stay
            // registered, and later instances do not replace them.
            if (WelcomeWindowViewModel.CloseWelcomeWindowAction == null)
            {
                WelcomeWindowViewModel.CloseWelcomeWindowAction = CloseWelcomeWindow;
            }

            if (WelcomeWindowViewModel.MinimizeWelcomeWindowAction == null)
            {
                WelcomeWindowViewModel.MinimizeWelcomeWindowAction = MinimizeWelcomeWindow;
            }

            if (WelcomeWindowViewModel.SetApplicationVisibilityAction == null)
            {
                WelcomeWindowViewModel.SetApplicationVisibilityAction = SetApplicationVisibility;
            }
        }

        #endregion

        #region Private Methods

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Xml.Serialization.XmlSerializer.#ctor(System.Type)", Justification = "XmlSerializer is not changed, which is in the .NET Framework.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No behaviors")]
        private void SetStyleOverrides()
        {
            // reset plan styles if subscription
            if (TeltaTroConstants.IsSubscription)
            {
                // Plan styles are reset before the loop, so configured values are applied on top
                // of the reset state.
                StyleHelper.ResetPlanStyles();
            }

            foreach (var key in StyleResources.StyleProvider.StyleKeys())
            {
                // A key missing from appSettings, or set to an empty value, keeps its default. A
                // value that SetStyleValue rejects is written to the console and the loop goes on
                // with the next key.
                var value = ConfigurationManager.AppSettings[key];
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        StyleResources.StyleProvider.SetStyleValue(key, value);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }
        }

        private async void AfterTeltaTroCoreLoadsAsync()
        {
            // _isClosing is read only after the await returns, so a close that starts while the
            // check is pending cancels the hide.
            if (await MapBasicCommandUtilities.IsAppInstantiated() && !_isClosing)
            {
                // Hide the map app. It will come up when we load the workspace
                this.SetApplicationVisibility(Visibility.Hidden);
            }
        }
        #endregion
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The position is restored here because SetMaximizedWindowState needs the window
            // handle and the PresentationSource, and these exist only once the source is
            // initialized.
            this.GetWindowPositionAndSize();
        }

        /// <summary>
        /// Method that maximizes welcome window.
        /// </summary>
        private void SetMaximizedWindowState()
        {
            // WorkingArea leaves out the taskbar and gives the size, while Bounds gives the
            // screen's top-left corner; both are in device pixels, so they are converted to DIPs
            // before use.
            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromHandle(new System.Windows.Interop.WindowInteropHelper(this).Handle);
            this.Width = this.ConvertFromDeviceToWpf(screen.WorkingArea.Width);
            this.Height = this.ConvertFromDeviceToWpf(screen.WorkingArea.Height);
            this.Left = this.ConvertFromDeviceToWpf(screen.Bounds.Left);
            this.Top = this.ConvertFromDeviceToWpf(screen.Bounds.Top);
            this.WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// Converting Pixels to DIPs.
        /// </summary>
        /// <param name="deviceSize">Size in pixels that will be converted to DIPs.</param>
        private double ConvertFromDeviceToWpf(double deviceSize)
        {
            PresentationSource presentationSource = PresentationSource.FromVisual(this);
            double wpfSize = deviceSize;

            if (presentationSource?.CompositionTarget != null)
            {
                // M11 is the horizontal device-pixels-per-DIP scale, so dpiMultiple equals M11.
                // For example, at 144 dpi M11 is 1.5, and 1920 device pixels become 1280 DIPs.
                // Without a composition target the size is returned unchanged, which is the same
                // as 96 dpi.
                double presentationDpi = 96 * presentationSource.CompositionTarget.TransformToDevice.M11; //possible dpi values are 96, 120, 144, or 192 dpi
                double dpiMultiple = presentationDpi / 96;
                wpfSize = deviceSize / dpiMultiple;
            }

            return wpfSize;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Set first so the pending hide in AfterTeltaTroCoreLoadsAsync does not run once closing
            // has started.
            _isClosing = true;
            // The wait cursor is reset to Arrow in the finally block of CloseWelcomeWindow, after
            // Close returns.
            this.Cursor = Cursors.Wait;
            // The main app, once instantiated, is made visible again on every close, whether the
            // user picked an item or cancelled.
            this.SetApplicationVisibility(Visibility.Visible);

            // The int cast truncates, so 90.7 seconds is logged as 90. Invoke is synchronous, so
            // logging finishes before base.OnClosed runs; with a null dispatcher nothing is
            // logged.
            _mainWindowDispatcher?.Invoke(() => { UsageLogger.LogDialogTimeEvent(Properties.Resources.WelcomeWindow_Title, (int)(DateTime.Now - _startDateTime).TotalSeconds, _isCanceled); });

            base.OnClosed(e);
        }

        private void CloseWelcomeWindow(bool canceled)
        {
            try
            {
                // This is set before Close because OnClosed, which runs during Close, logs it. Any
                // exception from Close is swallowed, and the cursor is restored either way.
                _isCanceled = canceled;

                this.Close();
            }
            catch (Exception)
            { }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        private async void SetApplicationVisibility(Visibility appVisibility)
        {
            // Until the main application exists there is no window to show or hide, so the request
            // is dropped.
            if (!await MapBasicCommandUtilities.IsAppInstantiated())
            {
                return;
            }

            // This async void call is not awaited, so the delays below start without waiting for
            // the visibility change to finish.
            this.InvokeApplicationSetVisibility(appVisibility);

            // A Hidden request stops here; only Visible goes on to the topmost and activation
            // steps.
            if (appVisibility == Visibility.Visible)
            {
                // Set the app topmost so it is brought front when the window becomes visible
                //  Wait 200ms, Set Topmost, Wait 200ms, Revert Topmost
                // ask if the app appears active.  If not, request activation
                await Task.Delay(200);
                this.InvokeApplicationSetTopmost(true);
                await Task.Delay(200);
                this.InvokeApplicationSetTopmost(false);
                // Only the IsActive query is awaited. The topmost, activate and focus calls are
                // async void and run without being waited for.
                if (!(await this.InvokeApplicationGetIsActive()))
                {
                    this.InvokeApplicationActivate();
                }

                // if the issues above don't work, try to Focus
                this.InvokeApplicationFocus();
            }
        }

        private async void InvokeApplicationSetVisibility(Visibility visiblity)
        {
            if (await MapBasicCommandUtilities.IsAppInstantiated())
            {
                // Task.Run takes the blocking Invoke off the calling thread, and Invoke runs the
                // property change on the main window's dispatcher thread. With a null dispatcher
                // nothing happens.
                await Task.Run(() => _mainWindowDispatcher?.Invoke(() => { GartaTixApplication.ApplicationInstance.MainWindow.Visibility = visiblity; }));
            }
            else
            {
                throw new ApplicationException("Main Window is not ready for interaction yet.");
            }
        }

        private async void InvokeApplicationSetTopmost(bool isTopmost)
        {
            if (await MapBasicCommandUtilities.IsAppInstantiated())
            {
                await Task.Run(() => _mainWindowDispatcher?.Invoke(() => { GartaTixApplication.ApplicationInstance.MainWindow.Topmost = isTopmost; }));
            }
            else
            {
                throw new ApplicationException("Main Window is not ready for interaction yet.");
            }
        }

        private async Task<bool> InvokeApplicationGetIsActive()
        {
            bool isActive = false;
            if (await MapBasicCommandUtilities.IsAppInstantiated())
            {
                // The lambda writes the captured local on the main thread, and it is read only
                // after both awaits complete. If the dispatcher is null, the result stays false.
                await Task.Run(() => _mainWindowDispatcher?.Invoke(() => { isActive = GartaTixApplication.ApplicationInstance.MainWindow.IsActive; }));
            }
            else
            {
                throw new ApplicationException("Main Window is not ready for interaction yet.");
            }
            return isActive;
        }

        private async void InvokeApplicationActivate()
        {
            if (await MapBasicCommandUtilities.IsAppInstantiated())
            {
                await Task.Run(() => _mainWindowDispatcher?.Invoke(() => { GartaTixApplication.ApplicationInstance.MainWindow.Activate(); }));
            }
            else
            {
                throw new ApplicationException("Main Window is not ready for interaction yet.");
            }
        }

        private async void InvokeApplicationFocus()
        {
            if (await MapBasicCommandUtilities.IsAppInstantiated())
            {
                await Task.Run(() => _mainWindowDispatcher?.Invoke(() => { GartaTixApplication.ApplicationInstance.MainWindow.Focus(); }));
            }
            else
            {
                throw new ApplicationException("Main Window is not ready for interaction yet.");
            }
        }

        private void MinimizeWelcomeWindow()
        {
            // Called through MinimizeWelcomeWindowAction; the window is minimized but not closed.
            this.WindowState = WindowState.Minimized;
        }

        private void UIElement_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A mouse-up on the wired element closes the window and records it as cancelled.
            this.CloseWelcomeWindow(true);
        }

        private void CommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The bound command is always enabled.
            e.CanExecute = true;
        }

        private void CommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Running the bound command closes the window and records it as cancelled, just as the
            // mouse handler does.
            this.CloseWelcomeWindow(true);
        }

        /// <summary>
        /// Restores the window position and size from the saved ribbon state.
        /// </summary>
        private void GetWindowPositionAndSize()
        {
            try
            {
                // The plan suffix is empty for non-subscription builds. A single plan "A" gives
                // "_A", and "A,B" gives "_Multiple"; the file name also carries the two-letter UI
                // language, for example GartaTix.RibbonState_Multiple.en.xml.
                string planName = "";
                if (TeltaTroConstants.IsSubscription)
                {
                    var plans = TeltaTroConstants.SubscriptionPlan.Split(',');
                    if (plans.Length == 1)
                    {
                        planName = "_" + plans[0];
                    }
                    else
                    {
                        planName = "_Multiple";
                    }
                }

                string cfgFileName = Path.Combine(TeltaTroConstants.TeltaTroLocalAppDataFolder, $"GartaTix.RibbonState{planName}.{CultureInfo.CurrentUICulture.TwoLetterISOLanguageName}.xml");
                if (File.Exists(cfgFileName))
                {
                    using (StreamReader reader = new StreamReader(cfgFileName))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(RibbonStateParams));
                        RibbonStateParams ribbonStateParams = ser.Deserialize(reader) as RibbonStateParams;
                        if (ribbonStateParams != null)
                        {
                            // The state is set to Normal first, so the saved bounds apply. The
                            // array holds top, left, width and height at indices 0 to 3. Any read,
                            // parse or index failure is swallowed by the outer catch, and the XAML
                            // defaults stay in place.
                            this.WindowState = WindowState.Normal;
                            this.Top = ribbonStateParams.RibbonStateParamsWindowStates.ArrayList.Double[0];
                            this.Left = ribbonStateParams.RibbonStateParamsWindowStates.ArrayList.Double[1];
                            this.Width = ribbonStateParams.RibbonStateParamsWindowStates.ArrayList.Double[2];
                            this.Height = ribbonStateParams.RibbonStateParamsWindowStates.ArrayList.Double[3];

                            // Either the SyncWindowState request or the saved maximized flag
                            // maximizes the window. The request flag is cleared here, so later
                            // restores follow only the saved state.
                            if (this._isCmdArgumentWndMax || ribbonStateParams.RibbonStateParamsWindowStates.ArrayList.IsWindowMaximized)
                            {
                                this.SetMaximizedWindowState();
                                this._isCmdArgumentWndMax = false;
                            }
                        }
                    }
                }
                else
                {
                    // With no saved state file, the window always starts maximized and the request
                    // flag is not cleared.
                    this.SetMaximizedWindowState();
                }
            }
            catch (Exception)
            {
            }
        }

        private void WelcomeWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // emulate clicking under a popup menu
            if (!this.Topmost)
            {
                // Switching Topmost on and then off brings the window to the front without leaving
                // it pinned above other windows.
                this.Topmost = true;
                this.Topmost = false;
            }

            // set focus
            if (!this.IsActive)
            {
                this.Activate();
            }
        }

        private async void WelcomeWindow_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F1 with no modifiers opens help against the main window, if there is one, and is
            // marked handled either way.
            if (e.Key == Key.F1 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                if (await MapBasicCommandUtilities.IsAppInstantiated())
                {
                    var activeWindow = GartaTixApplication.ApplicationInstance?.MainWindow;
                    HelpCommands.HelpContents.Execute(activeWindow, null);
                }
                e.Handled = true;
            }
            else if (e.Key == Key.Escape || (e.Key == Key.F4 && e.KeyboardDevice.Modifiers == ModifierKeys.Control))
            {
                // Escape and Ctrl+F4 are the only keys left unhandled; every other key is marked
                // handled in the preview, so it never reaches the window's content.
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The flag is read only by GetWindowPositionAndSize, which runs on source initialization,
        /// so this must be called before the window is shown to have any effect.
        /// </summary>
        public void SyncWindowState()
        {
            _isCmdArgumentWndMax = true;
        }
    }
}
