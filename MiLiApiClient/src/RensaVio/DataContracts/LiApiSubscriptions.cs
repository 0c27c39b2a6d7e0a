/*
 * Declares the JSON data contracts that DataContract serialization maps to and from the
 * subscription, plan-change, payment and product-plan payloads. Each DataMember Name is the exact
 * JSON key, so a C# member can be renamed freely, but changing a Name string breaks the mapping.
 * The subscription and change types use public fields with nullable value types, so an absent key
 * stays null. The product-plan types use auto-properties with plain bool and int, where an absent
 * key leaves false or zero. Objects nest by reference: a subscription list holds details, and each
 * detail holds rate plan, default application and attribute members.
 */
using System.Runtime.Serialization;

namespace TeltaTro.MelsaNex.RensaVio.DataContracts
{
    /// <summary>
    /// Top-level wrapper whose array sits under the JSON key apimSubscriptions, not subscriptions;
    /// if that key is missing the array stays null rather than empty.
    /// </summary>
    [DataContract]
    public class LiApiSubscriptions
    {
        [DataMember(Name = "apimSubscriptions")]
        public LiApiSubscriptionDetails[] Subscriptions;
    }

    [DataContract]
    public class LiApiSubscriptionDetails
    {
        [DataMember(Name = "productId")]
        public string ProductId;
        
        /// <summary>
        /// Nullable, so a response without this key can be told apart from an explicit false.
        /// </summary>
        [DataMember(Name = "isSandboxSubscription")]
        public bool? IsSandboxSubscription;

        [DataMember(Name = "apimSubscriptionId")]
        public string ApimSubscriptionId;

        [DataMember(Name = "apimPackageId")]
        public string ApimPackageId;

        /// <summary>
        /// Dates arrive as JSON numbers, not date strings; the nullable long keeps a missing date
        /// as null instead of zero.
        /// </summary>
        [DataMember(Name = "startDate")]
        public long? StartDate;

        [DataMember(Name = "endDate")]
        public long? EndDate;

        [DataMember(Name = "nextQuotaPeriodStartDate")]
        public long? NextQuotaPeriodStartDate;

        /// <summary>
        /// The state is kept as the raw payload string, with no enum mapping here.
        /// </summary>
        [DataMember(Name = "subscriptionState")]
        public string SubscriptionState;

        /// <summary>
        /// The JSON key is singular (ratePlanDetail) while the member name is plural.
        /// </summary>
        [DataMember(Name = "ratePlanDetail")]
        public LiApiRatePlanDetails RatePlanDetails;

        [DataMember(Name = "defaultApplication")]
        public DefaultApplication DefaultApplication;

        [DataMember(Name = "attributes")]
        public LiApiSubscriptionAttributes[] Attributes;
    }

    [DataContract]
    public class DefaultApplication
    {
        [DataMember(Name = "applicationId")]
        public string ApplicationId;

        /// <summary>
        /// A List rather than an array, unlike the other collections in this file; both read from a
        /// JSON array.
        /// </summary>
        [DataMember(Name = "credentials")]
        public System.Collections.Generic.List<Credential> Credentials;
    }

    [DataContract]
    public class Credential
    {
        [DataMember(Name = "clientId")]
        public string ClientId;

        [DataMember(Name = "secret")]
        public string Secret;
    }

    [DataContract]
    public class LiApiRatePlanDetails
    {
        [DataMember(Name = "quota")]
        public double? Quota;

        [DataMember(Name = "ratePlanId")]
        public string RatePlanId;

        [DataMember(Name = "ratePlanName")]
        public string RatePlanName;
    }

    /// <summary>
    /// Has the same two keys as Credential, so either type can read a clientId/secret object.
    /// </summary>
    [DataContract]
    public class LiApiSubscriptionCredentials
    {
        [DataMember(Name = "clientId")]
        public string ClientId;

        [DataMember(Name = "secret")]
        public string Secret;
    }

    [DataContract]
    public class LiApiSubscriptionAttributes
    {
        [DataMember(Name = "name")]
        public string Name;

        [DataMember(Name = "value")]
        public string Value;
    }

