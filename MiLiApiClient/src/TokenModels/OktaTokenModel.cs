/*
 * Data contract for an OAuth 2.0 token response using the standard snake_case keys.
 */
namespace TeltaTro.MelsaNex.TokenModels
{
    [System.Runtime.Serialization.DataContract()]
    public class OktaTokenModel
    {
        [System.Runtime.Serialization.DataMember(Name = ("access_token"))]
        public string AccessToken;
        [System.Runtime.Serialization.DataMember(Name = ("token_type"))]
        public string TokenType;
        /// <summary>
        /// Binds expires_in, which under OAuth 2.0 is a lifetime in seconds rather than a
        /// timestamp. A missing key leaves it at 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = ("expires_in"))]
        public int ExpirationTime;
        [System.Runtime.Serialization.DataMember(Name = ("scope"))]
        public string Scope;
        [System.Runtime.Serialization.DataMember(Name = ("refresh_token"))]
        public string RefreshToken;
        [System.Runtime.Serialization.DataMember(Name = ("id_token"))]
        public string IdToken;
    }
}
