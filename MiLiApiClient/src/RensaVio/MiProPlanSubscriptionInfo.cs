/*
 * Fetches subscription and product-plan data from the gateway for the signed-in user. Each call
 * builds a GenericRequestFactory with an Apigee token authentication handler and sends it through
 * CredentialManager.DefaultCredentialManager.MakeRequest, passing the parent window handle along.
 * A JSON body is read only when the status is 200. GetLiApiSubscriptionPlan joins the stats and
 * info calls into a LiApiSubscriptionPlan and enriches it from the user's cached memberships, and
 * the feature helpers also start from GetProductPlanInfo. HTTP errors are translated into LiApi
 * exception types, with bad-credential statuses given their own type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio.DataContracts;
using TeltaTro.MelsaNex.RensaVio.Models;
using TeltaTro.MelsaNex.RensaVio.Properties;
using TeltaTro.MelsaNex.TokenModels;

namespace TeltaTro.MelsaNex.RensaVio
{
    public class MiProPlanSubscriptionInfo
    {
        public const string ProductId = "MIPro";

        public const string SerialNumber = "SerialNumber";

        public const string LicenseNumber = "LicenseNumber";

        public const string RoleSubscriptionAdmin = "SubscriptionAdmin";

        public const string ProvisioningTypeOem = "OEM";

        /// <summary>
        /// Query for a subscription ID.
        /// </summary>
        public static LiApiSubscriptionPlan GetLiApiSubscriptionPlan(IntPtr parentWindow, string subscriptionId)
        {
            // The stats and info both start null and stay null if a request answers with a success
            // code other than 200; the plan is still built in that case.
            LiApiSubscriptionPlan subscriptionPlan;
            LiApiSubscriptionStatistics subStats = null;
            LiApiSubscriptions subInfo = null;

            try
            {
                if (string.IsNullOrEmpty(subscriptionId))
                {
                    // Thrown inside the try, so the catch-all below wraps it in a LiApiException
                    // instead of letting it reach the caller as is.
                    throw new ArgumentException(nameof(subscriptionId));
                }

                // Stats are fetched before info. Any exception from the first request skips the
                // second.
                GenericRequestFactory req1 = new GenericRequestFactory(CommerceCloudApiUris.SubscriptionStatsUri(subscriptionId), new Apigee.ApigeeTokenAuthenticationHandler());
                using (HttpWebResponse resp1 = CredentialManager.DefaultCredentialManager.MakeRequest(parentWindow, req1))
                {
                    if (resp1.StatusCode == HttpStatusCode.OK)
                    {
                        subStats = JsonRequestFactory.GetJsonResponse<LiApiSubscriptionStatistics>(resp1);

                        // An OK response whose body deserializes to null is treated as a failure.
                        if (subStats == null)
                        {
                            throw new LiApiException(Resources.LiApi_Unknown_Subscription_Info_Error);
                        }
                    }
                }
                
                GenericRequestFactory req2 = new GenericRequestFactory(CommerceCloudApiUris.SubscriptionInfoUri(subscriptionId), new Apigee.ApigeeTokenAuthenticationHandler());
                using (HttpWebResponse resp2 = CredentialManager.DefaultCredentialManager.MakeRequest(parentWindow, req2))
                {
                    if (resp2.StatusCode == HttpStatusCode.OK)
                    {
                        subInfo = JsonRequestFactory.GetJsonResponse<LiApiSubscriptions>(resp2);

                        if (subInfo == null)
                        {
                            throw new LiApiException(Resources.LiApi_Unknown_Subscription_Info_Error);
                        }
                    }
                }

                // Complete the action.
                subscriptionPlan = new LiApiSubscriptionPlan(subscriptionId, subStats, subInfo);

                // Matches by exact string equality against the memberships cached in
                // CommerceCloudUserInfo, not against anything returned by the two calls above.
                var membership = CommerceCloudUserInfo.Instance.Details.Entitlements.SubscriptionMemberships.FirstOrDefault
                    (x => x.Subscription.SubscriptionId == subscriptionId);
                if (membership != null)
                {
                    foreach (Plan plan in membership.Subscription.Plans)
                    {
                        // Sends one product-plan request per plan, in order, until a plan's
                        // product plan carries an APIM plan id. That first match alone sets the
                        // plan type, free flag and description, and break stops further requests.
                        var productPlanInfo = GetProductPlanInfo(plan.PbPlanId, parentWindow);
                       
                        if (productPlanInfo != null && productPlanInfo.ApimPlan?.ApimPlanId != null)
                        {
                            subscriptionPlan.LiApiPlanType = productPlanInfo.PlanId;
                            subscriptionPlan.IsFreePlan = productPlanInfo.FreePlan;
                            subscriptionPlan.Description = productPlanInfo.Description;
                            break;
                        }
                    }
                }
            }
            catch (LiApiException)
            {
                // Rethrown unchanged so LiApi exceptions, including those raised above for a null
                // body, keep their type and are not rewrapped by the Exception handler.
                throw;
            }
            catch (WebException wex)
            {
                // Response is null when no HTTP answer arrived, for example on a timeout, and then
                // only the generic exception below applies.
                HttpStatusCode? httpCode = (wex.Response as HttpWebResponse)?.StatusCode;
                if (httpCode.HasValue)
                {
                    switch (httpCode.Value)
                    {
                        // 404 is reported as credentials and email not matching, and 401 or 403 as
                        // bad credentials. Any other status falls through to the generic error,
                        // with the WebException as the inner exception.
                        case HttpStatusCode.NotFound:
                            throw new LiApiSubscriptionInfoException(Resources.LiApi_Credentials_And_Email_Dont_Match);
                        case HttpStatusCode.Unauthorized:
                        case HttpStatusCode.Forbidden:
                            throw new LiApiBadCredentialsException(Resources.LiApi_Bad_Credentials);
                    }
                }
                throw new LiApiException(Resources.LiApi_Unknown_Subscription_Info_Error, wex);
            }
            catch (Exception ex)
            {
                // Anything else is wrapped with the generic subscription message. This includes
                // the ArgumentException above and any error from GetProductPlanInfo that is not a
                // LiApiException type.
                throw new LiApiException(Resources.LiApi_Unknown_Subscription_Info_Error, ex);
            }
            return subscriptionPlan;
        }

        public static List<MiProFeature> GetFeaturesUserCanUse(string featurePlanId, IntPtr parentWindowHandle)
        {
            var listFeatures = new List<MiProFeature>();

            // When no user is logged in, an empty list is returned without any request.
            if (CommerceCloudUserInfo.IsLoggedIn)
            {
                var productPlanInfo = GetProductPlanInfo(featurePlanId, parentWindowHandle);

                // Null entries in IncludedFeatures are skipped; each remaining one is copied into
                // a new MiProFeature with its id and description.
                listFeatures.AddRange(productPlanInfo.IncludedFeatures.Where(feat => feat != null).Select(feat => new MiProFeature()
                {
                    FeatureId = feat.FeatureId,
                    Description = feat.Description
                }).ToList());
            }
            return listFeatures;
        }

        public static string GetFeaturePlanType(string subscriptionId, IntPtr parentWindowHandle)
        {
            // Returns the PbPlanId of the first plan in the matching membership whose product plan
            // lists at least one included feature. It returns null when no one is logged in, no
            // membership matches or no plan qualifies. This test differs from the APIM plan id
            // test used in GetLiApiSubscriptionPlan.
            if (CommerceCloudUserInfo.IsLoggedIn)
            {
                var membership = CommerceCloudUserInfo.Instance.Details.Entitlements.SubscriptionMemberships.FirstOrDefault
                    (x => x.Subscription.SubscriptionId == subscriptionId);
                if (membership != null)
                {
                    foreach (Plan plan in membership.Subscription.Plans)
                    {
                        var productPlanInfo = GetProductPlanInfo(plan.PbPlanId, parentWindowHandle);
                        if (productPlanInfo.IncludedFeatures != null && productPlanInfo.IncludedFeatures.Length > 0)
                        {
                            return plan.PbPlanId;
                        }
                    }
                }
            }
            return null;
        }

        public static CommerceCloudProductPlan GetProductPlanInfo(string planId, IntPtr parentWindowHandle)
        {
            // The null check comes first so that null gets ArgumentNullException, while blank or
            // whitespace ids get ArgumentException. Both are thrown before the try, so callers see
            // them unwrapped.
            if (planId == null)
            {
                throw new ArgumentNullException(nameof(planId));
            }
            if (string.IsNullOrWhiteSpace(planId))
            {
                throw new ArgumentException("planId cannot be blank.", nameof(planId));
            }

            CommerceCloudProductPlan productPlan = null;
            try
            {
                GenericRequestFactory reqPlan = new GenericRequestFactory(CommerceCloudApiUris.ProductPlanInfoUri(planId), new Apigee.ApigeeTokenAuthenticationHandler());
                using (HttpWebResponse respPlan = CredentialManager.DefaultCredentialManager.MakeRequest(parentWindowHandle, reqPlan))
                {
                    // Any success status other than 200 leaves productPlan null, and that null is
                    // returned to the caller.
                    if (respPlan.StatusCode == HttpStatusCode.OK)
                    {
                        productPlan = JsonRequestFactory.GetJsonResponse<CommerceCloudProductPlan>(respPlan);
                    }
                }
            }
            catch (WebException wex)
            {
                // Only 401 maps to bad credentials here. 403 and every other status become
                // LiApiProductPlanException, with the WebException as the inner exception.
                if ((wex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new LiApiBadCredentialsException(Resources.LiApi_Bad_Credentials);
                }
                throw new LiApiProductPlanException(Resources.LiApi_Unknown_PlanFeatures_Info_Error, wex);
            }
            catch (Exception ex)
            {
                throw new LiApiProductPlanException(Resources.LiApi_Unknown_PlanFeatures_Info_Error, ex);
            }

            return productPlan;
        }
    }
}
