/*
 * Builds the POST that asks the Apigee endpoint for an access token and runs it through the shared
 * credential manager. GetApigeeAccessToken pairs the factory with a new
 * OktaTokenAuthenticationHandler and passes it to MakeRequest as the IHttpRequestFactory that
 * supplies the request and its body. The JSON reply becomes an ApigeeTokenModel, and failures are
 * mapped to LiApi exception types.
 */
using TeltaTro.MelsaNex.micm;
using System;
using System.IO;
using System.Net;
using System.Text;
using TeltaTro.MelsaNex.TokenModels;
using TeltaTro.MelsaNex.RensaVio.Okta;
using TeltaTro.MelsaNex.RensaVio.LiApi;

namespace TeltaTro.MelsaNex.RensaVio.Apigee
{
    public class ApigeeTokenRequestFactory:IHttpRequestFactory
    {
        private readonly OktaTokenAuthenticationHandler _oktaAuthHandler;
        /// <summary>
        /// Parsed once when the type is first used, so every request from any instance targets the
        /// same address.
        /// </summary>
        private static readonly Uri _apigeeUri = new Uri(CommerceCloudApiUris.ApigeeUrl);

        public Stream PostStream
        {
            get
            {
                // Builds a fresh stream on every read. The writer is flushed but not disposed,
                // because disposing it would close the stream. Position goes back to 0 so the body
                // is read from the first byte.
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                writer.Write(OktaTokenAuthenticationHandler.GetRequestBodyContentForApigeeToken());
                writer.Flush();
                stream.Position = 0;
                return stream;
            }
        }
        public Encoding StreamEncoding { get { return Encoding.UTF8; } }
        public IAuthenticationHandler AuthenticationHandler { get => _oktaAuthHandler; }

        public ApigeeTokenRequestFactory(OktaTokenAuthenticationHandler authHandler)
        {
            _oktaAuthHandler = authHandler;
        }

        public HttpWebRequest CreateHttpWebRequest()
        {
            // Create the http request.
            HttpWebRequest webrequest = WebRequest.CreateHttp(_apigeeUri);
            webrequest.ContentType = "application/x-www-form-urlencoded";
            webrequest.Headers.Add("X-PB-TransactionID", Guid.NewGuid().ToString());
            webrequest.Method = "POST";

            return webrequest;
        }

        public static ApigeeTokenModel GetApigeeAccessToken(IntPtr parentWindow)
        {
            ApigeeTokenModel accessToken;
            try
            {
                var factory = new ApigeeTokenRequestFactory(new OktaTokenAuthenticationHandler());
                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWindow, factory, true))
                {
                    accessToken = JsonRequestFactory.GetJsonResponse<ApigeeTokenModel>(response);
                }
            }
            catch (WebException we)
            {
                // A 404 reply is reported as bad credentials; any other web error gets the generic
                // user-info message.
                if ((we.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new LiApiBadCredentialsException(@"Okta Verifier Token invalid", null);
                }
                throw new LiApiException(Properties.Resources.LiApi_Unknown_User_Info_Error, we);
            }
            catch (OperationCanceledException)
            {
                // This catch must stay ahead of the general one so that cancellation is rethrown
                // unchanged rather than wrapped in LiApiException.
                throw;
            }
            catch (Exception e)
            {
                throw new LiApiException(Properties.Resources.LiApi_Unknown_User_Info_Error, e);
            }
            // A reply that deserializes to null is treated as a user-info failure.
            if (accessToken == null)
                throw new LiApiUserInfoException(Properties.Resources.LiApi_Unknown_User_Info_Error, null);
            return accessToken;
        }
    }
}
