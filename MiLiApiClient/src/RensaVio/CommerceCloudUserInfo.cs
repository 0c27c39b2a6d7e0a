/*
 * Keeps the signed-in user's state for the process in one lazily created shared instance: profile
 * details, Okta tokens, the LiApi subscription plan and credential, and the feature plans the user
 * may use. Login drives the flow: it clears any cached session, UpdateUserInfo fetches the profile
 * and tokens, and UpdateSubscription picks a membership and builds feature plans from it.
 * ClearUserInformation undoes all of this, and both paths raise LiApiCredentialsChanged.
 * UserPreferences must be assigned before these run, since they write into it directly.
 * GetPlanBytes and GetObject turn a single feature plan into BinaryFormatter bytes and back.
 */
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.RensaVio.LiApi;
using TeltaTro.MelsaNex.RensaVio.Models;
using TeltaTro.MelsaNex.RensaVio.Okta;
using TeltaTro.MelsaNex.RensaVio.Views;
using TeltaTro.MelsaNex.TokenModels;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Threading;
using Entitlements = TeltaTro.MelsaNex.TokenModels.Entitlements;
using Properties = TeltaTro.MelsaNex.RensaVio.Properties;

namespace TeltaTro.MelsaNex.RensaVio
{
    public class CommerceCloudUserInfo
    {
        /// <summary>
        /// Private so the only instance comes from Instance; FeaturePlans starts empty so the Clear
        /// calls elsewhere never meet null.
        /// </summary>
        private CommerceCloudUserInfo()
        {
            FeaturePlans = new List<MiProFeaturePlan>();
            OfflinePlanDetails = null;
        }

        private static CommerceCloudUserInfo _instance;
        /// <summary>
        /// Created on first read and then reused; every static member reads and writes this one
        /// object.
        /// </summary>
        public static CommerceCloudUserInfo Instance => _instance ?? (_instance = new CommerceCloudUserInfo());

       
        // Preferred subscription plan to use
        public static string PreferredPlan { get; set; }

        /// <summary>
        /// Set by SetLiApiPlan and cleared by ClearUserInformation; null until a plan has been
        /// fetched.
        /// </summary>
        public LiApiSubscriptionPlan LiApiPlan { get; set; }

        /// <summary>
        /// Rebuilt by UpdateSubscription when feature plans are requested, and emptied by
        /// ClearUserInformation.
        /// </summary>
        public List<MiProFeaturePlan> FeaturePlans { get; set; }

        /// <summary>
        /// Must be assigned from outside before UpdateUserInfo, SetLiApiPlan or
        /// ClearUserInformation run, because they write to it without a null check.
        /// </summary>
        public ICommerceCloudUserPreferences UserPreferences { get; set; }

        /// <summary>
        /// Filled only by UpdateUserInfo; FirstName, LastName and Email read through it and return
        /// null while it is null.
        /// </summary>
        public UserInformationModel Details { get; private set; }

        public string FirstName => Details?.User?.FirstName;
        public string LastName => Details?.User?.LastName;
        public string Email => Details?.User?.Email;

        /// <summary>
        /// Raised with DialogUse.Login after UpdateUserInfo succeeds and with DialogUse.Logout
        /// after ClearUserInformation.
        /// </summary>
        public event EventHandler<DialogUse> LiApiCredentialsChanged;

        /// <summary>
        /// Marked serializable so GetPlanBytes can write it with BinaryFormatter and GetObject can
        /// read it back.
        /// </summary>
        [Serializable]
        public class FeaturePlanSerializationObject
        {
            public string UserEmail { get; set; }
            public string MachineId { get; set; }
            public bool Oem { get; set; }
            public bool RuntimePlan { get; set; }
            public char PlanType { get; set; }
            public string ApplicationName { get; set; }
            public string DllName { get; set; }    // Or Tool name
            public string OrganizationName { get; set; }
            public long CreationTimeStamp { get; set; } // in unix time
            /// <summary>
            /// GetPlanBytes sets this to -1 when no usable expiration is given.
            /// </summary>
            public long ExpirationTimeStamp { get; set; } // in unix time
            public List<MiProFeaturePlan> FeaturePlans { get; set; }
            public string Version { get; set; }
        }

        /// <summary>
        /// Null from construction; UpdateUserInfo drops it after a successful fetch unless Oem is
        /// set, so only OEM offline plans survive a login.
        /// </summary>
        public FeaturePlanSerializationObject OfflinePlanDetails { get; set; }

        /// <summary>
        /// Internal so only code in this assembly fires the event; handlers run synchronously on
        /// the calling thread.
        /// </summary>
        internal void RaiseLiApiCredentialsChangedEvent(DialogUse eventType) 
        { 
            LiApiCredentialsChanged?.Invoke(this, eventType); 
        }

