/*
 * Obtains Okta OAuth2 credentials. It first tries to refresh a cached token, and if none is cached
 * or the refresh fails, it shows the interactive login and exchanges the verifier code that login
 * returns. Cached credentials live in the shared commerce-cloud store under the key OktaToken;
 * static helpers read, write and clear that entry, and the instance methods delegate to them.
 * Other helpers read the cached token to extract its uid claim or to build the JWT-bearer body for
 * an Apigee token request.
 */
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio.Apigee;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Net;

namespace TeltaTro.MelsaNex.RensaVio.Okta
{
    public class OktaTokenAuthenticationHandler : IAuthenticationHandler
    {
        static readonly string _authType = "OktaToken";
        public string AuthType { get { return _authType; } }

        public TeltaTro.MelsaNex.micm.AuthenticationReturnCode GetCredentials(nint parentWindow, ref NetworkCredential credentials)
        {
            AuthenticationReturnCode resultCode = AuthenticationReturnCode.NoCredentialAvailable;
            try {
                Oauth2NetworkCredential existingCredentials = OktaTokenAuthenticationHandler.GetCachedCredentials();


                if (existingCredentials?.RefreshToken != null)
                {
                    try
                    {
                        // "nocode" only has to be non-empty to pass the check in
                        // GetOktaAccessToken; the refresh body never uses it.
                        var refreshedToken = OktaRequestFactory.GetOktaAccessToken(parentWindow, "nocode", true);
                        if (refreshedToken?.AccessToken != null)
                        {
                            credentials = new Oauth2NetworkCredential(refreshedToken.AccessToken, refreshedToken.RefreshToken);
                            resultCode = AuthenticationReturnCode.Success;
                        }
                        else
                        {
                            resultCode = AuthenticationReturnCode.InvalidCredentials;
                        }
                    }
                    catch (Exception e) when (!(e is OperationCanceledException))
                    {
                        // A failed refresh is not returned to the caller; InvalidCredentials here
                        // sends control into the interactive login below.
                        resultCode = AuthenticationReturnCode.InvalidCredentials;
                    }
                }

                //set this up to login if there was no cached token or the refresh token failed to refresh
                if (existingCredentials?.RefreshToken == null || resultCode == AuthenticationReturnCode.InvalidCredentials)
                {
                    var oktaHandler = new OktaVerifierCodeAuthenticationHandler();
                    // The dialog's result becomes the final code, so a cancelled or failed login
                    // is returned as it is, without any token exchange.
                    resultCode = oktaHandler.GetVerifierCode(parentWindow, out string verifierCode);
                    if (resultCode == AuthenticationReturnCode.Success)
                    {
                        var decodedToken = OktaRequestFactory.GetOktaAccessToken(parentWindow, verifierCode, false);
                        credentials = new Oauth2NetworkCredential(decodedToken?.AccessToken, decodedToken?.RefreshToken);
                    }
                }
            }
            catch (OperationCanceledException) {
                // Cancellation from either the refresh or the code exchange ends as Cancelled
                // rather than as an error, because the inner catch does not take it.
                resultCode = AuthenticationReturnCode.Cancelled;
            }
            catch (Exception ) {
                return AuthenticationReturnCode.InvalidCredentials;
            }
            return resultCode;
        }

        /// <summary>
        /// Adds nothing to the request; this handler supplies credentials only through
        /// GetCredentials.
        /// </summary>
        public void SetAuthentication(HttpWebRequest request)
        {
        }

        public static Oauth2NetworkCredential GetCachedCredentials()
        {
            return CommerceCloudCredentialUtilities.GetCachedCredentials(_authType) as Oauth2NetworkCredential;
        }

        public static void SetCachedCredentials(NetworkCredential credentials)
        {
            CommerceCloudCredentialUtilities.SetCachedCredentials(credentials, _authType);
        }

        /// <summary>
        /// Clearing the Okta entry also clears the Apigee cache, so no Apigee token is left behind
        /// after the Okta login is cleared.
        /// </summary>
        public static void ClearCachedCredentials()
        {
            CommerceCloudCredentialUtilities.ClearCachedCredentials(_authType);
            ApigeeTokenAuthenticationHandler.ClearCachedCredentials();
        }

        public NetworkCredential GetCachedCredentialsForHandler()
        {
            return OktaTokenAuthenticationHandler.GetCachedCredentials() as NetworkCredential;
        }

        public void SetCachedCredentialsForHandler(NetworkCredential credentials)
        {
            OktaTokenAuthenticationHandler.SetCachedCredentials(credentials);
        }

        public void ClearCachedCredentialsForHandler()
        {
            OktaTokenAuthenticationHandler.ClearCachedCredentials();
        }

        /// <summary>
        /// Reads the cached token as a JWT without validating it and returns its uid claim. It
        /// returns null when no token is cached; a malformed token makes ReadToken throw, and a
        /// missing uid claim makes the payload indexer throw.
        /// </summary>
        public static string GetUserId()
        {
            string userId = null;
            var tokenString = OktaTokenAuthenticationHandler.GetCachedCredentials()?.Token;
            if (tokenString != null)
            {
                var handler = new JwtSecurityTokenHandler();
                var jsonToken = handler.ReadToken(tokenString) as JwtSecurityToken;
                if (jsonToken != null) userId = (string)jsonToken.Payload["uid"];
            }
            return userId;
        }

        public static string GetRequestBodyContentForApigeeToken()
        {
            var token = OktaTokenAuthenticationHandler.GetCachedCredentials();
            // With nothing cached, the assertion is empty.
            return $"grant_type=urn:ietf:params:oauth:grant-type:jwt-bearer&assertion={token?.Token}";
        }
    }
}
