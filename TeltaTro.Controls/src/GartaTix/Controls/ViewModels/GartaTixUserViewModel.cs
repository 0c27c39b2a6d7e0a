using System;
using System.Threading;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.MelsaNex.Base;
using System.Globalization;
using Application = System.Windows.Application;
using TeltaTro.MelsaNex.RensaVio.Views;
using LiApi = TeltaTro.MelsaNex.RensaVio;
using TeltaTro.Constants;
using System.Windows;
using TeltaTro.Types;
using TeltaTro.MelsaNex.RensaVio.Okta;
using System.Windows.Interop;
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.Validation;

namespace GartaTix.Controls.ViewModels
{
    public class CommerceCloudUserInformationViewModel : ModelValidation, IDisposable
    {
        private CancellationTokenSource _cts;
        private bool _showAccountInformation = false;
        private string _email;
        private string _planTypeName;
        private int _percentLeft;
        private double _creditsLeft;
        private double _creditsUsed;
        private double _quota;
        private const double _creditsEpsilon = 0.00001;
        private string _monthlyMin;
        private string _monthlyMax;
        private string _nextQuotaStartDate;
        private string _subscriptionEndDate;
        private readonly LogOutCommand _logOutCommand = new LogOutCommand();
        private readonly LoginCommand _logInCommand = new LoginCommand();

        private string _userInfoErrorMessage;
        private Brush _errorMessageColor;

        private bool _disposed;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CommerceCloudUserInformationViewModel()
        {
            LiApi.CommerceCloudUserInfo.Instance.LiApiCredentialsChanged += CommerceCloudUserInfo_LiApiCredentialsChanged;
        }

        /// <summary>
        /// Should show TeltaTro Pro user account information such as sign out and clear credentials buttons.
        /// The expander control will only show when ShowAccountInformation is true and user has logged in.
        /// </summary>
        public bool ShowAccountInformation
        {
            get => _showAccountInformation;
            set
            {
                if (_showAccountInformation != value)
                {
                    _showAccountInformation = value;
                    OnPropertyChanged(nameof(ShowAccountInformation));
                }

            }
        }

