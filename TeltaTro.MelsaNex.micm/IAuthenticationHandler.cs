using System;
using System.Net;

namespace TeltaTro.MelsaNex.micm
{
    /// <summary>
    /// Gets credentials for a kind of service and attaches them to its requests.
    /// <see cref="CredentialManager"/> asks the handler for new credentials when a request is refused (401).
    /// </summary>
    public interface IAuthenticationHandler
    {
        /// <summary>Key under which the handler's credentials are cached.</summary>
        string AuthType { get; }

        /// <summary>Obtains credentials, prompting the user or asking a token service as needed.</summary>
        AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref NetworkCredential credentials);

        /// <summary>Adds the cached credentials to the request.</summary>
        void SetAuthentication(HttpWebRequest request);

        NetworkCredential GetCachedCredentialsForHandler();

        void SetCachedCredentialsForHandler(NetworkCredential credentials);

        void ClearCachedCredentialsForHandler();
    }
}