    /// <summary>
    /// Reads a subscription together with its plan list; inside each plan entry the key is
    /// pbPlanId.
    /// </summary>
    [DataContract]
	public class LiApiSubscriptionPlanInfo
	{
		[DataMember(Name = "subscriptionId")]
		public string SubscriptionId;

		[DataMember(Name = "productId")]
		public string ProductId;

		[DataMember(Name = "status")]
		public string Status;

		[DataMember(Name = "plans")]
		public LiApiPlanInfo[] Plans;
	}

    [DataContract]
	public class LiApiPlanInfo
	{
		/// <summary>
		/// Mapped from pbPlanId; the C# name drops the prefix.
		/// </summary>
		[DataMember(Name = "pbPlanId")]
		public string PlanId;
	}

	/// <summary>
	/// Request body for a subscription change. With the default EmitDefaultValue, unset members are
	/// written as JSON null rather than left out.
	/// </summary>
	[DataContract]
	public class LiApiChangeSubscriptionRequest
	{
		[DataMember(Name = "provisioningType")]
		public string ProvisioningType;

		[DataMember(Name = "pbPlanIds")]
		public string[] PbPlanIds;

		[DataMember(Name = "paymentInfo")]
		public LiApiPaymentInfo[] PaymentInfo;

		/// <summary>
		/// Nullable, so the term can be sent as null instead of defaulting to zero months.
		/// </summary>
		[DataMember(Name = "contractTermInMonths")]
		public int? ContractTermInMonths;
	}

	[DataContract]
	public class LiApiPaymentInfo
	{
		[DataMember(Name = "paymentType")]
		public string PaymentType;

		[DataMember(Name = "paymentKey")]
		public string PaymentKey;

		/// <summary>
		/// Card details nest one level further, and the card address nests inside them.
		/// </summary>
		[DataMember(Name = "ccInfo")]
		public LiApiCcInfo CcInfo;
	}


	[DataContract]
	public class LiApiCcInfo
	{
		[DataMember(Name = "paymentCardType")]
		public string PaymentCardType;

		[DataMember(Name = "paymentAccountNumber")]
		public string PaymentAccountNumber;

		[DataMember(Name = "paymentExpirationDate")]
		public string PaymentExpirationDate;

		[DataMember(Name = "ccAddress")]
		public LiApiCcAddress CcAddress;
	}


	[DataContract]
	public class LiApiCcAddress
	{
		[DataMember(Name = "addressLine1")]
		public string AddressLine1;

		[DataMember(Name = "addressLine2")]
		public string AddressLine2;

		[DataMember(Name = "city")]
		public string City;

		[DataMember(Name = "stateOrProvince")]
		public string StateOrProvince;

		[DataMember(Name = "country")]
		public string Country;

		[DataMember(Name = "postalCode")]
		public string PostalCode;
	}

	/// <summary>
	/// Success is nullable, so callers see null when the key is absent and must not read that as
	/// either true or false.
	/// </summary>
	[DataContract]
	public class LiApiSubscriptionChangeResponse
	{
		[DataMember(Name = "processId")]
		public string ProcessId;

		[DataMember(Name = "success")]
		public bool? Success;

		[DataMember(Name = "debugInfo")]
		public LiApiDebugInfo[] DebugInfo;
	}

	/// <summary>
	/// The durations here and in the nested process and task entries are strings, not numbers, so
	/// any arithmetic on them needs parsing first.
	/// </summary>
	[DataContract]
	public class LiApiDebugInfo
	{
		[DataMember(Name = "processId")]
		public string ProcessId;

		[DataMember(Name = "totalDurationMS")]
		public string TotalDurationMs;
		
		[DataMember(Name = "workFlowDurationMS")]
		public string WorkFlowDurationMs;

		[DataMember(Name = "processInformations")]
		public LiApiProcessInformation[] ProcessInformations;
	}

	[DataContract]
	public class LiApiProcessInformation
	{
		[DataMember(Name = "id")]
		public string Id;

		[DataMember(Name = "name")]
		public string Name;

		[DataMember(Name = "durationInMs")]
		public string DurationInMs;

		[DataMember(Name = "taskInformation")]
		public LiApiTaskInformation[] TaskInformation;
	}

	[DataContract]
	public class LiApiTaskInformation
	{
		[DataMember(Name = "name")]
		public string Name;

