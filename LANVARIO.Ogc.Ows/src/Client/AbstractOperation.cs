/*
 * Builds HTTP requests for OGC web service operations, leaving derived classes to create requests,
 * parse responses and write the XML body of POST requests. HandleRequest picks a GET or POST
 * builder from the request's protocol method, then applies the optional timeout. GET requests
 * carry SERVICE, REQUEST and VERSION as key-value pairs in the query string. POST requests stream
 * an XML document through the shared Writer, wrapped in a SOAP envelope for PostSoap. Both paths
 * then attach credentials and proxy settings from the default credential manager.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using TeltaTro.MelsaNex.micm;

namespace LANVARIO.Ogc.Ows.Client
{
	public abstract class AbstractOperation : IDisposable
	{
        protected const string GET_SERVICE_KEY = "SERVICE";
		protected const string GET_REQUEST_KEY = "REQUEST";
		protected const string GET_VERSION_KEY = "VERSION";

        /// <summary>
        /// Read by HandleAuthentication, which passes it to the credential manager divided by 1000,
        /// so the default 1000 gives 1.
        /// </summary>
        private int _authenticationRequestTimeoutMSec = 1000;
        //requests are in milliseconds
        private int? _requestTimeoutMSec = null;
		
		/// <summary>
		/// Set by HandlePostRequest around the call to FillPostRequest and reset to null
		/// afterwards; Dispose closes it if it is still set.
		/// </summary>
		private XmlTextWriter _writer;
		/// <summary>
		/// Supplies the namespace for the "env" prefix used by the SOAP envelope; when null,
		/// PostSoap bodies are written without an envelope.
		/// </summary>
		private XmlNamespaceManager _namespaces;

        public abstract WebRequest CreateRequest(IRequest request);
        
		public abstract IResponse CreateResponse(WebRequest request);

        /// <summary>
        /// Writes the body of a POST request through Writer, between the document start and end
        /// written by HandlePostRequest and inside the SOAP Body when one is open.
        /// </summary>
        protected abstract void FillPostRequest(IRequest request, bool writeStartElement);

        public int AuthenticationTimeout
        {
            get { return _authenticationRequestTimeoutMSec; }
            set { _authenticationRequestTimeoutMSec = value; }
        }

        public int? RequestTimeout{
            get { return _requestTimeoutMSec; }
            set { _requestTimeoutMSec = value; }
        }

		protected XmlTextWriter Writer {
			get { return _writer; }
			set { _writer = value; }
		}

		public XmlNamespaceManager Namespaces {
			get { return _namespaces; }
			set { _namespaces = value; }
		}

		/// <summary>
		/// Always holds SERVICE and REQUEST, and adds VERSION only when it is non-empty; because
		/// the method is virtual, a derived operation can return further pairs for the query
		/// string.
		/// </summary>
		protected virtual NameValueCollection RequestKeyValuePairs(IRequest request) 
		{
			NameValueCollection nvc = new NameValueCollection(2);
			nvc.Add(GET_SERVICE_KEY, request.Service);
			nvc.Add(GET_REQUEST_KEY, request.Request);
			if (request.Version != null && request.Version.Length > 0)
			{
				nvc.Add(GET_VERSION_KEY, request.Version);
			}

			return nvc;
		}

		/// <summary>
		/// Takes only the first value of each key, and the url itself is not part of the result.
		/// Example: a url without "?" and the pairs SERVICE=WMS and REQUEST=GetMap give
		/// "?SERVICE=WMS&amp;REQUEST=GetMap".
		/// </summary>
		protected virtual string KVPEncode(string url, NameValueCollection nameValueCollection) 
		{
			//?SERVICE=dd&REQUEST=dfsdf&VERSION=dsdf
			StringBuilder sb = new StringBuilder(url.Contains("?") ? "" : "?");

			for(int i=0; i<nameValueCollection.Count; i++)
			{
				string key = nameValueCollection.GetKey(i);
				string val = nameValueCollection.GetValues(i)[0];
				sb.AppendFormat("{0}{1}={2}", (i>0)?"&":"", key, val);
			}

			return sb.ToString();
		}

        protected HttpWebRequest HandleRequest(IRequest request)
        {
            if (request == null) 
            {
                throw new ArgumentNullException("request");
            }

            HttpWebRequest webRequest = null;
            switch (request.RequestMethod)
            {
                case ProtocolMethod.Get:
                    webRequest = HandleGetRequest(request);
                    break;
                case ProtocolMethod.Post:
                case ProtocolMethod.PostSoap:
                    webRequest = HandlePostRequest(request);
                    break;
                default:
                    break;
            };

            // A null RequestTimeout leaves the timeout that HttpWebRequest sets by default.
            if (RequestTimeout != null) webRequest.Timeout = (int)RequestTimeout;
            
            return webRequest;
        }

        private void HandleAuthentication(IRequest request, HttpWebRequest webRequest)
        {
            try
            {
                int minutes = _authenticationRequestTimeoutMSec / 1000;
                Uri url = new Uri(request.Url);
                CredentialManager.DefaultCredentialManager.Authenticate(IntPtr.Zero, url, minutes, minutes, true, null);

                if (CredentialManager.DefaultCredentialManager.Credentials.GetCredential(new Uri(url.Scheme + "://" + url.Authority), "Basic") != null)
                {
                    webRequest.Credentials = CredentialManager.DefaultCredentialManager.Credentials;
                    webRequest.PreAuthenticate = true;
                }

                webRequest.Proxy = CredentialManager.DefaultCredentialManager.Proxy;
                if (webRequest.Proxy != null && !webRequest.Proxy.IsBypassed(url))
                {
                    //this is a workaround for some issues we're having with servers that keep connections alive
                    webRequest.KeepAlive = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private HttpWebRequest HandleGetRequest(IRequest request)
		{
			int index = request.Url.IndexOf("?");
			// A query already in the address is kept; the keys follow it after "&".
			string url = 
				((index > 0 && index < request.Url.Length - 1 ? request.Url + "&" : request.Url) + KVPEncode(request.Url, RequestKeyValuePairs(request)));

			HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(url);

			HandleAuthentication(request, webRequest);
			
			return webRequest;
		}

		private HttpWebRequest HandlePostRequest(IRequest request) 
		{			
			HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(request.Url);
			
			webRequest.Method = "Post";
            webRequest.ContentType = request.RequestMethod == ProtocolMethod.PostSoap ? "text/xml" : "text/xml";

            //avoids HTTP 417 errors from servers that reject the Expect: 100-continue header
            webRequest.ServicePoint.Expect100Continue = false;

            HandleAuthentication(request, webRequest);

            // get const stream from request
			Stream stream = null;
			bool copyMode = DebugMode;
            DebugMode = false;
			stream = webRequest.GetRequestStream();

			_writer = new XmlTextWriter(stream, null);
			_writer.Formatting = Formatting.Indented;
			_writer.WriteStartDocument(true);
            if (request.RequestMethod == ProtocolMethod.PostSoap) 
                SoapEncodeBegin();			// wrap in soap envelope if specifed
			
            FillPostRequest(request, true);
            
            if (request.RequestMethod == ProtocolMethod.PostSoap) 
                SoapEncodeEnd();
      
            _writer.WriteEndDocument();
			_writer.Flush();
			_writer.Close();
			// Cleared so that a later Dispose does not close the writer a second time.
			_writer = null;

			stream.Close();
	
			DebugMode = copyMode;

			return webRequest;
		}

		private void SoapEncodeBegin()
		{
			// Returns without writing when no writer is open or no namespaces are set, so no
			// envelope is produced.
			if (_writer == null || _namespaces == null) return;

			_writer.WriteStartElement("Envelope", _namespaces.LookupNamespace("env"));
			_writer.WriteStartElement("Body", _namespaces.LookupNamespace("env"));
		}
		
		private void SoapEncodeEnd()
			{
			if (_writer == null || _namespaces == null) return;

			// Closes Body, then Envelope, which SoapEncodeBegin opened under the same conditions.
			_writer.WriteEndElement();
			_writer.WriteEndElement();
			}

		public bool DebugMode { get; set; }

		#region IDisposable Members

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Closes the writer only if HandlePostRequest did not finish, for example when
		/// FillPostRequest threw while writing.
		/// </summary>
		protected virtual void Dispose(bool isDisposing) {
			if(isDisposing) 
			{
				if (_writer != null) _writer.Close();
			}
		}

		#endregion
	}
}
