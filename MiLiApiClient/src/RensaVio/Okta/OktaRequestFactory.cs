/*
 * Builds and sends the form-encoded POST that exchanges an Okta authorization code, or a cached
 * refresh token, for an OktaTokenModel. The constructor fixes the body once. When the credential
 * manager sends the request, PostStream, ContentLength and the Basic header from the attached
 * handler all come from that body. GetOktaAccessToken wires these together and turns every failure
 * except cancellation into a LiApi exception.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web;
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio.Properties;
using TeltaTro.MelsaNex.TokenModels;

namespace TeltaTro.MelsaNex.RensaVio.Okta
{
    public class OktaRequestFactory : IHttpRequestFactory
    {
        private readonly string _bodycontent;

        public OktaRequestFactory(string verifierCode, IAuthenticationHandler authHandler, bool useRefresh)
        {
            AuthenticationHandler = authHandler;
            // With useRefresh, the body uses the refresh token read from the cache at construction
            // and ignores verifierCode; otherwise it sends the code with the URL-encoded redirect
            // URI.
            _bodycontent = useRefresh ? $"grant_type=refresh_token&scope=openid&refresh_token={OktaTokenAuthenticationHandler.GetCachedCredentials().RefreshToken}" : 
                $"grant_type=authorization_code&scope=offline_access+openid&redirect_uri={HttpUtility.UrlEncode("http://127.0.0.1:34567/")}&code={verifierCode}";
        }

        public Stream PostStream
        {
            get
            {
                // Each read returns a new stream rewound to 0, so the body is read from its start.
                // The writer is flushed but not disposed, because disposing it would close the
                // stream.
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                writer.Write(_bodycontent);
                writer.Flush();
                stream.Position = 0;
                return stream;
            }
        }

        public Encoding StreamEncoding => Encoding.UTF8;

        public IAuthenticationHandler AuthenticationHandler { get; }

        public HttpWebRequest CreateHttpWebRequest()
        {
            var webRequest = WebRequest.CreateHttp(CommerceCloudApiUris.NewTokenUri);
            webRequest.ContentType = "application/x-www-form-urlencoded";
            // The character count is used as the byte length; the two match for the UTF-8 body
            // while it stays ASCII.
            webRequest.ContentLength = _bodycontent.Length;
            webRequest.Method = "POST";
            if (AuthenticationHandler != null)
            {
                AuthenticationHandler.SetAuthentication(webRequest);
            }
            return webRequest;
        }

        public static OktaTokenModel GetOktaAccessToken(nint parentWindow, string verifierCode, bool useRefresh)
        {
            OktaTokenModel userInfo;
            try
            {
                if (string.IsNullOrEmpty(verifierCode))
                {
                    // Thrown inside the try, so the general catch below rewraps it as
                    // LiApiException.
                    throw new ArgumentException("verifierCode");
                }

                var jsonRequest =
                    new OktaRequestFactory(verifierCode, new OktaVerifierCodeAuthenticationHandler(), useRefresh);

                using (HttpWebResponse response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWindow, jsonRequest, true))
                {
                    userInfo = JsonRequestFactory.GetJsonResponse<OktaTokenModel>(response);
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                // Only a 404 is reported as bad credentials; every other web error, including one
                // with no response, becomes the generic error.
                if (response?.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new LiApiBadCredentialsException("Okta Verifier Token invalid");
                }

                throw new LiApiException(Resources.LiApi_Unknown_User_Info_Error, ex);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                // The filter lets cancellation propagate unwrapped. Everything else, including the
                // ArgumentException above, is wrapped here.
                throw new LiApiException(Resources.LiApi_Unknown_User_Info_Error, ex);
            }

            // A response that deserializes to null is reported separately from transport errors.
            if (userInfo == null)
            {
                throw new LiApiUserInfoException(Resources.LiApi_Unknown_User_Info_Error);
            }
            return userInfo;
        }
    }
}
