/*
 * Supplies the client-credentials POST used to fetch a LiApi token. CreateHttpWebRequest builds
 * the request and lets the LiApiAuthenticationHandler attach Basic authentication and a
 * transaction ID, while PostStream supplies the form body.
 */
using TeltaTro.MelsaNex.micm;
using System.IO;
using System.Net;
using System.Text;

namespace TeltaTro.MelsaNex.RensaVio.LiApi
{
    class LiApiAuthTokenRequestFactory : IHttpRequestFactory
    {
        private readonly LiApiAuthenticationHandler _authenticationHandler;

        public Stream PostStream
        {
            get
            {
                // Each read returns a new stream holding the grant body, encoded with the
                // CODE_PAGE encoding.
                var requestBody = AuthTypeConstants.GRANT_TYPE_CLIENT_CREDENTIALS;
                var bytes = StreamEncoding.GetBytes(requestBody);
                return new MemoryStream(bytes);
            }
        }

        public Encoding StreamEncoding
        {
            get { return Encoding.GetEncoding(AuthTypeConstants.CODE_PAGE); }
        }

        public IAuthenticationHandler AuthenticationHandler
        {
            get => _authenticationHandler;
        }

        public LiApiAuthTokenRequestFactory(LiApiAuthenticationHandler authenticationHandler)
        {
            _authenticationHandler = authenticationHandler;
        }

        /// <summary>
        /// Return an HttpWebRequest with Authentication and Transaction Id added.
        /// </summary>
        /// <returns></returns>
		public HttpWebRequest CreateHttpWebRequest()
        {
            // Create the http request.
            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(CommerceCloudApiUris.LiOauthAccessTokenURL);
            webrequest.ContentType = AuthTypeConstants.CONTENT_TYPE_X_WWW_FORM_URL_ENCODED;

            // ContentLength is computed from the same constant and encoding as PostStream. If
            // either side changes alone, the declared length will no longer match the bytes sent.
            var requestBody = AuthTypeConstants.GRANT_TYPE_CLIENT_CREDENTIALS;
            var bytes = Encoding.GetEncoding(AuthTypeConstants.CODE_PAGE).GetBytes(requestBody);
            webrequest.ContentLength = bytes.Length;

            //Add Credentials & Transaction Id to the web request
            AuthenticationHandler.SetAuthentication(webrequest);
			return webrequest;
        }
    }
}
