using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace TeltaTro.MelsaNex.micm
{
    /// <summary>
    /// Builds a POST request whose body is an object written as JSON, and reads JSON answers.
    /// </summary>
    public class JsonRequestFactory : IHttpRequestFactory
    {
        private readonly Uri _uri;
        private readonly object _jsonObject;
        private readonly int _requestTimeout;
        private readonly int _readTimeout;

        /// <param name="uri">Address the object is posted to.</param>
        /// <param name="jsonObject">Object written as JSON into the request body.</param>
        /// <param name="authenticationHandler">Handler that authenticates the request, or null.</param>
        public JsonRequestFactory(Uri uri, object jsonObject, IAuthenticationHandler authenticationHandler)
            : this(uri, jsonObject, 0, 0, authenticationHandler)
        {
        }

        /// <param name="uri">Address the object is posted to.</param>
        /// <param name="jsonObject">Object written as JSON into the request body.</param>
        /// <param name="requestTimeout">Request timeout in milliseconds; 0 keeps the default.</param>
        /// <param name="readTimeout">Read timeout in milliseconds; 0 keeps the default.</param>
        /// <param name="authenticationHandler">Handler that authenticates the request, or null.</param>
        public JsonRequestFactory(Uri uri, object jsonObject, int requestTimeout, int readTimeout, IAuthenticationHandler authenticationHandler)
        {
            _uri = uri ?? throw new ArgumentNullException(nameof(uri));
            _jsonObject = jsonObject;
            _requestTimeout = requestTimeout;
            _readTimeout = readTimeout;
            AuthenticationHandler = authenticationHandler;
        }

        public Stream PostStream
        {
            get { return new MemoryStream(StreamEncoding.GetBytes(JsonConvert.SerializeObject(_jsonObject))); }
        }

        public Encoding StreamEncoding
        {
            get { return new UTF8Encoding(false); }
        }

        public IAuthenticationHandler AuthenticationHandler { get; }

        public HttpWebRequest CreateHttpWebRequest()
        {
            HttpWebRequest request = WebRequest.CreateHttp(_uri);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Accept = "application/json";
            request.Proxy = CredentialManager.DefaultCredentialManager.Proxy;
            if (_requestTimeout > 0)
            {
                request.Timeout = _requestTimeout;
            }
            if (_readTimeout > 0)
            {
                request.ReadWriteTimeout = _readTimeout;
            }
            AuthenticationHandler?.SetAuthentication(request);
            return request;
        }

        /// <summary>
        /// Reads the body of the response as JSON.
        /// </summary>
        /// <returns>The object read, or the default of <typeparamref name="T"/> for an empty body.</returns>
        public static T GetJsonResponse<T>(WebResponse response, JsonSerializerSettings settings = null)
        {
            if (response == null)
            {
                throw new ArgumentNullException(nameof(response));
            }
            using (Stream stream = response.GetResponseStream())
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                string json = reader.ReadToEnd();
                if (string.IsNullOrWhiteSpace(json))
                {
                    return default(T);
                }
                return JsonConvert.DeserializeObject<T>(json, settings);
            }
        }
    }
}
