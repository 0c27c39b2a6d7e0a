using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace LANVARIO.Ogc.Ows
{
    /// <summary>
    /// Namespace URIs and the default prefix bindings used by the OWS requests and responses.
    /// </summary>
    public class Common
    {
        public const string OWS_NAMESPACE_URI = "http://www.opengis.net/ows";
        public const string OGC_NAMESPACE_URI = "http://www.opengis.net/ogc";
        public const string XLINK_NAMESPACE_URI = "http://www.w3.org/1999/xlink";
        public const string XSI_NAMESPACE_URI = "http://www.w3.org/2001/XMLSchema-instance";
        public const string SOAP_ENVELOPE_NAMESPACE_URI = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly XmlNamespaceManager _namespaces;

        public Common()
        {
            _namespaces = new XmlNamespaceManager(new NameTable());
            _namespaces.AddNamespace("ows", OWS_NAMESPACE_URI);
            _namespaces.AddNamespace("ogc", OGC_NAMESPACE_URI);
            _namespaces.AddNamespace("xlink", XLINK_NAMESPACE_URI);
            _namespaces.AddNamespace("xsi", XSI_NAMESPACE_URI);
            _namespaces.AddNamespace("env", SOAP_ENVELOPE_NAMESPACE_URI);
        }

        /// <summary>
        /// A fresh manager holding the default bindings (ows, ogc, xlink, xsi, env).
        /// </summary>
        public XmlNamespaceManager Namespaces
        {
            get { return _namespaces; }
        }

        /// <summary>
        /// Joins the values with the separator; null when there are none.
        /// </summary>
        public static string ConcatStringValues(IEnumerable<string> values, char separator)
        {
            if (values == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (string value in values)
            {
                if (sb.Length > 0)
                    sb.Append(separator);
                sb.Append(value);
            }
            return sb.Length > 0 ? sb.ToString() : null;
        }
    }
}
