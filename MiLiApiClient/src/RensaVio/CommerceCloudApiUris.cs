/*
 * Derives the client's endpoint addresses from a lazily loaded CommerceCloudSettings object.
 * Gateway paths, token, login, logout and geocode addresses are appended to the gateway base, the
 * Okta host or the login host. Most values are static fields or get-only properties computed
 * during type initialization, and the per-id methods fill a {0} placeholder in a fixed template.
 * Static initializers run in textual order, so each field must be declared below the fields it
 * reads; properties and constants can sit anywhere.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;

namespace TeltaTro.MelsaNex.RensaVio
{
    /// <summary>
    /// Constains common MiPro API URLS.
    /// </summary>
    public static class CommerceCloudApiUris
    {
        // ReSharper disable InconsistentNaming
        private const string _productionLiApiServer = "https://api.vendor.example";
        /// <summary>
        /// Only these hosts (and a loopback address) are allowed; any other configured base URL falls back to production.
        /// </summary>
        private const string _qaLiApiServer = "https://api-qa.vendor.example";

        /// <summary>
        /// Must stay declared above BaseUri and the other initializers that read
        /// _liApiServerAddress. If it were lower it would still be null when they run, and
        /// FirstOrDefault would throw on the null source.
        /// </summary>
        private static readonly List<string> _validLiApiServers = new List<string> { _productionLiApiServer, _qaLiApiServer };

        /// <summary>
        /// The base URI to LiApi.
        /// </summary>
        public static Uri BaseUri { get; } = new Uri(_liApiServerAddress);

        public static Uri TokenUri { get; } = new Uri($"{_liApiServerAddress}/oauth/token");

        /// <summary>
        /// _adminAddress and the templates below read this field during initialization, so it has
        /// to come first.
        /// </summary>
        private static readonly string _v3ApiUrl = $"{_liApiServerAddress}/saase2e/v3";
        private static readonly string _adminAddress = _v3ApiUrl;
        private static readonly string _userInfoUrl = _adminAddress + "/users/{0}?type=email";
        private static readonly string _subscriptionStatsUrl = _adminAddress + "/apimPlatformServices/subscriptions/{0}/apimPlatform/live/stats";
        private static readonly string _subscriptionInfoUrl = _adminAddress + "/apimPlatformServices/subscriptions/{0}/apimPlatform";
        private static readonly string _subscriptionPlanUrl = _adminAddress + "/subscriptionServices/subscriptions/{0}";

        /// <summary>
        /// Null until the CloudSettings getter first runs; the instance created then is reused from
        /// that point on.
        /// </summary>
        private static CommerceCloudSettings _cloudSettings;
        
        /// <summary>
        /// Liapi Server URL.
        /// </summary>
        private static string _liApiServerAddress => _validLiApiServers.FirstOrDefault(i => i.Equals(CloudSettings.ApiBaseUrl?.TrimEnd('/'),StringComparison.InvariantCultureIgnoreCase)) ?? _localLiApiServer ?? CommerceCloudApiUris._productionLiApiServer;

        /// <summary>
        /// A BASE_URL on this machine (loopback) is taken too, so a local server can answer for the service.
        /// </summary>
        private static string _localLiApiServer => Uri.TryCreate(CloudSettings.ApiBaseUrl, UriKind.Absolute, out var local) && local.IsLoopback ? CloudSettings.ApiBaseUrl.TrimEnd('/') : null;
        
        /// <summary>
        /// Settings for the Commerce Cloud Id.
        /// </summary>
        public static CommerceCloudSettings CloudSettings
        {
            get
            {
                if (_cloudSettings == null)
                {
                    try
                    {
                        // GetSection yields null when the section is absent, and the as cast
                        // yields null when the section is some other type. Both cases fall back to
                        // default settings, as does a configuration read error.
                        _cloudSettings = ConfigurationManager.GetSection("commerceCloudSection") as CommerceCloudSettings ?? new CommerceCloudSettings();
                    }  
                    catch (ConfigurationErrorsException)
                    {
                        // Unable to read the miLiApiClient.dll.config, possibly in mimaker or another tool. Fall back to defaults...
                        _cloudSettings = new CommerceCloudSettings();
                    }
                }
                return _cloudSettings;
            }
        }
        

        public static Uri UserInfoUri(string userId)
        {
            return new Uri(string.Format(_userInfoUrl, userId));
        }


        public static Uri SubscriptionStatsUri(string subscriptionId)
        {
            return new Uri(string.Format(_subscriptionStatsUrl, subscriptionId));
        }

        public static Uri SubscriptionInfoUri(string subscriptionId)
        {
            return new Uri(string.Format(_subscriptionInfoUrl, subscriptionId));
        }

        public static Uri SubscriptionPlanUri(string subscriptionId)
        {
            return new Uri(string.Format(_subscriptionPlanUrl, subscriptionId));
        }

        /// <summary>
        /// Okta Server URL.
        /// </summary>
        private static string _oktaServerAddress => CloudSettings.OktaUrl?.TrimEnd('/');

        /// <summary>
        /// Login Server URL.
        /// </summary>
        private static string _loginAddress => CloudSettings.LoginUrl?.TrimEnd('/');

        /// <summary>
        /// Captured once at type initialization; it stays null when SignUpUrl is not configured,
        /// because of the ?. operator.
        /// </summary>
        public static string AccountSignUpUrl = CloudSettings.SignUpUrl?.TrimEnd('/');

        public static string ManageAccountUrl = CloudSettings.ManageAccontURL?.TrimEnd('/');

        public static string MiProClientId => CloudSettings.ClientId;
        public static string MiProSecret => CloudSettings.Secret;

        public static string LoginUrl = $"{_oktaServerAddress}/oauth2/{_miProAsId}/v1/authorize?" +
             $"client_id={MiProClientId}&" +
             $"redirect_uri={WebUtility.UrlEncode(RedirectUrl)}&" +
             $"response_type=code&" +
             $"response_mode=query&" +
             $"scope=openid%20profile%20email%20offline_access";

        private static string _miProAsId => CloudSettings.AuthorizationServerId;


        public static readonly string ApigeeUrl = $"{_liApiServerAddress}/tokenServices/oauth2/token";

        /// <summary>
        /// The doubled braces leave a literal {0} in the field, which NewTokenUri fills with the
        /// authorization server id on each access.
        /// </summary>
        private static readonly string _tokenUrl = $"{_oktaServerAddress}/oauth2/{{0}}/v1/token";
        public static Uri NewTokenUri => new Uri(string.Format(_tokenUrl, _miProAsId));

        public static readonly string UserInfoEndpoint = $"{_v3ApiUrl}/userServices/users/{{0}}/info";
        /// <summary>
        /// Built once at type initialization; LogoutUri wraps this same string in a new Uri on
        /// every access.
        /// </summary>
        private static readonly string _logoutUrl = $"{_loginAddress}/logout?redirect={WebUtility.UrlEncode(RedirectUrl)}";
        public static Uri LogoutUri => new Uri(_logoutUrl);

        /// <summary>
        /// The absolute callback url Okta returns to us whenever a login is requested. Apigee's API gateway has this callback url whitelisted.
        /// </summary>
        public const string RedirectUrl = @"http://127.0.0.1:34567/";

        private const string _basic = "basic";
        private const string _premium = "premium";
        private const string _geocode = "geocode";
        private const string _capabilities = "capabilities";

        /// <summary>
        /// New API Geocode endpoint.
        /// </summary>
        public static Uri GeocodeBasicUri { get; } = new Uri($"{_liApiServerAddress}{string.Format(_geocodeUri, _basic, _geocode)}");

        public static Uri GeocodePremiumUri { get; } = new Uri($"{_liApiServerAddress}{string.Format(_geocodeUri, _premium, _geocode)}");

        public static Uri GeocodeBasicCapabilitiesUri { get; } = new Uri($"{_liApiServerAddress}{string.Format(_geocodeUri, _basic, _capabilities)}");

        public static Uri GeocodePremiumCapabilitiesUri { get; } = new Uri($"{_liApiServerAddress}{string.Format(_geocodeUri, _premium, _capabilities)}");

        public static string GeoMapTileUrl { get; } = _liApiServerAddress + _geoMapUri;
        /// <summary>
        /// Constants are substituted at compile time, so the geocode properties above can use this
        /// before its declaration. {0} takes basic or premium and {1} takes geocode or
        /// capabilities, e.g. /geocode/v1/premium/geocode.
        /// </summary>
        private const string _geocodeUri = "/geocode/v1/{0}/{1}";
        /// <summary>
        /// The {LEVEL}, {ROW}, {COL}, {KEY} and {THEME} tokens are concatenated rather than
        /// formatted, so they stay literal in GeoMapTileUrl for a caller to replace.
        /// </summary>
        private const string _geoMapUri = "/maps/v1/tile/osm/{LEVEL}/{ROW}/{COL}.png?api_key={KEY}&theme={THEME}";

        private static readonly string _productPlanInfoUrl = _v3ApiUrl + "/productServices/plans/{0}";

        public static Uri ProductPlanInfoUri(string productId)
        {
            return new Uri(string.Format(_productPlanInfoUrl, productId));
        }

        
        // ReSharper restore InconsistentNaming
    }
}
