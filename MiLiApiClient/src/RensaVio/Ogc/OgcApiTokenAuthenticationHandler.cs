/*
 * Gets OGC bearer tokens and attaches them to requests. GetAccessToken first reads the token
 * cached under the token URI and the OgcToken type. When that token is blank and the user name or
 * password is empty, it prompts with the Windows credential dialog for the token URL's host.
 * GetCredentials then posts a client-credentials request through OgcApiAuthTokenRequestFactory,
 * using Basic authentication from OgcApiAuthenticationHandler, and caches the returned
 * access_token under the token URI. Cancelling the dialog surfaces as OperationCanceledException.
 */
using TeltaTro.MelsaNex.micm;
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows;
using TeltaTro.MelsaNex.RensaVio.Ogc;

namespace TeltaTro.MelsaNex.RensaVio.Ogc
{
	public class OgcApiTokenAuthenticationHandler : IAuthenticationHandler
	{
		private static string _authType = "OgcToken";
		public string AuthType { get { return _authType; } }

		#region AdmAccessToken

		/// <summary>
		/// Field names match the JSON keys of the token reply; only access_token is read.
		/// </summary>
		[DataContract]
		public class AdmAccessToken
		{
			[DataMember]
			public string access_token = null;
			[DataMember]
			public string tokenType = null;
			[DataMember]
			public string issuedAt = null;
			[DataMember]
			public string expiresIn = null;
			[DataMember]
			public string clientID = null;
			[DataMember]
			public string org = null;
		}
		#endregion AdmAccessToken

		private string _tokenUrl;
		private string _userName;
		private string _password;

		#region Credential UI DLL Import Code

		/// <summary>
		/// Windows credential UI declarations; GetUserNameAndPassword uses the ANSI prompt and the
		/// confirm call.
		/// </summary>
		[DllImport("credui.dll", CharSet = CharSet.Ansi)]
		protected static extern CredUIReturnCodes CredUIConfirmCredentials(string targetName,
		   [MarshalAs(UnmanagedType.Bool)]bool confirm);

		[DllImport("credui.dll", EntryPoint = "CredUIPromptForWindowsCredentialsW", CharSet = CharSet.Unicode)]
		protected static extern CredUIReturnCodes CredUIPromptForWindowsCredentials(
		   ref CREDUI_INFO credUI,
		   uint dwAuthError,
		   ref uint pulAuthPackage,
		   IntPtr pvInAuthBuffer,
		   uint ulInAuthBufferSize,
		   out IntPtr ppvOutAuthBuffer,
		   [MarshalAs(UnmanagedType.U4)]out uint pulOutAuthBufferSize,
		   [MarshalAs(UnmanagedType.Bool)] ref Boolean pfSave,
		   CREDUIWIN_FLAGS dwFlags);

		[DllImport("credui.dll", CharSet = CharSet.Ansi)]
		protected static extern CredUIReturnCodes CredUIPromptForCredentials(
		   ref CREDUI_INFO credUI,
		   string pszTargetName,
		   IntPtr Reserved,
		   uint dwAuthError,
		   StringBuilder pszUserName,
		   uint ulUserNameMaxChars,
		   StringBuilder pszPassword,
		   uint ulPasswordMaxChars,
		   [MarshalAs(UnmanagedType.Bool)] ref bool pfSave,
		   CREDUI_FLAGS dwFlags);

		/// <summary>
		/// cbSize must be set to the marshalled size of the struct before it is passed to the
		/// prompt.
		/// </summary>
		protected struct CREDUI_INFO
		{
			public int cbSize;
			public IntPtr hwndParent;
			public string pszMessageText;
			public string pszCaptionText;
			public IntPtr hbmBanner;
		}

		[Flags]
		protected enum CREDUIWIN_FLAGS
		{
			GENERIC = 0x1,
			CHECKBOX = 0x2,
			AUTHPACKAGE_ONLY = 0x10,
			IN_CRED_ONLY = 0x20,
			ENUMERATE_ADMINS = 0x100,
			ENUMERATE_CURRENT_USER = 0x200,
			SECURE_PROMPT = 0x1000,
			PACK_32_WOW = 0x10000000
		}

		[Flags]
		protected enum CREDUI_FLAGS
		{
			INCORRECT_PASSWORD = 0x1,
			DO_NOT_PERSIST = 0x2,
			REQUEST_ADMINISTRATOR = 0x4,
			EXCLUDE_CERTIFICATES = 0x8,
			REQUIRE_CERTIFICATE = 0x10,
			SHOW_SAVE_CHECK_BOX = 0x40,
			ALWAYS_SHOW_UI = 0x80,
			REQUIRE_SMARTCARD = 0x100,
			PASSWORD_ONLY_OK = 0x200,
			VALIDATE_USERNAME = 0x400,
			COMPLETE_USERNAME = 0x800,
			PERSIST = 0x1000,
			SERVER_CREDENTIAL = 0x4000,
			EXPECT_CONFIRMATION = 0x20000,
			GENERIC_CREDENTIALS = 0x40000,
			USERNAME_TARGET_CREDENTIALS = 0x80000,
			KEEP_USERNAME = 0x100000,
		}

