using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SwaggerDateConverter = com.precisely.apis.Client.SwaggerDateConverter;

namespace com.precisely.apis.Model
{
	/// <summary>
	/// ValidateMailingAddressUSCANAPIOutput
	/// </summary>
	[DataContract]
	public class ValidateMailingAddressUSCANAPIOutput : IEquatable<ValidateMailingAddressUSCANAPIOutput>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ValidateMailingAddressUSCANAPIOutput" /> class.
		/// </summary>
		/// <param name="UserFields">Result User fields.  (optional).</param>
		/// <param name="Status">This element is NOT in the API. This element contains the &lt;Status.Code&gt; and &lt;Status.description&gt; elements..</param>
		/// <param name="StatusCode">Returned when at least one address was attempted to be validated. The match code results are stored in &lt;Status.description&gt;..</param>
		/// <param name="StatusDescription">Contains the information that describes the match code results..</param>
		/// <param name="AddressLine1">Contains the first line of the formatted address (only if controlled through the &lt;AddressFormat&gt; option) Maximum length 80 characters..</param>
		/// <param name="AddressLine2">Contains the second address line, whether it's an apartment number, an unusual drop location description, or some other address detail. Maximum length may be 80 characters..</param>
		/// <param name="City">Contains the validated or corrected version of the input’s city name. May contain an alternate spelling, a nickname, or other information specific to the apartment type, highway contract, suite type, Post Office box..</param>
		/// <param name="StateProvince">Contains the validated or corrected version of the input’s state, province, or territory name..</param>
		/// <param name="PostalCode">Contains the information that describes the match code results..</param>
		/// <param name="Country">For United States (and US Possession areas including Guam, Puerto Rico, Palau, American Samoa, Federated States of Micronesia, Marshall Islands and Virgin Islands), the output always will be “USA”. For Canada (and the Canadian Possessions), the output always will be either “CAN” or “Canada”..</param>
		/// <param name="FirmName">Contains the validated or corrected version of the input’s firm or organization name..</param>
		/// <param name="BlockAddress">Contains the formatted and encoded address using input parameters..</param>
		/// <param name="PostalCodeBase">Contains the 5-digit or 6-character portion of the validated or corrected postal code..</param>
		/// <param name="PostalCodeAddOn">Contains the additional portion of the validated or corrected 9-Digit or 10-Character postal code. U.S. ZIP Code: " " - No ZIP + 4 OR a leading space followed by the 4-digit ZIP + 4 OR Postal Service/GovernmentBuilding. Empty value means a ZIP + 4 has not been matched. Canada: " " - No Postal Code or a leading space followed by the 4-Character Postal Code..</param>
		/// <param name="AdditionalInputData">Contains any input data that cannot be parsed due to an incomplete address only if the incoming address cannot be validated (&lt;Status.Code&gt; is 400)..</param>
		/// <param name="CouldNotValidate">If the address the user sent in and the closest matching the database is too different, no address is returned. This boolean indicates whether we actually received the address so the user can try fixing it..</param>
		/// <param name="AddressFormat">The output address format..</param>
		/// <param name="AddressLine3">Contains the third line of the formatted address (only if controlled through the &lt;AddressFormat&gt; option) Maximum length 80 characters..</param>
		/// <param name="AddressLine4">Contains the forth line of the formatted address (only if controlled through the &lt;AddressFormat&gt; option) Maximum length 80 characters..</param>
		/// <param name="AddressRecordResult">For U.S. addresses, the level of Validation..</param>
		/// <param name="ApartmentLabel">The apartment label portion of the validated or corrected address..</param>
		/// <param name="ApartmentLabelInput">Contains the result of the standardization and/or correction of the apartment unit type..</param>
		/// <param name="ApartmentLabelResult">Contains a result code for the standardization and/or correction of the apartment unit type..</param>
		/// <param name="ApartmentNumber">The apartment number portion of the validated or corrected address..</param>
		/// <param name="ApartmentNumberInput">Contains the result of the standardization and/or correction of the apartment number..</param>
		/// <param name="ApartmentNumberResult">Contains a result code for the standardization and/or correction of the apartment number..</param>
		/// <param name="CityInput">Contains the original city.</param>
		/// <param name="CityResult">Contains a result code for the standardization and/or correction of the city name..</param>
		/// <param name="Confidence">Contains a number that indicates the degree of confidence the input address matched to a valid address record in the database..</param>
		/// <param name="CountryInput">Contains the original Country..</param>
		/// <param name="CountryResult">Contains a result code for the standardization and/or correction of the country..</param>
		/// <param name="CountryLevel">Contains a digit indicating how far an address matched through the different countries. At this time the only options are 4 (country) and 0 (Unable to determine the country)..</param>
		/// <param name="FirmNameInput">Contains the result of the standardization and/or correction of the firm name..</param>
		/// <param name="FirmNameResult">Contains a result code for the standardization and/or correction of the firm name..</param>
		/// <param name="HouseNumber">The house number portion of the validated or corrected address.</param>
		/// <param name="HouseNumberInput">Contains the result of the standardization and/or correction of the house number..</param>
		/// <param name="HouseNumberResult">Contains a result code for the standardization and/or correction of the house number..</param>
		/// <param name="LeadingDirectional">The leading directional portion of the validated or corrected address..</param>
		/// <param name="LeadingDirectionalInput">Contains the result of the standardization and/or correction of the leading directional..</param>
		/// <param name="LeadingDirectionalResult">Contains a result code for the standardization and/or correction of the leading directional..</param>
		/// <param name="MultipleMatches">An indicator showing that multiple address records were returned by the validation software. Contains either true or false..</param>
		/// <param name="POBox">The Post Office box portion of the validated or corrected address..</param>
		/// <param name="POBoxInput">Contains the result of the standardization and/or correction of the Post Office box number..</param>
		/// <param name="POBoxResult">Contains a result code for the standardization and/or correction of the Post Office box number..</param>
		/// <param name="PostalCodeInput">Contains the original Postal Code..</param>
		/// <param name="PostalCodeResult">Contains a result code for the standardization and/or correction of the postal code..</param>
		/// <param name="PostalCodeSource">Method used to determine the missing postal code..</param>
		/// <param name="PostalCodeType">Contains a letter to indicate the type of postal code match. 'D' - Data Base, 'GD' - Demonstration Data Base..</param>
		/// <param name="PostalCodeCityResult">Contains additional information for determining the match type..</param>
		/// <param name="PrivateMailbox">The private mailbox portion of the validated or corrected address..</param>
		/// <param name="PrivateMailboxInput">Contains the original Private Mailbox number..</param>
		/// <param name="PrivateMailboxType">The private mailbox type portion of the validated or corrected address..</param>
		/// <param name="PrivateMailboxTypeInput">Contains the original Private Mailbox number type..</param>
		/// <param name="RecordType">Contains a code indicating what type of address record is present even if the data in 61 the mailing address output does not represent a valid mailing address until some element of the address has been corrected. In some instances, the mailing address output will not represent a valid USPS mailing address..</param>
		/// <param name="RecordTypeDefault">Contains a value indicating whether some data in the mailing address output is invalid and is being returned for reference only..</param>
		/// <param name="RRHC">The Rural Route or Highway Contract portion of the validated or corrected address..</param>
		/// <param name="RRHCInput">Contains the result of the standardization and/or correction of the Rural Route and/or Highway Contract number..</param>
		/// <param name="RRHCResult">Contains a result code for the standardization and/or correction of the Rural Route and/or Highway Contract number..</param>
		/// <param name="RRHCType">Type of Rural Route/Highway Contract..</param>
		/// <param name="StateProvinceInput">Contains the original State or Province..</param>
		/// <param name="StateProvinceResult">Contains a result code for the standardization and/or correction of the state, province, or territory name..</param>
		/// <param name="StreetResult">Contains additional information stating if preferred or non-preferred standardized name is output only..</param>
		/// <param name="StreetName">The first street name associated with the validated or corrected address..</param>
		/// <param name="StreetNameAliasType">Contains an indicator denoting whether the street name has multiple preferred aliases associated with it..</param>
		/// <param name="StreetNameInput">Contains the result of the standardization and/or correction of the street name..</param>
		/// <param name="StreetNameResult">Contains a result code for the standardization and/or correction of the street name..</param>
		/// <param name="StreetNameAbbreviatedAliasResult">Contains additional information stating if abbreviated name was used to match the standardized name output..</param>
		/// <param name="StreetNamePreferredAliasResult">Contains additional information indicating whether the expected street name was used to match the standardized name..</param>
		/// <param name="StreetSuffix">The street name suffix associated with the validated or corrected address..</param>
		/// <param name="StreetSuffixInput">Contains the result of the standardization and/or correction of the street name suffix..</param>
		/// <param name="StreetSuffixResult">Contains a result code for the standardization and/or correction of the street name suffix..</param>
		/// <param name="TrailingDirectional">The trailing directional portion of the validated or corrected address..</param>
		/// <param name="TrailingDirectionalInput">Contains the result of the standardization and/or correction of the trailing directional..</param>
		/// <param name="TrailingDirectionalResult">Contains a result code for the standardization and/or correction of the trailing directional..</param>
		/// <param name="MatchScore">MatchScore.</param>
		/// <param name="USLACS">US Locatable Address Conversion System Indicator.</param>
		/// <param name="USLACSReturnCode">US Locatable Address Conversion System Return Code.</param>
		/// <param name="RDI">RDI.</param>
		/// <param name="CMRA">CMRA.</param>
		/// <param name="DPV">DPV.</param>
		/// <param name="DPVFootnote">DPV Footnote.</param>
		/// <param name="SuiteLinkReturnCode">SuiteLink Return Code.</param>
		/// <param name="SuiteLinkMatchCode">SuiteLink Match Code.</param>
		/// <param name="SuiteLinkFidelity">Indicates whether the SuiteLink match was successful.</param>
		/// <param name="USBCCheckDigit">USBC  Check Digit.</param>
		/// <param name="PostalBarCode">USPS Delivery Point Bar Code.</param>
		/// <param name="USCarrierRouteCode">USCarrier Route Code.</param>
		/// <param name="USFIPSCountyNumber">FIPS county code (numeric).</param>
		/// <param name="USCountyName">FIPS county name (upper-case).</param>
		/// <param name="USCongressionalDistrict">Congressional district number associated to the US address.</param>
		/// <param name="USAltAddr">Indicates whether the address data came from an alternate source..</param>
		/// <param name="USLastLineNumber">Delivery Office Number.</param>
		/// <param name="USFinanceNumber">Serial number of the firm.</param>
		/// <param name="USUrbanName">Contains the validated or corrected version of the input’s urban area name (only applies to Puerto Rico addresses)..</param>
		/// <param name="USUrbanNameInput">Contains the result of the standardization and/or correction of the urban area name..</param>
		/// <param name="USUrbanNameResult">Contains a result code for the standardization and/or correction of the urban area name..</param>
		/// <param name="MultimatchCount">The multimatch count where AQASemanticResults has at least one result meaning that there are multiple records that satisfy the input..</param>
		/// <param name="AddressBlock1">When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted..</param>
		/// <param name="AddressBlock2">When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted..</param>
		/// <param name="AddressBlock3">When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted..</param>
		/// <param name="AddressBlock4">When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted..</param>
		/// <param name="AddressBlock5">When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted..</param>
		/// <param name="AddressBlock6">When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted..</param>
		/// <param name="AddressBlock7">When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted..</param>
		/// <param name="AddressBlock8">When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted..</param>
		/// <param name="AddressBlock9">When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted..</param>
		/// <param name="CanLanguage">Canada Language.</param>
		/// <param name="DPVNoStat">DPV NoStat.</param>
		/// <param name="DPVVacant">DPV Vacant.</param>
		public ValidateMailingAddressUSCANAPIOutput(List<ValidateMailingAddressInputRowUserFields> UserFields = default(List<ValidateMailingAddressInputRowUserFields>), string Status = default(string), string StatusCode = default(string), string StatusDescription = default(string), string AddressLine1 = default(string), string AddressLine2 = default(string), string City = default(string), string StateProvince = default(string), string PostalCode = default(string), string Country = default(string), string FirmName = default(string), string BlockAddress = default(string), string PostalCodeBase = default(string), string PostalCodeAddOn = default(string), string AdditionalInputData = default(string), string CouldNotValidate = default(string), string AddressFormat = default(string), string AddressLine3 = default(string), string AddressLine4 = default(string), string AddressRecordResult = default(string), string ApartmentLabel = default(string), string ApartmentLabelInput = default(string), string ApartmentLabelResult = default(string), string ApartmentNumber = default(string), string ApartmentNumberInput = default(string), string ApartmentNumberResult = default(string), string CityInput = default(string), string CityResult = default(string), string Confidence = default(string), string CountryInput = default(string), string CountryResult = default(string), string CountryLevel = default(string), string FirmNameInput = default(string), string FirmNameResult = default(string), string HouseNumber = default(string), string HouseNumberInput = default(string), string HouseNumberResult = default(string), string LeadingDirectional = default(string), string LeadingDirectionalInput = default(string), string LeadingDirectionalResult = default(string), string MultipleMatches = default(string), string POBox = default(string), string POBoxInput = default(string), string POBoxResult = default(string), string PostalCodeInput = default(string), string PostalCodeResult = default(string), string PostalCodeSource = default(string), string PostalCodeType = default(string), string PostalCodeCityResult = default(string), string PrivateMailbox = default(string), string PrivateMailboxInput = default(string), string PrivateMailboxType = default(string), string PrivateMailboxTypeInput = default(string), string RecordType = default(string), string RecordTypeDefault = default(string), string RRHC = default(string), string RRHCInput = default(string), string RRHCResult = default(string), string RRHCType = default(string), string StateProvinceInput = default(string), string StateProvinceResult = default(string), string StreetResult = default(string), string StreetName = default(string), string StreetNameAliasType = default(string), string StreetNameInput = default(string), string StreetNameResult = default(string), string StreetNameAbbreviatedAliasResult = default(string), string StreetNamePreferredAliasResult = default(string), string StreetSuffix = default(string), string StreetSuffixInput = default(string), string StreetSuffixResult = default(string), string TrailingDirectional = default(string), string TrailingDirectionalInput = default(string), string TrailingDirectionalResult = default(string), string MatchScore = default(string), string USLACS = default(string), string USLACSReturnCode = default(string), string RDI = default(string), string CMRA = default(string), string DPV = default(string), string DPVFootnote = default(string), string SuiteLinkReturnCode = default(string), string SuiteLinkMatchCode = default(string), string SuiteLinkFidelity = default(string), string USBCCheckDigit = default(string), string PostalBarCode = default(string), string USCarrierRouteCode = default(string), string USFIPSCountyNumber = default(string), string USCountyName = default(string), string USCongressionalDistrict = default(string), string USAltAddr = default(string), string USLastLineNumber = default(string), string USFinanceNumber = default(string), string USUrbanName = default(string), string USUrbanNameInput = default(string), string USUrbanNameResult = default(string), string MultimatchCount = default(string), string AddressBlock1 = default(string), string AddressBlock2 = default(string), string AddressBlock3 = default(string), string AddressBlock4 = default(string), string AddressBlock5 = default(string), string AddressBlock6 = default(string), string AddressBlock7 = default(string), string AddressBlock8 = default(string), string AddressBlock9 = default(string), string CanLanguage = default(string), string DPVNoStat = default(string), string DPVVacant = default(string))
		{
		    // Every parameter defaults to null. A call with no arguments therefore gives an
		    // instance where every property is null: ToJson writes an empty object, ToString
		    // prints each label with no value, and GetHashCode returns 41. No argument is checked,
		    // trimmed or changed before it is stored.
		    this.UserFields = UserFields;
		    this.Status = Status;
		    // On the wire this property is the single key "Status.Code". A payload that nests Code
		    // inside a Status object does not fill it.
		    this.StatusCode = StatusCode;
		    this.StatusDescription = StatusDescription;
		    this.AddressLine1 = AddressLine1;
		    this.AddressLine2 = AddressLine2;
		    this.City = City;
		    this.StateProvince = StateProvince;
		    this.PostalCode = PostalCode;
		    this.Country = Country;
		    this.FirmName = FirmName;
		    this.BlockAddress = BlockAddress;
		    // The DataMember name "PostalCode.Base" is the JSON key. Renaming the property does
		    // not change the key, but changing Name does, and that breaks the agreement with the
		    // JSON the service sends and expects.
		    this.PostalCodeBase = PostalCodeBase;
		    // The add-on is stored exactly as passed, including a leading space. Equals and
		    // GetHashCode treat " 1234" and "1234" as different values, so any trimming has to
		    // happen before the value is set.
		    this.PostalCodeAddOn = PostalCodeAddOn;
		    this.AdditionalInputData = AdditionalInputData;
		    // This value is held as text. Equals compares it ordinally, so "true", "True" and
		    // "TRUE" are three different values. Parse it before using it as a condition.
		    this.CouldNotValidate = CouldNotValidate;
		    this.AddressFormat = AddressFormat;
		    this.AddressLine3 = AddressLine3;
		    this.AddressLine4 = AddressLine4;
		    this.AddressRecordResult = AddressRecordResult;
		    this.ApartmentLabel = ApartmentLabel;
		    this.ApartmentLabelInput = ApartmentLabelInput;
		    this.ApartmentLabelResult = ApartmentLabelResult;
		    this.ApartmentNumber = ApartmentNumber;
		    this.ApartmentNumberInput = ApartmentNumberInput;
		    this.ApartmentNumberResult = ApartmentNumberResult;
		    this.CityInput = CityInput;
		    this.CityResult = CityResult;
		    // Confidence is text, so comparisons here are by characters, not by number. "90" and
		    // "90.0" are unequal, and ordering these strings does not follow numeric order.
		    this.Confidence = Confidence;
		    this.CountryInput = CountryInput;
		    this.CountryResult = CountryResult;
		    this.CountryLevel = CountryLevel;
		    this.FirmNameInput = FirmNameInput;
		    this.FirmNameResult = FirmNameResult;
		    this.HouseNumber = HouseNumber;
		    this.HouseNumberInput = HouseNumberInput;
		    this.HouseNumberResult = HouseNumberResult;
		    this.LeadingDirectional = LeadingDirectional;
		    this.LeadingDirectionalInput = LeadingDirectionalInput;
		    this.LeadingDirectionalResult = LeadingDirectionalResult;
		    // MultipleMatches is text like CouldNotValidate. Any test of it must match the exact
		    // spelling the service sends, because Equals ignores no differences in case.
		    this.MultipleMatches = MultipleMatches;
		    this.POBox = POBox;
		    this.POBoxInput = POBoxInput;
		    this.POBoxResult = POBoxResult;
		    this.PostalCodeInput = PostalCodeInput;
		    this.PostalCodeResult = PostalCodeResult;
		    this.PostalCodeSource = PostalCodeSource;
		    this.PostalCodeType = PostalCodeType;
		    this.PostalCodeCityResult = PostalCodeCityResult;
		    this.PrivateMailbox = PrivateMailbox;
		    this.PrivateMailboxInput = PrivateMailboxInput;
		    this.PrivateMailboxType = PrivateMailboxType;
		    this.PrivateMailboxTypeInput = PrivateMailboxTypeInput;
		    this.RecordType = RecordType;
		    this.RecordTypeDefault = RecordTypeDefault;
		    this.RRHC = RRHC;
		    this.RRHCInput = RRHCInput;
		    this.RRHCResult = RRHCResult;
		    this.RRHCType = RRHCType;
		    this.StateProvinceInput = StateProvinceInput;
		    this.StateProvinceResult = StateProvinceResult;
		    this.StreetResult = StreetResult;
		    this.StreetName = StreetName;
		    this.StreetNameAliasType = StreetNameAliasType;
		    this.StreetNameInput = StreetNameInput;
		    this.StreetNameResult = StreetNameResult;
		    this.StreetNameAbbreviatedAliasResult = StreetNameAbbreviatedAliasResult;
		    this.StreetNamePreferredAliasResult = StreetNamePreferredAliasResult;
		    this.StreetSuffix = StreetSuffix;
		    this.StreetSuffixInput = StreetSuffixInput;
		    this.StreetSuffixResult = StreetSuffixResult;
		    this.TrailingDirectional = TrailingDirectional;
		    this.TrailingDirectionalInput = TrailingDirectionalInput;
		    this.TrailingDirectionalResult = TrailingDirectionalResult;
		    // MatchScore is text. Two scores that are numerically equal but written differently,
		    // such as "5" and "05", make two instances unequal.
		    this.MatchScore = MatchScore;
		    this.USLACS = USLACS;
		    this.USLACSReturnCode = USLACSReturnCode;
		    this.RDI = RDI;
		    this.CMRA = CMRA;
		    this.DPV = DPV;
		    this.DPVFootnote = DPVFootnote;
		    this.SuiteLinkReturnCode = SuiteLinkReturnCode;
		    this.SuiteLinkMatchCode = SuiteLinkMatchCode;
		    this.SuiteLinkFidelity = SuiteLinkFidelity;
		    this.USBCCheckDigit = USBCCheckDigit;
		    this.PostalBarCode = PostalBarCode;
		    this.USCarrierRouteCode = USCarrierRouteCode;
		    this.USFIPSCountyNumber = USFIPSCountyNumber;
		    this.USCountyName = USCountyName;
		    this.USCongressionalDistrict = USCongressionalDistrict;
		    this.USAltAddr = USAltAddr;
		    this.USLastLineNumber = USLastLineNumber;
		    this.USFinanceNumber = USFinanceNumber;
		    this.USUrbanName = USUrbanName;
		    this.USUrbanNameInput = USUrbanNameInput;
		    this.USUrbanNameResult = USUrbanNameResult;
		    // MultimatchCount is a string, so "2" and "02" are unequal here and an absent count is
		    // null, not zero. Convert it to a number before counting or comparing.
		    this.MultimatchCount = MultimatchCount;
		    this.AddressBlock1 = AddressBlock1;
		    this.AddressBlock2 = AddressBlock2;
		    this.AddressBlock3 = AddressBlock3;
		    this.AddressBlock4 = AddressBlock4;
		    this.AddressBlock5 = AddressBlock5;
		    this.AddressBlock6 = AddressBlock6;
		    this.AddressBlock7 = AddressBlock7;
		    this.AddressBlock8 = AddressBlock8;
		    this.AddressBlock9 = AddressBlock9;
		    this.CanLanguage = CanLanguage;
		    this.DPVNoStat = DPVNoStat;
		    // The assignments follow the declaration order, as do ToString, Equals and
		    // GetHashCode. A new property added to the class needs its own parameter here and a
		    // matching line in each of those three methods.
		    this.DPVVacant = DPVVacant;
		}
		
