/*
 * Obtains and applies bearer tokens for LiApi calls. GetAccessToken returns the token cached under
 * the LiApiToken type, or else runs GetCredentials, which posts a client-credentials request
 * through LiApiAuthTokenRequestFactory and reads access_token from the JSON reply.
 * SetAuthentication later puts the cached token into an Authorization header, but only for
 * requests to the configured base server. Clearing the key-and-secret cache in
 * LiApiAuthenticationHandler also clears this token cache, so the next GetAccessToken call
 * requests a new token.
 */
using TeltaTro.MelsaNex.micm;
using System;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;

namespace TeltaTro.MelsaNex.RensaVio.LiApi
{
    /// <summary>
    /// Handler attached to CredentialManager, used by IRequestFactory when making a WebRequest for token.
    /// </summary>
    public class LiApiTokenAuthenticationHandler : IAuthenticationHandler
    {
        private static string _authType = "LiApiToken";
        /// <summary>
        /// Type of authentication handler
        /// </summary>
        public string AuthType { get { return _authType; } }

        #region AdmAccessToken

        /// <summary>
        /// Decoded Json string to get the Token
        /// </summary>
        [DataContract]
        public class AdmAccessToken
        {
            /// <summary>
            /// Field names match the JSON keys of the token reply; only access_token is read here,
            /// and a key missing from the reply leaves its field null.
            /// </summary>
            [DataMember]
            public string access_token = null;
            [DataMember]
            public string tokenType = null;
            [DataMember]
            public string issuedAt = null;
            [DataMember]
            public string expiresIn = null;
            [DataMember]
            public string clientID = null;
            [DataMember]
            public string org = null;
        }
        #endregion AdmAccessToken

        /// <summary>
        /// Get the token using the HttpWebResponse
        /// </summary>
        /// <param name="parentWindow"> This is the main window which will be used for parent when presenting a dialog box</param>
        /// <param name="credentials"> This is used to retrun the credentials (AccessToken)</param>
        /// <returns>Sucess / UserCanceled/ GeneralFailure</returns>
        public AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref NetworkCredential credentials)
        {
            AuthenticationReturnCode result;
            try
            {
                var handler = new LiApiAuthenticationHandler();
                using (HttpWebResponse response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWindow, new LiApiAuthTokenRequestFactory(handler), true))
                {
                    // A null reply or a missing access_token still yields a credential, with a
                    // null token, and Sucess is still reported. Nothing is written to the token
                    // cache here.
                    var token = JsonRequestFactory.GetJsonResponse<AdmAccessToken>(response)?.access_token;
                    credentials = new LiApiTokenNetworkCredential(token);
                }
                result = AuthenticationReturnCode.Sucess;
            }
            catch (OperationCanceledException)
            {
                result = AuthenticationReturnCode.UserCanceled;
            }
            catch (Exception e) when (!(e is LiApiException))
            {
                // Reached for any failure except LiApiException, which passes through unwrapped;
                // cancellation was already turned into UserCanceled above.
                throw new LiApiException(e);
            }

            return result;
        }

        /// <summary>
        /// Attach authentication to http request.
        /// </summary>
        /// <param name="request">The method request to be used</param>
        public void SetAuthentication(HttpWebRequest request)
        {
            // Compares authority (host and port) and scheme, ignoring case, against BaseUri. For
            // example, a request to the right host over http when BaseUri uses https fails the
            // scheme test and throws before any token is attached.
            if (String.Compare(CommerceCloudApiUris.BaseUri.Authority, request.Address.Authority, StringComparison.InvariantCultureIgnoreCase) != 0
                || String.Compare(CommerceCloudApiUris.BaseUri.Scheme, request.Address.Scheme, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                throw new LiApiException(Properties.Resources.LiApiException_Wrong_Server, (Exception)null);
            }

            LiApiTokenNetworkCredential cachedCredentials = CommerceCloudCredentialUtilities.GetCachedCredentials(_authType) as LiApiTokenNetworkCredential;
            // Without a cached token the request is left untouched: no Authorization, Accept or
            // transaction ID header is added.
            if (cachedCredentials != null)
            {
                request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + cachedCredentials.AccessToken);
                request.Accept = "application/json";
                //Generate TransactionID
                request.Headers.Add("X-PB-TransactionID", Guid.NewGuid().ToString());
            }
        }

        /// <summary>
        /// Get Access token
        /// </summary>
        /// <returns> Access token </returns>
        public static string GetAccessToken()
        {
            // IntPtr.Zero passes no parent window handle.
            return GetAccessToken(IntPtr.Zero);
        }
        /// <summary>
        /// Get Access token
        /// </summary>
        /// <param name="parentWindowPointer">Main Window pointer </param>
        /// <returns>Access Token</returns>
        public static string GetAccessToken(IntPtr parentWindowPointer)
        {
            string accessToken = GetCachedCredentials()?.AccessToken;
            // A null or whitespace-only cached token counts as missing and triggers a new token
            // request.
            if (string.IsNullOrWhiteSpace(accessToken))
            {
                NetworkCredential credential = new LiApiTokenNetworkCredential("");
                var handler = new LiApiTokenAuthenticationHandler();
                // Sucess takes the token from the returned credential, and UserCanceled is raised
                // as a LiApiException wrapping OperationCanceledException. Any other code leaves
                // accessToken as the blank cached value. The new token is returned but not cached
                // by this method.
                switch (handler.GetCredentials(parentWindowPointer, ref credential))
                {
                    case AuthenticationReturnCode.Sucess:
                        accessToken = (credential as LiApiTokenNetworkCredential)?.AccessToken;
                        break;
                    case AuthenticationReturnCode.UserCanceled:
                        throw new LiApiException(new OperationCanceledException());
                }
            }

            return accessToken;
        }
        public static LiApiNetworkCredential GetLiApiNetworkCredential()
        {
            LiApiNetworkCredential _cachedLiApiCredentials = LiApiAuthenticationHandler.GetCachedCredentials();

            if (_cachedLiApiCredentials == null)
            {
                // Called only for its side effects; its token is discarded. The key-and-secret
                // cache is then read again, and the method can still return null.
                GetAccessToken();
                _cachedLiApiCredentials = LiApiAuthenticationHandler.GetCachedCredentials();
            }

            return _cachedLiApiCredentials;
        }



        // Cached credentials.
        public static LiApiTokenNetworkCredential GetCachedCredentials()
        {
            // Entries under this type that are not LiApiTokenNetworkCredential come back as null.
            return CommerceCloudCredentialUtilities.GetCachedCredentials(_authType) as LiApiTokenNetworkCredential;

        }

        public static void SetCachedCredentials(System.Net.NetworkCredential credentials)
        {
            CommerceCloudCredentialUtilities.SetCachedCredentials(credentials, _authType);
        }

        public static void ClearCachedCredentials()
        {
            CommerceCloudCredentialUtilities.ClearCachedCredentials(_authType);
        }

        /// <summary>
        /// Instance hooks for callers that hold the handler through its interface; each one
        /// forwards to the matching static cache method.
        /// </summary>
        public NetworkCredential GetCachedCredentialsForHandler() { return GetCachedCredentials(); }
        public void SetCachedCredentialsForHandler(NetworkCredential credentials) { SetCachedCredentials(credentials); }
        public void ClearCachedCredentialsForHandler() { ClearCachedCredentials(); }
    }
}
