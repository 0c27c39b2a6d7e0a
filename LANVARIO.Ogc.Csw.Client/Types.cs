using System.Xml;
using LANVARIO.Ogc.Ows;

namespace LANVARIO.Ogc.Csw.Client
{
    /// <summary>
    /// How much of each record the catalogue returns; the names are the CSW ElementSetName values
    /// and the view names the schema providers expect.
    /// </summary>
    public enum ElementSetType
    {
        brief = 0,
        summary,
        full
    }

    /// <summary>
    /// The language of a GetRecords constraint.
    /// </summary>
    public enum ConstraintLanguage
    {
        Filter = 0,
        CQL_TEXT
    }

    /// <summary>
    /// Timeouts in milliseconds for authentication, GetCapabilities and the other requests; a
    /// null value keeps the web request's default.
    /// </summary>
    public class OperationTimeouts
    {
        public OperationTimeouts()
        {
        }

        public OperationTimeouts(int? authenticationTimeout, int? getCapabilitiesTimeout, int? requestTimeout)
        {
            AuthenticationTimeout = authenticationTimeout;
            GetCapabilitiesTimeout = getCapabilitiesTimeout;
            RequestTimeout = requestTimeout;
        }

        public int? AuthenticationTimeout { get; set; }

        public int? GetCapabilitiesTimeout { get; set; }

        public int? RequestTimeout { get; set; }
    }

    /// <summary>
    /// The CSW namespaces on top of the OWS ones.
    /// </summary>
    public class CswCommon : Common
    {
        public const string CSW_NAMESPACE_URI = "http://www.opengis.net/cat/csw/2.0.2";
        public const string DC_NAMESPACE_URI = "http://purl.org/dc/elements/1.1/";
        public const string DCT_NAMESPACE_URI = "http://purl.org/dc/terms/";
        public const string GML_NAMESPACE_URI = "http://www.opengis.net/gml";
        public const string GMD_NAMESPACE_URI = "http://www.isotc211.org/2005/gmd";
        public const string LANVARIO_NAMESPACE_URI = "http://www.lanvario.com/csw";
        public const string SERVICE = "CSW";
        public const string VERSION = "2.0.2";

        public CswCommon()
        {
            Namespaces.AddNamespace("csw", CSW_NAMESPACE_URI);
            Namespaces.AddNamespace("dc", DC_NAMESPACE_URI);
            Namespaces.AddNamespace("dct", DCT_NAMESPACE_URI);
            Namespaces.AddNamespace("gml", GML_NAMESPACE_URI);
            Namespaces.AddNamespace("gmd", GMD_NAMESPACE_URI);
            Namespaces.AddNamespace("lanvario", LANVARIO_NAMESPACE_URI);
        }
    }

    /// <summary>
    /// One record as the catalogue returned it.
    /// </summary>
    public class Record
    {
        public Record(string rawValue, string namespaceUri, string localName)
        {
            RawValue = rawValue;
            NamespaceUri = namespaceUri;
            LocalName = localName;
        }

        /// <summary>The record element as XML text.</summary>
        public string RawValue { get; private set; }

        /// <summary>The namespace of the record element (its schema).</summary>
        public string NamespaceUri { get; private set; }

        public string LocalName { get; private set; }
    }
}
