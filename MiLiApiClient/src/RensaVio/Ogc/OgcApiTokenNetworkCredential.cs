/*
 * Carries an access token through the NetworkCredential API by storing it in UserName, with a null
 * password.
 */
using System.Net;

namespace TeltaTro.MelsaNex.RensaVio.Ogc;

public class OgcApiTokenNetworkCredential: NetworkCredential
{
    public string AccessToken
    {
        get
        {
            return UserName;
        }
        set
        {
            UserName = value;
        }
    }
    
    public OgcApiTokenNetworkCredential(string accessToken) : base(accessToken, (string)null) { }
}
