/*
 * Hosts an embedded WebView2 browser that either runs a login flow or opens a logout page. The
 * constructor starts setup that creates a browser environment, adds fresh nonce and state values
 * to the login URL and navigates. In login mode, a navigation to the local callback authority is
 * intercepted, its state is checked, and the code or ErrorCode goes into ReturnCode before the
 * window closes. In logout mode, the window closes once navigation completes.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows;

namespace TeltaTro.MelsaNex.RensaVio.Views
{
    /// <summary>
    /// Interaction logic for CommerceCloudLoginDialog.xaml
    /// </summary>
    public partial class CommerceCloudLoginDialog : Window
    {
        private Uri _windowUri;

        public Uri WindowUri
        {
            get => _windowUri;
            set
            {
                if (value != _windowUri)
                {
                    _windowUri = value;
                    OnPropertyChanged(nameof(WindowUri));
                }
            }
        }

        /// <summary>
        /// Both values are new for each dialog instance and are appended to the login URL, but only
        /// stateParameterValue is checked against the callback.
        /// </summary>
        public readonly string OnceParameterValue = Guid.NewGuid().ToString();
        public readonly string stateParameterValue = Guid.NewGuid().ToString();
        
        public CommerceCloudLoginDialog(DialogUse usage = DialogUse.Login)
        {
            InitializeComponent();
            // The call is async void and is not awaited, so the window can appear before the
            // browser is ready, and exceptions thrown inside it are not caught here.
            InitializeAsync(usage);
        }

        private async void InitializeAsync(DialogUse usage)
        {
            // Every dialog instance uses the same MIPRO folder under the internet cache as its
            // browser data folder.
            var webViewEnvironment = await CoreWebView2Environment.CreateAsync(null, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), "MIPRO"));
            await WebView2Control.EnsureCoreWebView2Async(webViewEnvironment);

            //append nonce and state
            var urlSuffix = "&nonce=" + OnceParameterValue + "&state=" + stateParameterValue;

            //create url
            var cceURI = new Uri(CommerceCloudApiUris.LoginUrl + urlSuffix);

            WindowUri = (usage == DialogUse.Login) ? cceURI : CommerceCloudApiUris.LogoutUri;
            DataContext = this;

            // Load Url
            WebView2Control.Source = WindowUri;

            // if logout then close dialog
            if (usage == DialogUse.Logout)
            {
                // The handler is attached only in logout mode, so the first completed navigation
                // closes the dialog; in login mode the window stays open until the callback
                // arrives.
                WebView2Control.NavigationCompleted += WebView2Control_NavigationCompleted;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string ReturnCode { get; set; }
        public const string ErrorCode = "ERROR GETTING VERIFIER CODE";

        private void WebView2Control_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            Uri successUri = new Uri("http://127.0.0.1:34567/");
            Uri callbackUri = new Uri(e.Uri);

            // intercept the call back
            if (callbackUri.Authority.Equals(successUri.Authority))
            {
                var queryString = HttpUtility.ParseQueryString(callbackUri.Query);
                var returnedAuthCode = queryString["code"];

                //Validate state parameter
                if (queryString["state"] != stateParameterValue)
                {
                    // When the state doesn't match, any returned code is discarded, so ReturnCode
                    // never holds a code from a response that didn't carry this dialog's state.
                    ReturnCode = ErrorCode;
                }
                else
                {
                    ReturnCode = !string.IsNullOrEmpty(returnedAuthCode) ? returnedAuthCode : ErrorCode;
                }

                // ReturnCode stays null if the user closes the window before a callback arrives.
                Close();
            }
        }

        private void WebView2Control_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            //navigation is completed so unhook and close.
            WebView2Control.NavigationCompleted -= WebView2Control_NavigationCompleted;
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            WebView2Control.Dispose();
        }
    }
}
