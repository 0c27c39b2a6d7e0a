using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace com.precisely.apis.Model
{
	/// <summary>
	/// Response model for one validated mailing address. The [DataContract] attribute makes both
	/// the data-contract serializer and Newtonsoft.Json serialize only the members marked
	/// [DataMember], under the Name given there. That Name is the wire key, so renaming a C#
	/// property is safe but changing a Name breaks the JSON contract. Equality is by value over
	/// every property, and GetHashCode is derived from the same properties. Every member is a
	/// settable string or list, so an instance is mutable. Do not change it while it is a key in a
	/// Dictionary or a member of a HashSet, or later lookups will miss it.
	/// </summary>
	[DataContract]
    public class ValidateMailingAddressPremiumOutput :  IEquatable<ValidateMailingAddressPremiumOutput>
    {
		/// <summary>
		/// Holds whatever list the caller passes in, by reference: the setter stores the value as
		/// given without copying. Adding or removing items through the caller's reference later
		/// changes what this object compares equal to. A null list and an empty list are different
		/// states. Null is omitted from JSON, while an empty list is written as an empty array.
		/// Equals treats the two as unequal.
		/// </summary>
		private List<ValidateMailingAddressInputRowUserFields> userFields = null;
		/// <summary>
		/// Every backing field starts null. Because each [DataMember] sets EmitDefaultValue=false,
		/// a field still null at serialization time is left out of the JSON. A key missing from
		/// incoming JSON leaves the matching field null. An empty string is not null, so it is
		/// written out as "" and compares unequal to null.
		/// </summary>
		private string status = null;
		/// <summary>
		/// The status code is held as text, not as a number. Comparison, hashing and printing all
		/// work on the exact characters. For example "3000" and "03000" are different values here,
		/// even though both read as the same number.
		/// </summary>
		private string statusCode = null;
		private string statusDescription = null;
		private string confidence = null;
		private string recordType = null;
		private string recordTypeDefault = null;
		private string multipleMatches = null;
		private string couldNotValidate = null;
		private string countryLevel = null;
		private string addressFormat = null;
		/// <summary>
		/// The five generic address lines are independent strings. Nothing here moves text between
		/// them or checks that earlier lines are filled before later ones. AddressLine5 is declared
		/// further down, so in ToString, JSON order and Equals it comes after the component fields,
		/// not after AddressLine4.
		/// </summary>
		private string addressLine1 = null;
		private string addressLine2 = null;
		private string addressLine3 = null;
		private string addressLine4 = null;
		private string city = null;
		private string stateProvince = null;
		/// <summary>
		/// PostalCode, PostalCodeBase and PostalCodeAddOn are stored separately, and no setter
		/// derives one from another. Setting PostalCode alone leaves Base and AddOn as they were.
		/// All three take part in Equals, so two objects with the same PostalCode but different
		/// Base or AddOn are unequal.
		/// </summary>
		private string postalCode = null;
		private string postalCodeBase = null;
		private string postalCodeAddOn = null;
		private string country = null;
		private string additionalInputData = null;
		private string firmName = null;
		private string houseNumber = null;
		private string leadingDirectional = null;
		private string streetName = null;
		private string streetSuffix = null;
		private string trailingDirectional = null;
		private string apartmentLabel = null;
		private string apartmentNumber = null;
		private string apartmentLabel2 = null;
		private string apartmentNumber2 = null;
		private string rrhc = null;
		private string poBox = null;
		private string privateMailbox = null;
		private string privateMailboxType = null;
		/// <summary>
		/// The *Input fields hold the values before standardization, and the plain fields hold the
		/// standardized output. They are separate members, so an input and output that read the
		/// same are still two values. Each one is compared and hashed on its own.
		/// </summary>
		private string houseNumberInput = null;
		private string leadingDirectionalInput = null;
		private string streetNameInput = null;
		private string streetSuffixInput = null;
		private string trailingDirectionalInput = null;
		private string apartmentLabelInput = null;
		private string apartmentNumberInput = null;
		private string rrhcInput = null;
		private string poBoxInput = null;
		private string privateMailboxInput = null;
		private string privateMailboxTypeInput = null;
		private string cityInput = null;
		private string stateProvinceInput = null;
		private string postalCodeInput = null;
		private string countryInput = null;
		private string firmNameInput = null;
		/// <summary>
		/// The *Result fields report per-component parsing outcomes as free text. This class never
		/// interprets them. They matter only for serialization, printing and value equality.
		/// </summary>
		private string houseNumberResult = null;
		private string leadingDirectionalResult = null;
		private string streetResult = null;
		private string streetNameResult = null;
		private string streetNameAliasType = null;
		private string streetSuffixResult = null;
		private string trailingDirectionalResult = null;
		private string apartmentLabelResult = null;
		private string apartmentNumberResult = null;
		private string apartmentLabel2Result = null;
		private string apartmentNumber2Result = null;
		private string rrhcResult = null;
		private string rrhcType = null;
		private string poBoxResult = null;
		private string cityResult = null;
		private string stateProvinceResult = null;
		private string postalCodeResult = null;
		private string postalCodeCityResult = null;
		private string addressRecordResult = null;
		private string postalCodeSource = null;
		private string postalCodeType = null;
		private string countryResult = null;
		private string firmNameResult = null;
		private string streetNamePreferredAliasResult = null;
		private string streetNameAbbreviatedAliasResult = null;
		private string addressLine5 = null;
		private string addressQuality = null;
		private string deliverability = null;
		private string addressType = null;
		private string locality = null;
		/// <summary>
		/// ChangeScore is kept as text, not as an int, so no range check happens on assignment.
		/// Equality is textual: "5" and "05" are unequal even though both read as five.
		/// </summary>
		private string changeScore = null;
		private string suburb = null;
		private string blockAddress = null;
		/// <summary>
		/// Coordinates are strings, so equality is exact text comparison, not numeric closeness.
		/// For example "40.7128" and "40.71280" are unequal, as are "-0" and "0". Converting them
		/// to numbers would change both the JSON shape and the meaning of Equals.
		/// </summary>
		private string latitude = null;
		private string longitude = null;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ValidateMailingAddressPremiumOutput" /> class.
		/// </summary>
		public ValidateMailingAddressPremiumOutput(List<ValidateMailingAddressInputRowUserFields> UserFields = null, string Status = null, string StatusCode = null, string StatusDescription = null, string Confidence = null, string RecordType = null, string RecordTypeDefault = null, string MultipleMatches = null, string CouldNotValidate = null, string CountryLevel = null, string AddressFormat = null, string AddressLine1 = null, string AddressLine2 = null, string AddressLine3 = null, string AddressLine4 = null, string City = null, string StateProvince = null, string PostalCode = null, string PostalCodeBase = null, string PostalCodeAddOn = null, string Country = null, string AdditionalInputData = null, string FirmName = null, string HouseNumber = null, string LeadingDirectional = null, string StreetName = null, string StreetSuffix = null, string TrailingDirectional = null, string ApartmentLabel = null, string ApartmentNumber = null, string ApartmentLabel2 = null, string ApartmentNumber2 = null, string RRHC = null, string POBox = null, string PrivateMailbox = null, string PrivateMailboxType = null, string HouseNumberInput = null, string LeadingDirectionalInput = null, string StreetNameInput = null, string StreetSuffixInput = null, string TrailingDirectionalInput = null, string ApartmentLabelInput = null, string ApartmentNumberInput = null, string RRHCInput = null, string POBoxInput = null, string PrivateMailboxInput = null, string PrivateMailboxTypeInput = null, string CityInput = null, string StateProvinceInput = null, string PostalCodeInput = null, string CountryInput = null, string FirmNameInput = null, string HouseNumberResult = null, string LeadingDirectionalResult = null, string StreetResult = null, string StreetNameResult = null, string StreetNameAliasType = null, string StreetSuffixResult = null, string TrailingDirectionalResult = null, string ApartmentLabelResult = null, string ApartmentNumberResult = null, string ApartmentLabel2Result = null, string ApartmentNumber2Result = null, string RRHCResult = null, string RRHCType = null, string POBoxResult = null, string CityResult = null, string StateProvinceResult = null, string PostalCodeResult = null, string PostalCodeCityResult = null, string AddressRecordResult = null, string PostalCodeSource = null, string PostalCodeType = null, string CountryResult = null, string FirmNameResult = null, string StreetNamePreferredAliasResult = null, string StreetNameAbbreviatedAliasResult = null, string AddressLine5 = null, string AddressQuality = null, string Deliverability = null, string AddressType = null, string Locality = null, string ChangeScore = null, string Suburb = null, string BlockAddress = null, string Latitude = null, string Longitude = null)
		{
			// Every parameter defaults to null, so calling the constructor with no arguments gives
			// an instance whose members are all null. Each parameter shares its property's name,
			// which is why every assignment needs "this.". Assignments go through the property
			// setters, so any logic added to a setter also runs here. Callers may pass arguments
			// by position. Inserting a new parameter anywhere but the end would shift later
			// arguments into the wrong properties without a compile error whenever the types still
			// match, and here nearly all are string.
			this.UserFields = UserFields;
			this.Status = Status;
			this.StatusCode = StatusCode;
			this.StatusDescription = StatusDescription;
			this.Confidence = Confidence;
			this.RecordType = RecordType;
			this.RecordTypeDefault = RecordTypeDefault;
			this.MultipleMatches = MultipleMatches;
			this.CouldNotValidate = CouldNotValidate;
			this.CountryLevel = CountryLevel;
			this.AddressFormat = AddressFormat;
			this.AddressLine1 = AddressLine1;
			this.AddressLine2 = AddressLine2;
			this.AddressLine3 = AddressLine3;
			this.AddressLine4 = AddressLine4;
			this.City = City;
			this.StateProvince = StateProvince;
			this.PostalCode = PostalCode;
			this.PostalCodeBase = PostalCodeBase;
			this.PostalCodeAddOn = PostalCodeAddOn;
			this.Country = Country;
			this.AdditionalInputData = AdditionalInputData;
			this.FirmName = FirmName;
			this.HouseNumber = HouseNumber;
			this.LeadingDirectional = LeadingDirectional;
			this.StreetName = StreetName;
			this.StreetSuffix = StreetSuffix;
			this.TrailingDirectional = TrailingDirectional;
			this.ApartmentLabel = ApartmentLabel;
			this.ApartmentNumber = ApartmentNumber;
			this.ApartmentLabel2 = ApartmentLabel2;
			this.ApartmentNumber2 = ApartmentNumber2;
			this.RRHC = RRHC;
			this.POBox = POBox;
			this.PrivateMailbox = PrivateMailbox;
			this.PrivateMailboxType = PrivateMailboxType;
			this.HouseNumberInput = HouseNumberInput;
			this.LeadingDirectionalInput = LeadingDirectionalInput;
			this.StreetNameInput = StreetNameInput;
			this.StreetSuffixInput = StreetSuffixInput;
			this.TrailingDirectionalInput = TrailingDirectionalInput;
			this.ApartmentLabelInput = ApartmentLabelInput;
			this.ApartmentNumberInput = ApartmentNumberInput;
			this.RRHCInput = RRHCInput;
			this.POBoxInput = POBoxInput;
			this.PrivateMailboxInput = PrivateMailboxInput;
			this.PrivateMailboxTypeInput = PrivateMailboxTypeInput;
			this.CityInput = CityInput;
			this.StateProvinceInput = StateProvinceInput;
			this.PostalCodeInput = PostalCodeInput;
			this.CountryInput = CountryInput;
			this.FirmNameInput = FirmNameInput;
			this.HouseNumberResult = HouseNumberResult;
			this.LeadingDirectionalResult = LeadingDirectionalResult;
			this.StreetResult = StreetResult;
			this.StreetNameResult = StreetNameResult;
			this.StreetNameAliasType = StreetNameAliasType;
			this.StreetSuffixResult = StreetSuffixResult;
			this.TrailingDirectionalResult = TrailingDirectionalResult;
			this.ApartmentLabelResult = ApartmentLabelResult;
			this.ApartmentNumberResult = ApartmentNumberResult;
			this.ApartmentLabel2Result = ApartmentLabel2Result;
			this.ApartmentNumber2Result = ApartmentNumber2Result;
			this.RRHCResult = RRHCResult;
			this.RRHCType = RRHCType;
			this.POBoxResult = POBoxResult;
			this.CityResult = CityResult;
			this.StateProvinceResult = StateProvinceResult;
			this.PostalCodeResult = PostalCodeResult;
			this.PostalCodeCityResult = PostalCodeCityResult;
			this.AddressRecordResult = AddressRecordResult;
			this.PostalCodeSource = PostalCodeSource;
			this.PostalCodeType = PostalCodeType;
			this.CountryResult = CountryResult;
			this.FirmNameResult = FirmNameResult;
			this.StreetNamePreferredAliasResult = StreetNamePreferredAliasResult;
			this.StreetNameAbbreviatedAliasResult = StreetNameAbbreviatedAliasResult;
			this.AddressLine5 = AddressLine5;
			this.AddressQuality = AddressQuality;
			this.Deliverability = Deliverability;
			this.AddressType = AddressType;
			this.Locality = Locality;
			this.ChangeScore = ChangeScore;
			this.Suburb = Suburb;
			this.BlockAddress = BlockAddress;
			this.Latitude = Latitude;
			// The constructor does no validation. Any string, including empty or whitespace, is
			// stored as given.
			this.Longitude = Longitude;
		}
		
		/// <summary>
		/// When a User Field is provided in the request, the specified value is returned in this property.
		/// </summary>
		/// <value>When a User Field is provided in the request, the specified value is returned in this property.</value>
		[DataMember(Name="user_fields", EmitDefaultValue=false)]
		public List<ValidateMailingAddressInputRowUserFields> UserFields { get { return userFields; } set { userFields = value; } }
		
		/// <summary>
		/// Overall validation/verification result.  Values are success, invalid or verified.
		/// </summary>
		/// <value>Overall validation/verification result.  Values are success, invalid or verified.</value>
		[DataMember(Name="Status", EmitDefaultValue=false)]
		public string Status { get { return status; } set { status = value; } }
		
		/// <summary>
		/// Global status code.  Success response status codes are in the range of 3000-4999 and Fail/Failure/Error response status codes are in the range of 5000-6999.
		/// </summary>
		/// <value>Global status code.  Success response status codes are in the range of 3000-4999 and Fail/Failure/Error response status codes are in the range of 5000-6999.</value>
		[DataMember(Name="Status.Code", EmitDefaultValue=false)]
		public string StatusCode { get { return statusCode; } set { statusCode = value; } }
		
		/// <summary>
		/// Description of global status code.
		/// </summary>
		/// <value>Description of global status code.</value>
		[DataMember(Name="Status.Description", EmitDefaultValue=false)]
		public string StatusDescription { get { return statusDescription; } set { statusDescription = value; } }
		
		/// <summary>
		/// Indicates how well (at what level) the input address(es) could be matched.  Possible values: Address/POBox/Gen-delivery/Unidentified range/Ambiguous/Missing range/Missing primary/Not validatable/Unknown street/Unmatchable/Not Found.
		/// </summary>
		/// <value>Indicates how well (at what level) the input address(es) could be matched.  Possible values: Address/POBox/Gen-delivery/Unidentified range/Ambiguous/Missing range/Missing primary/Not validatable/Unknown street/Unmatchable/Not Found.</value>
		[DataMember(Name="Confidence", EmitDefaultValue=false)]
		public string Confidence { get { return confidence; } set { confidence = value; } }
		
		/// <summary>
		/// Address type (addressing context)  B - Business  R - Residential  Default when record is not found: R
		/// </summary>
		/// <value>Address type (addressing context)  B - Business  R - Residential  Default when record is not found: R</value>
		[DataMember(Name="RecordType", EmitDefaultValue=false)]
		public string RecordType { get { return recordType; } set { recordType = value; } }
		
		/// <summary>
		/// Indicator that the record type has not been specified and a default record type has been applied.  Empty when record type has been specified or not validatable.
		/// </summary>
		/// <value>Indicator that the record type has not been specified and a default record type has been applied.  Empty when record type has been specified or not validatable.</value>
		[DataMember(Name="RecordType.Default", EmitDefaultValue=false)]
		public string RecordTypeDefault { get { return recordTypeDefault; } set { recordTypeDefault = value; } }
		
		/// <summary>
		/// Indicator that the input address could refer to multiple records. In this case no output address is provided.
		/// </summary>
		/// <value>Indicator that the input address could refer to multiple records. In this case no output address is provided.</value>
		[DataMember(Name="MultipleMatches", EmitDefaultValue=false)]
		public string MultipleMatches { get { return multipleMatches; } set { multipleMatches = value; } }
		
		/// <summary>
		/// Could Not Validate reason code. If address was not found the reason the address could not be validated. Possible values: 10 - No reference data for this country 14 - Certain data lookups not available at this time. 20 - Address did not match. 
		/// </summary>
		/// <value>Could Not Validate reason code. If address was not found the reason the address could not be validated. Possible values: 10 - No reference data for this country 14 - Certain data lookups not available at this time. 20 - Address did not match. </value>
		[DataMember(Name="CouldNotValidate", EmitDefaultValue=false)]
		public string CouldNotValidate { get { return couldNotValidate; } set { couldNotValidate = value; } }
		
		/// <summary>
		/// Verification level/degree reached at the country level.  Possible values: Delivery-point /Premise/Premise Interpolated/Thoroughfare/Descriptor/Premise-partial/Postal/Unverified
		/// </summary>
		/// <value>Verification level/degree reached at the country level.  Possible values: Delivery-point /Premise/Premise Interpolated/Thoroughfare/Descriptor/Premise-partial/Postal/Unverified</value>
		[DataMember(Name="CountryLevel", EmitDefaultValue=false)]
		public string CountryLevel { get { return countryLevel; } set { countryLevel = value; } }
		
		/// <summary>
		/// Output indicator describing if a single-line input was provided.  Possible values: Multi-line/Single-line.  This response is always \"Multi-line\" in our REST web service.
		/// </summary>
		/// <value>Output indicator describing if a single-line input was provided.  Possible values: Multi-line/Single-line.  This response is always "Multi-line" in our REST web service.</value>
		[DataMember(Name="AddressFormat", EmitDefaultValue=false)]
		public string AddressFormat { get { return addressFormat; } set { addressFormat = value; } }
		
		/// <summary>
		/// First line of the generic address.  For non-generic addresses, use the specialized fields.
		/// </summary>
		/// <value>First line of the generic address.  For non-generic addresses, use the specialized fields.</value>
		[DataMember(Name="AddressLine1", EmitDefaultValue=false)]
		public string AddressLine1 { get { return addressLine1; } set { addressLine1 = value; } }
		
		/// <summary>
		/// Second line of the generic address.  For non-generic addresses, use the specialized fields.
		/// </summary>
		/// <value>Second line of the generic address.  For non-generic addresses, use the specialized fields.</value>
		[DataMember(Name="AddressLine2", EmitDefaultValue=false)]
		public string AddressLine2 { get { return addressLine2; } set { addressLine2 = value; } }
		
		/// <summary>
		/// Third line of the generic address.  For non-generic addresses, use the specialized fields.
		/// </summary>
		/// <value>Third line of the generic address.  For non-generic addresses, use the specialized fields.</value>
		[DataMember(Name="AddressLine3", EmitDefaultValue=false)]
		public string AddressLine3 { get { return addressLine3; } set { addressLine3 = value; } }
		
		/// <summary>
		/// Fourth line of the generic address.  For non-generic addresses, use the specialized fields.
		/// </summary>
		/// <value>Fourth line of the generic address.  For non-generic addresses, use the specialized fields.</value>
		[DataMember(Name="AddressLine4", EmitDefaultValue=false)]
		public string AddressLine4 { get { return addressLine4; } set { addressLine4 = value; } }
		
		/// <summary>
		/// Output city.  This is the USPS-defined city which is the same as the last line city in most cases.
		/// </summary>
		/// <value>Output city.  This is the USPS-defined city which is the same as the last line city in most cases.</value>
		[DataMember(Name="City", EmitDefaultValue=false)]
		public string City { get { return city; } set { city = value; } }
		
		/// <summary>
		/// Output state or province.
		/// </summary>
		/// <value>Output state or province.</value>
		[DataMember(Name="StateProvince", EmitDefaultValue=false)]
		public string StateProvince { get { return stateProvince; } set { stateProvince = value; } }
		
		/// <summary>
		/// Output postal code (NOT last line city /state/ZIP).
		/// </summary>
		/// <value>Output postal code (NOT last line city /state/ZIP).</value>
		[DataMember(Name="PostalCode", EmitDefaultValue=false)]
		public string PostalCode { get { return postalCode; } set { postalCode = value; } }
		
		/// <summary>
		/// Five-digit base portion of the postal code.
		/// </summary>
		/// <value>Five-digit base portion of the postal code.</value>
		[DataMember(Name="PostalCode.Base", EmitDefaultValue=false)]
		public string PostalCodeBase { get { return postalCodeBase; } set { postalCodeBase = value; } }
		
		/// <summary>
		/// Four-digit add-on portion of the postal code (ZIP+4.)
		/// </summary>
		/// <value>Four-digit add-on portion of the postal code (ZIP+4.)</value>
		[DataMember(Name="PostalCode.AddOn", EmitDefaultValue=false)]
		public string PostalCodeAddOn { get { return postalCodeAddOn; } set { postalCodeAddOn = value; } }
		
		/// <summary>
		/// Two-character ISO country code.  Alternatively, the full country name.
		/// </summary>
		/// <value>Two-character ISO country code.  Alternatively, the full country name.</value>
		[DataMember(Name="Country", EmitDefaultValue=false)]
		public string Country { get { return country; } set { country = value; } }
		
		/// <summary>
		/// Additional input data that did not fit into the standard address output like cargo description.
		/// </summary>
		/// <value>Additional input data that did not fit into the standard address output like cargo description.</value>
		[DataMember(Name="AdditionalInputData", EmitDefaultValue=false)]
		public string AdditionalInputData { get { return additionalInputData; } set { additionalInputData = value; } }
		
		/// <summary>
		/// Output value of the firm/business.
		/// </summary>
		/// <value>Output value of the firm/business.</value>
		[DataMember(Name="FirmName", EmitDefaultValue=false)]
		public string FirmName { get { return firmName; } set { firmName = value; } }
		
		/// <summary>
		/// Output value of the house number.
		/// </summary>
		/// <value>Output value of the house number.</value>
		[DataMember(Name="HouseNumber", EmitDefaultValue=false)]
		public string HouseNumber { get { return houseNumber; } set { houseNumber = value; } }
		
		/// <summary>
		/// Output value of the leading directional.
		/// </summary>
		/// <value>Output value of the leading directional.</value>
		[DataMember(Name="LeadingDirectional", EmitDefaultValue=false)]
		public string LeadingDirectional { get { return leadingDirectional; } set { leadingDirectional = value; } }
		
		/// <summary>
		/// Output value of the street name.
		/// </summary>
		/// <value>Output value of the street name.</value>
		[DataMember(Name="StreetName", EmitDefaultValue=false)]
		public string StreetName { get { return streetName; } set { streetName = value; } }
		
		/// <summary>
		/// Output value of the street suffix.
		/// </summary>
		/// <value>Output value of the street suffix.</value>
		[DataMember(Name="StreetSuffix", EmitDefaultValue=false)]
		public string StreetSuffix { get { return streetSuffix; } set { streetSuffix = value; } }
		
		/// <summary>
		/// Output value of the trailing directional.
		/// </summary>
		/// <value>Output value of the trailing directional.</value>
		[DataMember(Name="TrailingDirectional", EmitDefaultValue=false)]
		public string TrailingDirectional { get { return trailingDirectional; } set { trailingDirectional = value; } }
		
		/// <summary>
		/// Output value of the apartment label.
		/// </summary>
		/// <value>Output value of the apartment label.</value>
		[DataMember(Name="ApartmentLabel", EmitDefaultValue=false)]
		public string ApartmentLabel { get { return apartmentLabel; } set { apartmentLabel = value; } }
		
		/// <summary>
		/// Output value of the apartment number.
		/// </summary>
		/// <value>Output value of the apartment number.</value>
		[DataMember(Name="ApartmentNumber", EmitDefaultValue=false)]
		public string ApartmentNumber { get { return apartmentNumber; } set { apartmentNumber = value; } }
		
		/// <summary>
		/// Secondary label when there are two apartment designations.
		/// </summary>
		/// <value>Secondary label when there are two apartment designations.</value>
		[DataMember(Name="ApartmentLabel2", EmitDefaultValue=false)]
		public string ApartmentLabel2 { get { return apartmentLabel2; } set { apartmentLabel2 = value; } }
		
		/// <summary>
		/// Secondary number when there are two apartment designations.
		/// </summary>
		/// <value>Secondary number when there are two apartment designations.</value>
		[DataMember(Name="ApartmentNumber2", EmitDefaultValue=false)]
		public string ApartmentNumber2 { get { return apartmentNumber2; } set { apartmentNumber2 = value; } }
		
		/// <summary>
		/// Output value of the rural route designation.
		/// </summary>
		/// <value>Output value of the rural route designation.</value>
		[DataMember(Name="RRHC", EmitDefaultValue=false)]
		public string RRHC { get { return rrhc; } set { rrhc = value; } }
		
		/// <summary>
		/// Output value of the PO Box designation
		/// </summary>
		/// <value>Output value of the PO Box designation</value>
		[DataMember(Name="POBox", EmitDefaultValue=false)]
		public string POBox { get { return poBox; } set { poBox = value; } }
		
		/// <summary>
		/// Output value of the private mailbox number.
		/// </summary>
		/// <value>Output value of the private mailbox number.</value>
		[DataMember(Name="PrivateMailbox", EmitDefaultValue=false)]
		public string PrivateMailbox { get { return privateMailbox; } set { privateMailbox = value; } }
		
		/// <summary>
		/// Output value of the private mailbox top.
		/// </summary>
		/// <value>Output value of the private mailbox top.</value>
		[DataMember(Name="PrivateMailbox.Type", EmitDefaultValue=false)]
		public string PrivateMailboxType { get { return privateMailboxType; } set { privateMailboxType = value; } }
		
		/// <summary>
		/// Input value of the house number. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the house number. Before the validation and standardization.</value>
		[DataMember(Name="HouseNumber.Input", EmitDefaultValue=false)]
		public string HouseNumberInput { get { return houseNumberInput; } set { houseNumberInput = value; } }
		
		/// <summary>
		/// Input value of the leading directional. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the leading directional. Before the validation and standardization.</value>
		[DataMember(Name="LeadingDirectional.Input", EmitDefaultValue=false)]
		public string LeadingDirectionalInput { get { return leadingDirectionalInput; } set { leadingDirectionalInput = value; } }
		
		/// <summary>
		/// Input value of the Street name. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the Street name. Before the validation and standardization.</value>
		[DataMember(Name="StreetName.Input", EmitDefaultValue=false)]
		public string StreetNameInput { get { return streetNameInput; } set { streetNameInput = value; } }
		
		/// <summary>
		/// Input value of the Street suffix. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the Street suffix. Before the validation and standardization.</value>
		[DataMember(Name="StreetSuffix.Input", EmitDefaultValue=false)]
		public string StreetSuffixInput { get { return streetSuffixInput; } set { streetSuffixInput = value; } }
		
		/// <summary>
		/// Input value of the trailing directional. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the trailing directional. Before the validation and standardization.</value>
		[DataMember(Name="TrailingDirectional.Input", EmitDefaultValue=false)]
		public string TrailingDirectionalInput { get { return trailingDirectionalInput; } set { trailingDirectionalInput = value; } }
		
		/// <summary>
		/// Input value of the apartment label. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the apartment label. Before the validation and standardization.</value>
		[DataMember(Name="ApartmentLabel.Input", EmitDefaultValue=false)]
		public string ApartmentLabelInput { get { return apartmentLabelInput; } set { apartmentLabelInput = value; } }
		
		/// <summary>
		/// Input value of the apartment number. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the apartment number. Before the validation and standardization.</value>
		[DataMember(Name="ApartmentNumber.Input", EmitDefaultValue=false)]
		public string ApartmentNumberInput { get { return apartmentNumberInput; } set { apartmentNumberInput = value; } }
		
		/// <summary>
		/// Input value of the rural route designation. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the rural route designation. Before the validation and standardization.</value>
		[DataMember(Name="RRHC.Input", EmitDefaultValue=false)]
		public string RRHCInput { get { return rrhcInput; } set { rrhcInput = value; } }
		
		/// <summary>
		/// Input value of the PO Box designation. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the PO Box designation. Before the validation and standardization.</value>
		[DataMember(Name="POBox.Input", EmitDefaultValue=false)]
		public string POBoxInput { get { return poBoxInput; } set { poBoxInput = value; } }
		
		/// <summary>
		/// Input value of the private mailbox number. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the private mailbox number. Before the validation and standardization.</value>
		[DataMember(Name="PrivateMailbox.Input", EmitDefaultValue=false)]
		public string PrivateMailboxInput { get { return privateMailboxInput; } set { privateMailboxInput = value; } }
		
		/// <summary>
		/// Input value of the private mailbox top. Before the validation and standardization.
		/// </summary>
		/// <value>Input value of the private mailbox top. Before the validation and standardization.</value>
		[DataMember(Name="PrivateMailbox.Type.Input", EmitDefaultValue=false)]
		public string PrivateMailboxTypeInput { get { return privateMailboxTypeInput; } set { privateMailboxTypeInput = value; } }
		
		/// <summary>
		/// Last line city used in the validation and standardization.
		/// </summary>
		/// <value>Last line city used in the validation and standardization.</value>
		[DataMember(Name="City.Input", EmitDefaultValue=false)]
		public string CityInput { get { return cityInput; } set { cityInput = value; } }
		
		/// <summary>
		/// State or Province used in the validation and standardization.
		/// </summary>
		/// <value>State or Province used in the validation and standardization.</value>
		[DataMember(Name="StateProvince.Input", EmitDefaultValue=false)]
		public string StateProvinceInput { get { return stateProvinceInput; } set { stateProvinceInput = value; } }
		
		/// <summary>
		/// Postcode used in the validation and standardization.
		/// </summary>
		/// <value>Postcode used in the validation and standardization.</value>
		[DataMember(Name="PostalCode.Input", EmitDefaultValue=false)]
		public string PostalCodeInput { get { return postalCodeInput; } set { postalCodeInput = value; } }
		
		/// <summary>
		/// Country used in the validation and standardization.
		/// </summary>
		/// <value>Country used in the validation and standardization.</value>
		[DataMember(Name="Country.Input", EmitDefaultValue=false)]
		public string CountryInput { get { return countryInput; } set { countryInput = value; } }
		
		/// <summary>
		/// FirmName used in the validation and standardization.
		/// </summary>
		/// <value>FirmName used in the validation and standardization.</value>
		[DataMember(Name="FirmName.Input", EmitDefaultValue=false)]
		public string FirmNameInput { get { return firmNameInput; } set { firmNameInput = value; } }
		
		/// <summary>
		/// Result of parsing the input for the House Number component
		/// </summary>
		/// <value>Result of parsing the input for the House Number component</value>
		[DataMember(Name="HouseNumber.Result", EmitDefaultValue=false)]
		public string HouseNumberResult { get { return houseNumberResult; } set { houseNumberResult = value; } }
		
		/// <summary>
		/// Result of parsing the input for the Leading Directional component
		/// </summary>
		/// <value>Result of parsing the input for the Leading Directional component</value>
		[DataMember(Name="LeadingDirectional.Result", EmitDefaultValue=false)]
		public string LeadingDirectionalResult { get { return leadingDirectionalResult; } set { leadingDirectionalResult = value; } }
		
		/// <summary>
		/// Result of parsing the input for the Street component
		/// </summary>
		/// <value>Result of parsing the input for the Street component</value>
		[DataMember(Name="Street.Result", EmitDefaultValue=false)]
		public string StreetResult { get { return streetResult; } set { streetResult = value; } }
		
		/// <summary>
		/// The Standardized Street Name
		/// </summary>
		/// <value>The Standardized Street Name</value>
		[DataMember(Name="StreetName.Result", EmitDefaultValue=false)]
		public string StreetNameResult { get { return streetNameResult; } set { streetNameResult = value; } }
		
		/// <summary>
		/// An indicator that the input value given matched an alias value. This would be an UPPER VARIEY of South KOREA such as AKA DAESAN RD
		/// </summary>
		/// <value>An indicator that the input value given matched an alias value. This would be an UPPER VARIEY of South KOREA such as AKA DAESAN RD</value>
		[DataMember(Name="StreetName.Alias.Type", EmitDefaultValue=false)]
		public string StreetNameAliasType { get { return streetNameAliasType; } set { streetNameAliasType = value; } }
		
		/// <summary>
		/// The Standardized Street Suffix
		/// </summary>
		/// <value>The Standardized Street Suffix</value>
		[DataMember(Name="StreetSuffix.Result", EmitDefaultValue=false)]
		public string StreetSuffixResult { get { return streetSuffixResult; } set { streetSuffixResult = value; } }
		
		/// <summary>
		/// The Standardized Trailing Directional
		/// </summary>
		/// <value>The Standardized Trailing Directional</value>
		[DataMember(Name="TrailingDirectional.Result", EmitDefaultValue=false)]
		public string TrailingDirectionalResult { get { return trailingDirectionalResult; } set { trailingDirectionalResult = value; } }
		
		/// <summary>
		/// Result of parsing the input for the Apartment Label component
		/// </summary>
		/// <value>Result of parsing the input for the Apartment Label component</value>
		[DataMember(Name="ApartmentLabel.Result", EmitDefaultValue=false)]
		public string ApartmentLabelResult { get { return apartmentLabelResult; } set { apartmentLabelResult = value; } }
		
		/// <summary>
		/// Result of parsing the input for the Apartment Number component
		/// </summary>
		/// <value>Result of parsing the input for the Apartment Number component</value>
		[DataMember(Name="ApartmentNumber.Result", EmitDefaultValue=false)]
		public string ApartmentNumberResult { get { return apartmentNumberResult; } set { apartmentNumberResult = value; } }
		
		/// <summary>
		/// Result of parsing the input for the 2nd Apartment Label component
		/// </summary>
		/// <value>Result of parsing the input for the 2nd Apartment Label component</value>
		[DataMember(Name="ApartmentLabel2.Result", EmitDefaultValue=false)]
		public string ApartmentLabel2Result { get { return apartmentLabel2Result; } set { apartmentLabel2Result = value; } }
		
		/// <summary>
		/// Result of parsing the input for the 2nd Apartment Number component
		/// </summary>
		/// <value>Result of parsing the input for the 2nd Apartment Number component</value>
		[DataMember(Name="ApartmentNumber2.Result", EmitDefaultValue=false)]
		public string ApartmentNumber2Result { get { return apartmentNumber2Result; } set { apartmentNumber2Result = value; } }
		
		/// <summary>
		/// Result of parsing the input for the Rural Route component
		/// </summary>
		/// <value>Result of parsing the input for the Rural Route component</value>
		[DataMember(Name="RRHC.Result", EmitDefaultValue=false)]
		public string RRHCResult { get { return rrhcResult; } set { rrhcResult = value; } }
		
		/// <summary>
		/// Type of Rural Mail Route
		/// </summary>
		/// <value>Type of Rural Mail Route</value>
		[DataMember(Name="RRHC.Type", EmitDefaultValue=false)]
		public string RRHCType { get { return rrhcType; } set { rrhcType = value; } }
		
		/// <summary>
		/// Result of parsing the input for the PO Box component
		/// </summary>
		/// <value>Result of parsing the input for the PO Box component</value>
		[DataMember(Name="POBox.Result", EmitDefaultValue=false)]
		public string POBoxResult { get { return poBoxResult; } set { poBoxResult = value; } }
		
		/// <summary>
		/// Result of parsing the input for the Last Line / City component
		/// </summary>
		/// <value>Result of parsing the input for the Last Line / City component</value>
		[DataMember(Name="City.Result", EmitDefaultValue=false)]
		public string CityResult { get { return cityResult; } set { cityResult = value; } }
		
		/// <summary>
		/// Result of parsing the input for the Last Line / State and Province component
		/// </summary>
		/// <value>Result of parsing the input for the Last Line / State and Province component</value>
		[DataMember(Name="StateProvince.Result", EmitDefaultValue=false)]
		public string StateProvinceResult { get { return stateProvinceResult; } set { stateProvinceResult = value; } }
		
		/// <summary>
		/// Result of parsing the input for the Last Line / Postal Code component
		/// </summary>
		/// <value>Result of parsing the input for the Last Line / Postal Code component</value>
		[DataMember(Name="PostalCode.Result", EmitDefaultValue=false)]
		public string PostalCodeResult { get { return postalCodeResult; } set { postalCodeResult = value; } }
		
		/// <summary>
		/// Result of parsing the input for the Last Line / City + Postal Code component. Used for Latin America
		/// </summary>
		/// <value>Result of parsing the input for the Last Line / City + Postal Code component. Used for Latin America</value>
		[DataMember(Name="PostalCodeCity.Result", EmitDefaultValue=false)]
		public string PostalCodeCityResult { get { return postalCodeCityResult; } set { postalCodeCityResult = value; } }
		
		/// <summary>
		/// Unique Identifier within the CAMEO Phoenix database
		/// </summary>
		/// <value>Unique Identifier within the CAMEO Phoenix database</value>
		[DataMember(Name="AddressRecord.Result", EmitDefaultValue=false)]
		public string AddressRecordResult { get { return addressRecordResult; } set { addressRecordResult = value; } }
		
		/// <summary>
		/// Indicator of an available Postal Code when it has not been supplied in the input
		/// </summary>
		/// <value>Indicator of an available Postal Code when it has not been supplied in the input</value>
		[DataMember(Name="PostalCode.Source", EmitDefaultValue=false)]
		public string PostalCodeSource { get { return postalCodeSource; } set { postalCodeSource = value; } }
		
		/// <summary>
		/// Returns the Unique Post Office Box
		/// </summary>
		/// <value>Returns the Unique Post Office Box</value>
		[DataMember(Name="PostalCode.Type", EmitDefaultValue=false)]
		public string PostalCodeType { get { return postalCodeType; } set { postalCodeType = value; } }
		
		/// <summary>
		/// The Validated Country name
		/// </summary>
		/// <value>The Validated Country name</value>
		[DataMember(Name="Country.Result", EmitDefaultValue=false)]
		public string CountryResult { get { return countryResult; } set { countryResult = value; } }
		
		/// <summary>
		/// The Standardized Firm Name
		/// </summary>
		/// <value>The Standardized Firm Name</value>
		[DataMember(Name="FirmName.Result", EmitDefaultValue=false)]
		public string FirmNameResult { get { return firmNameResult; } set { firmNameResult = value; } }
		
		/// <summary>
		/// This is the preferred vanity street alias name
		/// </summary>
		/// <value>This is the preferred vanity street alias name</value>
		[DataMember(Name="StreetNamePreferredAlias.Result", EmitDefaultValue=false)]
		public string StreetNamePreferredAliasResult { get { return streetNamePreferredAliasResult; } set { streetNamePreferredAliasResult = value; } }
		
		/// <summary>
		/// This is the abbreviated vanity street alias name
		/// </summary>
		/// <value>This is the abbreviated vanity street alias name</value>
		[DataMember(Name="StreetNameAbbreviatedAlias.Result", EmitDefaultValue=false)]
		public string StreetNameAbbreviatedAliasResult { get { return streetNameAbbreviatedAliasResult; } set { streetNameAbbreviatedAliasResult = value; } }
		
		/// <summary>
		/// Generic address line output if additional space is needed.
		/// </summary>
		/// <value>Generic address line output if additional space is needed.</value>
		[DataMember(Name="AddressLine5", EmitDefaultValue=false)]
		public string AddressLine5 { get { return addressLine5; } set { addressLine5 = value; } }
		
		/// <summary>
		/// Detailed quality indicator.  Possible values: Complete/Incomplete/Invalid component/Missing required field/Missing required field or invalid field value/One line address is too short/Some address element field values are missing or invalid/Unmatchable/Valid firm name.
		/// </summary>
		/// <value>Detailed quality indicator.  Possible values: Complete/Incomplete/Invalid component/Missing required field/Missing required field or invalid field value/One line address is too short/Some address element field values are missing or invalid/Unmatchable/Valid firm name.</value>
		[DataMember(Name="AddressQuality", EmitDefaultValue=false)]
		public string AddressQuality { get { return addressQuality; } set { addressQuality = value; } }
		
		/// <summary>
		/// Indicator of delivery status of the address/organization.  This field returns a null value when a result cannot be found.  Possible values: (blank) - Not deliverable, D - Deliverable, P - Deliverable after being reviewed by the owner or sender
		/// </summary>
		/// <value>Indicator of delivery status of the address/organization.  This field returns a null value when a result cannot be found.  Possible values: (blank) - Not deliverable, D - Deliverable, P - Deliverable after being reviewed by the owner or sender</value>
		[DataMember(Name="Deliverability", EmitDefaultValue=false)]
		public string Deliverability { get { return deliverability; } set { deliverability = value; } }
		
		/// <summary>
		/// Building type code of the address.  This field returns a null value when a result cannot be found.  The possible single values for this vary based on country. This is the Principle Address Type for US and Canada (see USPS PUB 28 for values: https://pe.usps.gov/text/pub28/welcome.htm). This returns an comma delimited string of all address types that apply to an address, e.g. business, residential, multi-family dwelling, and high-rise for HERE Maps coverage countries.  Possible values (for example): Apartment Building, Business, Drop Box, High-Rise: Badia, High-Rise: Hafallah, High-Rise: Isharat, Residential General Multi-Family Dwelling, Rural, Specific Suite or Department, Street, Suburban, etc.
		/// </summary>
		/// <value>Building type code of the address.  This field returns a null value when a result cannot be found.  The possible single values for this vary based on country. This is the Principle Address Type for US and Canada (see USPS PUB 28 for values: https://pe.usps.gov/text/pub28/welcome.htm). This returns an comma delimited string of all address types that apply to an address, e.g. business, residential, multi-family dwelling, and high-rise for HERE Maps coverage countries.  Possible values (for example): Apartment Building, Business, Drop Box, High-Rise: Badia, High-Rise: Hafallah, High-Rise: Isharat, Residential General Multi-Family Dwelling, Rural, Specific Suite or Department, Street, Suburban, etc.</value>
		[DataMember(Name="AddressType", EmitDefaultValue=false)]
		public string AddressType { get { return addressType; } set { addressType = value; } }
		
		/// <summary>
		/// Third order subdivision name
		/// </summary>
		/// <value>Third order subdivision name</value>
		[DataMember(Name="Locality", EmitDefaultValue=false)]
		public string Locality { get { return locality; } set { locality = value; } }
		
		/// <summary>
		/// Returns a numeric value (0-100) that describes how much an input address has changed as it is being matched.
		/// </summary>
		/// <value>Returns a numeric value (0-100) that describes how much an input address has changed as it is being matched.</value>
		[DataMember(Name="ChangeScore", EmitDefaultValue=false)]
		public string ChangeScore { get { return changeScore; } set { changeScore = value; } }
		
		/// <summary>
		/// Second order subdivision name
		/// </summary>
		/// <value>Second order subdivision name</value>
		[DataMember(Name="Suburb", EmitDefaultValue=false)]
		public string Suburb { get { return suburb; } set { suburb = value; } }
		
		/// <summary>
		/// Identifies secondary or higher order subdivisions
		/// </summary>
		/// <value>Identifies secondary or higher order subdivisions</value>
		[DataMember(Name="BlockAddress", EmitDefaultValue=false)]
		public string BlockAddress { get { return blockAddress; } set { blockAddress = value; } }
		
		/// <summary>
		/// Y coordinate
		/// </summary>
		/// <value>Y coordinate</value>
		[DataMember(Name="Latitude", EmitDefaultValue=false)]
		public string Latitude { get { return latitude; } set { latitude = value; } }
		
		/// <summary>
		/// X coordinate
		/// </summary>
		/// <value>X coordinate</value>
		[DataMember(Name="Longitude", EmitDefaultValue=false)]
		public string Longitude { get { return longitude; } set { longitude = value; } }
		
		
		/// <summary>
		/// Returns the string presentation of the object
		/// </summary>
		/// <returns>String presentation of the object</returns>
		public override string ToString()  {
			// Multi-line debug text listing every member in declaration order, one "  Name: value"
			// line each. A null string appends nothing through StringBuilder.Append, so a null
			// member and an empty-string member print the same way ("  Status: "). Use Equals or
			// ToJson, not this text, to tell them apart.
			var sb = new StringBuilder();
			// The text uses "\n" rather than Environment.NewLine, so it is the same on every
			// platform. Code that splits this output should split on "\n".
			sb.Append("class ValidateMailingAddressPremiumOutput {\n");
			sb.Append("  UserFields: ").Append(UserFields).Append("\n");
			// The label text is written by hand and is not tied to the property name. A renamed
			// property keeps its old label here unless this line is edited too.
			sb.Append("  Status: ").Append(Status).Append("\n");
			sb.Append("  StatusCode: ").Append(StatusCode).Append("\n");
			sb.Append("  StatusDescription: ").Append(StatusDescription).Append("\n");
			sb.Append("  Confidence: ").Append(Confidence).Append("\n");
			sb.Append("  RecordType: ").Append(RecordType).Append("\n");
			sb.Append("  RecordTypeDefault: ").Append(RecordTypeDefault).Append("\n");
			sb.Append("  MultipleMatches: ").Append(MultipleMatches).Append("\n");
			sb.Append("  CouldNotValidate: ").Append(CouldNotValidate).Append("\n");
			sb.Append("  CountryLevel: ").Append(CountryLevel).Append("\n");
			sb.Append("  AddressFormat: ").Append(AddressFormat).Append("\n");
			sb.Append("  AddressLine1: ").Append(AddressLine1).Append("\n");
			sb.Append("  AddressLine2: ").Append(AddressLine2).Append("\n");
			sb.Append("  AddressLine3: ").Append(AddressLine3).Append("\n");
			sb.Append("  AddressLine4: ").Append(AddressLine4).Append("\n");
			sb.Append("  City: ").Append(City).Append("\n");
			sb.Append("  StateProvince: ").Append(StateProvince).Append("\n");
			sb.Append("  PostalCode: ").Append(PostalCode).Append("\n");
			sb.Append("  PostalCodeBase: ").Append(PostalCodeBase).Append("\n");
			sb.Append("  PostalCodeAddOn: ").Append(PostalCodeAddOn).Append("\n");
			sb.Append("  Country: ").Append(Country).Append("\n");
			sb.Append("  AdditionalInputData: ").Append(AdditionalInputData).Append("\n");
			sb.Append("  FirmName: ").Append(FirmName).Append("\n");
			sb.Append("  HouseNumber: ").Append(HouseNumber).Append("\n");
			sb.Append("  LeadingDirectional: ").Append(LeadingDirectional).Append("\n");
			sb.Append("  StreetName: ").Append(StreetName).Append("\n");
			sb.Append("  StreetSuffix: ").Append(StreetSuffix).Append("\n");
			sb.Append("  TrailingDirectional: ").Append(TrailingDirectional).Append("\n");
			sb.Append("  ApartmentLabel: ").Append(ApartmentLabel).Append("\n");
			sb.Append("  ApartmentNumber: ").Append(ApartmentNumber).Append("\n");
			sb.Append("  ApartmentLabel2: ").Append(ApartmentLabel2).Append("\n");
			sb.Append("  ApartmentNumber2: ").Append(ApartmentNumber2).Append("\n");
			sb.Append("  RRHC: ").Append(RRHC).Append("\n");
			sb.Append("  POBox: ").Append(POBox).Append("\n");
			sb.Append("  PrivateMailbox: ").Append(PrivateMailbox).Append("\n");
			sb.Append("  PrivateMailboxType: ").Append(PrivateMailboxType).Append("\n");
			sb.Append("  HouseNumberInput: ").Append(HouseNumberInput).Append("\n");
			sb.Append("  LeadingDirectionalInput: ").Append(LeadingDirectionalInput).Append("\n");
			sb.Append("  StreetNameInput: ").Append(StreetNameInput).Append("\n");
			sb.Append("  StreetSuffixInput: ").Append(StreetSuffixInput).Append("\n");
			sb.Append("  TrailingDirectionalInput: ").Append(TrailingDirectionalInput).Append("\n");
			sb.Append("  ApartmentLabelInput: ").Append(ApartmentLabelInput).Append("\n");
			sb.Append("  ApartmentNumberInput: ").Append(ApartmentNumberInput).Append("\n");
			sb.Append("  RRHCInput: ").Append(RRHCInput).Append("\n");
			sb.Append("  POBoxInput: ").Append(POBoxInput).Append("\n");
			sb.Append("  PrivateMailboxInput: ").Append(PrivateMailboxInput).Append("\n");
			sb.Append("  PrivateMailboxTypeInput: ").Append(PrivateMailboxTypeInput).Append("\n");
			sb.Append("  CityInput: ").Append(CityInput).Append("\n");
			sb.Append("  StateProvinceInput: ").Append(StateProvinceInput).Append("\n");
			sb.Append("  PostalCodeInput: ").Append(PostalCodeInput).Append("\n");
			sb.Append("  CountryInput: ").Append(CountryInput).Append("\n");
			sb.Append("  FirmNameInput: ").Append(FirmNameInput).Append("\n");
			sb.Append("  HouseNumberResult: ").Append(HouseNumberResult).Append("\n");
			sb.Append("  LeadingDirectionalResult: ").Append(LeadingDirectionalResult).Append("\n");
			sb.Append("  StreetResult: ").Append(StreetResult).Append("\n");
			sb.Append("  StreetNameResult: ").Append(StreetNameResult).Append("\n");
			sb.Append("  StreetNameAliasType: ").Append(StreetNameAliasType).Append("\n");
			sb.Append("  StreetSuffixResult: ").Append(StreetSuffixResult).Append("\n");
			sb.Append("  TrailingDirectionalResult: ").Append(TrailingDirectionalResult).Append("\n");
			sb.Append("  ApartmentLabelResult: ").Append(ApartmentLabelResult).Append("\n");
			sb.Append("  ApartmentNumberResult: ").Append(ApartmentNumberResult).Append("\n");
			sb.Append("  ApartmentLabel2Result: ").Append(ApartmentLabel2Result).Append("\n");
			sb.Append("  ApartmentNumber2Result: ").Append(ApartmentNumber2Result).Append("\n");
			sb.Append("  RRHCResult: ").Append(RRHCResult).Append("\n");
			sb.Append("  RRHCType: ").Append(RRHCType).Append("\n");
			sb.Append("  POBoxResult: ").Append(POBoxResult).Append("\n");
			sb.Append("  CityResult: ").Append(CityResult).Append("\n");
			sb.Append("  StateProvinceResult: ").Append(StateProvinceResult).Append("\n");
			sb.Append("  PostalCodeResult: ").Append(PostalCodeResult).Append("\n");
			sb.Append("  PostalCodeCityResult: ").Append(PostalCodeCityResult).Append("\n");
			sb.Append("  AddressRecordResult: ").Append(AddressRecordResult).Append("\n");
			sb.Append("  PostalCodeSource: ").Append(PostalCodeSource).Append("\n");
			sb.Append("  PostalCodeType: ").Append(PostalCodeType).Append("\n");
			sb.Append("  CountryResult: ").Append(CountryResult).Append("\n");
			sb.Append("  FirmNameResult: ").Append(FirmNameResult).Append("\n");
			sb.Append("  StreetNamePreferredAliasResult: ").Append(StreetNamePreferredAliasResult).Append("\n");
			sb.Append("  StreetNameAbbreviatedAliasResult: ").Append(StreetNameAbbreviatedAliasResult).Append("\n");
			sb.Append("  AddressLine5: ").Append(AddressLine5).Append("\n");
			sb.Append("  AddressQuality: ").Append(AddressQuality).Append("\n");
			sb.Append("  Deliverability: ").Append(Deliverability).Append("\n");
			sb.Append("  AddressType: ").Append(AddressType).Append("\n");
			sb.Append("  Locality: ").Append(Locality).Append("\n");
			sb.Append("  ChangeScore: ").Append(ChangeScore).Append("\n");
			sb.Append("  Suburb: ").Append(Suburb).Append("\n");
			sb.Append("  BlockAddress: ").Append(BlockAddress).Append("\n");
			sb.Append("  Latitude: ").Append(Latitude).Append("\n");
			// Longitude is the last member line. A member added to the class needs its own line
			// here, or it will be silently missing from the debug text.
			sb.Append("  Longitude: ").Append(Longitude).Append("\n");
			// The closing brace is followed by a newline, so the whole result always ends in "\n".
			// Even an instance with all members null produces the header, one line per member, and
			// this line.
			sb.Append("}\n");
			return sb.ToString();
		}
  
		/// <summary>
		/// Returns the JSON string presentation of the object
		/// </summary>
		/// <returns>JSON string presentation of the object</returns>
		public string ToJson()  {
			// Newtonsoft.Json honors the [DataContract]/[DataMember] attributes. The keys are the
			// DataMember names, such as "Status.Code" and "user_fields". A dot in a key is part of
			// a flat name, not nesting, so {"Status.Code": "..."} is one property and not an
			// object. Null members are skipped because of EmitDefaultValue=false, so an instance
			// with everything null serializes to {}. Formatting.Indented only adds whitespace and
			// does not change the content.
			return JsonConvert.SerializeObject(this, Formatting.Indented);
		}

		/// <summary>
		/// Returns true if objects are equal
		/// </summary>
		/// <param name="obj">Object to be compared</param>
		/// <returns>Boolean</returns>
		public override bool Equals(object obj)  {
		  // The "as" cast yields null for a null argument or for any object that is not this type
		  // or a subclass, and the typed overload returns false for null. A subclass instance is
		  // accepted, and only the members declared here are compared.
		  return this.Equals(obj as ValidateMailingAddressPremiumOutput);
		}

		/// <summary>
		/// Returns true if ValidateMailingAddressPremiumOutput instances are equal
		/// </summary>
		/// <param name="other">Instance of ValidateMailingAddressPremiumOutput to be compared</param>
		/// <returns>Boolean</returns>
		public bool Equals(ValidateMailingAddressPremiumOutput other)  {
		  // This check has no reference-equality shortcut before it, so comparing an instance with
		  // itself still walks every member. It returns true, because each member equals itself
		  // and UserFields matches by reference.
		  if (other == null)
			return false;

		  // Each group reads "a == b || a != null && a.Equals(b)". Since && binds tighter than ||,
		  // it means "same value, or both non-null and equal". Both null counts as equal, and null
		  // against non-null is unequal. For strings both arms compare by value, ordinally and
		  // case-sensitively. So "D" and "d" differ, "Main St" and "Main St " differ, and "" does
		  // not equal null. UserFields matches if both refer to the same list, or if both are
		  // non-null and SequenceEqual finds the same count with the elements equal pairwise in
		  // the same order. The same items in a different order make the objects unequal. Elements
		  // are compared with their own Equals, whatever that type defines. The groups are joined
		  // with &&, so evaluation stops at the first member that differs. The order of groups
		  // affects only how much work is done, not the result. Any member added to GetHashCode
		  // must also be compared here. Otherwise two instances could be equal while hashing
		  // differently, which breaks Dictionary and HashSet lookups.
		  return 
			
              (
                this.UserFields == other.UserFields ||
                this.UserFields != null &&
                other.UserFields != null &&
                this.UserFields.SequenceEqual(other.UserFields)
              ) && 
              (
                this.Status == other.Status ||
                this.Status != null &&
                this.Status.Equals(other.Status)
              ) && 
              (
                this.StatusCode == other.StatusCode ||
                this.StatusCode != null &&
                this.StatusCode.Equals(other.StatusCode)
              ) && 
              (
                this.StatusDescription == other.StatusDescription ||
                this.StatusDescription != null &&
                this.StatusDescription.Equals(other.StatusDescription)
              ) && 
              (
                this.Confidence == other.Confidence ||
                this.Confidence != null &&
                this.Confidence.Equals(other.Confidence)
              ) && 
              (
                this.RecordType == other.RecordType ||
                this.RecordType != null &&
                this.RecordType.Equals(other.RecordType)
              ) && 
              (
                this.RecordTypeDefault == other.RecordTypeDefault ||
                this.RecordTypeDefault != null &&
                this.RecordTypeDefault.Equals(other.RecordTypeDefault)
              ) && 
              (
                this.MultipleMatches == other.MultipleMatches ||
                this.MultipleMatches != null &&
                this.MultipleMatches.Equals(other.MultipleMatches)
              ) && 
              (
                this.CouldNotValidate == other.CouldNotValidate ||
                this.CouldNotValidate != null &&
                this.CouldNotValidate.Equals(other.CouldNotValidate)
              ) && 
              (
                this.CountryLevel == other.CountryLevel ||
                this.CountryLevel != null &&
                this.CountryLevel.Equals(other.CountryLevel)
              ) && 
              (
                this.AddressFormat == other.AddressFormat ||
                this.AddressFormat != null &&
                this.AddressFormat.Equals(other.AddressFormat)
              ) && 
              (
                this.AddressLine1 == other.AddressLine1 ||
                this.AddressLine1 != null &&
                this.AddressLine1.Equals(other.AddressLine1)
              ) && 
              (
                this.AddressLine2 == other.AddressLine2 ||
                this.AddressLine2 != null &&
                this.AddressLine2.Equals(other.AddressLine2)
              ) && 
              (
                this.AddressLine3 == other.AddressLine3 ||
                this.AddressLine3 != null &&
                this.AddressLine3.Equals(other.AddressLine3)
              ) && 
              (
                this.AddressLine4 == other.AddressLine4 ||
                this.AddressLine4 != null &&
                this.AddressLine4.Equals(other.AddressLine4)
              ) && 
              (
                this.City == other.City ||
                this.City != null &&
                this.City.Equals(other.City)
              ) && 
              (
                this.StateProvince == other.StateProvince ||
                this.StateProvince != null &&
                this.StateProvince.Equals(other.StateProvince)
              ) && 
              (
                this.PostalCode == other.PostalCode ||
                this.PostalCode != null &&
                this.PostalCode.Equals(other.PostalCode)
              ) && 
              (
                this.PostalCodeBase == other.PostalCodeBase ||
                this.PostalCodeBase != null &&
                this.PostalCodeBase.Equals(other.PostalCodeBase)
              ) && 
              (
                this.PostalCodeAddOn == other.PostalCodeAddOn ||
                this.PostalCodeAddOn != null &&
                this.PostalCodeAddOn.Equals(other.PostalCodeAddOn)
              ) && 
              (
                this.Country == other.Country ||
                this.Country != null &&
                this.Country.Equals(other.Country)
              ) && 
              (
                this.AdditionalInputData == other.AdditionalInputData ||
                this.AdditionalInputData != null &&
                this.AdditionalInputData.Equals(other.AdditionalInputData)
              ) && 
              (
                this.FirmName == other.FirmName ||
                this.FirmName != null &&
                this.FirmName.Equals(other.FirmName)
              ) && 
              (
                this.HouseNumber == other.HouseNumber ||
                this.HouseNumber != null &&
                this.HouseNumber.Equals(other.HouseNumber)
              ) && 
              (
                this.LeadingDirectional == other.LeadingDirectional ||
                this.LeadingDirectional != null &&
                this.LeadingDirectional.Equals(other.LeadingDirectional)
              ) && 
              (
                this.StreetName == other.StreetName ||
                this.StreetName != null &&
                this.StreetName.Equals(other.StreetName)
              ) && 
              (
                this.StreetSuffix == other.StreetSuffix ||
                this.StreetSuffix != null &&
                this.StreetSuffix.Equals(other.StreetSuffix)
              ) && 
              (
                this.TrailingDirectional == other.TrailingDirectional ||
                this.TrailingDirectional != null &&
                this.TrailingDirectional.Equals(other.TrailingDirectional)
              ) && 
              (
                this.ApartmentLabel == other.ApartmentLabel ||
                this.ApartmentLabel != null &&
                this.ApartmentLabel.Equals(other.ApartmentLabel)
              ) && 
              (
                this.ApartmentNumber == other.ApartmentNumber ||
                this.ApartmentNumber != null &&
                this.ApartmentNumber.Equals(other.ApartmentNumber)
              ) && 
              (
                this.ApartmentLabel2 == other.ApartmentLabel2 ||
                this.ApartmentLabel2 != null &&
                this.ApartmentLabel2.Equals(other.ApartmentLabel2)
              ) && 
              (
                this.ApartmentNumber2 == other.ApartmentNumber2 ||
                this.ApartmentNumber2 != null &&
                this.ApartmentNumber2.Equals(other.ApartmentNumber2)
              ) && 
              (
                this.RRHC == other.RRHC ||
                this.RRHC != null &&
                this.RRHC.Equals(other.RRHC)
              ) && 
              (
                this.POBox == other.POBox ||
                this.POBox != null &&
                this.POBox.Equals(other.POBox)
              ) && 
              (
                this.PrivateMailbox == other.PrivateMailbox ||
                this.PrivateMailbox != null &&
                this.PrivateMailbox.Equals(other.PrivateMailbox)
              ) && 
              (
                this.PrivateMailboxType == other.PrivateMailboxType ||
                this.PrivateMailboxType != null &&
                this.PrivateMailboxType.Equals(other.PrivateMailboxType)
              ) && 
              (
                this.HouseNumberInput == other.HouseNumberInput ||
                this.HouseNumberInput != null &&
                this.HouseNumberInput.Equals(other.HouseNumberInput)
              ) && 
              (
                this.LeadingDirectionalInput == other.LeadingDirectionalInput ||
                this.LeadingDirectionalInput != null &&
                this.LeadingDirectionalInput.Equals(other.LeadingDirectionalInput)
              ) && 
              (
                this.StreetNameInput == other.StreetNameInput ||
                this.StreetNameInput != null &&
                this.StreetNameInput.Equals(other.StreetNameInput)
              ) && 
              (
                this.StreetSuffixInput == other.StreetSuffixInput ||
                this.StreetSuffixInput != null &&
                this.StreetSuffixInput.Equals(other.StreetSuffixInput)
              ) && 
              (
                this.TrailingDirectionalInput == other.TrailingDirectionalInput ||
                this.TrailingDirectionalInput != null &&
                this.TrailingDirectionalInput.Equals(other.TrailingDirectionalInput)
              ) && 
              (
                this.ApartmentLabelInput == other.ApartmentLabelInput ||
                this.ApartmentLabelInput != null &&
                this.ApartmentLabelInput.Equals(other.ApartmentLabelInput)
              ) && 
              (
                this.ApartmentNumberInput == other.ApartmentNumberInput ||
                this.ApartmentNumberInput != null &&
                this.ApartmentNumberInput.Equals(other.ApartmentNumberInput)
              ) && 
              (
                this.RRHCInput == other.RRHCInput ||
                this.RRHCInput != null &&
                this.RRHCInput.Equals(other.RRHCInput)
              ) && 
              (
                this.POBoxInput == other.POBoxInput ||
                this.POBoxInput != null &&
                this.POBoxInput.Equals(other.POBoxInput)
              ) && 
              (
                this.PrivateMailboxInput == other.PrivateMailboxInput ||
                this.PrivateMailboxInput != null &&
                this.PrivateMailboxInput.Equals(other.PrivateMailboxInput)
              ) && 
              (
                this.PrivateMailboxTypeInput == other.PrivateMailboxTypeInput ||
                this.PrivateMailboxTypeInput != null &&
                this.PrivateMailboxTypeInput.Equals(other.PrivateMailboxTypeInput)
              ) && 
              (
                this.CityInput == other.CityInput ||
                this.CityInput != null &&
                this.CityInput.Equals(other.CityInput)
              ) && 
              (
                this.StateProvinceInput == other.StateProvinceInput ||
                this.StateProvinceInput != null &&
                this.StateProvinceInput.Equals(other.StateProvinceInput)
              ) && 
              (
                this.PostalCodeInput == other.PostalCodeInput ||
                this.PostalCodeInput != null &&
                this.PostalCodeInput.Equals(other.PostalCodeInput)
              ) && 
              (
                this.CountryInput == other.CountryInput ||
                this.CountryInput != null &&
                this.CountryInput.Equals(other.CountryInput)
              ) && 
              (
                this.FirmNameInput == other.FirmNameInput ||
                this.FirmNameInput != null &&
                this.FirmNameInput.Equals(other.FirmNameInput)
              ) && 
              (
                this.HouseNumberResult == other.HouseNumberResult ||
                this.HouseNumberResult != null &&
                this.HouseNumberResult.Equals(other.HouseNumberResult)
              ) && 
              (
                this.LeadingDirectionalResult == other.LeadingDirectionalResult ||
                this.LeadingDirectionalResult != null &&
                this.LeadingDirectionalResult.Equals(other.LeadingDirectionalResult)
              ) && 
              (
                this.StreetResult == other.StreetResult ||
                this.StreetResult != null &&
                this.StreetResult.Equals(other.StreetResult)
              ) && 
              (
                this.StreetNameResult == other.StreetNameResult ||
                this.StreetNameResult != null &&
                this.StreetNameResult.Equals(other.StreetNameResult)
              ) && 
              (
                this.StreetNameAliasType == other.StreetNameAliasType ||
                this.StreetNameAliasType != null &&
                this.StreetNameAliasType.Equals(other.StreetNameAliasType)
              ) && 
              (
                this.StreetSuffixResult == other.StreetSuffixResult ||
                this.StreetSuffixResult != null &&
                this.StreetSuffixResult.Equals(other.StreetSuffixResult)
              ) && 
              (
                this.TrailingDirectionalResult == other.TrailingDirectionalResult ||
                this.TrailingDirectionalResult != null &&
                this.TrailingDirectionalResult.Equals(other.TrailingDirectionalResult)
              ) && 
              (
                this.ApartmentLabelResult == other.ApartmentLabelResult ||
                this.ApartmentLabelResult != null &&
                this.ApartmentLabelResult.Equals(other.ApartmentLabelResult)
              ) && 
              (
                this.ApartmentNumberResult == other.ApartmentNumberResult ||
                this.ApartmentNumberResult != null &&
                this.ApartmentNumberResult.Equals(other.ApartmentNumberResult)
              ) && 
              (
                this.ApartmentLabel2Result == other.ApartmentLabel2Result ||
                this.ApartmentLabel2Result != null &&
                this.ApartmentLabel2Result.Equals(other.ApartmentLabel2Result)
              ) && 
              (
                this.ApartmentNumber2Result == other.ApartmentNumber2Result ||
                this.ApartmentNumber2Result != null &&
                this.ApartmentNumber2Result.Equals(other.ApartmentNumber2Result)
              ) && 
              (
                this.RRHCResult == other.RRHCResult ||
                this.RRHCResult != null &&
                this.RRHCResult.Equals(other.RRHCResult)
              ) && 
              (
                this.RRHCType == other.RRHCType ||
                this.RRHCType != null &&
                this.RRHCType.Equals(other.RRHCType)
              ) && 
              (
                this.POBoxResult == other.POBoxResult ||
                this.POBoxResult != null &&
                this.POBoxResult.Equals(other.POBoxResult)
              ) && 
              (
                this.CityResult == other.CityResult ||
                this.CityResult != null &&
                this.CityResult.Equals(other.CityResult)
              ) && 
              (
                this.StateProvinceResult == other.StateProvinceResult ||
                this.StateProvinceResult != null &&
                this.StateProvinceResult.Equals(other.StateProvinceResult)
              ) && 
              (
                this.PostalCodeResult == other.PostalCodeResult ||
                this.PostalCodeResult != null &&
                this.PostalCodeResult.Equals(other.PostalCodeResult)
              ) && 
              (
                this.PostalCodeCityResult == other.PostalCodeCityResult ||
                this.PostalCodeCityResult != null &&
                this.PostalCodeCityResult.Equals(other.PostalCodeCityResult)
              ) && 
              (
                this.AddressRecordResult == other.AddressRecordResult ||
                this.AddressRecordResult != null &&
                this.AddressRecordResult.Equals(other.AddressRecordResult)
              ) && 
              (
                this.PostalCodeSource == other.PostalCodeSource ||
                this.PostalCodeSource != null &&
                this.PostalCodeSource.Equals(other.PostalCodeSource)
              ) && 
              (
                this.PostalCodeType == other.PostalCodeType ||
                this.PostalCodeType != null &&
                this.PostalCodeType.Equals(other.PostalCodeType)
              ) && 
              (
                this.CountryResult == other.CountryResult ||
                this.CountryResult != null &&
                this.CountryResult.Equals(other.CountryResult)
              ) && 
              (
                this.FirmNameResult == other.FirmNameResult ||
                this.FirmNameResult != null &&
                this.FirmNameResult.Equals(other.FirmNameResult)
              ) && 
              (
                this.StreetNamePreferredAliasResult == other.StreetNamePreferredAliasResult ||
                this.StreetNamePreferredAliasResult != null &&
                this.StreetNamePreferredAliasResult.Equals(other.StreetNamePreferredAliasResult)
              ) && 
              (
                this.StreetNameAbbreviatedAliasResult == other.StreetNameAbbreviatedAliasResult ||
                this.StreetNameAbbreviatedAliasResult != null &&
                this.StreetNameAbbreviatedAliasResult.Equals(other.StreetNameAbbreviatedAliasResult)
              ) && 
              (
                this.AddressLine5 == other.AddressLine5 ||
                this.AddressLine5 != null &&
                this.AddressLine5.Equals(other.AddressLine5)
              ) && 
              (
                this.AddressQuality == other.AddressQuality ||
                this.AddressQuality != null &&
                this.AddressQuality.Equals(other.AddressQuality)
              ) && 
              (
                this.Deliverability == other.Deliverability ||
                this.Deliverability != null &&
                this.Deliverability.Equals(other.Deliverability)
              ) && 
              (
                this.AddressType == other.AddressType ||
                this.AddressType != null &&
                this.AddressType.Equals(other.AddressType)
              ) && 
              (
                this.Locality == other.Locality ||
                this.Locality != null &&
                this.Locality.Equals(other.Locality)
              ) && 
              (
                this.ChangeScore == other.ChangeScore ||
                this.ChangeScore != null &&
                this.ChangeScore.Equals(other.ChangeScore)
              ) && 
              (
                this.Suburb == other.Suburb ||
                this.Suburb != null &&
                this.Suburb.Equals(other.Suburb)
              ) && 
              (
                this.BlockAddress == other.BlockAddress ||
                this.BlockAddress != null &&
                this.BlockAddress.Equals(other.BlockAddress)
              ) && 
              (
                this.Latitude == other.Latitude ||
                this.Latitude != null &&
                this.Latitude.Equals(other.Latitude)
              ) && 
              (
                this.Longitude == other.Longitude ||
                this.Longitude != null &&
                this.Longitude.Equals(other.Longitude)
              );
		}

		/// <summary>
		/// Gets the hash code
		/// </summary>
		/// <returns>Hash code</returns>
		public override int GetHashCode()  {
		  // The multiply-and-add chain goes past int.MaxValue after only a few non-null members.
		  // unchecked makes it wrap around modulo 2^32 instead of throwing OverflowException when
		  // the project is built with checked arithmetic. For example 41 * 59 = 2419, and 2419 *
		  // 59 = 142721, so after about five more steps the product no longer fits and wraps. The
		  // wrapped value is still deterministic, which is all a hash code needs.
		  unchecked // Overflow is fine, just wrap
		  {
			// The seed is 41 and each non-null member folds in as hash = hash * 59 + memberHash.
			// An instance whose members are all null returns exactly 41. With only Status set to a
			// string whose hash is h, the result is 41 * 59 + h = 2419 + h. With Status and then
			// StatusCode set, it is (2419 + h1) * 59 + h2, wrapped to 32 bits. The multiplier
			// makes the result depend on order, so swapping two lines below changes every hash
			// value. Equal instances still get equal hashes whatever the order, as long as the
			// lines run in a fixed order.
			int hash = 41;
			if (UserFields != null)
				foreach (var item in UserFields)
					hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
			// A null member is skipped and does not advance the multiplier, so the hash does not
			// record which member held a value. An instance with only Status = "A" and one with
			// only City = "A" both hash to 2419 + "A".GetHashCode(). They collide, and Equals then
			// tells them apart. A collision is allowed; only equal objects are required to share a
			// hash.
			if (Status != null)
				hash = hash * 59 + Status.GetHashCode();
			if (StatusCode != null)
				hash = hash * 59 + StatusCode.GetHashCode();
			if (StatusDescription != null)
				hash = hash * 59 + StatusDescription.GetHashCode();
			if (Confidence != null)
				hash = hash * 59 + Confidence.GetHashCode();
			if (RecordType != null)
				hash = hash * 59 + RecordType.GetHashCode();
			if (RecordTypeDefault != null)
				hash = hash * 59 + RecordTypeDefault.GetHashCode();
			if (MultipleMatches != null)
				hash = hash * 59 + MultipleMatches.GetHashCode();
			if (CouldNotValidate != null)
				hash = hash * 59 + CouldNotValidate.GetHashCode();
			if (CountryLevel != null)
				hash = hash * 59 + CountryLevel.GetHashCode();
			if (AddressFormat != null)
				hash = hash * 59 + AddressFormat.GetHashCode();
			// String hash codes on .NET Framework may differ between processes, 32-bit and 64-bit
			// runtimes, and framework versions. The value from this method is good only for
			// in-memory hashing within one process. Do not store it, send it, or compare it across
			// runs.
			if (AddressLine1 != null)
				hash = hash * 59 + AddressLine1.GetHashCode();
			if (AddressLine2 != null)
				hash = hash * 59 + AddressLine2.GetHashCode();
			if (AddressLine3 != null)
				hash = hash * 59 + AddressLine3.GetHashCode();
			if (AddressLine4 != null)
				hash = hash * 59 + AddressLine4.GetHashCode();
			if (City != null)
				hash = hash * 59 + City.GetHashCode();
			if (StateProvince != null)
				hash = hash * 59 + StateProvince.GetHashCode();
			if (PostalCode != null)
				hash = hash * 59 + PostalCode.GetHashCode();
			if (PostalCodeBase != null)
				hash = hash * 59 + PostalCodeBase.GetHashCode();
			if (PostalCodeAddOn != null)
				hash = hash * 59 + PostalCodeAddOn.GetHashCode();
			if (Country != null)
				hash = hash * 59 + Country.GetHashCode();
			if (AdditionalInputData != null)
				hash = hash * 59 + AdditionalInputData.GetHashCode();
			if (FirmName != null)
				hash = hash * 59 + FirmName.GetHashCode();
			if (HouseNumber != null)
				hash = hash * 59 + HouseNumber.GetHashCode();
			if (LeadingDirectional != null)
				hash = hash * 59 + LeadingDirectional.GetHashCode();
			if (StreetName != null)
				hash = hash * 59 + StreetName.GetHashCode();
			if (StreetSuffix != null)
				hash = hash * 59 + StreetSuffix.GetHashCode();
			if (TrailingDirectional != null)
				hash = hash * 59 + TrailingDirectional.GetHashCode();
			if (ApartmentLabel != null)
				hash = hash * 59 + ApartmentLabel.GetHashCode();
			if (ApartmentNumber != null)
				hash = hash * 59 + ApartmentNumber.GetHashCode();
			if (ApartmentLabel2 != null)
				hash = hash * 59 + ApartmentLabel2.GetHashCode();
			if (ApartmentNumber2 != null)
				hash = hash * 59 + ApartmentNumber2.GetHashCode();
			if (RRHC != null)
				hash = hash * 59 + RRHC.GetHashCode();
			if (POBox != null)
				hash = hash * 59 + POBox.GetHashCode();
			if (PrivateMailbox != null)
				hash = hash * 59 + PrivateMailbox.GetHashCode();
			if (PrivateMailboxType != null)
				hash = hash * 59 + PrivateMailboxType.GetHashCode();
			if (HouseNumberInput != null)
				hash = hash * 59 + HouseNumberInput.GetHashCode();
			if (LeadingDirectionalInput != null)
				hash = hash * 59 + LeadingDirectionalInput.GetHashCode();
			if (StreetNameInput != null)
				hash = hash * 59 + StreetNameInput.GetHashCode();
			if (StreetSuffixInput != null)
				hash = hash * 59 + StreetSuffixInput.GetHashCode();
			if (TrailingDirectionalInput != null)
				hash = hash * 59 + TrailingDirectionalInput.GetHashCode();
			if (ApartmentLabelInput != null)
				hash = hash * 59 + ApartmentLabelInput.GetHashCode();
			if (ApartmentNumberInput != null)
				hash = hash * 59 + ApartmentNumberInput.GetHashCode();
			if (RRHCInput != null)
				hash = hash * 59 + RRHCInput.GetHashCode();
			if (POBoxInput != null)
				hash = hash * 59 + POBoxInput.GetHashCode();
			if (PrivateMailboxInput != null)
				hash = hash * 59 + PrivateMailboxInput.GetHashCode();
			if (PrivateMailboxTypeInput != null)
				hash = hash * 59 + PrivateMailboxTypeInput.GetHashCode();
			if (CityInput != null)
				hash = hash * 59 + CityInput.GetHashCode();
			if (StateProvinceInput != null)
				hash = hash * 59 + StateProvinceInput.GetHashCode();
			if (PostalCodeInput != null)
				hash = hash * 59 + PostalCodeInput.GetHashCode();
			if (CountryInput != null)
				hash = hash * 59 + CountryInput.GetHashCode();
			if (FirmNameInput != null)
				hash = hash * 59 + FirmNameInput.GetHashCode();
			if (HouseNumberResult != null)
				hash = hash * 59 + HouseNumberResult.GetHashCode();
			if (LeadingDirectionalResult != null)
				hash = hash * 59 + LeadingDirectionalResult.GetHashCode();
			if (StreetResult != null)
				hash = hash * 59 + StreetResult.GetHashCode();
			if (StreetNameResult != null)
				hash = hash * 59 + StreetNameResult.GetHashCode();
			if (StreetNameAliasType != null)
				hash = hash * 59 + StreetNameAliasType.GetHashCode();
			if (StreetSuffixResult != null)
				hash = hash * 59 + StreetSuffixResult.GetHashCode();
			if (TrailingDirectionalResult != null)
				hash = hash * 59 + TrailingDirectionalResult.GetHashCode();
			if (ApartmentLabelResult != null)
				hash = hash * 59 + ApartmentLabelResult.GetHashCode();
			if (ApartmentNumberResult != null)
				hash = hash * 59 + ApartmentNumberResult.GetHashCode();
			if (ApartmentLabel2Result != null)
				hash = hash * 59 + ApartmentLabel2Result.GetHashCode();
			if (ApartmentNumber2Result != null)
				hash = hash * 59 + ApartmentNumber2Result.GetHashCode();
			if (RRHCResult != null)
				hash = hash * 59 + RRHCResult.GetHashCode();
			if (RRHCType != null)
				hash = hash * 59 + RRHCType.GetHashCode();
			if (POBoxResult != null)
				hash = hash * 59 + POBoxResult.GetHashCode();
			if (CityResult != null)
				hash = hash * 59 + CityResult.GetHashCode();
			if (StateProvinceResult != null)
				hash = hash * 59 + StateProvinceResult.GetHashCode();
			if (PostalCodeResult != null)
				hash = hash * 59 + PostalCodeResult.GetHashCode();
			if (PostalCodeCityResult != null)
				hash = hash * 59 + PostalCodeCityResult.GetHashCode();
			if (AddressRecordResult != null)
				hash = hash * 59 + AddressRecordResult.GetHashCode();
			if (PostalCodeSource != null)
				hash = hash * 59 + PostalCodeSource.GetHashCode();
			if (PostalCodeType != null)
				hash = hash * 59 + PostalCodeType.GetHashCode();
			if (CountryResult != null)
				hash = hash * 59 + CountryResult.GetHashCode();
			if (FirmNameResult != null)
				hash = hash * 59 + FirmNameResult.GetHashCode();
			if (StreetNamePreferredAliasResult != null)
				hash = hash * 59 + StreetNamePreferredAliasResult.GetHashCode();
			if (StreetNameAbbreviatedAliasResult != null)
				hash = hash * 59 + StreetNameAbbreviatedAliasResult.GetHashCode();
			// Members are folded in declaration order. AddressLine5 comes here, after the
			// component and result fields, not beside AddressLine1 to AddressLine4. Keep this
			// order in step with the property declarations when adding members, so the four
			// member-by-member methods stay easy to check against each other.
			if (AddressLine5 != null)
				hash = hash * 59 + AddressLine5.GetHashCode();
			if (AddressQuality != null)
				hash = hash * 59 + AddressQuality.GetHashCode();
			if (Deliverability != null)
				hash = hash * 59 + Deliverability.GetHashCode();
			if (AddressType != null)
				hash = hash * 59 + AddressType.GetHashCode();
			if (Locality != null)
				hash = hash * 59 + Locality.GetHashCode();
			// ChangeScore contributes the hash of its text, not of a parsed number. "5" and "05"
			// hash differently, which matches Equals treating them as different.
			if (ChangeScore != null)
				hash = hash * 59 + ChangeScore.GetHashCode();
			if (Suburb != null)
				hash = hash * 59 + Suburb.GetHashCode();
			if (BlockAddress != null)
				hash = hash * 59 + BlockAddress.GetHashCode();
			// Latitude and Longitude are hashed as text, in line with the textual comparison in
			// Equals. Coordinates that are numerically equal but written differently are distinct
			// keys in a hash set.
			if (Latitude != null)
				hash = hash * 59 + Latitude.GetHashCode();
			if (Longitude != null)
				hash = hash * 59 + Longitude.GetHashCode();
			// The result is stable only while no member changes. Every property is settable and
			// hashed here, so changing any of them after the instance is placed in a hash-based
			// collection moves it to a different bucket, and lookups stop finding it. Take the
			// instance out first, change it, then add it back.
			return hash;
		  }
		}

	}
	
}
