/*
 * Supplies Basic authentication for OGC token requests from a token URL, user name and password
 * fixed at construction. Its static helpers cache credentials per token URI under the OgcToken
 * type. The instance cache hooks do nothing, so caching goes only through the static methods.
 */
using TeltaTro.MelsaNex.micm;
using System;
using System.Net;

namespace TeltaTro.MelsaNex.RensaVio.Ogc
{
	public class OgcApiAuthenticationHandler : IAuthenticationHandler
	{
		private static string _authType = "OgcToken";
		public string TokenUrl() { return _tokenUrl; }
		public string AuthType { get { return _authType; } }

		private readonly string _tokenUrl = "";
		private readonly string _userName = "";
		private readonly string _password = "";

		public OgcApiAuthenticationHandler(string tokenUrl, string username, string password)
		{
			_tokenUrl = tokenUrl;
			_userName = username;
			_password = password;
		}
		public AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref NetworkCredential credentials)
		{
			try
			{
				// Reports Sucess and leaves credentials unchanged; the user name and password are
				// already held by the instance.
				return AuthenticationReturnCode.Sucess;

			}
			catch (OperationCanceledException)
			{
				return AuthenticationReturnCode.UserCanceled;
			}

		}

		public void SetAuthentication(HttpWebRequest request)
		{
			OgcApiNetworkCredential cachedCredentials = new OgcApiNetworkCredential(_userName, _password);
			if (cachedCredentials != null)
			{
				// The header is Basic followed by the Base64 of the UTF-8 text user:password. For
				// user a and password b, that is the Base64 of a:b, which is YTpi.
				request.Headers.Add(HttpRequestHeader.Authorization, "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(cachedCredentials.ApiKey + ":" + cachedCredentials.Secret)));
				request.Headers.Add("X-PB-TransactionID", Guid.NewGuid().ToString());
			}
		}

		public static NetworkCredential GetCachedCredentials(string tokenUrl)
		{
			// new Uri throws on a null or relative tokenUrl; entries of any other credential type
			// come back as null.
			return OgcCredentialUtilities.GetCachedCredentials(new Uri(tokenUrl), _authType) as OgcApiNetworkCredential;
		}
		public static void SetCachedCredentials(NetworkCredential credentials, string tokenUrl)
		{
			ClearCachedCredentials(tokenUrl);
			OgcCredentialUtilities.SetCachedCredentials(credentials, new Uri(tokenUrl), _authType);
		}
		public static void ClearCachedCredentials(string tokenUrl)
		{
			OgcCredentialUtilities.ClearCachedCredentials(new Uri(tokenUrl), _authType);
		}
		public NetworkCredential GetCachedCredentialsForHandler() { return null; }
		public void SetCachedCredentialsForHandler(NetworkCredential credentials) { }
		public void ClearCachedCredentialsForHandler() { }
	}
}