		/// <summary>
		/// Named Win32 result codes; only NO_ERROR and ERROR_CANCELLED change the flow below.
		/// </summary>
		protected enum CredUIReturnCodes
		{
			NO_ERROR = 0,
			ERROR_CANCELLED = 1223,
			ERROR_NO_SUCH_LOGON_SESSION = 1312,
			ERROR_NOT_FOUND = 1168,
			ERROR_INVALID_ACCOUNT_NAME = 1315,
			ERROR_INSUFFICIENT_BUFFER = 122,
			ERROR_INVALID_PARAMETER = 87,
			ERROR_INVALID_FLAGS = 1004,
		};
		#endregion Credential UI DLL Import Code

		/// <summary>
		/// Used both as the StringBuilder capacity and as the maximum character counts passed to
		/// the prompt, so the buffers and the limits agree.
		/// </summary>
		private const int _maxUserName = 100;
		private const int _maxPassword = 100;

		public OgcApiTokenAuthenticationHandler(string tokenUri, string username, string password)
		{
			_tokenUrl = tokenUri;
			_userName = username;
			_password = password;
		}

		public AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref System.Net.NetworkCredential credentials)
		{
			AuthenticationReturnCode result;
			try
			{
				// Builds a Basic-authenticated token request from this instance's URL, user name
				// and password. The token is cached under _tokenUrl as soon as it is read, even if
				// it is null.
				using (HttpWebResponse response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWindow, new OgcApiAuthTokenRequestFactory(new OgcApiAuthenticationHandler(_tokenUrl, _userName, _password)), false))
				{
					var token = JsonRequestFactory.GetJsonResponse<AdmAccessToken>(response)?.access_token;
					credentials = new OgcApiTokenNetworkCredential(token);
					SetCachedCredentials(credentials, _tokenUrl);					
				}
				result = AuthenticationReturnCode.Sucess;
			}
			catch (OperationCanceledException)
			{
				// Cancellation during the request is reported as UserCanceled rather than thrown.
				result = AuthenticationReturnCode.UserCanceled;
			}
			catch (Exception e) when (!(e is Exception))
			{
				throw new Exception(e.ToString());
			}

