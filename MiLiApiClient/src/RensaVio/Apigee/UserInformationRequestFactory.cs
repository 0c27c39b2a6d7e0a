/*
 * Builds the authenticated request for the current user's information and turns the reply into a
 * UserInformationModel. GetUserInformation pairs this factory with an Apigee token handler and
 * passes it to the default CredentialManager, then deserializes the response with
 * JsonRequestFactory. A 404 becomes a bad-credentials exception, other failures are wrapped in
 * LiApiException, and a null model raises LiApiUserInfoException.
 */
#region Apigee Imports
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio.Okta;
using TeltaTro.MelsaNex.TokenModels;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
#endregion

namespace TeltaTro.MelsaNex.RensaVio.Apigee
{


/// <inheritdoc />
public class UserInformationRequestFactory : IHttpRequestFactory
{
	#region IHttpRequestFactory Members

	/// <inheritdoc />
	public Stream PostStream => null;

	/// <inheritdoc />
	public Encoding StreamEncoding => Encoding.UTF8;

	/// <summary>
	/// Our Authentication Handler
	/// </summary>
	public IAuthenticationHandler AuthenticationHandler
	{
		get;
	}

	/// <summary>
	/// The handler may be null, in which case requests carry no authentication.
	/// </summary>
	public UserInformationRequestFactory(IAuthenticationHandler handler)
	{
		AuthenticationHandler = handler;
	}

	/// <summary>
	/// Create the http web request
	/// </summary>
	/// <returns></returns>
	public HttpWebRequest CreateHttpWebRequest()
	{
		// The endpoint template is filled with the user id taken from the Okta handler.
		var request = (HttpWebRequest)WebRequest.Create(
			string.Format(CommerceCloudApiUris.UserInfoEndpoint, OktaTokenAuthenticationHandler.GetUserId()));
		request.ContentType = "application/json";
		// A new GUID per request gives each call its own transaction id.
		request.Headers.Add("X-PB-TransactionID", Guid.NewGuid().ToString());
		request.Accept = "application/json";
		AuthenticationHandler?.SetAuthentication(request);
		return request;
	}
	#endregion

	public static UserInformationModel GetUserInformation(IntPtr parentWindow)
	{
		UserInformationModel model;
		try
		{
			var userInfoRequestFactory = new UserInformationRequestFactory(new ApigeeTokenAuthenticationHandler());
			using (var response =
					   CredentialManager.DefaultCredentialManager.MakeRequest(parentWindow, userInfoRequestFactory, true))
			{
				model = JsonRequestFactory.GetJsonResponse<UserInformationModel>(response, null);
			}
		}
		catch (WebException ex)
		{
			if ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
			{
				throw new LiApiBadCredentialsException("Okta Verifier Token invalid", null);
			}

			throw new LiApiException(TeltaTro.MelsaNex.RensaVio.Properties.Resources.LiApi_Unknown_User_Info_Error, ex);
		}
		catch (Exception ex) when (!(ex is OperationCanceledException || ex is LiApiException))
		{
			throw new LiApiException(TeltaTro.MelsaNex.RensaVio.Properties.Resources.LiApi_Unknown_User_Info_Error,
				ex);
		}

		// Reached when deserialization succeeded but yielded no model.
		if (model == null)
		{
			throw new LiApiUserInfoException(
				TeltaTro.MelsaNex.RensaVio.Properties.Resources.LiApi_Unknown_User_Info_Error, null);
		}

		return model;
	}
	
}
}
