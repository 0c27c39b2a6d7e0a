/*
 * Supplies the client-credentials POST sent to an OGC token URL, taking both the URL and the Basic
 * authentication from its OgcApiAuthenticationHandler.
 */
using TeltaTro.MelsaNex.micm;
using System.IO;
using System.Net;
using System.Text;

namespace TeltaTro.MelsaNex.RensaVio.Ogc
{
	public class OgcApiAuthTokenRequestFactory : IHttpRequestFactory
	{
		private readonly OgcApiAuthenticationHandler _authenticationHandler;

		public Stream PostStream
		{
			get
			{
				// A new stream is built on each read.
				var requestBody = "grant_type=client_credentials";
				var bytes = StreamEncoding.GetBytes(requestBody);
				return new MemoryStream(bytes);
			}
		}

		public Encoding StreamEncoding
		{
			get { return System.Text.Encoding.GetEncoding("iso-8859-1"); }
		}

		public IAuthenticationHandler AuthenticationHandler
		{
			get => _authenticationHandler;
		}

		public OgcApiAuthTokenRequestFactory(OgcApiAuthenticationHandler authenticationHandler)
		{
			_authenticationHandler = authenticationHandler;
		}

		internal OgcApiAuthTokenRequestFactory()
		{
		}

		public HttpWebRequest CreateHttpWebRequest()
		{
			
			// The target comes from the handler's token URL; WebRequest.CreateHttp throws if that
			// string is not a valid absolute URI.
			HttpWebRequest webrequest = WebRequest.CreateHttp(_authenticationHandler.TokenUrl());
			webrequest.ContentType = "application/x-www-form-urlencoded";

			// Must match PostStream: the same 29-character body in ISO-8859-1, at one byte per
			// character, gives a ContentLength of 29.
			var requestBody = "grant_type=client_credentials";
			var bytes = Encoding.GetEncoding("iso-8859-1").GetBytes(requestBody);
			webrequest.ContentLength = bytes.Length;						

			//Add Credentials 
			AuthenticationHandler?.SetAuthentication(webrequest);
			return webrequest;
		}
	}
}