        /// <summary>
        /// Reads and writes go through UserPreferences; while that is null the getter returns null
        /// and the setter drops the value.
        /// </summary>
        public LiApiNetworkCredential Credential
        {
            get => UserPreferences?.Credential;
            set
            {
                if (UserPreferences != null)
                {
                    UserPreferences.Credential = value;
                }
            }
        }

        /// <summary>
        /// True only when an Okta token is stored in the preferences and Details holds an email, so
        /// clearing either ends the logged-in state.
        /// </summary>
        public static bool IsLoggedIn => !string.IsNullOrEmpty(Instance.UserPreferences?.OktaTokens?.Token) 
            && !string.IsNullOrEmpty(Instance.Email);

        public static bool RemainOffline { get; set; } = true;
        // Display a login dialog window for the LogiApi User and stores the credentials
        public static void Login(IntPtr parentWindowHandle)
        {
            // Declared outside the try so the catch can restore the session that was cached before
            // this login began.
            Oauth2NetworkCredential creds = null;
            try
            {
                creds = OktaTokenAuthenticationHandler.GetCachedCredentials();
                // A cached token means an earlier session; Logout clears the cache and shows the
                // logout dialog before the fresh login starts.
                if (creds?.Token != null)
                {
                    Logout();
                }
                // The profile comes first because UpdateSubscription does nothing unless
                // IsLoggedIn, which needs the email and tokens this call stores.
                UpdateUserInfo(parentWindowHandle);
                UpdateSubscription(parentWindowHandle, true);
            }
            catch (Exception e) when (e is LiApiBadCredentialsException 
                || e is LiApiSubscriptionInfoException)
            {
                // On bad credentials or missing subscription info the partly built state is
                // cleared; if there was an earlier session, its credentials go back into the cache
                // and the user info and subscription are fetched again.
                ClearUserInformation();
                if (creds != null)
                {
                    OktaTokenAuthenticationHandler.SetCachedCredentials(creds);
                    UpdateUserInfo(parentWindowHandle);
                    UpdateSubscription(parentWindowHandle, true);
                }
                // The original exception is rethrown even after a successful restore, so callers
                // see the failure while the earlier session is back; if the restore itself throws,
                // that exception propagates instead.
                throw;
            }
        }

        public static void ManageAccount()
        {
            Uri.TryCreate(CommerceCloudApiUris.ManageAccountUrl, UriKind.RelativeOrAbsolute, out var ManageAccountURI);
            Process.Start(new ProcessStartInfo(ManageAccountURI.AbsoluteUri));
        }

        public static void SignUp()
        {
            Uri.TryCreate(CommerceCloudApiUris.AccountSignUpUrl, UriKind.RelativeOrAbsolute, out var CommerceCloudURI);
            Process.Start(new ProcessStartInfo(CommerceCloudURI.AbsoluteUri));
        }

        public static void Logout()
        {
            try
            {
                // Clearing runs first so the cached Okta credentials are gone before the dialog
                // opens.
                ClearUserInformation();
                // The dialog runs modally on the current thread's dispatcher; a WebException from
                // it is swallowed because the local state is already cleared.
                Dispatcher.CurrentDispatcher.Invoke(() =>
                {
                    new CommerceCloudLoginDialog(DialogUse.Logout).ShowDialog();
                });
            }
            catch (WebException) 
            {
                // supress connection exceptions it's closing anyway
            }
        }

