using TeltaTro.MelsaNex.RensaVio.LiApi;
using TeltaTro.MelsaNex.micm;

namespace TeltaTro.MelsaNex.RensaVio
{
    /// <summary>
    /// Request factory for making Geocode API requests.
    /// </summary>
    public class LiApiGeocodeRequestFactory : JsonRequestFactory
    {
        /// <summary>
        /// Premium service is Auto-Complete and Auto-Suggest capable.
        /// </summary>
        public enum ServiceLevel
        {
            /// <summary>
            /// Basic geocoding service.
            /// </summary>
            Basic = 0, 
            /// <summary>
            /// Premium, API gateway serivce, enhanced with Auto-Complete and Auto-Suggest
            /// </summary>
            Premium,
        }

        /// <summary>
        /// Sets a custom request timeout on the underlying web request.
        /// </summary>
        /// <param name="jsonObj">An object that will be serialized to json and written to the request stream.</param>
        /// <param name="requestTimeout">A timeout in milliseconds.</param>
        /// <param name="readTimeout">A timeout for how long to read the response, in milliseconds.</param>
        public LiApiGeocodeRequestFactory(object jsonObj, int requestTimeout, int readTimeout, System.Uri requestUri)
            : base(requestUri, jsonObj, requestTimeout, readTimeout, new LiApiTokenAuthenticationHandler())
        {
        }

        /// <summary>
        /// Sends a json request using HTTP POST.
        /// </summary>
        /// <param name="jsonObj">An object that will be serialized to json and written to the request stream.</param>
        public LiApiGeocodeRequestFactory(object jsonObj, System.Uri requestUri)
            : base(requestUri, jsonObj, new LiApiTokenAuthenticationHandler())
        {
        }

        /// <summary>
        /// Sends a json request using HTTP POST.
        /// </summary>
        /// <param name="jsonObj">An object that will be serialized to json and written to the request stream.</param>
        /// <param name="serviceLevel">Set the geocode service level. Basic or premium.</param>
        public LiApiGeocodeRequestFactory(object jsonObj, ServiceLevel serviceLevel = ServiceLevel.Basic)
            : base(serviceLevel == ServiceLevel.Basic ? CommerceCloudApiUris.GeocodeBasicUri : CommerceCloudApiUris.GeocodePremiumUri, 
                jsonObj, new LiApiTokenAuthenticationHandler())
        {
        }

        /// <summary>
        /// Sets a custom request timeout on the underlying web request.
        /// </summary>
        /// <param name="jsonObj">An object that will be serialized to json and written to the request stream.</param>
        /// <param name="requestTimeout">A timeout in milliseconds.</param>
        /// <param name="readTimeout">A timeout for how long to read the response, in milliseconds.</param>
        /// <param name="serviceLevel">Set the geocode service level. Basic or premium.</param>
        public LiApiGeocodeRequestFactory(object jsonObj, int requestTimeout, int readTimeout, ServiceLevel serviceLevel = ServiceLevel.Basic)
            : base(serviceLevel == ServiceLevel.Basic ? CommerceCloudApiUris.GeocodeBasicUri : CommerceCloudApiUris.GeocodePremiumUri,
                jsonObj, requestTimeout, readTimeout, new LiApiTokenAuthenticationHandler())
        {
        }
    }
}
