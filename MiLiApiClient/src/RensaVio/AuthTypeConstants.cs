namespace TeltaTro.MelsaNex.RensaVio
{
///<summary>
/// Constants for Commerce Cloud (Hub) and Global Location Data (Legacy) token caching 
///</summary>
    public class AuthTypeConstants
    {
        /// <summary>
        /// Used to cache APIM token under the CommerceCloudApiUris.BaseUri
        /// </summary>
        public const string SaasApiToken = "SaasApiToken";

        /// <summary>
        /// Used to cache either/both raster tile data and mapping data auth info under the CommerceCloudApiUris.BaseUri
        /// </summary>
        public const string LiApiCredentials = "LiApiCredentials";

        /// <summary>
        /// Used to cache LI Api J2EE token under the CommerceCloudApiUris.BaseUri
        /// </summary>
        public const string LiApiToken = "LiApiToken";

        /// <summary>
        /// Used to cache Okta token under the CommerceCloudApiUris.BaseUri
        /// </summary>
        public const string OktaToken = "OktaToken";

        /// <summary>
        /// Used to cache OGC ODIN token and username under the OgcUri.GlobalLocationDataBaseUri and/or OgcUri.TeltaTroBaseUri as needed
        /// </summary>
        public const string OgcToken = "OgcToken";
    }
}
