/*
 * Exercises the cloud sign-in clients against a loopback HTTP server that records every request
 * and answers from a test lambda. LocalAccountServer logs each call as method, path, Authorization
 * header and body; the tests read these logs to see the order in which tokens were requested and
 * requests were resent. The sign-in addresses come from a configuration section, so
 * CloudSettingsDomain writes a temporary configuration that points every service address at the
 * local server. It runs each scenario in a fresh application domain, and the static credential
 * caches set inside that domain vanish when it is unloaded. Each scenario hands its outcome back
 * as one pipe-joined string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio;
using TeltaTro.MelsaNex.RensaVio.Ogc;
using TeltaTro.MelsaNex.RensaVio.Okta;
using Xunit;

namespace Tests
{
    /// <summary>
    /// HTTP server on 127.0.0.1 for the sign-in tests; answers with the handler, records each
    /// request as "METHOD path|Authorization|body", stops when disposed.
    /// </summary>
    internal sealed class LocalAccountServer : IDisposable
    {
        private readonly LocalHttpServer _server;
        /// <summary>
        /// The server's handler threads and the test share this list, so additions are locked. The
        /// tests read it only after their calls have returned.
        /// </summary>
        public readonly List<string> Requests = new List<string>();
        public readonly string Url;

        public LocalAccountServer(Func<string, string, string, Tuple<int, string>> answer)
        {
            // The handler logs the request before it computes the answer, so a refused call still
            // appears in Requests. The content type is always application/json, whatever the
            // status.
            _server = new LocalHttpServer((request, body) =>
            {
                string path = request.Url.AbsolutePath;
                string auth = request.Headers["Authorization"];
                // A missing Authorization header joins as an empty string, which is why
                // unauthenticated entries show two bars in a row, as in path||body.
                lock (Requests) Requests.Add(request.HttpMethod + " " + path + "|" + auth + "|" + body);
                var reply = answer(path, auth, body);
                return Tuple.Create(reply.Item1, "application/json", reply.Item2);
            });
            // The tests append paths such as token directly to Url, so Root is expected to end
            // with a slash.
            Url = _server.Root;
        }

        public void Dispose() => _server.Dispose();
    }

    /// <summary>
    /// Runs code in an application domain whose configuration points the sign-in service at a local server.
    /// </summary>
    public class CloudSettingsDomain : MarshalByRefObject
    {
        /// <summary>
        /// Writes a section in which BASE_URL, OKTA_URL and LOGIN_URL all equal serverUrl, with a
        /// fixed client id, secret and authorization server as1. The refresh test later expects
        /// these in the token path and Basic header.
        /// </summary>
        public static string Run(string serverUrl, Func<CloudSettingsDomain, string> call)
        {
            // The domain's base is the folder of this assembly, taken from CodeBase, so the other
            // domain can load both the tests and the client library named in the section type.
            string dir = Path.GetDirectoryName(new Uri(typeof(CloudSettingsDomain).Assembly.CodeBase).LocalPath);
            string config = Path.Combine(Path.GetTempPath(), "cloud-" + Path.GetRandomFileName() + ".config");
            File.WriteAllText(config,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
                "<section name=\"commerceCloudSection\" type=\"TeltaTro.MelsaNex.RensaVio.CommerceCloudSettings, MiLiApiClient\" />" +
                "</configSections><commerceCloudSection BASE_URL=\"" + serverUrl + "\" OKTA_URL=\"" + serverUrl + "\" LOGIN_URL=\"" + serverUrl +
                "\" CLIENT_ID=\"client\" SECRET=\"secret\" AUTHORIZATION_SERVER_ID=\"as1\" /></configuration>");
            var domain = AppDomain.CreateDomain("cloud", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = config });
            try
            {
                // The runner is created inside the new domain and used through a proxy, since the
                // class derives from MarshalByRefObject. The call delegate runs in the calling
                // domain, but each runner method it invokes runs in the new one.
                var runner = (CloudSettingsDomain)domain.CreateInstanceAndUnwrap(typeof(CloudSettingsDomain).Assembly.FullName, typeof(CloudSettingsDomain).FullName);
                return call(runner);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// In this minimal preferences object, email and the credentials are settable so the client
        /// can store what it obtains. Every licence property is fixed as absent, and the account is
        /// neither premium nor subscription-licensed.
        /// </summary>
        private class Preferences : ICommerceCloudUserPreferences
        {
            public string Email { get; set; }
            public LiApiNetworkCredential Credential { get; set; }
            public Oauth2NetworkCredential OktaTokens { get; set; }
            public bool IsPremiumAccount => false;
            public bool IsSubscriptionLicensedAccount => false;
            public string LicenseSerialNumber => null;
            public string LicenseAccessCode => null;
            public string LicenseErrorMessage => null;
        }

        public string RefreshWithRefusedToken()
        {
            // The static cache is seeded with an access token and the refresh token refresh-1. The
            // refused-refresh test then sees GetCredentials post exactly that refresh token to the
            // token endpoint.
            OktaTokenAuthenticationHandler.SetCachedCredentials(new Oauth2NetworkCredential("old", "refresh-1"));
            NetworkCredential credentials = null;
            // The return code and whether credentials stayed null travel back as one string, for
            // example InvalidCredentials|True.
            return new OktaTokenAuthenticationHandler().GetCredentials(IntPtr.Zero, ref credentials) + "|" + (credentials == null);
        }

        public string GetLiApiCredentials(string oktaJwt)
        {
            // Each scenario puts a fresh preferences object on the user-info singleton before any
            // handler runs, so earlier values cannot leak in.
            CommerceCloudUserInfo.Instance.UserPreferences = new Preferences();
            OktaTokenAuthenticationHandler.SetCachedCredentials(new Oauth2NetworkCredential(oktaJwt, "refresh-1"));
            NetworkCredential credentials = null;
            // The cached token only starts the chain here: the LiApi handler has to reach account
            // and subscription data through it. The test reads the code the handler returns when
            // the subscription has no key.
            return new TeltaTro.MelsaNex.RensaVio.LiApi.LiApiAuthenticationHandler().GetCredentials(IntPtr.Zero, ref credentials) + "|" + (credentials == null);
        }

        public string Geocode()
        {
            // Caching key k and secret s makes the geocode request go out first without a token.
            // After the 401, the handler exchanges this pair for a token, matching the Basic
            // header the server expects.
            TeltaTro.MelsaNex.RensaVio.LiApi.LiApiAuthenticationHandler.SetCachedCredentials(new LiApiNetworkCredential("k", "s"));
            // The response and reader are disposed together. The body read is the server's answer
            // after any retry the credential manager made.
            using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(IntPtr.Zero,
                       new LiApiGeocodeRequestFactory(new Dictionary<string, string> { { "mainAddress", "1 Main St" } })))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        public string SignInAndUpdateSubscription(string oktaJwt)
        {
            CommerceCloudUserInfo.Instance.UserPreferences = new Preferences();
            OktaTokenAuthenticationHandler.SetCachedCredentials(new Oauth2NetworkCredential(oktaJwt, "refresh-1"));
            // UpdateUserInfo runs first and fetches the user record for the id in the token.
            // UpdateSubscription then uses the active subscription from that record to fetch usage
            // stats, keys and the plan.
            CommerceCloudUserInfo.UpdateUserInfo(IntPtr.Zero);
            CommerceCloudUserInfo.UpdateSubscription(IntPtr.Zero, false);
            var plan = CommerceCloudUserInfo.Instance.LiApiPlan;
            // Plan fields use null-conditional access, so a missing plan still yields eight
            // fields, with empty text where the plan would be.
            return string.Join("|", CommerceCloudUserInfo.IsLoggedIn, CommerceCloudUserInfo.Instance.Email, plan?.Description,
                plan?.IsFreePlan, plan?.CreditQuota, plan?.CreditsUsed, plan?.CreditsRemaining, plan?.LiApiPlanType);
        }
    }

    public class CommerceCloudClientTests
    {
        private static Tuple<int, string> Reply(int status, string body) => Tuple.Create(status, body);

        [Fact]
        public void OgcTokenHandler_GetsTokenFromLocalServer_AndReauthenticatesAfter401()
        {
            // Counts the tokens handed out, so the first POST yields t1 and the second t2.
            int issued = 0;
            // The token endpoint expects the client credentials as a Basic header, the Base64 of
            // user:pw, and a client_credentials grant body. Anything else is refused with 401.
            string basic = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("user:pw"));
            using (var server = new LocalAccountServer((path, auth, body) =>
            {
                if (path == "/token")
                    return auth == basic && body == "grant_type=client_credentials"
                        ? Reply(200, "{\"access_token\":\"t" + Interlocked.Increment(ref issued) + "\"}")
                        : Reply(401, "");
                // The first token has expired by the time it is used.
                return auth == "Bearer t2" ? Reply(200, "data") : Reply(401, "");
            }))
            {
                // The token URL also serves as the base of the data URL, so the data request's
                // path is /token/layers and falls through to the Bearer check.
                string tokenUrl = server.Url + "token";
                // GetAccessToken issues t1 and caches it under this URL. The handler below sends
                // t1 first, the server refuses it, and that forces a second POST that yields t2.
                Assert.Equal("t1", OgcApiTokenAuthenticationHandler.GetAccessToken(tokenUrl, "user", "pw"));

                var factory = new GenericRequestFactory(new Uri(tokenUrl + "/layers"), new OgcApiTokenAuthenticationHandler(tokenUrl, "user", "pw"));
                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(IntPtr.Zero, factory))
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    Assert.Equal("data", reader.ReadToEnd());
                }
                // Each log line is cut to its key part: GET lines keep method, path and
                // Authorization, POST lines only method and path. The expected order is token,
                // refused call, new token, accepted call.
                Assert.Equal(new[] { "POST /token", "GET /token/layers|Bearer t1", "POST /token", "GET /token/layers|Bearer t2" },
                    server.Requests.ConvertAll(r => r.StartsWith("GET") ? r.Substring(0, r.LastIndexOf('|')) : r.Substring(0, r.IndexOf('|'))));
                // The cache now holds the replacement token, so later requests for this URL start
                // with t2.
                Assert.Equal("t2", OgcApiTokenAuthenticationHandler.GetCachedCredentials(tokenUrl).AccessToken);
            }
        }

        [Fact]
        public void OktaRefresh_RefusedByServer_GivesInvalidCredentials()
        {
            using (var server = new LocalAccountServer((path, auth, body) => Reply(401, "")))
            {
                // Every request gets 401, so the refresh fails and no credentials are produced.
                string result = CloudSettingsDomain.Run(server.Url, d => d.RefreshWithRefusedToken());

                Assert.Equal(AuthenticationReturnCode.InvalidCredentials + "|True", result);
                string request = Assert.Single(server.Requests);
                // The refresh posts to the as1 token path with the client id and secret as Basic
                // auth, and a refresh_token grant with openid scope and the cached refresh token.
                // Assert.Single shows that no further request follows the refusal.
                Assert.Equal("POST /oauth2/as1/v1/token|Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("client:secret")) +
                             "|grant_type=refresh_token&scope=openid&refresh_token=refresh-1", request);
            }
        }

        [Fact]
        public void OktaRefresh_AnsweredWithoutToken_GivesNoCredentials()
        {
            using (var server = new LocalAccountServer((path, auth, body) => Reply(200, "{}")))
            {
                // The refresh gives no token, so the browser login is tried; it cannot open here.
                Assert.Equal(AuthenticationReturnCode.InvalidCredentials + "|True", CloudSettingsDomain.Run(server.Url, d => d.RefreshWithRefusedToken()));
            }
        }

        [Fact]
        public void GeocodeRequest_GetsLiApiTokenWithSubscriptionKey_AfterFirst401()
        {
            string basic = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("k:s"));
            // Only the token path checks the Basic header. Every other path, here the geocode
            // call, needs Bearer li1.
            using (var server = new LocalAccountServer((path, auth, body) =>
                path == "/oauth/token" ? (auth == basic ? Reply(200, "{\"access_token\":\"li1\"}") : Reply(401, ""))
                : auth == "Bearer li1" ? Reply(200, "{\"found\":1}") : Reply(401, "")))
            {
                Assert.Equal("{\"found\":1}", CloudSettingsDomain.Run(server.Url, d => d.Geocode()));
                // The geocode body is posted first with no Authorization and refused. The token is
                // then fetched with the key pair, and the same JSON body is posted again with the
                // new bearer token.
                Assert.Equal(new[]
                {
                    "POST /geocode/v1/basic/geocode||{\"mainAddress\":\"1 Main St\"}",
                    "POST /oauth/token|" + basic + "|grant_type=client_credentials",
                    "POST /geocode/v1/basic/geocode|Bearer li1|{\"mainAddress\":\"1 Main St\"}"
                }, server.Requests);
            }
        }

        [Fact]
        public void UpdateSubscription_ReadsPlanCreditsAndQuotaFromServiceAnswers()
        {
            // Encodes Base64url without padding, as used in JWT segments: trailing = signs are
            // dropped, and + and / are replaced.
            string B64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            // The token is unsigned: alg none and an empty third segment. Its payload carries uid
            // u42, which is the id the server expects in the user-information path.
            string jwt = B64("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + B64("{\"uid\":\"u42\"}") + ".";
            using (var server = new LocalAccountServer((path, auth, body) =>
            {
                // The gateway returns gw1 only when the form body ends with this JWT as the
                // assertion. Every other path requires Bearer gw1.
                if (path == "/tokenServices/oauth2/token")
                    return body.EndsWith("assertion=" + jwt) ? Reply(200, "{\"access_token\":\"gw1\"}") : Reply(401, "");
                if (auth != "Bearer gw1")
                    return Reply(401, "");
                switch (path)
                {
                    case "/saase2e/v3/userServices/users/u42/info":
                        // There are two memberships: an expired one with no plans, and the active
                        // s1 with plan p1. The expected result is built from s1 and p1, so the
                        // active one is the one used.
                        return Reply(200, "{\"user\":{\"email\":\"ann@example.org\"},\"entitlements\":{\"subscriptionMemberships\":[" +
                            "{\"subscription\":{\"subscriptionId\":\"old\",\"productId\":\"MIPro\",\"status\":\"EXPIRED\",\"plans\":[]}}," +
                            "{\"subscription\":{\"subscriptionId\":\"s1\",\"productId\":\"MIPro\",\"status\":\"ACTIVE\",\"plans\":[{\"pbPlanId\":\"p1\"}]}}]}}");
                    case "/saase2e/v3/apimPlatformServices/subscriptions/s1/apimPlatform/live/stats":
                        // A quota of 1000 with 250 used gives the 750 remaining in the expected
                        // result.
                        return Reply(200, "{\"quota\":1000,\"totalPointsUsed\":250}");
                    case "/saase2e/v3/apimPlatformServices/subscriptions/s1/apimPlatform":
                        // This credential pair is what the LiApi handler uses as its subscription
                        // key.
                        return Reply(200, "{\"apimSubscriptions\":[{\"defaultApplication\":{\"credentials\":[{\"clientId\":\"k\",\"secret\":\"s\"}]}}]}");
                    case "/saase2e/v3/productServices/plans/p1":
                        return Reply(200, "{\"planId\":\"pro\",\"description\":\"Pro plan\",\"freePlan\":false,\"apimPlan\":{\"apimPlanId\":\"a1\"}}");
                }
                return Reply(404, "");
            }))
            {
                string result = CloudSettingsDomain.Run(server.Url, d => d.SignInAndUpdateSubscription(jwt));

                // The fields are logged in, email, description, free-plan flag, quota, used,
                // remaining (1000 - 250) and the plan type taken from planId pro.
                Assert.Equal("True|ann@example.org|Pro plan|False|1000|250|750|pro", result);
                // The first user-information request has no gateway token; the 401 makes the handler get one.
                Assert.StartsWith("GET /saase2e/v3/userServices/users/u42/info||", server.Requests[0]);
                Assert.StartsWith("POST /tokenServices/oauth2/token|", server.Requests[1]);
            }
        }

        [Fact]
        public void LiApiCredentials_SubscriptionWithoutKey_GivesGeneralFailure()
        {
            string B64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            string jwt = B64("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + B64("{\"uid\":\"u42\"}") + ".";
            using (var server = new LocalAccountServer((path, auth, body) =>
            {
                switch (path)
                {
                    case "/tokenServices/oauth2/token":
                        return Reply(200, "{\"access_token\":\"gw1\"}");
                    case "/saase2e/v3/userServices/users/u42/info":
                        return Reply(200, "{\"user\":{\"email\":\"ann@example.org\"},\"entitlements\":{\"subscriptionMemberships\":[" +
                            "{\"subscription\":{\"subscriptionId\":\"s1\",\"productId\":\"MIPro\",\"status\":\"ACTIVE\",\"plans\":[{\"pbPlanId\":\"p1\"}]}}]}}");
                    case "/saase2e/v3/apimPlatformServices/subscriptions/s1/apimPlatform/live/stats":
                        return Reply(200, "{\"quota\":1000,\"totalPointsUsed\":0}");
                    case "/saase2e/v3/apimPlatformServices/subscriptions/s1/apimPlatform":
                        // An empty credentials list leaves the subscription without a key pair,
                        // although the gateway sign-in and plan lookups succeed.
                        return Reply(200, "{\"apimSubscriptions\":[{\"defaultApplication\":{\"credentials\":[]}}]}");
                    case "/saase2e/v3/productServices/plans/p1":
                        return Reply(200, "{\"planId\":\"free\",\"description\":\"Free plan\",\"freePlan\":true,\"apimPlan\":{\"apimPlanId\":\"a1\"}}");
                }
                return Reply(404, "");
            }))
            {
                // This case gives GeneralFailure, not the InvalidCredentials of the refused
                // refresh, and credentials still stay null.
                Assert.Equal(AuthenticationReturnCode.GeneralFailure + "|True", CloudSettingsDomain.Run(server.Url, d => d.GetLiApiCredentials(jwt)));
            }
        }
    }
}
