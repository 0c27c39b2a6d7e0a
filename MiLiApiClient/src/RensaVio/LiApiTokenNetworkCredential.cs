/*
 * Carries an access token in the user-name slot of NetworkCredential, exposed under the
 * serializer-friendly name AccessToken, with the password left null.
 */
using System.Net;

namespace TeltaTro.MelsaNex.RensaVio
{
    public class LiApiTokenNetworkCredential : NetworkCredential
    {
        /// <summary>
        /// Json serializer friendly property name.
        /// </summary>
        public string AccessToken
        {
            get { return UserName; }
            set { UserName = value; }
        }

        public LiApiTokenNetworkCredential(string accessToken) : base(accessToken, (string)null)
        {
        }
    }
}
