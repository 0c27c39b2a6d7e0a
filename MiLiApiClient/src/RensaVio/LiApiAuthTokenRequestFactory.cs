/*
 * Builds the HTTP request for a client-credentials token call to CommerceCloudApiUris.TokenUri.
 * CreateHttpWebRequest sets a form-encoded content type and a ContentLength equal to the
 * ISO-8859-1 byte count of the same grant body that PostStream supplies. It then lets the injected
 * handler add authentication.
 */
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio.LiApi;
using System.IO;
using System.Net;
using System.Text;

namespace TeltaTro.MelsaNex.RensaVio
{
    /// <summary>
    /// Factory for LI Api token requests.
    /// </summary>
    public class LiApiAuthTokenRequestFactory : IHttpRequestFactory
    {
        private readonly LiApiAuthenticationHandler _authenticationHandler;

        #region IRequestFactory Members

        public Stream PostStream
        {
            get
            {
                // Each read returns a new stream positioned at the start, holding the same bytes
                // that CreateHttpWebRequest counts.
                return new MemoryStream(StreamEncoding.GetBytes("grant_type=client_credentials"));
            }
        }

        public Encoding StreamEncoding
        {
            get
            {
                return Encoding.GetEncoding("iso-8859-1");
            }
        }

        public IAuthenticationHandler AuthenticationHandler
        {
            get
            {
                return _authenticationHandler;
            }
        }

        /// <summary>
        /// The handler is stored as given and is called on each CreateHttpWebRequest.
        /// </summary>
        public LiApiAuthTokenRequestFactory(LiApiAuthenticationHandler authenticationHandler)
        {
            _authenticationHandler = authenticationHandler;
        }

        /// <summary>
        /// Unit tests Use This Constructor
        /// </summary>
        internal LiApiAuthTokenRequestFactory()
        { }

        /// <summary>
        /// Build a HttpWebRequest
        /// </summary>
        /// <returns>An HttpWebRequest to be used as a POST</returns>
        public HttpWebRequest CreateHttpWebRequest()
        {
            var request = WebRequest.CreateHttp(CommerceCloudApiUris.TokenUri);
            request.ContentType = "application/x-www-form-urlencoded";

            // Same text and same encoding as PostStream, so ContentLength matches that stream's
            // length: 29 one-byte characters give 29.
            var content = Encoding.GetEncoding("iso-8859-1").GetBytes("grant_type=client_credentials");
            request.ContentLength = content.Length;

            // The internal constructor leaves the handler null, and then no authentication is
            // added.
            if (AuthenticationHandler != null)
            {
                AuthenticationHandler.SetAuthentication(request);
            }

            return request;
        }

        #endregion IRequestFactory Members
    }
}
