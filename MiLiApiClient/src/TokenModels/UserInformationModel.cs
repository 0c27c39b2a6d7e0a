/*
 * Data contracts for a JSON user-information document. The root pairs a User profile with
 * Entitlements. Each subscription membership in Entitlements joins a Subscription, with its plans
 * and APIM platform link, to MembershipData. DataMember names give the exact camelCase JSON keys,
 * and any key missing from the JSON leaves its field null.
 */
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.TokenModels
{
    [System.Runtime.Serialization.DataContract()]
    public class UserInformationModel
    {
        [System.Runtime.Serialization.DataMember(Name = ("user"))] public User User;
        [System.Runtime.Serialization.DataMember(Name = ("entitlements"))] public Entitlements Entitlements;
    }
    [System.Runtime.Serialization.DataContract()]
    public class ExtendedUserAttributes
    {
        /// <summary>
        /// The APIM platform user id sits one level below User, inside this nested object.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("apimPlatformUserId"))] public string ApimPlatformUserId;
    }

    [System.Runtime.Serialization.DataContract()]
    public class User
    {
        /// <summary>
        /// Every profile field is bound as a string, including status and locale.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("username"))] public string Username;
        [System.Runtime.Serialization.DataMember(Name = ("firstName"))] public string FirstName;
        [System.Runtime.Serialization.DataMember(Name = ("lastName"))] public string LastName;
        [System.Runtime.Serialization.DataMember(Name = ("displayName"))] public string DisplayName;
        [System.Runtime.Serialization.DataMember(Name = ("email"))] public string Email;
        [System.Runtime.Serialization.DataMember(Name = ("idpAccountId"))] public string IdpAccountId;
        [System.Runtime.Serialization.DataMember(Name = ("status"))] public string Status;
        [System.Runtime.Serialization.DataMember(Name = ("extendedUserAttributes"))] public ExtendedUserAttributes ExtendedUserAttributes;
        [System.Runtime.Serialization.DataMember(Name = ("id"))] public string Id;
        [System.Runtime.Serialization.DataMember(Name = ("title"))] public string Title;
        [System.Runtime.Serialization.DataMember(Name = ("locale"))] public string Locale;
    }

    [System.Runtime.Serialization.DataContract()]
    public class ApimPlatform
    {
        /// <summary>
        /// The live subscription id is reached through this nested apimPlatform object inside each
        /// Subscription.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("liveSubscriptionId"))] public string LiveSubscriptionId;
    }

    /// <summary>
    /// Declares no members, so any object under subscriptionParams is accepted and its contents are
    /// dropped. Only null versus an empty instance shows whether the key was present.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class SubscriptionParams
    {
    }

    [System.Runtime.Serialization.DataContract()]
    public class Plan
    {
        [System.Runtime.Serialization.DataMember(Name = ("pbPlanId"))] public string PbPlanId;
    }

    /// <summary>
    /// Declares no members, so any paymentInfo object is accepted and its contents are dropped.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class PaymentInfo
    {
    }

    [System.Runtime.Serialization.DataContract()]
    public class Subscription
    {
        [System.Runtime.Serialization.DataMember(Name = ("subscriptionId"))] public string SubscriptionId;
        [System.Runtime.Serialization.DataMember(Name = ("productId"))] public string ProductId;
        [System.Runtime.Serialization.DataMember(Name = ("country"))] public string Country;
        [System.Runtime.Serialization.DataMember(Name = ("status"))] public string Status;
        [System.Runtime.Serialization.DataMember(Name = ("apimPlatform"))] public ApimPlatform ApimPlatform;
        [System.Runtime.Serialization.DataMember(Name = ("subscriptionParams"))] public SubscriptionParams SubscriptionParams;
        /// <summary>
        /// A subscription can list several plans, each reduced to its plan id.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("plans"))] public List<Plan> Plans;
        [System.Runtime.Serialization.DataMember(Name = ("paymentInfo"))] public PaymentInfo PaymentInfo;
    }

    /// <summary>
    /// Declares no members, so any membershipParams object is accepted and its contents are
    /// dropped.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class MembershipParams
    {
    }

    [System.Runtime.Serialization.DataContract()]
    public class MembershipData
    {
        [System.Runtime.Serialization.DataMember(Name = ("membershipStatus"))] public string MembershipStatus;
        /// <summary>
        /// Elements are typed object, so no role model is applied when binding.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("roles"))] public List<object> Roles;
        [System.Runtime.Serialization.DataMember(Name = ("membershipParams"))] public MembershipParams MembershipParams;
    }
    [System.Runtime.Serialization.DataContract()]
    public class SubscriptionMembership
    {
        [System.Runtime.Serialization.DataMember(Name = ("subscription"))] public Subscription Subscription;
        [System.Runtime.Serialization.DataMember(Name = ("membershipData"))] public MembershipData MembershipData;
    }

    [System.Runtime.Serialization.DataContract()]
    public class Entitlements
    {
        /// <summary>
        /// Elements are typed object, so payment key entries are not bound to a model type.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("paymentKeys"))] public List<object> PaymentKeys;
        /// <summary>
        /// Role names here are plain strings, unlike the untyped MembershipData.Roles.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("yourAccountRoles"))] public List<string> YourAccountRoles;
        /// <summary>
        /// Each entry pairs one Subscription with its MembershipData.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("subscriptionMemberships"))] public List<SubscriptionMembership> SubscriptionMemberships;
    }

}
