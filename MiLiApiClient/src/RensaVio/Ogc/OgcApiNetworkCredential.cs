/*
 * NetworkCredential whose ApiKey and Secret properties read and write the base UserName and
 * Password.
 */
using System.Net;


namespace TeltaTro.MelsaNex.RensaVio.Ogc
{
	public class OgcApiNetworkCredential : NetworkCredential
	{
		public string ApiKey { get => UserName; set => UserName = value; }
		public string Secret { get => Password; set => Password = value; }
		public OgcApiNetworkCredential(string apikey = null, string secret = null) : base(apikey, secret) 
		{ 
		}		
	}
}
