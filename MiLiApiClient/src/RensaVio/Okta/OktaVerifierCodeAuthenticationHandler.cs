/*
 * Supplies the Basic client authentication for the Okta token request and runs the login dialog
 * that yields the verifier code. GetVerifierCode shows the dialog synchronously and maps its
 * ReturnCode to an AuthenticationReturnCode. A static field holds that result, shared between the
 * call and the window's Closed handler. This handler keeps no cached credentials: its cache getter
 * and setter throw, and clearing does nothing.
 */
using System;
using System.Net;
using System.Windows.Threading;
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio.Views;

namespace TeltaTro.MelsaNex.RensaVio.Okta
{
    public class OktaVerifierCodeAuthenticationHandler : IAuthenticationHandler
    {
        static readonly string _authType = "VerifierCode";
        public string AuthType { get { return _authType; } }

        public AuthenticationReturnCode GetCredentials(nint parentWindow, ref NetworkCredential credentials)
        {
            // Always InvalidCredentials; credentials come through GetVerifierCode instead, which
            // OktaTokenAuthenticationHandler drives.
            return AuthenticationReturnCode.InvalidCredentials;
        }

        public void SetAuthentication(HttpWebRequest request)
        {
            // Sends the client id and secret joined by a colon and Base64-encoded, as HTTP Basic
            // authentication expects.
            request.Headers.Add(HttpRequestHeader.Authorization, "Basic " + Base64Encode(CommerceCloudApiUris.MiProClientId + ":" + CommerceCloudApiUris.MiProSecret));
        }

        /// <summary>
        /// Base64 encodes a string because the okta server wants all authentication tokens in base64 form
        /// </summary>
        private static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }
        /// <summary>
        /// Static, so it is shared by all instances and by the static Closed handler; each call
        /// resets it first.
        /// </summary>
        private static AuthenticationReturnCode? _returnCode;
        public AuthenticationReturnCode GetVerifierCode(nint parentWindow, out string verifierCode)
        {
            _returnCode = null;
            string _verifierCode = null;
            try
            {
                // Invoke on the current thread's dispatcher runs the lambda synchronously, and
                // ShowDialog blocks until the dialog closes, so _verifierCode is set before the
                // next line runs.
                Dispatcher.CurrentDispatcher.Invoke(() =>
                {

                    var loginDialog = new CommerceCloudLoginDialog(DialogUse.Login);
                    //In non-debug scenarios, the Owner sometimes appears to be null.
                    if (System.Windows.Application.Current?.MainWindow != null)
                    {
                        loginDialog.Owner = System.Windows.Application.Current.MainWindow;
                    }

                    loginDialog.Closed += new EventHandler(HandleWindowClosing);
                    loginDialog.ShowDialog();
                    _verifierCode = loginDialog.ReturnCode;
                });
                verifierCode = _verifierCode;
                // A non-blank code gives Success, the error marker string gives
                // InvalidCredentials, and a null or blank code, as when the dialog is closed
                // without a code, gives Cancelled.
                _returnCode = !string.IsNullOrWhiteSpace(verifierCode) ? (verifierCode != "ERROR GETTING VERIFIER CODE" ? AuthenticationReturnCode.Success : AuthenticationReturnCode.InvalidCredentials) : AuthenticationReturnCode.Cancelled;
            }
            catch (Exception ) {
                // Any exception while showing the dialog yields InvalidCredentials with an empty
                // code.
                _returnCode = AuthenticationReturnCode.InvalidCredentials;
                verifierCode = "";
            }
            return _returnCode ?? AuthenticationReturnCode.InvalidCredentials;
        }

        private static void HandleWindowClosing(object sender, EventArgs e)
        {
            // Marks a close before any result as Cancelled; the line after Invoke then sets the
            // final value.
            if (_returnCode == null) _returnCode = AuthenticationReturnCode.Cancelled;
        }

        public NetworkCredential GetCachedCredentialsForHandler()
        {
            throw new NotSupportedException();
        }

        public void SetCachedCredentialsForHandler(NetworkCredential credentials)
        {
            throw new NotSupportedException();
        }

        public void ClearCachedCredentialsForHandler()
        {
        }
    }
}
