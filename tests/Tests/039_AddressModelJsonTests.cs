/*
 * Checks that two address-validation output models serialize under their JSON wire names and leave
 * out unset properties. It also checks that they compare and hash by value, including their lists
 * of user fields.
 */
using System.Collections.Generic;
using com.precisely.apis.Model;
using Newtonsoft.Json;
using Xunit;

namespace Tests
{
    public class AddressModelJsonTests
    {
        [Fact]
        public void Outputs_RoundTripThroughJsonUnderTheirWireNames()
        {
            var fields = new List<ValidateMailingAddressInputRowUserFields> { new ValidateMailingAddressInputRowUserFields("id", "7") };
            var uscan = new ValidateMailingAddressUSCANAPIOutput(UserFields: fields, StatusCode: "03000",
                AddressLine1: "1 Main St", PostalCodeBase: "12180", DPVVacant: "N");
            string json = uscan.ToJson();
            // PostalCodeBase is written as "PostalCode.Base", and the space after the colon shows
            // that ToJson writes indented JSON.
            Assert.Contains("\"PostalCode.Base\": \"12180\"", json);
            Assert.Contains("\"user_fields\"", json);
            // City was never set, so an unset property leaves no key at all.
            Assert.DoesNotContain("City", json);
            // Deserializing gives a new object holding a new list, so equality here must compare
            // contents rather than references.
            Assert.Equal(uscan, JsonConvert.DeserializeObject<ValidateMailingAddressUSCANAPIOutput>(json));

            var premium = new ValidateMailingAddressPremiumOutput(UserFields: fields, Status: "F", AddressLine5: "x", Longitude: "-73.6");
            var back = JsonConvert.DeserializeObject<ValidateMailingAddressPremiumOutput>(premium.ToJson());
            Assert.Equal(premium, back);
            Assert.Equal("7", back.UserFields[0].Value);
        }

        [Fact]
        public void OutputsWithEqualUserFields_AreFoundInAHashSet()
        {
            // Each call builds a fresh list, so a lookup only succeeds if hashing and equality go
            // by the list's contents.
            List<ValidateMailingAddressInputRowUserFields> Fields() => new List<ValidateMailingAddressInputRowUserFields> { new ValidateMailingAddressInputRowUserFields("id", "7") };
            var set = new HashSet<object> { new ValidateMailingAddressPremiumOutput(UserFields: Fields(), Status: "F"), new ValidateMailingAddressUSCANAPIOutput(UserFields: Fields(), Status: "F") };

            Assert.True(set.Contains(new ValidateMailingAddressPremiumOutput(UserFields: Fields(), Status: "F")));
            Assert.True(set.Contains(new ValidateMailingAddressUSCANAPIOutput(UserFields: Fields(), Status: "F")));
        }
    }
}