        /// <summary>
        /// User's email address used to login to TeltaTro Pro
        /// </summary>
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged(nameof(Email));
                }
            }
        }

        /// <summary>
        /// Name of the resource plan type
        /// </summary>
        public string PlanTypeName
        {
            get
            {
                return _planTypeName;
            }
            set
            {
                if (_planTypeName != value)
                {
                    _planTypeName = value;
                    OnPropertyChanged(nameof(PlanTypeName));
                }
            }
        }

        /// <summary>
        /// Percentage remaining of the credits used from the total quota 
        /// </summary>
        public int PercentLeft
        {
            get
            {
                return _percentLeft;
            }
            set
            {
                if (_percentLeft != value)
                {
                    // Negative values are stored as 0. The comparison above uses the unclamped
                    // value, so a repeated negative still raises a change notification.
                    _percentLeft = (value < 0) ? 0 : value;
                    OnPropertyChanged(nameof(PercentLeft));
                }
            }
        }

        /// <summary>
        /// Remaining credit count
        /// </summary>
        public double CreditsLeft
        {
            get => _creditsLeft;
            set
            {
                // The comparison uses a tolerance of 0.00001, so tiny float drift neither raises a
                // notification nor recomputes usage.
                if (!WpfHelper.DoublesEqual(_creditsLeft, value, _creditsEpsilon))
                {
                    _creditsLeft = value;
                    OnPropertyChanged(nameof(CreditsLeft));
                    // Every change to the remaining credits also recomputes PercentLeft and
                    // CreditsUsed.
                    UsageChange();
                }
            }
        }

        /// <summary>
        /// Total credit used
        /// </summary>
        public double CreditsUsed
        {
            get => _creditsUsed;
            set
            {
                if (!WpfHelper.DoublesEqual(_creditsUsed, value, _creditsEpsilon))
                {
                    // This setter clamps overdraw to 0: with CreditsLeft 250 and Quota 200, used
                    // would be -50 and is stored as 0.
                    _creditsUsed = (value < 0) ? 0 : value;
                    OnPropertyChanged(nameof(CreditsUsed));

                }
            }
        }

        /// <summary>
        /// Base URL of Cloud API
        /// </summary>
        public string BaseUrl
        {
            get => LiApi.CommerceCloudApiUris.BaseUri.ToString();
        }

        /// <summary>
        /// Total credit in the resource plan
        /// </summary>
        public double Quota
        {
            get => _quota;
            set
            {
                if (!WpfHelper.DoublesEqual(_quota, value, _creditsEpsilon))
                {
                    _quota = value;
                    OnPropertyChanged(nameof(Quota));
                    // A quota change recomputes usage with whatever CreditsLeft currently holds,
                    // before any new remaining count is applied.
                    UsageChange();
                }
            }
        }

        /// <summary>
        /// Resource plan's monthly minimum credits
        /// </summary>
        public string MonthlyMinimum
        {
            get => _monthlyMin;
            set
            {
                if (_monthlyMin != value)
                {
                    _monthlyMin = value;
                    OnPropertyChanged(nameof(MonthlyMinimum));
                }
            }
        }

        /// <summary>
        /// Resource plan's monthly max credits
        /// </summary>
        public string MonthlyMaximum
        {
            get => _monthlyMax;
            set
            {
                if (_monthlyMax != value)
                {
                    _monthlyMax = value;
                    OnPropertyChanged(nameof(MonthlyMaximum));
                }
            }
        }

        /// <summary>
        /// Credit used changed
        /// </summary>
        private void UsageChange()
        {
            //The percent left
            double value = Quota > 0 ? CreditsLeft / Quota : 0;
            // The cast truncates: with Quota 200 and CreditsLeft 99, the ratio 0.495 gives 49, not
            // 50. A quota of 0 or less gives 0.
            PercentLeft = (int)(value * 100);

            //Change the used count
            CreditsUsed = Quota - CreditsLeft;
        }

        /// <summary>
        /// Next quota start date
        /// </summary>
        public string NextQuotaStartDate
        {
            get => _nextQuotaStartDate;
            set
            {
                if (_nextQuotaStartDate != value)
                {
                    _nextQuotaStartDate = value;
                    OnPropertyChanged(nameof(NextQuotaStartDate));
                }
            }
        }

        /// <summary>
        /// Subscription end date
        /// </summary>
        public string SubscriptionEndDate
        {
            get => _subscriptionEndDate;
            set
            {
                if (_subscriptionEndDate != value)
                {
                    _subscriptionEndDate = value;
                    OnPropertyChanged(nameof(SubscriptionEndDate));
                }
            }
        }

        /// <summary>
        /// Error/Status message. Such as a server error or connection error
        /// </summary>
        public string UserInfoErrorMessage
        {
            get => _userInfoErrorMessage;
            set
            {
                if (_userInfoErrorMessage != value)
                {
                    _userInfoErrorMessage = value;
                    OnPropertyChanged(nameof(UserInfoErrorMessage));
                }
            }
        }

        /// <summary>
        /// Brush used to display the error/status message
        /// </summary>
        public Brush ErrorMessageColor
        {
            get => _errorMessageColor;
            set
            {
                // A null brush is ignored, so the colour can be changed but never cleared.
                if (value != null && !value.Equals(_errorMessageColor))
                {
                    _errorMessageColor = value;
                    OnPropertyChanged(nameof(ErrorMessageColor));
                }
            }
        }

        /// <summary>
        /// If TeltaTro Pro is a subscription install
        /// </summary>
        public bool IsSubscription
        {
            get => TeltaTroConstants.IsSubscription;
        }

        /// <summary>
        /// Update user information asynchronously in a task - to avoid any UI thread blocking
        /// </summary>
        public async void AsyncAccountInfoUpdate()
        {
            // Each call replaces the token source, and Dispose cancels only the newest one. The
            // token only stops a task that has not yet started; it does not interrupt
            // UpdateAccountInformation once it is running.
            _cts = new CancellationTokenSource();
            UserInfoErrorMessage = TeltaTro.Controls.Properties.Resources.Ribbon_BackStageTab_LiApi_UserInfo_Update_Message;
            ErrorMessageColor = Brushes.CornflowerBlue;

            // The method is async void, so callers get control back at this await and cannot
            // observe completion or exceptions.
            await Task.Run(() =>
            {
                UpdateAccountInformation();
            }, _cts.Token);
        }

        /// <summary>
        /// Update the yser's account information such as email address, resource plan information, credit usage, subscription information and errors
        /// </summary>
        private void UpdateAccountInformation()
        {
            try
            {
                //If the user logged in we should have a resource plan to display
                if (LiApi.CommerceCloudUserInfo.Instance != null)
                {
                    Email = LiApi.CommerceCloudUserInfo.Instance.Email;
                    
                    // Update the subscription information - this checks this subscription user's ownership of the desktop license
                    IntPtr mainWindowHandle = IntPtr.Zero;
                    // MainWindow is read on the UI thread because this method runs on a
                    // thread-pool thread.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        mainWindowHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
                    });
                    LiApi.CommerceCloudUserInfo.UpdateSubscription(mainWindowHandle, false);

                    // The null-conditional chain leaves PlanTypeName null when there is no plan.
                    PlanTypeName = LiApi.CommerceCloudUserInfo.Instance?.LiApiPlan?.Description;

                    //We have resource plan
                    if (LiApi.CommerceCloudUserInfo.Instance.LiApiPlan != null)
                    {
                        //Total quota which is the total credit the user has to work with
                        Quota = LiApi.CommerceCloudUserInfo.Instance.LiApiPlan.CreditQuota;

                        //Set the minimum and maximum credits this user will be billed monthly
                        if (LiApi.CommerceCloudUserInfo.Instance.LiApiPlan.IsFreePlan)
                        {
                            // On a free plan the quota acts as the monthly maximum and there is no
                            // minimum.
                            MonthlyMinimum = TeltaTro.Controls.Properties.Resources.Ribbon_BackstageTab_LiApi_MonthlyMin_NA_Text;
                            MonthlyMaximum = Quota.ToString(CultureInfo.CurrentCulture);
                            CreditsLeft = LiApi.CommerceCloudUserInfo.Instance.LiApiPlan.CreditsRemaining;
                        }
                        else
                        {
                            // On a paid plan the quota acts as the monthly minimum and there is no
                            // maximum.
                            MonthlyMinimum = Quota.ToString(CultureInfo.CurrentCulture);
                            MonthlyMaximum = TeltaTro.Controls.Properties.Resources.Ribbon_BackstageTab_LiApi_MonthlyMin_NA_Text;
                            CreditsLeft = LiApi.CommerceCloudUserInfo.Instance.LiApiPlan.CreditsRemaining;
                        }

                        //This resource plan's next quota start date - renew date
                        NextQuotaStartDate = LiApi.CommerceCloudUserInfo.Instance.LiApiPlan.NextQuotaPeriodStartDate;

                        //This resource plan's subscription end date
                        SubscriptionEndDate = LiApi.CommerceCloudUserInfo.Instance.LiApiPlan.SubscriptionEndDate;

                    }
                }

                //Clear error message
                UserInfoErrorMessage = "";
            }
            catch (LiApi.LiApiException ex)
            {
                // API exceptions show their own message; any other failure shows the generic text
                // below. Either way the status turns red.
                UserInfoErrorMessage = ex.Message;
                ErrorMessageColor = Brushes.Red;
            }
            catch (Exception)
            {
                UserInfoErrorMessage = TeltaTro.Controls.Properties.Resources.Ribbon_BackstageTab_UpdateAccountError_Text;
                ErrorMessageColor = Brushes.Red;
            }
        }

        /// <summary>
        /// Update the UI
        /// </summary>
        public void UpdateUi()
        {
            try
            {
                if (this.HasCredentials)
                {
                    AsyncAccountInfoUpdate();
                    // This runs right after the update starts, not after it finishes.
                    this.ShowAccountInformation = HasCredentials;
                }
                else
                {
                    this.ShowAccountInformation = false;
                }
            }
            catch
            {
                // Any failure while deciding hides the account panel.
                ShowAccountInformation = false;
            }
        }

        /// <summary>
        /// If user provided TeltaTro Pro credentials
        /// </summary>
        public bool HasCredentials { get => LiApi.CommerceCloudUserInfo.IsLoggedIn; }

        internal Oauth2NetworkCredential _oktaCredentials { get; set; }

        internal event EventHandler<LiApiCredentialsEventArgs> LiApiCredentialsChanged;

        internal void RaiseLiApiCredentialsChangedEvent(LiApiCredentialsEventArgs.LiApiEventType eventType)
        {
            // The email is read from the singleton when the event is raised, not when the
            // credentials changed.
            LiApiCredentialsChanged?.Invoke(this, new LiApiCredentialsEventArgs(LiApi.CommerceCloudUserInfo.Instance.Email, eventType));
        }

        private void CommerceCloudUserInfo_LiApiCredentialsChanged(object sender, DialogUse e)
        {
            // Every DialogUse other than Login is reported as Logout.
            RaiseLiApiCredentialsChangedEvent(e == DialogUse.Login ? LiApiCredentialsEventArgs.LiApiEventType.Login : LiApiCredentialsEventArgs.LiApiEventType.Logout);
        }

        #region IDisposable Members
        /// <summary>
        /// IDisposable : De-allocates memory
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// De-Allocates memory
        /// </summary>
        /// <param name="disposing"></param>
        public void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // The handler is removed from the long-lived singleton, so it no longer holds
                    // a reference to this view model.
                    LiApi.CommerceCloudUserInfo.Instance.LiApiCredentialsChanged -= CommerceCloudUserInfo_LiApiCredentialsChanged;
                    _cts?.Cancel();
                    // Dispose(false) does nothing, and after the first disposing call, later calls
                    // do nothing.
                    _disposed = true;
                }
            }
        }
        #endregion

        public ICommand LogOutCommand { get => _logOutCommand; }
        public ICommand LogInCommand { get => _logInCommand; }

        /// <summary>
        /// A reference to this object
        /// </summary>
        public CommerceCloudUserInformationViewModel ViewModelReference => this;
    }

    /// <summary>
    /// Logout of TeltaTro Pro user command handler
    /// </summary>
    public class LogOutCommand : TeltaTro.Commands.CommerceCloudLogout
    {
        private CommerceCloudUserInformationViewModel _viewModel = null;

        /// <summary>
        /// Execute handler
        /// </summary>
        /// <param name="parameter">parameter to the command. Use null when executing this command manually from code</param>
        public override void Execute(object parameter)
        {
            // Without the view model as parameter, credentials are not saved and the panel
            // visibility is not refreshed.
            _viewModel = parameter as CommerceCloudUserInformationViewModel;
            //If this is subscription save Okta credentials if we have it so we can restore the saved authentication from background thread authentication on cancel
            // We do this here because a logout command gets called on cancel of login - so technically logout gets called immediately on cancel
            // Logout calls Okta logout; we need these credentials to restore on cancel
            if (TeltaTroConstants.IsSubscription && _viewModel != null)
            {
                // The cached credentials must be captured before base.Execute, because the logout
                // there goes through Okta. LoginCommand restores them if the sign-in is cancelled.
                _viewModel._oktaCredentials = OktaTokenAuthenticationHandler.GetCachedCredentials();
            }

            base.Execute(parameter);

            //Logging out means user wants to work offline
            TeltaTro.MelsaNex.Preferences.ProPrefs.WorkspacePreferences.SubscriptionRemainOffline = true;
            // Both the stored preference and the runtime flag are set, so they stay in agreement.
            TeltaTro.MelsaNex.RensaVio.CommerceCloudUserInfo.RemainOffline = true;

            if (_viewModel != null)
            {
                this._viewModel.ShowAccountInformation = this._viewModel.HasCredentials;
            }
        }
    }

    /// <summary>
    /// TeltaTro Pro branded sign in command
    /// </summary>
    public class LoginCommand : TeltaTro.Commands.OpenCommerceCloudDialog
    {
        CommerceCloudUserInformationViewModel _viewModel;

        /// <summary>
        /// Execute handler
        /// </summary>
        /// <param name="parameter">parameter to the command. Use null when executing this command manually from code</param>
        public override void Execute(object parameter)
        {
            _viewModel = parameter as CommerceCloudUserInformationViewModel;
            try
            {
                base.Execute(parameter);
                // The offline flags are cleared only when base.Execute returns without throwing.
                TeltaTro.MelsaNex.Preferences.ProPrefs.WorkspacePreferences.SubscriptionRemainOffline = false;
                TeltaTro.MelsaNex.RensaVio.CommerceCloudUserInfo.RemainOffline = false;

                _viewModel?.UpdateUi();
            }
            catch (OperationCanceledException ex)
            {
                if (TeltaTroConstants.IsSubscription)
                {
                    Window parentWindow = GartaTixApplication.ApplicationInstance?.MainWindow;

                    // A cancellation whose Source is exactly this string skips both the restore
                    // and the message box, but still reaches the window close below.
                    if (ex.Source != "TeltaTroCore::LiApiCredentialsChanged") // subscription login in a non-UI context caused a failed dialog, but its still OK
                    {
                        if (_viewModel?._oktaCredentials != null && parentWindow != null)
                        {
                            // The credentials saved by LogOutCommand are put back and user and
                            // subscription info are refreshed. The return keeps the main window
                            // open.
                            OktaTokenAuthenticationHandler.SetCachedCredentials(_viewModel._oktaCredentials);

                            IntPtr mainWindowHandle = new WindowInteropHelper(parentWindow).Handle;
                            LiApi.CommerceCloudUserInfo.UpdateUserInfo(mainWindowHandle);
                            LiApi.CommerceCloudUserInfo.UpdateSubscription(mainWindowHandle, true);
                            return;
                        }
                        else
                        {
                            //Ok - user cancelled. There are no credentials to restore - subscription user needs to authenticate
                            MessageBox.Show(string.Format(TeltaTro.Controls.Properties.Resources.CommerceCloud_LoginCommand_SubscriptionCanceled_Text));
                        }
                    }

                    // For a subscription install, a cancelled sign-in without restored credentials
                    // closes the main window.
                    parentWindow?.Close();
                }
            }
        }

        /// <summary>
        /// The flag passed to the base dialog command is fixed to false for every instance.
        /// </summary>
        public LoginCommand() : base(false)
        {
        }
    }
}