		/// <summary>
		/// Result User fields.
		/// </summary>
		/// <value>Result User fields.</value>
		[DataMember(Name="user_fields", EmitDefaultValue=false)]
		public List<ValidateMailingAddressInputRowUserFields> UserFields { get; set; }
	
		/// <summary>
		/// This element is NOT in the API. This element contains the &lt;Status.Code&gt; and &lt;Status.description&gt; elements.
		/// </summary>
		/// <value>This element is NOT in the API. This element contains the &lt;Status.Code&gt; and &lt;Status.description&gt; elements.</value>
		[DataMember(Name="Status", EmitDefaultValue=false)]
		public string Status { get; set; }
	
		/// <summary>
		/// Returned when at least one address was attempted to be validated. The match code results are stored in &lt;Status.description&gt;.
		/// </summary>
		/// <value>Returned when at least one address was attempted to be validated. The match code results are stored in &lt;Status.description&gt;.</value>
		[DataMember(Name="Status.Code", EmitDefaultValue=false)]
		public string StatusCode { get; set; }
	
		/// <summary>
		/// Contains the information that describes the match code results.
		/// </summary>
		/// <value>Contains the information that describes the match code results.</value>
		[DataMember(Name="Status.description", EmitDefaultValue=false)]
		public string StatusDescription { get; set; }
	
		/// <summary>
		/// Contains the first line of the formatted address (only if controlled through the &lt;AddressFormat&gt; option) Maximum length 80 characters.
		/// </summary>
		/// <value>Contains the first line of the formatted address (only if controlled through the &lt;AddressFormat&gt; option) Maximum length 80 characters.</value>
		[DataMember(Name="AddressLine1", EmitDefaultValue=false)]
		public string AddressLine1 { get; set; }
	
