using System.Net;

namespace TeltaTro.MelsaNex.micm
{
    /// <summary>
    /// OAuth2 access and refresh token, kept in the base UserName and Password.
    /// </summary>
    public class Oauth2NetworkCredential : NetworkCredential
    {
        public string Token
        {
            get { return UserName; }
            set { UserName = value; }
        }

        public string RefreshToken
        {
            get { return Password; }
            set { Password = value; }
        }

        public Oauth2NetworkCredential() : this(null, null)
        {
        }

        public Oauth2NetworkCredential(string token, string refreshToken) : base(token, refreshToken)
        {
        }
    }
}
