/*
 * Data contracts for a JSON subscription listing. The root holds a list of ApimSubscription
 * entries. Each entry has rate-plan details, a default application whose credentials carry a
 * client id and secret, and name/value attributes. Field types follow the JSON as received, so
 * dates stay raw numbers and the sandbox flag stays a string.
 */
using System;
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.TokenModels
{
    [System.Runtime.Serialization.DataContract()]
    public class SubscriptionInfoModel
    {
        [System.Runtime.Serialization.DataMember(Name = ("apimSubscriptions"))] public List<ApimSubscription> ApimSubscriptions;
    }
    [System.Runtime.Serialization.DataContract()]
    public class RatePlanDetail
    {
        /// <summary>
        /// Bound as int; a missing key leaves 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("quota"))] public int Quota;
        [System.Runtime.Serialization.DataMember(Name = ("ratePlanId"))] public string RatePlanId;
        [System.Runtime.Serialization.DataMember(Name = ("ratePlanName"))] public string RatePlanName;
    }
    [System.Runtime.Serialization.DataContract()]
    public class Credential
    {
        [System.Runtime.Serialization.DataMember(Name = ("clientId"))] public string ClientId;
        [System.Runtime.Serialization.DataMember(Name = ("secret"))] public string Secret;
    }
    [System.Runtime.Serialization.DataContract()]
    public class DefaultApplication
    {
        [System.Runtime.Serialization.DataMember(Name = ("applicationId"))] public string ApplicationId;
        [System.Runtime.Serialization.DataMember(Name = ("credentials"))] public List<Credential> Credentials;
    }
    /// <summary>
    /// Types in the enclosing namespace take precedence over using directives, so
    /// List&lt;Attribute&gt; in this file binds to this class, not to System.Attribute.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class Attribute
    {
        [System.Runtime.Serialization.DataMember(Name = ("name"))] public string Name;
        [System.Runtime.Serialization.DataMember(Name = ("value"))] public string Value;
    }
    [System.Runtime.Serialization.DataContract()]
    public class ApimSubscription
    {
        [System.Runtime.Serialization.DataMember(Name = ("apimSubscriptionId"))] public string ApimSubscriptionId;
        [System.Runtime.Serialization.DataMember(Name = ("apimPackageId"))] public string ApimPackageId;
        [System.Runtime.Serialization.DataMember(Name = ("packageName"))] public string PackageName;
        [System.Runtime.Serialization.DataMember(Name = ("subscriptionState"))] public string SubscriptionState;
        /// <summary>
        /// Kept as raw numbers; nothing here turns them into DateTime.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("startDate"))] public long StartDate;
        /// <summary>
        /// Typed object, so this key accepts any JSON value, including null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("endDate"))] public object EndDate;
        [System.Runtime.Serialization.DataMember(Name = ("nextQuotaPeriodStartDate"))] public long NextQuotaPeriodStartDate;
        [System.Runtime.Serialization.DataMember(Name = ("ratePlanDetail"))] public RatePlanDetail RatePlanDetail;
        [System.Runtime.Serialization.DataMember(Name = ("defaultApplication"))] public DefaultApplication DefaultApplication;
        /// <summary>
        /// Declared as string, so any test of this flag must compare strings.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("isSandboxSubscription"))] public string IsSandboxSubscription;
        [System.Runtime.Serialization.DataMember(Name = ("productId"))] public string ProductId;
        [System.Runtime.Serialization.DataMember(Name = ("attributes"))] public List<Attribute> Attributes;
    }

}
