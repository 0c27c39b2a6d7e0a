/*
 * Data contract for a JSON token response holding an access token, a session value and a username,
 * bound by the lowercase keys in each DataMember Name.
 */
namespace TeltaTro.MelsaNex.TokenModels
{
    [System.Runtime.Serialization.DataContract()]
    public class OgcTokenModel
    {
        [System.Runtime.Serialization.DataMember(Name = ("access_token"))]
        public string AccessToken;
        [System.Runtime.Serialization.DataMember(Name = ("session"))]
        public string session;
        [System.Runtime.Serialization.DataMember(Name = ("username"))]
        public string username;
    }
}