		[DataMember(Name = "success")]
		public bool? Success;

		[DataMember(Name = "statusCode")]
		public string StatusCode;

		[DataMember(Name = "taskDurationMs")]
		public string TaskDurationMs;
	}

	/// <summary>
	/// Unlike the types above, the members are auto-properties and the bool and int members are not
	/// nullable. A missing key therefore reads as false or 0, with no way to tell it apart from a
	/// real value.
	/// </summary>
	[DataContract]
	public class CommerceCloudProductPlan
	{
		[DataMember(Name = "apimPlan")] public ApimPlan ApimPlan { get; set; }
		[DataMember(Name = "planId")] public string PlanId { get; set; }
		[DataMember(Name = "description")] public string Description { get; set; }
		[DataMember(Name = "ariaPlan")] public bool AriaPlan { get; set; }
		[DataMember(Name = "ariaClientDefinedPlanId")] public string AriaClientDefinedPlanId { get; set; }
		[DataMember(Name = "environmentSpecific")] public bool EnvironmentSpecific { get; set; }
		[DataMember(Name = "freePlan")] public bool FreePlan { get; set; }
		[DataMember(Name = "created")] public string Created { get; set; }
		[DataMember(Name = "updated")] public string Updated { get; set; }
		[DataMember(Name = "product")] public Product Product { get; set; }
		[DataMember(Name = "includedFeatures")] public IncludedFeature[] IncludedFeatures { get; set; }
		/// <summary>
		/// A single Attributes object, unlike the attributes array on a subscription.
		/// </summary>
		[DataMember(Name = "attributes")] public Attributes Attributes { get; set; }
	}

	/// <summary>
	/// TermLength has meaning only together with the string TermUnit, since the count alone carries
	/// no unit.
	/// </summary>
	[DataContract]
	public class ApimPlan
	{
		[DataMember(Name = "apimPlanId")] public string ApimPlanId { get; set; }
		[DataMember(Name = "termLength")] public int TermLength { get; set; }
		[DataMember(Name = "termUnit")] public string TermUnit { get; set; }
		[DataMember(Name = "creditsPerTerm")] public int CreditsPerTerm { get; set; }
		[DataMember(Name = "overagesAllowed")] public bool OveragesAllowed { get; set; }
		[DataMember(Name = "usageBillingEnabled")] public bool UsageBillingEnabled { get; set; }
		[DataMember(Name = "usageNotificationsEnabled")] public bool UsageNotificationsEnabled { get; set; }
		[DataMember(Name = "sandboxPlan")] public bool SandboxPlan { get; set; }
	}

	[DataContract]
	public class Product
	{
		[DataMember(Name = "productId")] public string ProductId { get; set; }

	}

	[DataContract]
	public class Attributes
	{
		[DataMember(Name = "apimPlanDescription")] public string ApimPlanDescription { get; set; }
		[DataMember(Name = "apimPlanId")] public string ApimPlanId { get; set; }
		[DataMember(Name = "apimPlanName")] public string ApimPlanName { get; set; }
		/// <summary>
		/// The quota is an int here but a nullable double (quota) on LiApiRatePlanDetails.
		/// </summary>
		[DataMember(Name = "apimPlanQuota")] public int ApimPlanQuota { get; set; }
		[DataMember(Name = "apimPlanQuotaPeriod")] public string ApimPlanQuotaPeriod { get; set; }
		[DataMember(Name = "isFreePlan")] public bool IsFreePlan { get; set; }
		[DataMember(Name = "isSandboxPlan")] public bool IsSandboxPlan { get; set; }
		[DataMember(Name = "maxReceiveLocs")] public int MaxReceiveLocs { get; set; }
		[DataMember(Name = "maxRecipients")] public int MaxRecipients { get; set; }
		[DataMember(Name = "scannerCountWedge")] public int ScannerCountWedge { get; set; }
		[DataMember(Name = "scannerCountWireless")] public int ScannerCountWireless { get; set; }
	}

	/// <summary>
	/// A featureId and description pair read from the includedFeatures array.
	/// </summary>
	[DataContract]
	public class IncludedFeature
	{
		[DataMember(Name = "featureId")] public string FeatureId { get; set; }
		[DataMember(Name = "description")] public string Description { get; set; }
	}
}
