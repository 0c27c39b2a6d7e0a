/*
 * Builds an unauthenticated-by-default GET request for one fixed address, since Method is never
 * set. Each CreateHttpWebRequest call returns a new request with the shared proxy, any positive
 * timeouts and the handler's credentials.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace TeltaTro.MelsaNex.micm
{
    /// <summary>
    /// Builds a plain GET request for a Uri, authenticated by the given handler.
    /// </summary>
    public class GenericRequestFactory : IHttpRequestFactory
    {
        private readonly Uri _uri;

        public GenericRequestFactory(Uri uri, IAuthenticationHandler authenticationHandler)
        {
            _uri = uri ?? throw new ArgumentNullException(nameof(uri));
            AuthenticationHandler = authenticationHandler;
        }

        /// <summary>Request timeout in milliseconds; 0 keeps the default.</summary>
        public int RequestTimeout { get; set; }

        /// <summary>Read timeout in milliseconds; 0 keeps the default.</summary>
        public int ReadTimeout { get; set; }

        public virtual Stream PostStream
        {
            // Null tells callers there is no body to send. Subclasses may override this to supply
            // one.
            get { return null; }
        }

        public virtual Encoding StreamEncoding
        {
            get { return Encoding.UTF8; }
        }

        public IAuthenticationHandler AuthenticationHandler { get; }

        public virtual HttpWebRequest CreateHttpWebRequest()
        {
            HttpWebRequest request = WebRequest.CreateHttp(_uri);
            request.Proxy = CredentialManager.DefaultCredentialManager.Proxy;
            // Only positive values are applied, so 0 or a negative value keeps the framework's
            // default timeout.
            if (RequestTimeout > 0)
            {
                request.Timeout = RequestTimeout;
            }
            if (ReadTimeout > 0)
            {
                request.ReadWriteTimeout = ReadTimeout;
            }
            // Credentials are attached last. With no handler, the request goes out without
            // authentication.
            AuthenticationHandler?.SetAuthentication(request);
            return request;
        }
    }
}
