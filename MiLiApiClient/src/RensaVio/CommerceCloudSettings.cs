using System.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace TeltaTro.MelsaNex.RensaVio
{
    /// <summary>
    /// Settings for Hosting the Preview of various CommerceCloud Implementations
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here.")]
    public class CommerceCloudSettings : ConfigurationSection
    {
        /// <summary>
        /// Used for Api Requests for Data Downloads, etc. Configurable Property with Default value.
        /// </summary>
        [ConfigurationProperty("BASE_URL",
            DefaultValue = "https://api.vendor.example/")]
        public string ApiBaseUrl
        {
            get
            {
                // The value comes from the BASE_URL attribute of the config section, or the
                // declared default when it is not set.
                return (string)this["BASE_URL"];
            }
        }

        /// <summary>
        /// Okta Url Used when logging in a user. Configurable Property with Default value.
        /// </summary>
        [ConfigurationProperty("OKTA_URL",
            DefaultValue = "https://sso.vendor.example")]
        public string OktaUrl
        {
            get
            {
                // Read from OKTA_URL; falls back to the default when the attribute is not set.
                return (string)this["OKTA_URL"];
            }
        }

        /// <summary>
        /// Login Helper Url. Configurable Property with Default value.
        /// </summary>
        [ConfigurationProperty("LOGIN_URL",
            DefaultValue = "https://login-helper.saas.vendor.example")]
        public string LoginUrl
        {
            get
            {
                // Read from LOGIN_URL; falls back to the default when the attribute is not set.
                return (string)this["LOGIN_URL"];
            }
        }

        /// <summary>
        /// Okta Secret Used when logging in a user. Configurable Property with Default value.
        /// </summary>
        [ConfigurationProperty("SECRET",
            DefaultValue = "YOUR_CLIENT_SECRET")]
        public string Secret
        {
            get
            {
                // The default is a placeholder text, so a deployment must set SECRET in
                // configuration for sign-in to work.
                return (string)this["SECRET"];
            }
        }

        /// <summary>
        /// Okta Client Id Used when logging in a user. Configurable Property with Default value.
        /// </summary>
        [ConfigurationProperty("CLIENT_ID",
            DefaultValue = "YOUR_CLIENT_ID")]
        public string ClientId
        {
            get
            {
                // The default is a placeholder text; CLIENT_ID must be set in configuration.
                return (string)this["CLIENT_ID"];
            }
        }

        /// <summary>
        /// Okta Authorization Server Id Used when logging in a user. Configurable Property with Default value.
        /// </summary>
        [ConfigurationProperty("AUTHORIZATION_SERVER_ID",
            DefaultValue = "YOUR_AUTHORIZATION_SERVER_ID")]
        public string AuthorizationServerId
        {
            get
            {
                // The default is a placeholder text; AUTHORIZATION_SERVER_ID must be set in
                // configuration.
                return (string)this["AUTHORIZATION_SERVER_ID"];
            }
        }

        /// <summary>
        /// Url for user Sign up Used when trialing/signing up. Configurable Property with Default value.
        /// </summary>
        [ConfigurationProperty("SIGNUP_URL",
             DefaultValue = "https://signup.saas.vendor.example/signup/mipro")]
        public string SignUpUrl
        {
            get
            {
                // Read from SIGNUP_URL; falls back to the default when the attribute is not set.
                return (string)this["SIGNUP_URL"];
            }
        }

        /// <summary>
        /// Url for Managing user's account. Configurable Property with Default value.
        /// </summary>
        [ConfigurationProperty("MANAGE_ACCOUNT_URL",
            DefaultValue = "http://myaccount.vendor.example")]
        public string ManageAccontURL
        {
            get
            {
                // Read from MANAGE_ACCOUNT_URL; the property name spelling is part of the public
                // surface, so keep it as is.
                return (string)this["MANAGE_ACCOUNT_URL"];
            }
        }
    }
}