		/// <summary>
		/// Contains the second address line, whether it's an apartment number, an unusual drop location description, or some other address detail. Maximum length may be 80 characters.
		/// </summary>
		/// <value>Contains the second address line, whether it's an apartment number, an unusual drop location description, or some other address detail. Maximum length may be 80 characters.</value>
		[DataMember(Name="AddressLine2", EmitDefaultValue=false)]
		public string AddressLine2 { get; set; }
	
		/// <summary>
		/// Contains the validated or corrected version of the input’s city name. May contain an alternate spelling, a nickname, or other information specific to the apartment type, highway contract, suite type, Post Office box.
		/// </summary>
		/// <value>Contains the validated or corrected version of the input’s city name. May contain an alternate spelling, a nickname, or other information specific to the apartment type, highway contract, suite type, Post Office box.</value>
		[DataMember(Name="City", EmitDefaultValue=false)]
		public string City { get; set; }
	
		/// <summary>
		/// Contains the validated or corrected version of the input’s state, province, or territory name.
		/// </summary>
		/// <value>Contains the validated or corrected version of the input’s state, province, or territory name.</value>
		[DataMember(Name="StateProvince", EmitDefaultValue=false)]
		public string StateProvince { get; set; }
	
		/// <summary>
		/// Contains the information that describes the match code results.
		/// </summary>
		/// <value>Contains the information that describes the match code results.</value>
		[DataMember(Name="PostalCode", EmitDefaultValue=false)]
		public string PostalCode { get; set; }
	
		/// <summary>
		/// For United States (and US Possession areas including Guam, Puerto Rico, Palau, American Samoa, Federated States of Micronesia, Marshall Islands and Virgin Islands), the output always will be “USA”. For Canada (and the Canadian Possessions), the output always will be either “CAN” or “Canada”.
		/// </summary>
		/// <value>For United States (and US Possession areas including Guam, Puerto Rico, Palau, American Samoa, Federated States of Micronesia, Marshall Islands and Virgin Islands), the output always will be “USA”. For Canada (and the Canadian Possessions), the output always will be either “CAN” or “Canada”.</value>
		[DataMember(Name="Country", EmitDefaultValue=false)]
		public string Country { get; set; }
	
		/// <summary>
		/// Contains the validated or corrected version of the input’s firm or organization name.
		/// </summary>
		/// <value>Contains the validated or corrected version of the input’s firm or organization name.</value>
		[DataMember(Name="FirmName", EmitDefaultValue=false)]
		public string FirmName { get; set; }
	
		/// <summary>
		/// Contains the formatted and encoded address using input parameters.
		/// </summary>
		/// <value>Contains the formatted and encoded address using input parameters.</value>
		[DataMember(Name="BlockAddress", EmitDefaultValue=false)]
		public string BlockAddress { get; set; }
	
		/// <summary>
		/// Contains the 5-digit or 6-character portion of the validated or corrected postal code.
		/// </summary>
		/// <value>Contains the 5-digit or 6-character portion of the validated or corrected postal code.</value>
		[DataMember(Name="PostalCode.Base", EmitDefaultValue=false)]
		public string PostalCodeBase { get; set; }
	
		/// <summary>
		/// Contains the additional portion of the validated or corrected 9-Digit or 10-Character postal code. U.S. ZIP Code: \&quot; \&quot; - No ZIP + 4 OR a leading space followed by the 4-digit ZIP + 4 OR Postal Service/GovernmentBuilding. Empty value means a ZIP + 4 has not been matched. Canada: \&quot; \&quot; - No Postal Code or a leading space followed by the 4-Character Postal Code.
		/// </summary>
		/// <value>Contains the additional portion of the validated or corrected 9-Digit or 10-Character postal code. U.S. ZIP Code: \&quot; \&quot; - No ZIP + 4 OR a leading space followed by the 4-digit ZIP + 4 OR Postal Service/GovernmentBuilding. Empty value means a ZIP + 4 has not been matched. Canada: \&quot; \&quot; - No Postal Code or a leading space followed by the 4-Character Postal Code.</value>
		[DataMember(Name="PostalCode.AddOn", EmitDefaultValue=false)]
		public string PostalCodeAddOn { get; set; }
	
		/// <summary>
		/// Contains any input data that cannot be parsed due to an incomplete address only if the incoming address cannot be validated (&lt;Status.Code&gt; is 400).
		/// </summary>
		/// <value>Contains any input data that cannot be parsed due to an incomplete address only if the incoming address cannot be validated (&lt;Status.Code&gt; is 400).</value>
		[DataMember(Name="AdditionalInputData", EmitDefaultValue=false)]
		public string AdditionalInputData { get; set; }
	
		/// <summary>
		/// If the address the user sent in and the closest matching the database is too different, no address is returned. This boolean indicates whether we actually received the address so the user can try fixing it.
		/// </summary>
		/// <value>If the address the user sent in and the closest matching the database is too different, no address is returned. This boolean indicates whether we actually received the address so the user can try fixing it.</value>
		[DataMember(Name="CouldNotValidate", EmitDefaultValue=false)]
		public string CouldNotValidate { get; set; }
	
		/// <summary>
		/// The output address format.
		/// </summary>
		/// <value>The output address format.</value>
		[DataMember(Name="AddressFormat", EmitDefaultValue=false)]
		public string AddressFormat { get; set; }
	
		/// <summary>
		/// Contains the third line of the formatted address (only if controlled through the &lt;AddressFormat&gt; option) Maximum length 80 characters.
		/// </summary>
		/// <value>Contains the third line of the formatted address (only if controlled through the &lt;AddressFormat&gt; option) Maximum length 80 characters.</value>
		[DataMember(Name="AddressLine3", EmitDefaultValue=false)]
		public string AddressLine3 { get; set; }
	
		/// <summary>
		/// Contains the forth line of the formatted address (only if controlled through the &lt;AddressFormat&gt; option) Maximum length 80 characters.
		/// </summary>
		/// <value>Contains the forth line of the formatted address (only if controlled through the &lt;AddressFormat&gt; option) Maximum length 80 characters.</value>
		[DataMember(Name="AddressLine4", EmitDefaultValue=false)]
		public string AddressLine4 { get; set; }
	
		/// <summary>
		/// For U.S. addresses, the level of Validation.
		/// </summary>
		/// <value>For U.S. addresses, the level of Validation.</value>
		[DataMember(Name="AddressRecord.Result", EmitDefaultValue=false)]
		public string AddressRecordResult { get; set; }
	
