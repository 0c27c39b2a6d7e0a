/*
 * Describes stored account settings: an email, API and Okta credentials that can be replaced, and
 * read-only premium, subscription and license values.
 */
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio;

namespace TeltaTro.MelsaNex.RensaVio
{

public interface ICommerceCloudUserPreferences
{
	string Email
	{
		get;
		set;
	}

	LiApiNetworkCredential Credential
	{
		get;
		set;
	}

	Oauth2NetworkCredential OktaTokens
	{
		get;
		set;
	}

	bool IsPremiumAccount
	{
		get;
	}

	bool IsSubscriptionLicensedAccount
	{
		get;
	}

	string LicenseSerialNumber
	{
		get;
	}

	string LicenseAccessCode
	{
		get;
	}

	string LicenseErrorMessage
	{
		get;
	}
}
}
