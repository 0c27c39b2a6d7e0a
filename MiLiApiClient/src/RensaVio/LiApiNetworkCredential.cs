using System.Net;

namespace TeltaTro.MelsaNex.RensaVio
{
    /// <summary>
    /// Stores the API key and secret in the base UserName and Password, so both names always read
    /// and write the same values.
    /// </summary>
    public class LiApiNetworkCredential: NetworkCredential
    {
        /// <summary>
        /// Json serializer friendly property name.
        /// </summary>
        public string ApiKey
        {
            get { return UserName; }
            set { UserName = value; }
        }

        /// <summary>
        /// Json serializer friendly property name.
        /// </summary>
        public string Secret
        {
            get { return Password; }
            set { Password = value; }
        
        }

        /// <summary>
        /// Both arguments are optional so a serializer can construct an empty instance and set the
        /// properties afterwards.
        /// </summary>
        public LiApiNetworkCredential(string apikey = null, string secret = null) 
            : base(apikey, secret)
        {
        }
    }
}
