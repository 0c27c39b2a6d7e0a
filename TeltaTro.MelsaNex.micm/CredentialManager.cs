using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace TeltaTro.MelsaNex.micm
{
    /// <summary>
    /// Caches credentials by (Uri, authentication type) and sends web requests, asking the
    /// request's authentication handler for new credentials when the server answers 401.
    /// </summary>
    public class CredentialManager
    {
        private static readonly CredentialManager _default = new CredentialManager();

        // Roots (scheme://authority) that answered a probe without asking for credentials.
        private readonly HashSet<string> _openRoots = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The credential manager shared by the application.
        /// </summary>
        public static CredentialManager DefaultCredentialManager
        {
            get { return _default; }
        }

        /// <summary>
        /// Cached credentials, keyed by Uri prefix and authentication type.
        /// </summary>
        public CredentialCache Credentials { get; } = new CredentialCache();

        /// <summary>
        /// Proxy used for the requests this manager sends.
        /// </summary>
        public IWebProxy Proxy { get; set; } = WebRequest.DefaultWebProxy;

        /// <summary>
        /// Sends the request built by the factory; re-authenticates and retries after a 401.
        /// </summary>
        public HttpWebResponse MakeRequest(IntPtr parentWindow, IHttpRequestFactory factory)
        {
            return MakeRequest(parentWindow, factory, true);
        }

        /// <summary>
        /// Sends the request built by the factory.
        /// </summary>
        /// <param name="parentWindow">Owner of any credential prompt.</param>
        /// <param name="factory">Builds the request; its handler authenticates it.</param>
        /// <param name="authenticate">When true, a 401 answer makes the handler get new credentials, which
        /// are cached before the request is sent once more.</param>
        /// <exception cref="OperationCanceledException">The user cancelled the credential prompt.</exception>
        /// <exception cref="WebException">The server refused the request.</exception>
        public HttpWebResponse MakeRequest(IntPtr parentWindow, IHttpRequestFactory factory, bool authenticate)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            bool retried = false;
            while (true)
            {
                HttpWebRequest request = factory.CreateHttpWebRequest();
                WriteBody(request, factory.PostStream);
                try
                {
                    return (HttpWebResponse)request.GetResponse();
                }
                catch (WebException we) when (authenticate && !retried && factory.AuthenticationHandler != null
                                              && (we.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
                {
                    we.Response.Close();
                    retried = true;

                    IAuthenticationHandler handler = factory.AuthenticationHandler;
                    NetworkCredential credentials = null;
                    AuthenticationReturnCode code = handler.GetCredentials(parentWindow, ref credentials);
                    if (code == AuthenticationReturnCode.Cancelled)
                    {
                        throw new OperationCanceledException();
                    }
                    if (code != AuthenticationReturnCode.Success)
                    {
                        throw;
                    }
                    handler.SetCachedCredentialsForHandler(credentials);
                }
            }
        }

        /// <summary>
        /// Sends a GET request to the Uri.
        /// </summary>
        /// <param name="parentWindow">Owner of any credential prompt.</param>
        /// <param name="uri">Address to get.</param>
        /// <param name="requestTimeout">Request timeout in seconds.</param>
        /// <param name="readTimeout">Read timeout in seconds.</param>
        /// <param name="authenticate">When true, basic credentials are asked for after a 401.</param>
        public HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, bool authenticate)
        {
            var factory = new GenericRequestFactory(uri, authenticate ? new BasicAuthenticationHandler(uri) : null)
            {
                RequestTimeout = requestTimeout * 1000,
                ReadTimeout = readTimeout * 1000
            };
            return MakeRequest(parentWindow, factory, authenticate);
        }

        /// <summary>
        /// Makes sure that credentials are cached for the server of <paramref name="uri"/> when it asks for them.
        /// The server is probed once; on a 401 the handler (basic authentication by default) gets credentials,
        /// which are cached under scheme://authority.
        /// </summary>
        /// <param name="parentWindow">Owner of any credential prompt.</param>
        /// <param name="uri">Address on the server.</param>
        /// <param name="requestTimeout">Request timeout in seconds.</param>
        /// <param name="readTimeout">Read timeout in seconds.</param>
        /// <param name="prompt">When false, the handler is not asked for credentials.</param>
        /// <param name="handler">Handler to use, or null for basic authentication.</param>
        public AuthenticationReturnCode Authenticate(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, bool prompt, IAuthenticationHandler handler)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }
            handler = handler ?? new BasicAuthenticationHandler(uri);
            string root = uri.Scheme + "://" + uri.Authority;

            if (handler.GetCachedCredentialsForHandler() != null)
            {
                return AuthenticationReturnCode.Success;
            }
            lock (_openRoots)
            {
                if (_openRoots.Contains(root))
                {
                    return AuthenticationReturnCode.Success;
                }
            }

            var probe = new GenericRequestFactory(uri, null)
            {
                RequestTimeout = requestTimeout * 1000,
                ReadTimeout = readTimeout * 1000
            };
            try
            {
                using (MakeRequest(parentWindow, probe, false))
                {
                }
                lock (_openRoots)
                {
                    _openRoots.Add(root);
                }
                return AuthenticationReturnCode.Success;
            }
            catch (WebException we) when ((we.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
            {
                we.Response.Close();
            }

            if (!prompt)
            {
                return AuthenticationReturnCode.NoCredentialAvailable;
            }
            NetworkCredential credentials = null;
            AuthenticationReturnCode code = handler.GetCredentials(parentWindow, ref credentials);
            if (code == AuthenticationReturnCode.Success)
            {
                handler.SetCachedCredentialsForHandler(credentials);
            }
            return code;
        }

        private static void WriteBody(HttpWebRequest request, Stream body)
        {
            if (body == null)
            {
                return;
            }
            using (body)
            {
                if (string.Equals(request.Method, "GET", StringComparison.OrdinalIgnoreCase))
                {
                    request.Method = "POST";
                }
                using (Stream requestStream = request.GetRequestStream())
                {
                    body.CopyTo(requestStream);
                }
            }
        }
    }
}
