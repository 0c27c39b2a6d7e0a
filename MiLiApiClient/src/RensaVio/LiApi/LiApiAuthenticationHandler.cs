using TeltaTro.MelsaNex.micm;
using System;
using System.Linq;
using System.Net;

namespace TeltaTro.MelsaNex.RensaVio.LiApi
{
    /// <summary>
    /// Handler attached to CredentialManager, used by IRequestFactory when making a WebRequest.
    /// </summary>
    public class LiApiAuthenticationHandler : IAuthenticationHandler
    {
        private static string _authType = "LiApiCredentials";
        /// <summary>
        /// Type of authentication handler
        /// </summary>
        public string AuthType { get { return _authType; } }

        /// <summary>
        /// Gets API Key and API Secret that has been requested from the User Info Service
        /// </summary>
        /// <param name="parentWindow"> The main Window handler to be used by the Credential Manager </param>
        /// <param name="credentials"> </param>
        /// <returns>Sucess / UserCanceled/ GeneralFailure </returns>
        public AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref NetworkCredential credentials)
        {
            try
            {
                var userinfo = CommerceCloudUserInfo.Instance.LiApiPlan;
                // Any missing or blank piece of the subscription, or a blank secret or client id,
                // triggers a refresh of user info and subscription before the values are read.
                if (userinfo == null || userinfo.Details == null || userinfo.Details.Subscriptions == null ||
                    userinfo.Details.Subscriptions.Length == 0 ||
                    userinfo.Details.Subscriptions[0].DefaultApplication?.Credentials?.Count == 0 ||
                    String.IsNullOrWhiteSpace(userinfo.Details?.Subscriptions?[0].DefaultApplication?.Credentials?[0].Secret) ||
                    String.IsNullOrWhiteSpace(userinfo.Details?.Subscriptions?[0].DefaultApplication?.Credentials?[0].ClientId))
                {
                    CommerceCloudUserInfo.UpdateUserInfo(parentWindow);
                    CommerceCloudUserInfo.UpdateSubscription(parentWindow, false);
                }

                // Only Subscriptions[0] and Credentials[0] are used. If the refresh still leaves
                // them missing, failure is reported.
                var defaultSda = CommerceCloudUserInfo.Instance.LiApiPlan?.Details?.Subscriptions?.FirstOrDefault()?.DefaultApplication?.Credentials?.FirstOrDefault();
                if (defaultSda == null)
                {
                    return AuthenticationReturnCode.GeneralFailure;
                }
                credentials = new LiApiNetworkCredential(defaultSda.ClientId, defaultSda.Secret);
                return AuthenticationReturnCode.Sucess;

            }
            catch (OperationCanceledException)
            {
                return AuthenticationReturnCode.UserCanceled;
            }

        }

        /// <summary>
        /// Sets the Authentication in the format that is used by LIAPI
        /// </summary>
        /// <param name="request">The request to attach the authentication to</param>
        public void SetAuthentication(HttpWebRequest request)
        {
            // Basic authentication is only attached when LI API credentials are already cached;
            // otherwise the request is left unchanged.
            LiApiNetworkCredential cachedCredentials = CommerceCloudCredentialUtilities.GetCachedCredentials(_authType) as LiApiNetworkCredential;
            if (cachedCredentials != null)
            {
                request.Headers.Add(HttpRequestHeader.Authorization, "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(cachedCredentials.ApiKey + ":" + cachedCredentials.Secret)));
                request.Headers.Add("X-PB-TransactionID", Guid.NewGuid().ToString());
            }
        }

        // Cached credentials.
        /// <summary>
        ///  first check any credentials cached
        /// </summary>
        /// <returns> LiApiNetworkCredentials</returns>
        public static LiApiNetworkCredential GetCachedCredentials()
        {
            return CommerceCloudCredentialUtilities.GetCachedCredentials(_authType) as LiApiNetworkCredential;
        }

        /// <summary>
        /// Caches the given credentails, if any credentials are shared so clearcache before setting
        /// </summary>
        /// <param name="credentials"></param>
        public static void SetCachedCredentials(NetworkCredential credentials)
        {
            // Clearing first also drops the cached LI API token, so a token issued for the old key
            // pair is not reused.
            ClearCachedCredentials();
            CommerceCloudCredentialUtilities.SetCachedCredentials(credentials, _authType);
        }
        /// <summary>
        /// Clears the cached credentials 
        /// </summary>
        public static void ClearCachedCredentials()
        {
            CommerceCloudCredentialUtilities.ClearCachedCredentials(_authType);
            // The token depends on these credentials, so it is cleared together with them.
            LiApiTokenAuthenticationHandler.ClearCachedCredentials();
        }
        public NetworkCredential GetCachedCredentialsForHandler() { return GetCachedCredentials(); }
        public void SetCachedCredentialsForHandler(NetworkCredential credentials) { SetCachedCredentials(credentials); }
        public void ClearCachedCredentialsForHandler() { ClearCachedCredentials(); }
    }
}