        // User Apigee Endpoints to validate the saved email and oktatoken
        public static void UpdateUserInfo(IntPtr parentWindow)
        {
            // Fetches the profile, then stores its email, the profile itself and the current Okta
            // tokens in that order; the Login event below is raised only when all of this
            // succeeds.
            try
            {
                // Retrieve user information from Apigee 
                var userInfo = Apigee.UserInformationRequestFactory.GetUserInformation(parentWindow);

                //save email
                Instance.UserPreferences.Email = userInfo.User?.Email;

                // Save user information
                Instance.Details = userInfo;

                //save okta tokens
                Instance.UserPreferences.OktaTokens = OktaTokenAuthenticationHandler.GetCachedCredentials();

                // If we successfully log back in to LiApi then
                // remove any offline plan just incase recover comes in with 
                // a non-oem LiApi plan
                if (Instance.OfflinePlanDetails != null && !Instance.OfflinePlanDetails.Oem)
                {
                    Instance.OfflinePlanDetails = null;
                }
            }
            catch (WebException e) when ((e.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                // A 404 from the user-info request becomes a LiApiUserInfoException with the
                // email-not-found message, keeping no inner exception.
                throw new LiApiUserInfoException(Properties.Resources.LiApi_Email_Not_Found, null);
            }
            catch (Exception e) when (!(e is OperationCanceledException || e is LiApiException))
            {
                // Other failures are wrapped in a LiApiException, while cancellations and
                // exceptions that already are LiApiException pass through unchanged.
                throw new LiApiException(Properties.Resources.LiApi_Unknown_User_Info_Error, e);
            }

            Instance.RaiseLiApiCredentialsChangedEvent(DialogUse.Login);
        }

        // User Apigee Endpoints to validate the saved email and oktatoken
        public static void UpdateSubscription(IntPtr windowHandle, bool bUpdateFeaturePlans = false)
        {
            // Does nothing unless logged in and the profile lists memberships; then an active
            // MIPro membership supplies the plan, and otherwise the first membership with a live
            // subscription id does.
            if (IsLoggedIn)
            {
                // Retrieve user subscription plan information from Apigee 
                if (Instance.Details?.Entitlements?.SubscriptionMemberships != null)
                {
                    // Get the subscription for LiApi if one exists
                    var liSubMem = Instance.Details?.Entitlements?.SubscriptionMemberships
                        .FirstOrDefault(x => x.Subscription.ProductId == "MIPro" && x.Subscription.Status == "ACTIVE");
                    
                    if (liSubMem != null)
                    {
                        SetLiApiPlan(liSubMem, windowHandle);

                        // Feature plans are rebuilt only on request; Login asks for it, so the
                        // list is emptied and refilled there.
                        if (bUpdateFeaturePlans)
                        {
                            //MiPro Only
                            bool planFound = false;
                            Instance.FeaturePlans.Clear();

                            // A preferred plan id, compared without regard to case, limits the
                            // list to that single plan, and the loop stops at the first match.
                            if (!string.IsNullOrEmpty(PreferredPlan))
                            {
                                foreach (var plan in liSubMem.Subscription.Plans)
                                {
                                    try
                                    {
                                        if (string.Compare(PreferredPlan, plan.PbPlanId, StringComparison.InvariantCultureIgnoreCase) == 0)
                                        {
                                            planFound = true;
                                            var featurePlan = new MiProFeaturePlan(liSubMem.Subscription.SubscriptionId, plan.PbPlanId, windowHandle);
                                            Instance.FeaturePlans.Add(featurePlan);
                                            break;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Ignore any errors if we cannot find or use a plan
                                    }
                                }
                            }

                            // Without a preferred plan, or when no plan carries its id, every plan
                            // that builds without error and has at least one feature is added;
                            // plans with 3, 0 and 2 features give a list of two.
                            if (!planFound)
                            {
                                foreach (var plan in liSubMem.Subscription.Plans)
                                {
                                    try
                                    {
                                        var featurePlan = new MiProFeaturePlan(liSubMem.Subscription.SubscriptionId, plan.PbPlanId, windowHandle);
                                        if (featurePlan.Features.Count > 0)
                                        {
                                            Instance.FeaturePlans.Add(featurePlan);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Ignore any errors if we cannot find or use a plan
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //If we are here then we know that no sub for MIPro is active, then
                        //we need to grab the default endpoint/credential
                        foreach (var submem in Instance.Details.Entitlements.SubscriptionMemberships)
                        {
                            // This is a user that has not been assigned an endpoint/credential
                            // yet, so grab the default one
                            if (submem.Subscription.ApimPlatform?.LiveSubscriptionId != null)
                            {
                                // Only the first such membership is used, and FeaturePlans is left
                                // as it was in this branch.
                                SetLiApiPlan(submem, windowHandle);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// May run the whole Login flow, with its dialogs and exceptions, before reading the token
        /// from the cache; returns null if the cache still holds none.
        /// </summary>
        public static string GetOktaToken(IntPtr parentWindow)
        {
            if (!IsLoggedIn)
            {
                Login(parentWindow);
            }
            return OktaTokenAuthenticationHandler.GetCachedCredentials()?.Token;
        }

        public static string GetOktaId(IntPtr parentWindow) 
        {
            // Called only so that a login happens if needed; the returned token is not used here.
            GetOktaToken(parentWindow);
            return OktaTokenAuthenticationHandler.GetUserId();
        }
        
        private static void SetLiApiPlan(SubscriptionMembership subMem, IntPtr windowHandle)
        {
            //LiApi Subscription Plan doesn't matter here the sda credentials can't be validated, just save them and validate them when used
            var LiApiPlan = MiProPlanSubscriptionInfo.GetLiApiSubscriptionPlan(windowHandle, subMem.Subscription.SubscriptionId);
            // A null plan leaves LiApiPlan and the credentials untouched.
            if (LiApiPlan != null)
            {
                Instance.LiApiPlan = LiApiPlan;
                // Takes the first credential of the default application of the first subscription;
                // a missing link anywhere in that chain gives null and skips the assignment.
                var defaultSda = LiApiPlan.Details?.Subscriptions?.FirstOrDefault()?.DefaultApplication?.Credentials?.FirstOrDefault();
                if (defaultSda != null)
                {
                    Instance.Credential = new LiApiNetworkCredential(defaultSda.ClientId, defaultSda.Secret);
                }
                Instance.UserPreferences.Credential = LiApiAuthenticationHandler.GetCachedCredentials();
            }          
        }

        // This function will clear the Okta credentials
        public static void ClearUserInformation()
        {
            Instance.Credential = null;
            Instance.UserPreferences.OktaTokens = null;
            Instance.UserPreferences.Email = null;
            // After this, Login finds no earlier session to restore and GetOktaToken has to log in
            // again.
            OktaTokenAuthenticationHandler.ClearCachedCredentials();

            // OfflinePlanDetails and PreferredPlan are not touched here.
            Instance.Details = null;
            Instance.LiApiPlan = null;
            Instance.FeaturePlans.Clear();

            Instance.RaiseLiApiCredentialsChangedEvent(DialogUse.Logout);
        }

        // Functions for converting DateTime to and from UnixTime
        public static long ToUnixTime(DateTime dateTime)
        {
            // A local or unspecified DateTime is read with the local offset and a UTC one with
            // offset zero, so the result is seconds since the Unix epoch in UTC.
            var dateTimeOffset = new DateTimeOffset(dateTime);
            return dateTimeOffset.ToUnixTimeSeconds();
        }

        public static DateTime FromUnixTime(long unixDateTime)
        {
            // The epoch offset yields an unspecified-kind DateTime that ToLocalTime treats as UTC,
            // so 0 gives the epoch moment in local time and FromUnixTime(ToUnixTime(t)) returns a
            // local t to the whole second.
            return DateTimeOffset.FromUnixTimeSeconds(unixDateTime).DateTime.ToLocalTime();
        }

        public static long CurrentEpoch
        {
            get => ToUnixTime(DateTime.Now);
        }

        public static byte[] GetPlanBytes(List<MiProFeaturePlan> featurePlans, char planType, bool oem, long expirationTimeStamp,
                        out FeaturePlanSerializationObject featurePlanSerializationObject,
                        bool runtimePlan = false, string email = "", string orgName = "", string appName = "",
                        string dllName = "", string machineId = "", string version = "1.0.0")
        {
            // Stays null unless exactly one plan is given and the object gets built.
            featurePlanSerializationObject = null;
            try
            {
                // Null, empty or longer lists fall through to the null result.
                if (featurePlans != null && featurePlans.Count == 1)
                {
                    IFormatter formatter = new BinaryFormatter();
                    using (var stream = new MemoryStream())
                    {
                        var fpObj = new FeaturePlanSerializationObject
                        {
                            // User Info
                            UserEmail = !string.IsNullOrWhiteSpace(email) ? email : "",
                            MachineId = !string.IsNullOrWhiteSpace(machineId) ? machineId : "",

                            // Info on where this is being used
                            OrganizationName = !string.IsNullOrWhiteSpace(orgName) ? orgName : "",

                            ApplicationName = !string.IsNullOrWhiteSpace(appName) ? appName : "",
                            DllName = !string.IsNullOrWhiteSpace(dllName) ? dllName : "",
                            Version = !string.IsNullOrWhiteSpace(version) ? version : "1.0.0",

                            // Feature Plan
                            PlanType = planType,
                            Oem = oem,
                            RuntimePlan = runtimePlan,

                            CreationTimeStamp = ToUnixTime(DateTime.Now),
                            ExpirationTimeStamp = -1,

                            FeaturePlans = featurePlans
                        };

                        // An expiration is kept only when it is positive and later than the
                        // creation time, otherwise -1 stays; with creation at 1000, an expiration
                        // of 900 or 0 gives -1 and 1500 is kept.
                        if (expirationTimeStamp > 0 && expirationTimeStamp > fpObj.CreationTimeStamp)
                        {
                            fpObj.ExpirationTimeStamp = expirationTimeStamp;
                        }

                        // Set before serializing, so if Serialize throws the caller still gets the
                        // object through the out parameter but null bytes.
                        featurePlanSerializationObject = fpObj;

                        formatter.Serialize(stream, fpObj);
                        return stream.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                // Supress all exceptions
            }
            return null;
        }

        public static T GetObject<T>(byte[] bytes)
        {
            try
            {
                if (bytes != null)
                {
                    var formatter = new BinaryFormatter {Binder = new PlanIngnoreVersionDeserializationBinder()};
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {                        
                        // Null bytes, data that cannot be read and data of a type other than T all
                        // give default(T), because a failed cast is caught as well.
                        return (T)formatter.Deserialize(stream);
                    }
                }
            }
            catch (Exception)
            {
                // Supress all exceptions
            }

            return default(T);
        }
    }
}
