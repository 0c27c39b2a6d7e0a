/*
 * Authenticates web requests to one server with HTTP basic authentication. The constructor cuts
 * the given address down to scheme and authority, so every path on that server shares one entry,
 * of the "Basic" type, in the shared credential manager's cache. SetAuthentication adds an
 * Authorization header only when that entry holds credentials. GetCredentials asks the user
 * through the Windows credential prompt and hands the result back without caching it, so the
 * caller stores it with SetCachedCredentialsForHandler before the next request can use it.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace TeltaTro.MelsaNex.micm
{
    /// <summary>
    /// HTTP basic authentication for one server. Credentials are cached in
    /// <see cref="CredentialManager.DefaultCredentialManager"/> under scheme://authority and the "Basic" type;
    /// new ones are asked of the user with the Windows credential prompt.
    /// </summary>
    public class BasicAuthenticationHandler : IAuthenticationHandler
    {
        private const string _authType = "Basic";
        private const int _maxUserName = 513;
        private const int _maxPassword = 256;

        private readonly Uri _serverUri;

        public BasicAuthenticationHandler(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }
            _serverUri = new Uri(uri.Scheme + "://" + uri.Authority);
        }

        public string AuthType
        {
            get { return _authType; }
        }

        public AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref NetworkCredential credentials)
        {
            var info = new CREDUI_INFO { hwndParent = parentWindow, pszCaptionText = _serverUri.Host };
            // The prompt reads cbSize to learn the structure's size, so it is set from the
            // marshalled size after the other fields.
            info.cbSize = Marshal.SizeOf(info);
            var userName = new StringBuilder(_maxUserName);
            var password = new StringBuilder(_maxPassword);
            bool save = false;
            int rc;
            try
            {
                // ALWAYS_SHOW_UI shows the dialog even when Windows has a matching entry, and
                // DO_NOT_PERSIST keeps Windows from storing the entry; caching stays with the
                // credential manager.
                rc = CredUIPromptForCredentials(ref info, _serverUri.Host, IntPtr.Zero, 0, userName, _maxUserName,
                    password, _maxPassword, ref save, CREDUI_FLAGS_GENERIC_CREDENTIALS | CREDUI_FLAGS_ALWAYS_SHOW_UI | CREDUI_FLAGS_DO_NOT_PERSIST);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // No credential prompt on this system.
                return AuthenticationReturnCode.NoCredentialAvailable;
            }

            // The ref parameter changes only on NO_ERROR; any other code except a cancel becomes
            // GeneralFailure.
            switch (rc)
            {
                case NO_ERROR:
                    credentials = new NetworkCredential(userName.ToString(), password.ToString());
                    return AuthenticationReturnCode.Success;
                case ERROR_CANCELLED:
                    return AuthenticationReturnCode.Cancelled;
                default:
                    return AuthenticationReturnCode.GeneralFailure;
            }
        }

        public void SetAuthentication(HttpWebRequest request)
        {
            NetworkCredential cached = GetCachedCredentialsForHandler();
            if (cached != null)
            {
                // Example: user "ann" and password "pw" give "ann:pw", which is sent as "Basic
                // YW5uOnB3".
                string pair = cached.UserName + ":" + cached.Password;
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(pair));
            }
        }

        public NetworkCredential GetCachedCredentialsForHandler()
        {
            // CredentialCache matches by Uri prefix and type and returns null when no entry
            // matches, so SetAuthentication then sends no header.
            return CredentialManager.DefaultCredentialManager.Credentials.GetCredential(_serverUri, _authType);
        }

        public void SetCachedCredentialsForHandler(NetworkCredential credentials)
        {
            if (credentials == null)
            {
                return;
            }
            // CredentialCache.Add throws when an entry with the same Uri and type already exists,
            // so the old entry is removed first.
            ClearCachedCredentialsForHandler();
            CredentialManager.DefaultCredentialManager.Credentials.Add(_serverUri, _authType, credentials);
        }

        public void ClearCachedCredentialsForHandler()
        {
            CredentialManager.DefaultCredentialManager.Credentials.Remove(_serverUri, _authType);
        }

        #region Credential prompt

        private const int NO_ERROR = 0;
        private const int ERROR_CANCELLED = 1223;
        private const int CREDUI_FLAGS_DO_NOT_PERSIST = 0x2;
        private const int CREDUI_FLAGS_ALWAYS_SHOW_UI = 0x80;
        private const int CREDUI_FLAGS_GENERIC_CREDENTIALS = 0x40000;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct CREDUI_INFO
        {
            public int cbSize;
            public IntPtr hwndParent;
            public string pszMessageText;
            public string pszCaptionText;
            public IntPtr hbmBanner;
        }

        [DllImport("credui.dll", CharSet = CharSet.Unicode, EntryPoint = "CredUIPromptForCredentialsW")]
        private static extern int CredUIPromptForCredentials(ref CREDUI_INFO credUI, string targetName, IntPtr reserved,
            int authError, StringBuilder userName, int maxUserName, StringBuilder password, int maxPassword,
            [MarshalAs(UnmanagedType.Bool)] ref bool save, int flags);

        #endregion
    }
}