		/// <summary>
		/// The apartment label portion of the validated or corrected address.
		/// </summary>
		/// <value>The apartment label portion of the validated or corrected address.</value>
		[DataMember(Name="ApartmentLabel", EmitDefaultValue=false)]
		public string ApartmentLabel { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the apartment unit type.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the apartment unit type.</value>
		[DataMember(Name="ApartmentLabel.Input", EmitDefaultValue=false)]
		public string ApartmentLabelInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the apartment unit type.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the apartment unit type.</value>
		[DataMember(Name="ApartmentLabel.Result", EmitDefaultValue=false)]
		public string ApartmentLabelResult { get; set; }
	
		/// <summary>
		/// The apartment number portion of the validated or corrected address.
		/// </summary>
		/// <value>The apartment number portion of the validated or corrected address.</value>
		[DataMember(Name="ApartmentNumber", EmitDefaultValue=false)]
		public string ApartmentNumber { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the apartment number.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the apartment number.</value>
		[DataMember(Name="ApartmentNumber.Input", EmitDefaultValue=false)]
		public string ApartmentNumberInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the apartment number.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the apartment number.</value>
		[DataMember(Name="ApartmentNumber.Result", EmitDefaultValue=false)]
		public string ApartmentNumberResult { get; set; }
	
		/// <summary>
		/// Contains the original city
		/// </summary>
		/// <value>Contains the original city</value>
		[DataMember(Name="City.Input", EmitDefaultValue=false)]
		public string CityInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the city name.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the city name.</value>
		[DataMember(Name="City.Result", EmitDefaultValue=false)]
		public string CityResult { get; set; }
	
		/// <summary>
		/// Contains a number that indicates the degree of confidence the input address matched to a valid address record in the database.
		/// </summary>
		/// <value>Contains a number that indicates the degree of confidence the input address matched to a valid address record in the database.</value>
		[DataMember(Name="Confidence", EmitDefaultValue=false)]
		public string Confidence { get; set; }
	
		/// <summary>
		/// Contains the original Country.
		/// </summary>
		/// <value>Contains the original Country.</value>
		[DataMember(Name="Country.Input", EmitDefaultValue=false)]
		public string CountryInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the country.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the country.</value>
		[DataMember(Name="Country.Result", EmitDefaultValue=false)]
		public string CountryResult { get; set; }
	
		/// <summary>
		/// Contains a digit indicating how far an address matched through the different countries. At this time the only options are 4 (country) and 0 (Unable to determine the country).
		/// </summary>
		/// <value>Contains a digit indicating how far an address matched through the different countries. At this time the only options are 4 (country) and 0 (Unable to determine the country).</value>
		[DataMember(Name="CountryLevel", EmitDefaultValue=false)]
		public string CountryLevel { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the firm name.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the firm name.</value>
		[DataMember(Name="FirmName.Input", EmitDefaultValue=false)]
		public string FirmNameInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the firm name.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the firm name.</value>
		[DataMember(Name="FirmName.Result", EmitDefaultValue=false)]
		public string FirmNameResult { get; set; }
	
		/// <summary>
		/// The house number portion of the validated or corrected address
		/// </summary>
		/// <value>The house number portion of the validated or corrected address</value>
		[DataMember(Name="HouseNumber", EmitDefaultValue=false)]
		public string HouseNumber { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the house number.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the house number.</value>
		[DataMember(Name="HouseNumber.Input", EmitDefaultValue=false)]
		public string HouseNumberInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the house number.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the house number.</value>
		[DataMember(Name="HouseNumber.Result", EmitDefaultValue=false)]
		public string HouseNumberResult { get; set; }
	
		/// <summary>
		/// The leading directional portion of the validated or corrected address.
		/// </summary>
		/// <value>The leading directional portion of the validated or corrected address.</value>
		[DataMember(Name="LeadingDirectional", EmitDefaultValue=false)]
		public string LeadingDirectional { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the leading directional.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the leading directional.</value>
		[DataMember(Name="LeadingDirectional.Input", EmitDefaultValue=false)]
		public string LeadingDirectionalInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the leading directional.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the leading directional.</value>
		[DataMember(Name="LeadingDirectional.Result", EmitDefaultValue=false)]
		public string LeadingDirectionalResult { get; set; }
	
		/// <summary>
		/// An indicator showing that multiple address records were returned by the validation software. Contains either true or false.
		/// </summary>
		/// <value>An indicator showing that multiple address records were returned by the validation software. Contains either true or false.</value>
		[DataMember(Name="MultipleMatches", EmitDefaultValue=false)]
		public string MultipleMatches { get; set; }
	
		/// <summary>
		/// The Post Office box portion of the validated or corrected address.
		/// </summary>
		/// <value>The Post Office box portion of the validated or corrected address.</value>
		[DataMember(Name="POBox", EmitDefaultValue=false)]
		public string POBox { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the Post Office box number.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the Post Office box number.</value>
		[DataMember(Name="POBox.Input", EmitDefaultValue=false)]
		public string POBoxInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the Post Office box number.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the Post Office box number.</value>
		[DataMember(Name="POBox.Result", EmitDefaultValue=false)]
		public string POBoxResult { get; set; }
	
		/// <summary>
		/// Contains the original Postal Code.
		/// </summary>
		/// <value>Contains the original Postal Code.</value>
		[DataMember(Name="PostalCode.Input", EmitDefaultValue=false)]
		public string PostalCodeInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the postal code.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the postal code.</value>
		[DataMember(Name="PostalCode.Result", EmitDefaultValue=false)]
		public string PostalCodeResult { get; set; }
	
		/// <summary>
		/// Method used to determine the missing postal code.
		/// </summary>
		/// <value>Method used to determine the missing postal code.</value>
		[DataMember(Name="PostalCode.Source", EmitDefaultValue=false)]
		public string PostalCodeSource { get; set; }
	
		/// <summary>
		/// Contains a letter to indicate the type of postal code match. 'D' - Data Base, 'GD' - Demonstration Data Base.
		/// </summary>
		/// <value>Contains a letter to indicate the type of postal code match. 'D' - Data Base, 'GD' - Demonstration Data Base.</value>
		[DataMember(Name="PostalCode.Type", EmitDefaultValue=false)]
		public string PostalCodeType { get; set; }
	
		/// <summary>
		/// Contains additional information for determining the match type.
		/// </summary>
		/// <value>Contains additional information for determining the match type.</value>
		[DataMember(Name="PostalCodeCity.Result", EmitDefaultValue=false)]
		public string PostalCodeCityResult { get; set; }
	
		/// <summary>
		/// The private mailbox portion of the validated or corrected address.
		/// </summary>
		/// <value>The private mailbox portion of the validated or corrected address.</value>
		[DataMember(Name="PrivateMailbox", EmitDefaultValue=false)]
		public string PrivateMailbox { get; set; }
	
		/// <summary>
		/// Contains the original Private Mailbox number.
		/// </summary>
		/// <value>Contains the original Private Mailbox number.</value>
		[DataMember(Name="PrivateMailbox.Input", EmitDefaultValue=false)]
		public string PrivateMailboxInput { get; set; }
	
		/// <summary>
		/// The private mailbox type portion of the validated or corrected address.
		/// </summary>
		/// <value>The private mailbox type portion of the validated or corrected address.</value>
		[DataMember(Name="PrivateMailbox.Type", EmitDefaultValue=false)]
		public string PrivateMailboxType { get; set; }
	
		/// <summary>
		/// Contains the original Private Mailbox number type.
		/// </summary>
		/// <value>Contains the original Private Mailbox number type.</value>
		[DataMember(Name="PrivateMailbox.Type.Input", EmitDefaultValue=false)]
		public string PrivateMailboxTypeInput { get; set; }
	
		/// <summary>
		/// Contains a code indicating what type of address record is present even if the data in 61 the mailing address output does not represent a valid mailing address until some element of the address has been corrected. In some instances, the mailing address output will not represent a valid USPS mailing address.
		/// </summary>
		/// <value>Contains a code indicating what type of address record is present even if the data in 61 the mailing address output does not represent a valid mailing address until some element of the address has been corrected. In some instances, the mailing address output will not represent a valid USPS mailing address.</value>
		[DataMember(Name="RecordType", EmitDefaultValue=false)]
		public string RecordType { get; set; }
	
		/// <summary>
		/// Contains a value indicating whether some data in the mailing address output is invalid and is being returned for reference only.
		/// </summary>
		/// <value>Contains a value indicating whether some data in the mailing address output is invalid and is being returned for reference only.</value>
		[DataMember(Name="RecordType.Default", EmitDefaultValue=false)]
		public string RecordTypeDefault { get; set; }
	
		/// <summary>
		/// The Rural Route or Highway Contract portion of the validated or corrected address.
		/// </summary>
		/// <value>The Rural Route or Highway Contract portion of the validated or corrected address.</value>
		[DataMember(Name="RRHC", EmitDefaultValue=false)]
		public string RRHC { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the Rural Route and/or Highway Contract number.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the Rural Route and/or Highway Contract number.</value>
		[DataMember(Name="RRHC.Input", EmitDefaultValue=false)]
		public string RRHCInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the Rural Route and/or Highway Contract number.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the Rural Route and/or Highway Contract number.</value>
		[DataMember(Name="RRHC.Result", EmitDefaultValue=false)]
		public string RRHCResult { get; set; }
	
		/// <summary>
		/// Type of Rural Route/Highway Contract.
		/// </summary>
		/// <value>Type of Rural Route/Highway Contract.</value>
		[DataMember(Name="RRHC.Type", EmitDefaultValue=false)]
		public string RRHCType { get; set; }
	
		/// <summary>
		/// Contains the original State or Province.
		/// </summary>
		/// <value>Contains the original State or Province.</value>
		[DataMember(Name="StateProvince.Input", EmitDefaultValue=false)]
		public string StateProvinceInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the state, province, or territory name.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the state, province, or territory name.</value>
		[DataMember(Name="StateProvince.Result", EmitDefaultValue=false)]
		public string StateProvinceResult { get; set; }
	
		/// <summary>
		/// Contains additional information stating if preferred or non-preferred standardized name is output only.
		/// </summary>
		/// <value>Contains additional information stating if preferred or non-preferred standardized name is output only.</value>
		[DataMember(Name="Street.Result", EmitDefaultValue=false)]
		public string StreetResult { get; set; }
	
		/// <summary>
		/// The first street name associated with the validated or corrected address.
		/// </summary>
		/// <value>The first street name associated with the validated or corrected address.</value>
		[DataMember(Name="StreetName", EmitDefaultValue=false)]
		public string StreetName { get; set; }
	
		/// <summary>
		/// Contains an indicator denoting whether the street name has multiple preferred aliases associated with it.
		/// </summary>
		/// <value>Contains an indicator denoting whether the street name has multiple preferred aliases associated with it.</value>
		[DataMember(Name="StreetName.Alias.Type", EmitDefaultValue=false)]
		public string StreetNameAliasType { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the street name.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the street name.</value>
		[DataMember(Name="StreetName.Input", EmitDefaultValue=false)]
		public string StreetNameInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the street name.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the street name.</value>
		[DataMember(Name="StreetName.Result", EmitDefaultValue=false)]
		public string StreetNameResult { get; set; }
	
		/// <summary>
		/// Contains additional information stating if abbreviated name was used to match the standardized name output.
		/// </summary>
		/// <value>Contains additional information stating if abbreviated name was used to match the standardized name output.</value>
		[DataMember(Name="StreetNameAbbreviatedAlias.Result", EmitDefaultValue=false)]
		public string StreetNameAbbreviatedAliasResult { get; set; }
	
		/// <summary>
		/// Contains additional information indicating whether the expected street name was used to match the standardized name.
		/// </summary>
		/// <value>Contains additional information indicating whether the expected street name was used to match the standardized name.</value>
		[DataMember(Name="StreetNamePreferredAlias.Result", EmitDefaultValue=false)]
		public string StreetNamePreferredAliasResult { get; set; }
	
		/// <summary>
		/// The street name suffix associated with the validated or corrected address.
		/// </summary>
		/// <value>The street name suffix associated with the validated or corrected address.</value>
		[DataMember(Name="StreetSuffix", EmitDefaultValue=false)]
		public string StreetSuffix { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the street name suffix.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the street name suffix.</value>
		[DataMember(Name="StreetSuffix.Input", EmitDefaultValue=false)]
		public string StreetSuffixInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the street name suffix.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the street name suffix.</value>
		[DataMember(Name="StreetSuffix.Result", EmitDefaultValue=false)]
		public string StreetSuffixResult { get; set; }
	
		/// <summary>
		/// The trailing directional portion of the validated or corrected address.
		/// </summary>
		/// <value>The trailing directional portion of the validated or corrected address.</value>
		[DataMember(Name="TrailingDirectional", EmitDefaultValue=false)]
		public string TrailingDirectional { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the trailing directional.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the trailing directional.</value>
		[DataMember(Name="TrailingDirectional.Input", EmitDefaultValue=false)]
		public string TrailingDirectionalInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the trailing directional.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the trailing directional.</value>
		[DataMember(Name="TrailingDirectional.Result", EmitDefaultValue=false)]
		public string TrailingDirectionalResult { get; set; }
	
		/// <summary>
		/// Gets or Sets MatchScore
		/// </summary>
		[DataMember(Name="MatchScore", EmitDefaultValue=false)]
		public string MatchScore { get; set; }
	
		/// <summary>
		/// US Locatable Address Conversion System Indicator
		/// </summary>
		/// <value>US Locatable Address Conversion System Indicator</value>
		[DataMember(Name="USLACS", EmitDefaultValue=false)]
		public string USLACS { get; set; }
	
		/// <summary>
		/// US Locatable Address Conversion System Return Code
		/// </summary>
		/// <value>US Locatable Address Conversion System Return Code</value>
		[DataMember(Name="USLACS.ReturnCode", EmitDefaultValue=false)]
		public string USLACSReturnCode { get; set; }
	
		/// <summary>
		/// Gets or Sets RDI
		/// </summary>
		[DataMember(Name="RDI", EmitDefaultValue=false)]
		public string RDI { get; set; }
	
		/// <summary>
		/// Gets or Sets CMRA
		/// </summary>
		[DataMember(Name="CMRA", EmitDefaultValue=false)]
		public string CMRA { get; set; }
	
		/// <summary>
		/// Gets or Sets DPV
		/// </summary>
		[DataMember(Name="DPV", EmitDefaultValue=false)]
		public string DPV { get; set; }
	
		/// <summary>
		/// DPV Footnote
		/// </summary>
		/// <value>DPV Footnote</value>
		[DataMember(Name="DPVFootnote", EmitDefaultValue=false)]
		public string DPVFootnote { get; set; }
	
		/// <summary>
		/// SuiteLink Return Code
		/// </summary>
		/// <value>SuiteLink Return Code</value>
		[DataMember(Name="SuiteLinkReturnCode", EmitDefaultValue=false)]
		public string SuiteLinkReturnCode { get; set; }
	
		/// <summary>
		/// SuiteLink Match Code
		/// </summary>
		/// <value>SuiteLink Match Code</value>
		[DataMember(Name="SuiteLinkMatchCode", EmitDefaultValue=false)]
		public string SuiteLinkMatchCode { get; set; }
	
		/// <summary>
		/// Indicates whether the SuiteLink match was successful
		/// </summary>
		/// <value>Indicates whether the SuiteLink match was successful</value>
		[DataMember(Name="SuiteLinkFidelity", EmitDefaultValue=false)]
		public string SuiteLinkFidelity { get; set; }
	
		/// <summary>
		/// USBC  Check Digit
		/// </summary>
		/// <value>USBC  Check Digit</value>
		[DataMember(Name="USBCCheckDigit", EmitDefaultValue=false)]
		public string USBCCheckDigit { get; set; }
	
		/// <summary>
		/// USPS Delivery Point Bar Code
		/// </summary>
		/// <value>USPS Delivery Point Bar Code</value>
		[DataMember(Name="PostalBarCode", EmitDefaultValue=false)]
		public string PostalBarCode { get; set; }
	
		/// <summary>
		/// USCarrier Route Code
		/// </summary>
		/// <value>USCarrier Route Code</value>
		[DataMember(Name="USCarrierRouteCode", EmitDefaultValue=false)]
		public string USCarrierRouteCode { get; set; }
	
		/// <summary>
		/// FIPS county code (numeric)
		/// </summary>
		/// <value>FIPS county code (numeric)</value>
		[DataMember(Name="USFIPSCountyNumber", EmitDefaultValue=false)]
		public string USFIPSCountyNumber { get; set; }
	
		/// <summary>
		/// FIPS county name (upper-case)
		/// </summary>
		/// <value>FIPS county name (upper-case)</value>
		[DataMember(Name="USCountyName", EmitDefaultValue=false)]
		public string USCountyName { get; set; }
	
		/// <summary>
		/// Congressional district number associated to the US address
		/// </summary>
		/// <value>Congressional district number associated to the US address</value>
		[DataMember(Name="USCongressionalDistrict", EmitDefaultValue=false)]
		public string USCongressionalDistrict { get; set; }
	
		/// <summary>
		/// Indicates whether the address data came from an alternate source.
		/// </summary>
		/// <value>Indicates whether the address data came from an alternate source.</value>
		[DataMember(Name="USAltAddr", EmitDefaultValue=false)]
		public string USAltAddr { get; set; }
	
		/// <summary>
		/// Delivery Office Number
		/// </summary>
		/// <value>Delivery Office Number</value>
		[DataMember(Name="USLastLineNumber", EmitDefaultValue=false)]
		public string USLastLineNumber { get; set; }
	
		/// <summary>
		/// Serial number of the firm
		/// </summary>
		/// <value>Serial number of the firm</value>
		[DataMember(Name="USFinanceNumber", EmitDefaultValue=false)]
		public string USFinanceNumber { get; set; }
	
		/// <summary>
		/// Contains the validated or corrected version of the input’s urban area name (only applies to Puerto Rico addresses).
		/// </summary>
		/// <value>Contains the validated or corrected version of the input’s urban area name (only applies to Puerto Rico addresses).</value>
		[DataMember(Name="USUrbanName", EmitDefaultValue=false)]
		public string USUrbanName { get; set; }
	
		/// <summary>
		/// Contains the result of the standardization and/or correction of the urban area name.
		/// </summary>
		/// <value>Contains the result of the standardization and/or correction of the urban area name.</value>
		[DataMember(Name="USUrbanName.Input", EmitDefaultValue=false)]
		public string USUrbanNameInput { get; set; }
	
		/// <summary>
		/// Contains a result code for the standardization and/or correction of the urban area name.
		/// </summary>
		/// <value>Contains a result code for the standardization and/or correction of the urban area name.</value>
		[DataMember(Name="USUrbanName.Result", EmitDefaultValue=false)]
		public string USUrbanNameResult { get; set; }
	
		/// <summary>
		/// The multimatch count where AQASemanticResults has at least one result meaning that there are multiple records that satisfy the input.
		/// </summary>
		/// <value>The multimatch count where AQASemanticResults has at least one result meaning that there are multiple records that satisfy the input.</value>
		[DataMember(Name="MultimatchCount", EmitDefaultValue=false)]
		public string MultimatchCount { get; set; }
	
		/// <summary>
		/// When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.
		/// </summary>
		/// <value>When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.</value>
		[DataMember(Name="AddressBlock1", EmitDefaultValue=false)]
		public string AddressBlock1 { get; set; }
	
		/// <summary>
		/// When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.
		/// </summary>
		/// <value>When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.</value>
		[DataMember(Name="AddressBlock2", EmitDefaultValue=false)]
		public string AddressBlock2 { get; set; }
	
		/// <summary>
		/// When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.
		/// </summary>
		/// <value>When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.</value>
		[DataMember(Name="AddressBlock3", EmitDefaultValue=false)]
		public string AddressBlock3 { get; set; }
	
		/// <summary>
		/// When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.
		/// </summary>
		/// <value>When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.</value>
		[DataMember(Name="AddressBlock4", EmitDefaultValue=false)]
		public string AddressBlock4 { get; set; }
	
		/// <summary>
		/// When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.
		/// </summary>
		/// <value>When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.</value>
		[DataMember(Name="AddressBlock5", EmitDefaultValue=false)]
		public string AddressBlock5 { get; set; }
	
		/// <summary>
		/// When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.
		/// </summary>
		/// <value>When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.</value>
		[DataMember(Name="AddressBlock6", EmitDefaultValue=false)]
		public string AddressBlock6 { get; set; }
	
		/// <summary>
		/// When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.
		/// </summary>
		/// <value>When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.</value>
		[DataMember(Name="AddressBlock7", EmitDefaultValue=false)]
		public string AddressBlock7 { get; set; }
	
		/// <summary>
		/// When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.
		/// </summary>
		/// <value>When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.</value>
		[DataMember(Name="AddressBlock8", EmitDefaultValue=false)]
		public string AddressBlock8 { get; set; }
	
		/// <summary>
		/// When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.
		/// </summary>
		/// <value>When the option is selected for address formatting a formatting structure is used to designate whether the address is to be 19 formatted to a maximum of 3 lines, 5 lines, 9 lines or left unformatted.</value>
		[DataMember(Name="AddressBlock9", EmitDefaultValue=false)]
		public string AddressBlock9 { get; set; }
	
		/// <summary>
		/// Canada Language
		/// </summary>
		/// <value>Canada Language</value>
		[DataMember(Name="CanLanguage", EmitDefaultValue=false)]
		public string CanLanguage { get; set; }
	
		/// <summary>
		/// DPV NoStat
		/// </summary>
		/// <value>DPV NoStat</value>
		[DataMember(Name="DPVNoStat", EmitDefaultValue=false)]
		public string DPVNoStat { get; set; }
	
		/// <summary>
		/// DPV Vacant
		/// </summary>
		/// <value>DPV Vacant</value>
		[DataMember(Name="DPVVacant", EmitDefaultValue=false)]
		public string DPVVacant { get; set; }
	
		/// <summary>
		/// Returns the string presentation of the object
		/// </summary>
		/// <returns>String presentation of the object</returns>
		public override string ToString()
		{
		  var sb = new StringBuilder();
		  // Lines end with a literal "\n", not Environment.NewLine, so the text uses LF-only line
		  // breaks on every platform. Values are appended as they are, so a value that contains a
		  // line break of its own splits its entry over several lines.
		  sb.Append("class ValidateMailingAddressUSCANAPIOutput {\n");
		  // StringBuilder.Append(object) calls the list's ToString, and List<T> does not override
		  // it. So this line prints the list's type name, not its elements. A null list prints
		  // nothing after the label.
		  sb.Append("  UserFields: ").Append(UserFields).Append("\n");
		  // Appending a null string adds nothing, so a null property appears as its label followed
		  // by an empty value. An empty string looks the same. Use Equals or ToJson, not this
		  // text, to tell null from empty.
		  sb.Append("  Status: ").Append(Status).Append("\n");
		  sb.Append("  StatusCode: ").Append(StatusCode).Append("\n");
		  sb.Append("  StatusDescription: ").Append(StatusDescription).Append("\n");
		  sb.Append("  AddressLine1: ").Append(AddressLine1).Append("\n");
		  sb.Append("  AddressLine2: ").Append(AddressLine2).Append("\n");
		  sb.Append("  City: ").Append(City).Append("\n");
		  sb.Append("  StateProvince: ").Append(StateProvince).Append("\n");
		  sb.Append("  PostalCode: ").Append(PostalCode).Append("\n");
		  sb.Append("  Country: ").Append(Country).Append("\n");
		  sb.Append("  FirmName: ").Append(FirmName).Append("\n");
		  sb.Append("  BlockAddress: ").Append(BlockAddress).Append("\n");
		  sb.Append("  PostalCodeBase: ").Append(PostalCodeBase).Append("\n");
		  sb.Append("  PostalCodeAddOn: ").Append(PostalCodeAddOn).Append("\n");
		  sb.Append("  AdditionalInputData: ").Append(AdditionalInputData).Append("\n");
		  sb.Append("  CouldNotValidate: ").Append(CouldNotValidate).Append("\n");
		  sb.Append("  AddressFormat: ").Append(AddressFormat).Append("\n");
		  sb.Append("  AddressLine3: ").Append(AddressLine3).Append("\n");
		  sb.Append("  AddressLine4: ").Append(AddressLine4).Append("\n");
		  sb.Append("  AddressRecordResult: ").Append(AddressRecordResult).Append("\n");
		  sb.Append("  ApartmentLabel: ").Append(ApartmentLabel).Append("\n");
		  sb.Append("  ApartmentLabelInput: ").Append(ApartmentLabelInput).Append("\n");
		  sb.Append("  ApartmentLabelResult: ").Append(ApartmentLabelResult).Append("\n");
		  sb.Append("  ApartmentNumber: ").Append(ApartmentNumber).Append("\n");
		  sb.Append("  ApartmentNumberInput: ").Append(ApartmentNumberInput).Append("\n");
		  sb.Append("  ApartmentNumberResult: ").Append(ApartmentNumberResult).Append("\n");
		  sb.Append("  CityInput: ").Append(CityInput).Append("\n");
		  sb.Append("  CityResult: ").Append(CityResult).Append("\n");
		  sb.Append("  Confidence: ").Append(Confidence).Append("\n");
		  sb.Append("  CountryInput: ").Append(CountryInput).Append("\n");
		  sb.Append("  CountryResult: ").Append(CountryResult).Append("\n");
		  sb.Append("  CountryLevel: ").Append(CountryLevel).Append("\n");
		  sb.Append("  FirmNameInput: ").Append(FirmNameInput).Append("\n");
		  sb.Append("  FirmNameResult: ").Append(FirmNameResult).Append("\n");
		  sb.Append("  HouseNumber: ").Append(HouseNumber).Append("\n");
		  sb.Append("  HouseNumberInput: ").Append(HouseNumberInput).Append("\n");
		  sb.Append("  HouseNumberResult: ").Append(HouseNumberResult).Append("\n");
		  sb.Append("  LeadingDirectional: ").Append(LeadingDirectional).Append("\n");
		  sb.Append("  LeadingDirectionalInput: ").Append(LeadingDirectionalInput).Append("\n");
		  sb.Append("  LeadingDirectionalResult: ").Append(LeadingDirectionalResult).Append("\n");
		  sb.Append("  MultipleMatches: ").Append(MultipleMatches).Append("\n");
		  sb.Append("  POBox: ").Append(POBox).Append("\n");
		  sb.Append("  POBoxInput: ").Append(POBoxInput).Append("\n");
		  sb.Append("  POBoxResult: ").Append(POBoxResult).Append("\n");
		  sb.Append("  PostalCodeInput: ").Append(PostalCodeInput).Append("\n");
		  sb.Append("  PostalCodeResult: ").Append(PostalCodeResult).Append("\n");
		  sb.Append("  PostalCodeSource: ").Append(PostalCodeSource).Append("\n");
		  sb.Append("  PostalCodeType: ").Append(PostalCodeType).Append("\n");
		  sb.Append("  PostalCodeCityResult: ").Append(PostalCodeCityResult).Append("\n");
		  sb.Append("  PrivateMailbox: ").Append(PrivateMailbox).Append("\n");
		  sb.Append("  PrivateMailboxInput: ").Append(PrivateMailboxInput).Append("\n");
		  sb.Append("  PrivateMailboxType: ").Append(PrivateMailboxType).Append("\n");
		  sb.Append("  PrivateMailboxTypeInput: ").Append(PrivateMailboxTypeInput).Append("\n");
		  sb.Append("  RecordType: ").Append(RecordType).Append("\n");
		  sb.Append("  RecordTypeDefault: ").Append(RecordTypeDefault).Append("\n");
		  sb.Append("  RRHC: ").Append(RRHC).Append("\n");
		  sb.Append("  RRHCInput: ").Append(RRHCInput).Append("\n");
		  sb.Append("  RRHCResult: ").Append(RRHCResult).Append("\n");
		  sb.Append("  RRHCType: ").Append(RRHCType).Append("\n");
		  sb.Append("  StateProvinceInput: ").Append(StateProvinceInput).Append("\n");
		  sb.Append("  StateProvinceResult: ").Append(StateProvinceResult).Append("\n");
		  sb.Append("  StreetResult: ").Append(StreetResult).Append("\n");
		  sb.Append("  StreetName: ").Append(StreetName).Append("\n");
		  sb.Append("  StreetNameAliasType: ").Append(StreetNameAliasType).Append("\n");
		  sb.Append("  StreetNameInput: ").Append(StreetNameInput).Append("\n");
		  sb.Append("  StreetNameResult: ").Append(StreetNameResult).Append("\n");
		  sb.Append("  StreetNameAbbreviatedAliasResult: ").Append(StreetNameAbbreviatedAliasResult).Append("\n");
		  sb.Append("  StreetNamePreferredAliasResult: ").Append(StreetNamePreferredAliasResult).Append("\n");
		  sb.Append("  StreetSuffix: ").Append(StreetSuffix).Append("\n");
		  sb.Append("  StreetSuffixInput: ").Append(StreetSuffixInput).Append("\n");
		  sb.Append("  StreetSuffixResult: ").Append(StreetSuffixResult).Append("\n");
		  sb.Append("  TrailingDirectional: ").Append(TrailingDirectional).Append("\n");
		  sb.Append("  TrailingDirectionalInput: ").Append(TrailingDirectionalInput).Append("\n");
		  sb.Append("  TrailingDirectionalResult: ").Append(TrailingDirectionalResult).Append("\n");
		  sb.Append("  MatchScore: ").Append(MatchScore).Append("\n");
		  sb.Append("  USLACS: ").Append(USLACS).Append("\n");
		  sb.Append("  USLACSReturnCode: ").Append(USLACSReturnCode).Append("\n");
		  sb.Append("  RDI: ").Append(RDI).Append("\n");
		  sb.Append("  CMRA: ").Append(CMRA).Append("\n");
		  sb.Append("  DPV: ").Append(DPV).Append("\n");
		  sb.Append("  DPVFootnote: ").Append(DPVFootnote).Append("\n");
		  sb.Append("  SuiteLinkReturnCode: ").Append(SuiteLinkReturnCode).Append("\n");
		  sb.Append("  SuiteLinkMatchCode: ").Append(SuiteLinkMatchCode).Append("\n");
		  sb.Append("  SuiteLinkFidelity: ").Append(SuiteLinkFidelity).Append("\n");
		  sb.Append("  USBCCheckDigit: ").Append(USBCCheckDigit).Append("\n");
		  sb.Append("  PostalBarCode: ").Append(PostalBarCode).Append("\n");
		  sb.Append("  USCarrierRouteCode: ").Append(USCarrierRouteCode).Append("\n");
		  sb.Append("  USFIPSCountyNumber: ").Append(USFIPSCountyNumber).Append("\n");
		  sb.Append("  USCountyName: ").Append(USCountyName).Append("\n");
		  sb.Append("  USCongressionalDistrict: ").Append(USCongressionalDistrict).Append("\n");
		  sb.Append("  USAltAddr: ").Append(USAltAddr).Append("\n");
		  sb.Append("  USLastLineNumber: ").Append(USLastLineNumber).Append("\n");
		  sb.Append("  USFinanceNumber: ").Append(USFinanceNumber).Append("\n");
		  sb.Append("  USUrbanName: ").Append(USUrbanName).Append("\n");
		  sb.Append("  USUrbanNameInput: ").Append(USUrbanNameInput).Append("\n");
		  sb.Append("  USUrbanNameResult: ").Append(USUrbanNameResult).Append("\n");
		  sb.Append("  MultimatchCount: ").Append(MultimatchCount).Append("\n");
		  sb.Append("  AddressBlock1: ").Append(AddressBlock1).Append("\n");
		  sb.Append("  AddressBlock2: ").Append(AddressBlock2).Append("\n");
		  sb.Append("  AddressBlock3: ").Append(AddressBlock3).Append("\n");
		  sb.Append("  AddressBlock4: ").Append(AddressBlock4).Append("\n");
		  sb.Append("  AddressBlock5: ").Append(AddressBlock5).Append("\n");
		  sb.Append("  AddressBlock6: ").Append(AddressBlock6).Append("\n");
		  sb.Append("  AddressBlock7: ").Append(AddressBlock7).Append("\n");
		  sb.Append("  AddressBlock8: ").Append(AddressBlock8).Append("\n");
		  sb.Append("  AddressBlock9: ").Append(AddressBlock9).Append("\n");
		  sb.Append("  CanLanguage: ").Append(CanLanguage).Append("\n");
		  sb.Append("  DPVNoStat: ").Append(DPVNoStat).Append("\n");
		  sb.Append("  DPVVacant: ").Append(DPVVacant).Append("\n");
		  // Every property is listed, in declaration order, including the null ones. The text is
		  // only for reading. Nothing in this class parses it back.
		  sb.Append("}\n");
		  // The result is a new string on every call and reflects the property values at the
		  // moment of the call.
		  return sb.ToString();
		}
	
		/// <summary>
		/// Returns the JSON string presentation of the object
		/// </summary>
		/// <returns>JSON string presentation of the object</returns>
		public string ToJson()
		{
		  // The class carries [DataContract], so Json.NET writes only members marked [DataMember]
		  // and uses their Name values as keys. That gives "Status.Code", "PostalCode.AddOn" and
		  // "user_fields", not the property names. A dotted name is one literal key, not a nested
		  // object. EmitDefaultValue=false leaves out every property that is null, so an empty
		  // instance serializes to an empty object. Unlike ToString, UserFields is written element
		  // by element.
		  return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
		}
	
		/// <summary>
		/// Returns true if objects are equal
		/// </summary>
		/// <param name="obj">Object to be compared</param>
		/// <returns>Boolean</returns>
		public override bool Equals(object obj)
		{
		  // The as cast gives null for any object that is not this type or a subtype, and for null
		  // itself. The typed Equals then returns false for those. A subclass instance with equal
		  // property values compares equal, because only the properties declared here are checked.
		  return this.Equals(obj as ValidateMailingAddressUSCANAPIOutput);
		}
	
		/// <summary>
		/// Returns true if ValidateMailingAddressUSCANAPIOutput instances are equal
		/// </summary>
		/// <param name="other">Instance of ValidateMailingAddressUSCANAPIOutput to be compared</param>
		/// <returns>Boolean</returns>
		public bool Equals(ValidateMailingAddressUSCANAPIOutput other)
		{
		  // Calling Equals on an instance with itself is not short-circuited. It runs every
		  // comparison, and each one succeeds on its first check, since both sides hold the same
		  // reference.
		  if (other == null)
			return false;
	
		  // Each term is true when both sides are null, or when both hold the same value. String
		  // == and string.Equals compare ordinally, with case and whitespace counted. So "USA" and
		  // "usa" differ, and " 1234" differs from "1234". An empty string and null also differ.
		  // The terms are joined with &&, so the comparison stops at the first property that
		  // differs. Any property added to the class must be added here and in GetHashCode with
		  // the same null handling, or two objects can be equal yet hash differently.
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
				  this.Country == other.Country ||
				  this.Country != null &&
				  this.Country.Equals(other.Country)
			  ) && 
			  (
				  this.FirmName == other.FirmName ||
				  this.FirmName != null &&
				  this.FirmName.Equals(other.FirmName)
			  ) && 
			  (
				  this.BlockAddress == other.BlockAddress ||
				  this.BlockAddress != null &&
				  this.BlockAddress.Equals(other.BlockAddress)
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
				  this.AdditionalInputData == other.AdditionalInputData ||
				  this.AdditionalInputData != null &&
				  this.AdditionalInputData.Equals(other.AdditionalInputData)
			  ) && 
			  (
				  this.CouldNotValidate == other.CouldNotValidate ||
				  this.CouldNotValidate != null &&
				  this.CouldNotValidate.Equals(other.CouldNotValidate)
			  ) && 
			  (
				  this.AddressFormat == other.AddressFormat ||
				  this.AddressFormat != null &&
				  this.AddressFormat.Equals(other.AddressFormat)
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
				  this.AddressRecordResult == other.AddressRecordResult ||
				  this.AddressRecordResult != null &&
				  this.AddressRecordResult.Equals(other.AddressRecordResult)
			  ) && 
			  (
				  this.ApartmentLabel == other.ApartmentLabel ||
				  this.ApartmentLabel != null &&
				  this.ApartmentLabel.Equals(other.ApartmentLabel)
			  ) && 
			  (
				  this.ApartmentLabelInput == other.ApartmentLabelInput ||
				  this.ApartmentLabelInput != null &&
				  this.ApartmentLabelInput.Equals(other.ApartmentLabelInput)
			  ) && 
			  (
				  this.ApartmentLabelResult == other.ApartmentLabelResult ||
				  this.ApartmentLabelResult != null &&
				  this.ApartmentLabelResult.Equals(other.ApartmentLabelResult)
			  ) && 
			  (
				  this.ApartmentNumber == other.ApartmentNumber ||
				  this.ApartmentNumber != null &&
				  this.ApartmentNumber.Equals(other.ApartmentNumber)
			  ) && 
			  (
				  this.ApartmentNumberInput == other.ApartmentNumberInput ||
				  this.ApartmentNumberInput != null &&
				  this.ApartmentNumberInput.Equals(other.ApartmentNumberInput)
			  ) && 
			  (
				  this.ApartmentNumberResult == other.ApartmentNumberResult ||
				  this.ApartmentNumberResult != null &&
				  this.ApartmentNumberResult.Equals(other.ApartmentNumberResult)
			  ) && 
			  (
				  this.CityInput == other.CityInput ||
				  this.CityInput != null &&
				  this.CityInput.Equals(other.CityInput)
			  ) && 
			  (
				  this.CityResult == other.CityResult ||
				  this.CityResult != null &&
				  this.CityResult.Equals(other.CityResult)
			  ) && 
			  (
				  this.Confidence == other.Confidence ||
				  this.Confidence != null &&
				  this.Confidence.Equals(other.Confidence)
			  ) && 
			  (
				  this.CountryInput == other.CountryInput ||
				  this.CountryInput != null &&
				  this.CountryInput.Equals(other.CountryInput)
			  ) && 
			  (
				  this.CountryResult == other.CountryResult ||
				  this.CountryResult != null &&
				  this.CountryResult.Equals(other.CountryResult)
			  ) && 
			  (
				  this.CountryLevel == other.CountryLevel ||
				  this.CountryLevel != null &&
				  this.CountryLevel.Equals(other.CountryLevel)
			  ) && 
			  (
				  this.FirmNameInput == other.FirmNameInput ||
				  this.FirmNameInput != null &&
				  this.FirmNameInput.Equals(other.FirmNameInput)
			  ) && 
			  (
				  this.FirmNameResult == other.FirmNameResult ||
				  this.FirmNameResult != null &&
				  this.FirmNameResult.Equals(other.FirmNameResult)
			  ) && 
			  (
				  this.HouseNumber == other.HouseNumber ||
				  this.HouseNumber != null &&
				  this.HouseNumber.Equals(other.HouseNumber)
			  ) && 
			  (
				  this.HouseNumberInput == other.HouseNumberInput ||
				  this.HouseNumberInput != null &&
				  this.HouseNumberInput.Equals(other.HouseNumberInput)
			  ) && 
			  (
				  this.HouseNumberResult == other.HouseNumberResult ||
				  this.HouseNumberResult != null &&
				  this.HouseNumberResult.Equals(other.HouseNumberResult)
			  ) && 
			  (
				  this.LeadingDirectional == other.LeadingDirectional ||
				  this.LeadingDirectional != null &&
				  this.LeadingDirectional.Equals(other.LeadingDirectional)
			  ) && 
			  (
				  this.LeadingDirectionalInput == other.LeadingDirectionalInput ||
				  this.LeadingDirectionalInput != null &&
				  this.LeadingDirectionalInput.Equals(other.LeadingDirectionalInput)
			  ) && 
			  (
				  this.LeadingDirectionalResult == other.LeadingDirectionalResult ||
				  this.LeadingDirectionalResult != null &&
				  this.LeadingDirectionalResult.Equals(other.LeadingDirectionalResult)
			  ) && 
			  (
				  this.MultipleMatches == other.MultipleMatches ||
				  this.MultipleMatches != null &&
				  this.MultipleMatches.Equals(other.MultipleMatches)
			  ) && 
			  (
				  this.POBox == other.POBox ||
				  this.POBox != null &&
				  this.POBox.Equals(other.POBox)
			  ) && 
			  (
				  this.POBoxInput == other.POBoxInput ||
				  this.POBoxInput != null &&
				  this.POBoxInput.Equals(other.POBoxInput)
			  ) && 
			  (
				  this.POBoxResult == other.POBoxResult ||
				  this.POBoxResult != null &&
				  this.POBoxResult.Equals(other.POBoxResult)
			  ) && 
			  (
				  this.PostalCodeInput == other.PostalCodeInput ||
				  this.PostalCodeInput != null &&
				  this.PostalCodeInput.Equals(other.PostalCodeInput)
			  ) && 
			  (
				  this.PostalCodeResult == other.PostalCodeResult ||
				  this.PostalCodeResult != null &&
				  this.PostalCodeResult.Equals(other.PostalCodeResult)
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
				  this.PostalCodeCityResult == other.PostalCodeCityResult ||
				  this.PostalCodeCityResult != null &&
				  this.PostalCodeCityResult.Equals(other.PostalCodeCityResult)
			  ) && 
			  (
				  this.PrivateMailbox == other.PrivateMailbox ||
				  this.PrivateMailbox != null &&
				  this.PrivateMailbox.Equals(other.PrivateMailbox)
			  ) && 
			  (
				  this.PrivateMailboxInput == other.PrivateMailboxInput ||
				  this.PrivateMailboxInput != null &&
				  this.PrivateMailboxInput.Equals(other.PrivateMailboxInput)
			  ) && 
			  (
				  this.PrivateMailboxType == other.PrivateMailboxType ||
				  this.PrivateMailboxType != null &&
				  this.PrivateMailboxType.Equals(other.PrivateMailboxType)
			  ) && 
			  (
				  this.PrivateMailboxTypeInput == other.PrivateMailboxTypeInput ||
				  this.PrivateMailboxTypeInput != null &&
				  this.PrivateMailboxTypeInput.Equals(other.PrivateMailboxTypeInput)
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
				  this.RRHC == other.RRHC ||
				  this.RRHC != null &&
				  this.RRHC.Equals(other.RRHC)
			  ) && 
			  (
				  this.RRHCInput == other.RRHCInput ||
				  this.RRHCInput != null &&
				  this.RRHCInput.Equals(other.RRHCInput)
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
				  this.StateProvinceInput == other.StateProvinceInput ||
				  this.StateProvinceInput != null &&
				  this.StateProvinceInput.Equals(other.StateProvinceInput)
			  ) && 
			  (
				  this.StateProvinceResult == other.StateProvinceResult ||
				  this.StateProvinceResult != null &&
				  this.StateProvinceResult.Equals(other.StateProvinceResult)
			  ) && 
			  (
				  this.StreetResult == other.StreetResult ||
				  this.StreetResult != null &&
				  this.StreetResult.Equals(other.StreetResult)
			  ) && 
			  (
				  this.StreetName == other.StreetName ||
				  this.StreetName != null &&
				  this.StreetName.Equals(other.StreetName)
			  ) && 
			  (
				  this.StreetNameAliasType == other.StreetNameAliasType ||
				  this.StreetNameAliasType != null &&
				  this.StreetNameAliasType.Equals(other.StreetNameAliasType)
			  ) && 
			  (
				  this.StreetNameInput == other.StreetNameInput ||
				  this.StreetNameInput != null &&
				  this.StreetNameInput.Equals(other.StreetNameInput)
			  ) && 
			  (
				  this.StreetNameResult == other.StreetNameResult ||
				  this.StreetNameResult != null &&
				  this.StreetNameResult.Equals(other.StreetNameResult)
			  ) && 
			  (
				  this.StreetNameAbbreviatedAliasResult == other.StreetNameAbbreviatedAliasResult ||
				  this.StreetNameAbbreviatedAliasResult != null &&
				  this.StreetNameAbbreviatedAliasResult.Equals(other.StreetNameAbbreviatedAliasResult)
			  ) && 
			  (
				  this.StreetNamePreferredAliasResult == other.StreetNamePreferredAliasResult ||
				  this.StreetNamePreferredAliasResult != null &&
				  this.StreetNamePreferredAliasResult.Equals(other.StreetNamePreferredAliasResult)
			  ) && 
			  (
				  this.StreetSuffix == other.StreetSuffix ||
				  this.StreetSuffix != null &&
				  this.StreetSuffix.Equals(other.StreetSuffix)
			  ) && 
			  (
				  this.StreetSuffixInput == other.StreetSuffixInput ||
				  this.StreetSuffixInput != null &&
				  this.StreetSuffixInput.Equals(other.StreetSuffixInput)
			  ) && 
			  (
				  this.StreetSuffixResult == other.StreetSuffixResult ||
				  this.StreetSuffixResult != null &&
				  this.StreetSuffixResult.Equals(other.StreetSuffixResult)
			  ) && 
			  (
				  this.TrailingDirectional == other.TrailingDirectional ||
				  this.TrailingDirectional != null &&
				  this.TrailingDirectional.Equals(other.TrailingDirectional)
			  ) && 
			  (
				  this.TrailingDirectionalInput == other.TrailingDirectionalInput ||
				  this.TrailingDirectionalInput != null &&
				  this.TrailingDirectionalInput.Equals(other.TrailingDirectionalInput)
			  ) && 
			  (
				  this.TrailingDirectionalResult == other.TrailingDirectionalResult ||
				  this.TrailingDirectionalResult != null &&
				  this.TrailingDirectionalResult.Equals(other.TrailingDirectionalResult)
			  ) && 
			  (
				  this.MatchScore == other.MatchScore ||
				  this.MatchScore != null &&
				  this.MatchScore.Equals(other.MatchScore)
			  ) && 
			  (
				  this.USLACS == other.USLACS ||
				  this.USLACS != null &&
				  this.USLACS.Equals(other.USLACS)
			  ) && 
			  (
				  this.USLACSReturnCode == other.USLACSReturnCode ||
				  this.USLACSReturnCode != null &&
				  this.USLACSReturnCode.Equals(other.USLACSReturnCode)
			  ) && 
			  (
				  this.RDI == other.RDI ||
				  this.RDI != null &&
				  this.RDI.Equals(other.RDI)
			  ) && 
			  (
				  this.CMRA == other.CMRA ||
				  this.CMRA != null &&
				  this.CMRA.Equals(other.CMRA)
			  ) && 
			  (
				  this.DPV == other.DPV ||
				  this.DPV != null &&
				  this.DPV.Equals(other.DPV)
			  ) && 
			  (
				  this.DPVFootnote == other.DPVFootnote ||
				  this.DPVFootnote != null &&
				  this.DPVFootnote.Equals(other.DPVFootnote)
			  ) && 
			  (
				  this.SuiteLinkReturnCode == other.SuiteLinkReturnCode ||
				  this.SuiteLinkReturnCode != null &&
				  this.SuiteLinkReturnCode.Equals(other.SuiteLinkReturnCode)
			  ) && 
			  (
				  this.SuiteLinkMatchCode == other.SuiteLinkMatchCode ||
				  this.SuiteLinkMatchCode != null &&
				  this.SuiteLinkMatchCode.Equals(other.SuiteLinkMatchCode)
			  ) && 
			  (
				  this.SuiteLinkFidelity == other.SuiteLinkFidelity ||
				  this.SuiteLinkFidelity != null &&
				  this.SuiteLinkFidelity.Equals(other.SuiteLinkFidelity)
			  ) && 
			  (
				  this.USBCCheckDigit == other.USBCCheckDigit ||
				  this.USBCCheckDigit != null &&
				  this.USBCCheckDigit.Equals(other.USBCCheckDigit)
			  ) && 
			  (
				  this.PostalBarCode == other.PostalBarCode ||
				  this.PostalBarCode != null &&
				  this.PostalBarCode.Equals(other.PostalBarCode)
			  ) && 
			  (
				  this.USCarrierRouteCode == other.USCarrierRouteCode ||
				  this.USCarrierRouteCode != null &&
				  this.USCarrierRouteCode.Equals(other.USCarrierRouteCode)
			  ) && 
			  (
				  this.USFIPSCountyNumber == other.USFIPSCountyNumber ||
				  this.USFIPSCountyNumber != null &&
				  this.USFIPSCountyNumber.Equals(other.USFIPSCountyNumber)
			  ) && 
			  (
				  this.USCountyName == other.USCountyName ||
				  this.USCountyName != null &&
				  this.USCountyName.Equals(other.USCountyName)
			  ) && 
			  (
				  this.USCongressionalDistrict == other.USCongressionalDistrict ||
				  this.USCongressionalDistrict != null &&
				  this.USCongressionalDistrict.Equals(other.USCongressionalDistrict)
			  ) && 
			  (
				  this.USAltAddr == other.USAltAddr ||
				  this.USAltAddr != null &&
				  this.USAltAddr.Equals(other.USAltAddr)
			  ) && 
			  (
				  this.USLastLineNumber == other.USLastLineNumber ||
				  this.USLastLineNumber != null &&
				  this.USLastLineNumber.Equals(other.USLastLineNumber)
			  ) && 
			  (
				  this.USFinanceNumber == other.USFinanceNumber ||
				  this.USFinanceNumber != null &&
				  this.USFinanceNumber.Equals(other.USFinanceNumber)
			  ) && 
			  (
				  this.USUrbanName == other.USUrbanName ||
				  this.USUrbanName != null &&
				  this.USUrbanName.Equals(other.USUrbanName)
			  ) && 
			  (
				  this.USUrbanNameInput == other.USUrbanNameInput ||
				  this.USUrbanNameInput != null &&
				  this.USUrbanNameInput.Equals(other.USUrbanNameInput)
			  ) && 
			  (
				  this.USUrbanNameResult == other.USUrbanNameResult ||
				  this.USUrbanNameResult != null &&
				  this.USUrbanNameResult.Equals(other.USUrbanNameResult)
			  ) && 
			  (
				  this.MultimatchCount == other.MultimatchCount ||
				  this.MultimatchCount != null &&
				  this.MultimatchCount.Equals(other.MultimatchCount)
			  ) && 
			  (
				  this.AddressBlock1 == other.AddressBlock1 ||
				  this.AddressBlock1 != null &&
				  this.AddressBlock1.Equals(other.AddressBlock1)
			  ) && 
			  (
				  this.AddressBlock2 == other.AddressBlock2 ||
				  this.AddressBlock2 != null &&
				  this.AddressBlock2.Equals(other.AddressBlock2)
			  ) && 
			  (
				  this.AddressBlock3 == other.AddressBlock3 ||
				  this.AddressBlock3 != null &&
				  this.AddressBlock3.Equals(other.AddressBlock3)
			  ) && 
			  (
				  this.AddressBlock4 == other.AddressBlock4 ||
				  this.AddressBlock4 != null &&
				  this.AddressBlock4.Equals(other.AddressBlock4)
			  ) && 
			  (
				  this.AddressBlock5 == other.AddressBlock5 ||
				  this.AddressBlock5 != null &&
				  this.AddressBlock5.Equals(other.AddressBlock5)
			  ) && 
			  (
				  this.AddressBlock6 == other.AddressBlock6 ||
				  this.AddressBlock6 != null &&
				  this.AddressBlock6.Equals(other.AddressBlock6)
			  ) && 
			  (
				  this.AddressBlock7 == other.AddressBlock7 ||
				  this.AddressBlock7 != null &&
				  this.AddressBlock7.Equals(other.AddressBlock7)
			  ) && 
			  (
				  this.AddressBlock8 == other.AddressBlock8 ||
				  this.AddressBlock8 != null &&
				  this.AddressBlock8.Equals(other.AddressBlock8)
			  ) && 
			  (
				  this.AddressBlock9 == other.AddressBlock9 ||
				  this.AddressBlock9 != null &&
				  this.AddressBlock9.Equals(other.AddressBlock9)
			  ) && 
			  (
				  this.CanLanguage == other.CanLanguage ||
				  this.CanLanguage != null &&
				  this.CanLanguage.Equals(other.CanLanguage)
			  ) && 
			  (
				  this.DPVNoStat == other.DPVNoStat ||
				  this.DPVNoStat != null &&
				  this.DPVNoStat.Equals(other.DPVNoStat)
			  ) && 
			  (
				  this.DPVVacant == other.DPVVacant ||
				  this.DPVVacant != null &&
				  this.DPVVacant.Equals(other.DPVVacant)
			  );
		}
	
		/// <summary>
		/// Gets the hash code
		/// </summary>
		/// <returns>Hash code</returns>
		public override int GetHashCode()
		{
		  // The running value passes the int range after a handful of non-null properties, because
		  // it is multiplied by 59 each step. With unchecked, the arithmetic wraps modulo 2^32 and
		  // never throws OverflowException, even in a build with checked arithmetic turned on. A
		  // negative result is normal and carries no meaning.
		  unchecked // Overflow is fine, just wrap
		  {
			// The seed is 41 and each non-null property multiplies the running value by 59 before
			// adding its own hash. With every property null the result is 41. With one non-null
			// property whose string hash is h, it is 41 * 59 + h = 2419 + h. With two, hashes h1
			// and h2 in declaration order, it is (2419 + h1) * 59 + h2. Changing the property
			// order changes every result but keeps the method correct, as long as equal objects
			// still get the same value.
			int hash = 41;
			if (this.UserFields != null)
			  foreach (var item in this.UserFields)
				hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
			// A null property is skipped rather than mixed in as a fixed value. So the hash
			// records only the non-null values, in order, and not which property held them. With
			// Status null and StatusCode "X", the hash is 41 * 59 + hash("X"), exactly the same as
			// with Status "X" and StatusCode null. Equals still tells these two apart, so this
			// only causes a bucket collision and never a wrong match.
			if (this.Status != null)
			  hash = hash * 59 + this.Status.GetHashCode();
			if (this.StatusCode != null)
			  hash = hash * 59 + this.StatusCode.GetHashCode();
			if (this.StatusDescription != null)
			  hash = hash * 59 + this.StatusDescription.GetHashCode();
			if (this.AddressLine1 != null)
			  hash = hash * 59 + this.AddressLine1.GetHashCode();
			if (this.AddressLine2 != null)
			  hash = hash * 59 + this.AddressLine2.GetHashCode();
			if (this.City != null)
			  hash = hash * 59 + this.City.GetHashCode();
			if (this.StateProvince != null)
			  hash = hash * 59 + this.StateProvince.GetHashCode();
			if (this.PostalCode != null)
			  hash = hash * 59 + this.PostalCode.GetHashCode();
			if (this.Country != null)
			  hash = hash * 59 + this.Country.GetHashCode();
			if (this.FirmName != null)
			  hash = hash * 59 + this.FirmName.GetHashCode();
			if (this.BlockAddress != null)
			  hash = hash * 59 + this.BlockAddress.GetHashCode();
			if (this.PostalCodeBase != null)
			  hash = hash * 59 + this.PostalCodeBase.GetHashCode();
			if (this.PostalCodeAddOn != null)
			  hash = hash * 59 + this.PostalCodeAddOn.GetHashCode();
			if (this.AdditionalInputData != null)
			  hash = hash * 59 + this.AdditionalInputData.GetHashCode();
			if (this.CouldNotValidate != null)
			  hash = hash * 59 + this.CouldNotValidate.GetHashCode();
			if (this.AddressFormat != null)
			  hash = hash * 59 + this.AddressFormat.GetHashCode();
			if (this.AddressLine3 != null)
			  hash = hash * 59 + this.AddressLine3.GetHashCode();
			if (this.AddressLine4 != null)
			  hash = hash * 59 + this.AddressLine4.GetHashCode();
			if (this.AddressRecordResult != null)
			  hash = hash * 59 + this.AddressRecordResult.GetHashCode();
			if (this.ApartmentLabel != null)
			  hash = hash * 59 + this.ApartmentLabel.GetHashCode();
			if (this.ApartmentLabelInput != null)
			  hash = hash * 59 + this.ApartmentLabelInput.GetHashCode();
			if (this.ApartmentLabelResult != null)
			  hash = hash * 59 + this.ApartmentLabelResult.GetHashCode();
			if (this.ApartmentNumber != null)
			  hash = hash * 59 + this.ApartmentNumber.GetHashCode();
			if (this.ApartmentNumberInput != null)
			  hash = hash * 59 + this.ApartmentNumberInput.GetHashCode();
			if (this.ApartmentNumberResult != null)
			  hash = hash * 59 + this.ApartmentNumberResult.GetHashCode();
			if (this.CityInput != null)
			  hash = hash * 59 + this.CityInput.GetHashCode();
			if (this.CityResult != null)
			  hash = hash * 59 + this.CityResult.GetHashCode();
			if (this.Confidence != null)
			  hash = hash * 59 + this.Confidence.GetHashCode();
			if (this.CountryInput != null)
			  hash = hash * 59 + this.CountryInput.GetHashCode();
			if (this.CountryResult != null)
			  hash = hash * 59 + this.CountryResult.GetHashCode();
			if (this.CountryLevel != null)
			  hash = hash * 59 + this.CountryLevel.GetHashCode();
			if (this.FirmNameInput != null)
			  hash = hash * 59 + this.FirmNameInput.GetHashCode();
			if (this.FirmNameResult != null)
			  hash = hash * 59 + this.FirmNameResult.GetHashCode();
			if (this.HouseNumber != null)
			  hash = hash * 59 + this.HouseNumber.GetHashCode();
			if (this.HouseNumberInput != null)
			  hash = hash * 59 + this.HouseNumberInput.GetHashCode();
			if (this.HouseNumberResult != null)
			  hash = hash * 59 + this.HouseNumberResult.GetHashCode();
			if (this.LeadingDirectional != null)
			  hash = hash * 59 + this.LeadingDirectional.GetHashCode();
			if (this.LeadingDirectionalInput != null)
			  hash = hash * 59 + this.LeadingDirectionalInput.GetHashCode();
			if (this.LeadingDirectionalResult != null)
			  hash = hash * 59 + this.LeadingDirectionalResult.GetHashCode();
			if (this.MultipleMatches != null)
			  hash = hash * 59 + this.MultipleMatches.GetHashCode();
			if (this.POBox != null)
			  hash = hash * 59 + this.POBox.GetHashCode();
			if (this.POBoxInput != null)
			  hash = hash * 59 + this.POBoxInput.GetHashCode();
			if (this.POBoxResult != null)
			  hash = hash * 59 + this.POBoxResult.GetHashCode();
			if (this.PostalCodeInput != null)
			  hash = hash * 59 + this.PostalCodeInput.GetHashCode();
			if (this.PostalCodeResult != null)
			  hash = hash * 59 + this.PostalCodeResult.GetHashCode();
			if (this.PostalCodeSource != null)
			  hash = hash * 59 + this.PostalCodeSource.GetHashCode();
			if (this.PostalCodeType != null)
			  hash = hash * 59 + this.PostalCodeType.GetHashCode();
			if (this.PostalCodeCityResult != null)
			  hash = hash * 59 + this.PostalCodeCityResult.GetHashCode();
			if (this.PrivateMailbox != null)
			  hash = hash * 59 + this.PrivateMailbox.GetHashCode();
			if (this.PrivateMailboxInput != null)
			  hash = hash * 59 + this.PrivateMailboxInput.GetHashCode();
			if (this.PrivateMailboxType != null)
			  hash = hash * 59 + this.PrivateMailboxType.GetHashCode();
			if (this.PrivateMailboxTypeInput != null)
			  hash = hash * 59 + this.PrivateMailboxTypeInput.GetHashCode();
			if (this.RecordType != null)
			  hash = hash * 59 + this.RecordType.GetHashCode();
			if (this.RecordTypeDefault != null)
			  hash = hash * 59 + this.RecordTypeDefault.GetHashCode();
			if (this.RRHC != null)
			  hash = hash * 59 + this.RRHC.GetHashCode();
			if (this.RRHCInput != null)
			  hash = hash * 59 + this.RRHCInput.GetHashCode();
			if (this.RRHCResult != null)
			  hash = hash * 59 + this.RRHCResult.GetHashCode();
			if (this.RRHCType != null)
			  hash = hash * 59 + this.RRHCType.GetHashCode();
			if (this.StateProvinceInput != null)
			  hash = hash * 59 + this.StateProvinceInput.GetHashCode();
			if (this.StateProvinceResult != null)
			  hash = hash * 59 + this.StateProvinceResult.GetHashCode();
			if (this.StreetResult != null)
			  hash = hash * 59 + this.StreetResult.GetHashCode();
			if (this.StreetName != null)
			  hash = hash * 59 + this.StreetName.GetHashCode();
			if (this.StreetNameAliasType != null)
			  hash = hash * 59 + this.StreetNameAliasType.GetHashCode();
			if (this.StreetNameInput != null)
			  hash = hash * 59 + this.StreetNameInput.GetHashCode();
			if (this.StreetNameResult != null)
			  hash = hash * 59 + this.StreetNameResult.GetHashCode();
			if (this.StreetNameAbbreviatedAliasResult != null)
			  hash = hash * 59 + this.StreetNameAbbreviatedAliasResult.GetHashCode();
			if (this.StreetNamePreferredAliasResult != null)
			  hash = hash * 59 + this.StreetNamePreferredAliasResult.GetHashCode();
			if (this.StreetSuffix != null)
			  hash = hash * 59 + this.StreetSuffix.GetHashCode();
			if (this.StreetSuffixInput != null)
			  hash = hash * 59 + this.StreetSuffixInput.GetHashCode();
			if (this.StreetSuffixResult != null)
			  hash = hash * 59 + this.StreetSuffixResult.GetHashCode();
			if (this.TrailingDirectional != null)
			  hash = hash * 59 + this.TrailingDirectional.GetHashCode();
			if (this.TrailingDirectionalInput != null)
			  hash = hash * 59 + this.TrailingDirectionalInput.GetHashCode();
			if (this.TrailingDirectionalResult != null)
			  hash = hash * 59 + this.TrailingDirectionalResult.GetHashCode();
			if (this.MatchScore != null)
			  hash = hash * 59 + this.MatchScore.GetHashCode();
			if (this.USLACS != null)
			  hash = hash * 59 + this.USLACS.GetHashCode();
			if (this.USLACSReturnCode != null)
			  hash = hash * 59 + this.USLACSReturnCode.GetHashCode();
			if (this.RDI != null)
			  hash = hash * 59 + this.RDI.GetHashCode();
			if (this.CMRA != null)
			  hash = hash * 59 + this.CMRA.GetHashCode();
			if (this.DPV != null)
			  hash = hash * 59 + this.DPV.GetHashCode();
			if (this.DPVFootnote != null)
			  hash = hash * 59 + this.DPVFootnote.GetHashCode();
			if (this.SuiteLinkReturnCode != null)
			  hash = hash * 59 + this.SuiteLinkReturnCode.GetHashCode();
			if (this.SuiteLinkMatchCode != null)
			  hash = hash * 59 + this.SuiteLinkMatchCode.GetHashCode();
			if (this.SuiteLinkFidelity != null)
			  hash = hash * 59 + this.SuiteLinkFidelity.GetHashCode();
			if (this.USBCCheckDigit != null)
			  hash = hash * 59 + this.USBCCheckDigit.GetHashCode();
			if (this.PostalBarCode != null)
			  hash = hash * 59 + this.PostalBarCode.GetHashCode();
			if (this.USCarrierRouteCode != null)
			  hash = hash * 59 + this.USCarrierRouteCode.GetHashCode();
			if (this.USFIPSCountyNumber != null)
			  hash = hash * 59 + this.USFIPSCountyNumber.GetHashCode();
			if (this.USCountyName != null)
			  hash = hash * 59 + this.USCountyName.GetHashCode();
			if (this.USCongressionalDistrict != null)
			  hash = hash * 59 + this.USCongressionalDistrict.GetHashCode();
			if (this.USAltAddr != null)
			  hash = hash * 59 + this.USAltAddr.GetHashCode();
			if (this.USLastLineNumber != null)
			  hash = hash * 59 + this.USLastLineNumber.GetHashCode();
			if (this.USFinanceNumber != null)
			  hash = hash * 59 + this.USFinanceNumber.GetHashCode();
			if (this.USUrbanName != null)
			  hash = hash * 59 + this.USUrbanName.GetHashCode();
			if (this.USUrbanNameInput != null)
			  hash = hash * 59 + this.USUrbanNameInput.GetHashCode();
			if (this.USUrbanNameResult != null)
			  hash = hash * 59 + this.USUrbanNameResult.GetHashCode();
			if (this.MultimatchCount != null)
			  hash = hash * 59 + this.MultimatchCount.GetHashCode();
			if (this.AddressBlock1 != null)
			  hash = hash * 59 + this.AddressBlock1.GetHashCode();
			if (this.AddressBlock2 != null)
			  hash = hash * 59 + this.AddressBlock2.GetHashCode();
			if (this.AddressBlock3 != null)
			  hash = hash * 59 + this.AddressBlock3.GetHashCode();
			if (this.AddressBlock4 != null)
			  hash = hash * 59 + this.AddressBlock4.GetHashCode();
			if (this.AddressBlock5 != null)
			  hash = hash * 59 + this.AddressBlock5.GetHashCode();
			if (this.AddressBlock6 != null)
			  hash = hash * 59 + this.AddressBlock6.GetHashCode();
			if (this.AddressBlock7 != null)
			  hash = hash * 59 + this.AddressBlock7.GetHashCode();
			if (this.AddressBlock8 != null)
			  hash = hash * 59 + this.AddressBlock8.GetHashCode();
			if (this.AddressBlock9 != null)
			  hash = hash * 59 + this.AddressBlock9.GetHashCode();
			if (this.CanLanguage != null)
			  hash = hash * 59 + this.CanLanguage.GetHashCode();
			if (this.DPVNoStat != null)
			  hash = hash * 59 + this.DPVNoStat.GetHashCode();
			// This is the last property mixed into the hash. A property added after it must be
			// appended here and to Equals as well, so that objects which Equals treats as equal
			// always get the same hash.
			if (this.DPVVacant != null)
			  hash = hash * 59 + this.DPVVacant.GetHashCode();
			// The result depends on every property, and every property has a public setter. If an
			// instance is stored as a key in a Dictionary or HashSet and a property then changes,
			// its hash changes too, so lookups look in the wrong bucket and no longer find it. Set
			// all values before such an instance is used as a key, and leave them alone after
			// that.
			return hash;
		  }
		}
	}
}
