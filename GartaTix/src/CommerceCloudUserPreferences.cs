using TeltaTro.Application;
using TeltaTro.Constants;
using TeltaTro.Licensing;
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.MelsaNex.RensaVio;

namespace GartaTix
{
    /// <summary>
    /// The shell's stored sign-in state for the cloud account (CommerceCloudUserInfo.UserPreferences):
    /// the email, the LI API credential and the OAuth tokens are kept in the shell's preference file;
    /// the licence details are read from what the core reports.
    /// </summary>
    internal class CommerceCloudUserPreferences : ICommerceCloudUserPreferences
    {
        private static SignInPrefs Prefs => ProPrefs.SignIn;

        public string Email
        {
            get { return Prefs.Email; }
            set { Prefs.Email = value; }
        }

        public LiApiNetworkCredential Credential
        {
            get { return string.IsNullOrEmpty(Prefs.ApiKey) ? null : new LiApiNetworkCredential(Prefs.ApiKey, Prefs.ApiSecret); }
            set
            {
                Prefs.ApiKey = value?.ApiKey;
                Prefs.ApiSecret = value?.Secret;
            }
        }

        public Oauth2NetworkCredential OktaTokens
        {
            get { return string.IsNullOrEmpty(Prefs.OktaToken) ? null : new Oauth2NetworkCredential(Prefs.OktaToken, Prefs.OktaRefreshToken); }
            set
            {
                Prefs.OktaToken = value?.Token;
                Prefs.OktaRefreshToken = value?.RefreshToken;
            }
        }

        public bool IsPremiumAccount
        {
            get
            {
                var license = TeltaTroCore.GetLicenseInformation();
                return license != null && license.LicenseType != LicenseType.None;
            }
        }

        public bool IsSubscriptionLicensedAccount => IsPremiumAccount && TeltaTroConstants.IsSubscription;

        public string LicenseSerialNumber => TeltaTroCore.GetLicenseInformation()?.SerialNumber;

        public string LicenseAccessCode => TeltaTroCore.GetLicenseInformation()?.AccessCode;

        /// <summary>The core reports no licence error text, so there is none to give.</summary>
        public string LicenseErrorMessage => null;
    }
}
