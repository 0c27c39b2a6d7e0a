/*
 * Supplies an Apigee bearer token and attaches it to requests bound for the commerce cloud base
 * URI. GetCredentials fetches a token through ApigeeTokenRequestFactory and returns it in the ref
 * credential without caching it. SetAuthentication reads only the token cached under
 * "SaasApiToken", so a token must be cached before any header is added. The static cache methods
 * and their instance wrappers all go through CommerceCloudCredentialUtilities.
 */
using TeltaTro.MelsaNex.micm;
using System;
using System.Net;
using TeltaTro.MelsaNex.RensaVio.LiApi;
using TeltaTro.MelsaNex.TokenModels;

namespace TeltaTro.MelsaNex.RensaVio.Apigee
{
    /// <summary>
    /// Holds the Apigee token under "SaasApiToken", stored as an LiApiTokenNetworkCredential.
    /// </summary>
    public class ApigeeTokenAuthenticationHandler : IAuthenticationHandler
    {
        /// <summary>
        /// Static, so every instance and the static cache methods share one cache slot.
        /// </summary>
        private static string _authType = "SaasApiToken";
        public string AuthType { get { return _authType; } }

        public AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref NetworkCredential credentials)
        {
            AuthenticationReturnCode result;
            try
            {
                ApigeeTokenModel apigeeAccessToken = ApigeeTokenRequestFactory.GetApigeeAccessToken(parentWindow);
                // A null response model would raise NullReferenceException here, but
                // GetApigeeAccessToken throws before returning null.
                credentials = new LiApiTokenNetworkCredential(apigeeAccessToken.AccessToken);
                result = AuthenticationReturnCode.Sucess;
            }
            catch (OperationCanceledException)
            {
                // Only cancellation is caught; any other failure from the token request reaches
                // the caller unchanged.
                result = AuthenticationReturnCode.UserCanceled;
            }
            return result;
        }

        public void SetAuthentication(HttpWebRequest request)
        {
            // The host check only runs when a token is cached; requests without one go out without
            // authorization.
            if (CommerceCloudCredentialUtilities.GetCachedCredentials(_authType) is LiApiTokenNetworkCredential cachedCredentials)
            {
                // Scheme and authority are compared ignoring case, and Authority includes any
                // non-default port, so a request to the same host over another scheme or port
                // throws instead of receiving the token.
                if (String.Compare(CommerceCloudApiUris.BaseUri.Authority, request.Address.Authority, StringComparison.InvariantCultureIgnoreCase) != 0
                || String.Compare(CommerceCloudApiUris.BaseUri.Scheme, request.Address.Scheme, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    throw new LiApiException(Properties.Resources.LiApiException_Wrong_Server, (Exception)null);
                }
                request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + cachedCredentials.AccessToken);
            }
        }

        // Cached credentials.
        public static LiApiTokenNetworkCredential GetCachedCredentials()
        {
            // Returns null when nothing is cached or the cached entry is another credential type.
            return CommerceCloudCredentialUtilities.GetCachedCredentials(_authType) as LiApiTokenNetworkCredential;
        }
        public static void SetCachedCredentials(System.Net.NetworkCredential credentials)
        {
            CommerceCloudCredentialUtilities.SetCachedCredentials(credentials, _authType);
        }

        public static void ClearCachedCredentials()
        {
            CommerceCloudCredentialUtilities.ClearCachedCredentials(_authType);
            // Clearing the Apigee token also clears the LI API key and LI token.
            LiApiAuthenticationHandler.ClearCachedCredentials();
        }

        /// <summary>
        /// These wrappers expose the static cache through the handler interface; unlike the LI API
        /// handler's, this Set stores without clearing first.
        /// </summary>
        public NetworkCredential GetCachedCredentialsForHandler() { return GetCachedCredentials(); }
        public void SetCachedCredentialsForHandler(NetworkCredential credentials) { SetCachedCredentials(credentials); }
        public void ClearCachedCredentialsForHandler() { ClearCachedCredentials(); }
    }
}
