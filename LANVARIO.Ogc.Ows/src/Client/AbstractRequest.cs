/*
 * Base for OWS requests that keeps the settings every request shares. The service name and request
 * name are fixed when the object is built, while the address, protocol method and version may
 * change afterwards.
 */
namespace LANVARIO.Ogc.Ows.Client
{
    /// <summary>
    /// Holds what every OWS request carries: the method, the service address and the SERVICE,
    /// REQUEST and VERSION keys.
    /// </summary>
    public abstract class AbstractRequest : IRequest
    {
        private ProtocolMethod _requestMethod;
        private string _url;
        private readonly string _service;
        private readonly string _request;
        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns Version.
        /// </summary>
        private string _version;

        /// <summary>
        /// Derived requests pass their fixed service and request names here; the version has to be
        /// assigned separately.
        /// </summary>
        protected AbstractRequest(ProtocolMethod requestMethod, string serviceUrl, string serviceName, string requestName)
        {
            _requestMethod = requestMethod;
            _url = serviceUrl;
            _service = serviceName;
            _request = requestName;
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string Service
        {
            get { return _service; }
        }

        public string Request
        {
            get { return _request; }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public ProtocolMethod RequestMethod
        {
            get { return _requestMethod; }
            set { _requestMethod = value; }
        }
    }
}
