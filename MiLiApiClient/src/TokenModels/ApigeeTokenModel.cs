/*
 * Data contract for a JSON token response. Each DataMember Name gives the exact JSON key, mixing
 * access_token with camelCase keys. Renaming a field leaves parsing unchanged, but changing a Name
 * does not.
 */
namespace TeltaTro.MelsaNex.TokenModels
{
    [System.Runtime.Serialization.DataContract()]
    public class ApigeeTokenModel
    {
        [System.Runtime.Serialization.DataMember(Name = ("access_token"))]
        public string AccessToken;
        [System.Runtime.Serialization.DataMember(Name = ("tokenType"))]
        public string TokenType;
        [System.Runtime.Serialization.DataMember(Name = ("issuedAt"))]
        public string IssuedAt;
        /// <summary>
        /// A missing expiresIn key leaves this at 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("expiresIn"))]
        public int ExpiresIn;
        [System.Runtime.Serialization.DataMember(Name = ("clientID"))]
        public string ClientId;
        [System.Runtime.Serialization.DataMember(Name = ("org"))]
        public string Org;
    }
}