			return result;
		}

		public void SetAuthentication(HttpWebRequest request)
		{
			// The lookup uses the request's own URI. If that finds no
			// OgcApiTokenNetworkCredential, the request is sent without Authorization or
			// transaction ID headers.
			var cachedCredentials = OgcCredentialUtilities.GetCachedCredentials(request.RequestUri, _authType);
			if (cachedCredentials is OgcApiTokenNetworkCredential accessToken)
			{
				request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + accessToken.AccessToken);

				//Generate TransactionID
				request.Headers.Add("X-PB-TransactionID", Guid.NewGuid().ToString());
			}
		}

		/// <summary>
		/// Gets the access token.
		/// The access token is obtained from the token URL using the OGC API authentication, Token URL must be passed.
		/// First Checks to see any credentials are cached 
		/// </summary>
		/// <param name="tokenUrl">OGC Api Token url</param>
		/// <param name="userID">OGC Api UserName</param>
		/// <param name="password">OGC Api Password</param>
		/// <returns>Access Token String</returns>
		public static string GetAccessToken(string tokenUrl, string userID, string password)
		{
			// IntPtr.Zero passes no parent window handle.
			return GetAccessToken(IntPtr.Zero, tokenUrl, userID, password);
		}

		/// <summary>
		/// This will give User name and Password
		/// </summary>
		/// <param name="hostUri"> Host </param>
		/// <param name="username">OGC Api UserName</param>
		/// <param name="password">OGC Api Password</param>
		public static void GetUserNameAndPassword(Uri hostUri, ref string username, ref string password)
		{

			CREDUI_INFO credui = new CREDUI_INFO();
			credui.hwndParent = IntPtr.Zero;
			credui.cbSize = Marshal.SizeOf(credui);

			bool save = false;
			// Both outputs start empty, so any prompt result other than success or cancel returns
			// empty strings.
			username = "";
			password = "";
			StringBuilder un = new StringBuilder(username, _maxUserName);
			StringBuilder pw = new StringBuilder(password, _maxPassword);

			username = un.ToString();
			password = pw.ToString();

			// ALWAYS_SHOW_UI shows the dialog even if stored credentials exist, and
			// EXPECT_CONFIRMATION pairs with the CredUIConfirmCredentials call below.
			var flags = CREDUI_FLAGS.ALWAYS_SHOW_UI | CREDUI_FLAGS.EXPECT_CONFIRMATION | CREDUI_FLAGS.GENERIC_CREDENTIALS;

			// Only the host is used as the target name, so two token URLs on the same host share
			// one target.
			CredUIReturnCodes rc = CredUIPromptForCredentials(ref credui, hostUri.Host,
				IntPtr.Zero, 0, un, _maxUserName, pw,
				_maxPassword, ref save, flags);

			// Confirmation is sent with true whatever the prompt returned.
			CredUIConfirmCredentials(hostUri.Host, true);
			if (rc == CredUIReturnCodes.NO_ERROR)
			{
				username = un.ToString();
				password = pw.ToString();
			}
			else if (rc == CredUIReturnCodes.ERROR_CANCELLED)
			{
				// Cancel becomes OperationCanceledException, which propagates out of
				// GetAccessToken.
				throw new OperationCanceledException();
			}

		}

		/// <summary>
		/// Gets the access token.
		/// The access token is obtained from the token URL using the OGC API authentication, Token URL must be passed.
		/// First Checks to see any credentials are cached 
		/// </summary>
		/// <param name="tokenUrl">OGC Api Token url</param>
		/// <param name="parentWindowPointer"> the pointer to main window</param>
		/// <param name="userId">OGC Api UserName</param>
		/// <param name="password">OGC Api Password</param>
		/// <returns>Access Token String</returns>
		public static string GetAccessToken(IntPtr parentWindowPointer, string tokenUrl, string userId, string password)
		{
			try
			{

				// A null or whitespace-only cached token counts as missing.
				string accessToken = GetCachedCredentials(tokenUrl)?.AccessToken;

				if (string.IsNullOrWhiteSpace(accessToken))
				{
					if (!string.IsNullOrEmpty(tokenUrl))
					{
						// The dialog is shown only when a token URL is given and the user name or
						// the password is empty; otherwise the supplied values are used as they
						// are.
						if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(password))
						{
							Uri _tokenUri = new Uri(tokenUrl);
							GetUserNameAndPassword(_tokenUri, ref userId, ref password);
						}
					}


					NetworkCredential credential = new OgcApiTokenNetworkCredential("");
					var handler = new OgcApiTokenAuthenticationHandler(tokenUrl, userId, password);
					// Sucess caches the token again under tokenUrl. UserCanceled is thrown as a
					// plain OperationCanceledException, not wrapped as on the LiApi side. Any
					// other code returns the blank cached value.
					switch (handler.GetCredentials(parentWindowPointer, ref credential))
					{
						case AuthenticationReturnCode.Sucess:
							accessToken = (credential as OgcApiTokenNetworkCredential)?.AccessToken;
							SetCachedCredentials(credential, tokenUrl);
							break;
						case AuthenticationReturnCode.UserCanceled:
							throw new OperationCanceledException();
					}

				}
				return accessToken;
			}
			catch (Exception e)
			{
				throw e;
			}
		}




		public static OgcApiNetworkCredential GetOgcApiNetworkCredential(string tokenUrl, string userID, string password)
		{
			// Reads the Basic-credential cache of OgcApiAuthenticationHandler. If it is empty,
			// GetAccessToken is called only for its side effects and its token is discarded. The
			// cache is then read again, so the result can still be null.
			OgcApiNetworkCredential _cachedOgcApiCredentials = OgcApiAuthenticationHandler.GetCachedCredentials(tokenUrl) as OgcApiNetworkCredential;

			if (_cachedOgcApiCredentials == null)
			{
				GetAccessToken(tokenUrl, userID, password);
				_cachedOgcApiCredentials = OgcApiAuthenticationHandler.GetCachedCredentials(tokenUrl) as OgcApiNetworkCredential;
			}

			return _cachedOgcApiCredentials;
		}

		// Cached credentials.
		public static OgcApiTokenNetworkCredential GetCachedCredentials(string tokenUrl)
		{
			// The Uri constructor throws on a null or relative tokenUrl; entries of another
			// credential type come back as null.
			return OgcCredentialUtilities.GetCachedCredentials(new Uri(tokenUrl), _authType) as OgcApiTokenNetworkCredential;

		}

		public static void SetCachedCredentials(System.Net.NetworkCredential credentials, string tokenUrl)
		{
			OgcCredentialUtilities.SetCachedCredentials(credentials, new Uri(tokenUrl), _authType);
		}

		/// <summary>
		/// Unlike the getter and setter, this takes a Uri, so callers convert the token URL
		/// themselves.
		/// </summary>
		public static void ClearCachedCredentials(Uri tokenUrl)
		{
			OgcCredentialUtilities.ClearCachedCredentials(tokenUrl, _authType);
		}

		/// <summary>
		/// Instance hooks do nothing; the cache is used only through the static methods that take a
		/// token URL.
		/// </summary>
		public NetworkCredential GetCachedCredentialsForHandler() { return null; }
		public void SetCachedCredentialsForHandler(NetworkCredential credentials) { }
		public void ClearCachedCredentialsForHandler() { }
	}
}
