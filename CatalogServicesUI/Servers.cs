using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using LANVARIO.Ogc.Csw.Client;
using LANVARIO.Ogc.Ows;
using LANVARIO.Ogc.Ows.Client;
using SchemaProviderDefinitions;

namespace CatalogServicesUI
{
    /// <summary>
    /// One catalogue the browser knows: its name, address and roles; its capabilities are read from
    /// the server the first time they are asked for.
    /// </summary>
    public class Server : ICatalogServer
    {
        private GetCapabilitiesResponseBase _capabilities;

        public Server()
        {
        }

        public Server(string alias, string url)
        {
            Alias = alias;
            Url = url;
        }

        /// <summary>The name shown for the catalogue.</summary>
        public string Alias { get; set; }

        public string Url { get; set; }

        /// <summary>The catalogue is the data catalogue the host's "search data catalog" command opens.</summary>
        public bool IsDataCatalog { get; set; }

        /// <summary>The catalogue is a TeltaTro developer catalogue, where records may be created and edited.</summary>
        public bool IsTeltaTroDeveloper { get; set; }

        /// <summary>The catalogue came from the host's library service list (not saved with the list).</summary>
        public bool FromLibraryService { get; set; }

        /// <summary>Records may be created, edited and deleted on this catalogue.</summary>
        public bool CanEdit
        {
            get { return IsTeltaTroDeveloper; }
        }

        /// <summary>
        /// The catalogue's capabilities; read (GetCapabilities) on first use, so this can raise the
        /// server's error.
        /// </summary>
        public GetCapabilitiesResponseBase Capabilities
        {
            get
            {
                if (_capabilities == null)
                    _capabilities = OGC_Service.GetCapabilities(Url, ConfigurationData.TimeoutConfigurationData);
                return _capabilities;
            }
            set { _capabilities = value; }
        }

        /// <summary>
        /// The output schemas the catalogue offers for the operation (outputSchema parameter
        /// values), the CSW record schema when it lists none.
        /// </summary>
        public Collection<string> GetOutputSchemas(string operationName)
        {
            Collection<string> schemas = GetParameterValues(operationName, "outputSchema");
            if (schemas.Count == 0)
                schemas.Add(CswCommon.CSW_NAMESPACE_URI);
            return schemas;
        }

        /// <summary>
        /// The record type searched on this catalogue: the first typeNames value its capabilities
        /// give for GetRecords, csw:Record when they give none.
        /// </summary>
        public string RecordTypeName
        {
            get
            {
                Collection<string> typeNames = GetParameterValues("GetRecords", "typeNames");
                return typeNames.Count > 0 ? typeNames[0] : "csw:Record";
            }
        }

        /// <summary>
        /// The schema a record's details are asked in: that of the first record type listed for GetRecords whose
        /// prefix a schema provider binds (gmd:MD_Metadata's gmd), null (the record's own) when none is.
        /// </summary>
        public string DetailOutputSchema
        {
            get
            {
                foreach (string typeName in GetParameterValues("GetRecords", "typeNames"))
                {
                    string schema = SchemaViewerFactory.GetRecordTypeNamespace(typeName);
                    if (schema != null)
                        return schema;
                }
                return null;
            }
        }

        /// <summary>The values the capabilities give for the operation's parameter (else for all operations).</summary>
        private Collection<string> GetParameterValues(string operationName, string parameterName)
        {
            Collection<string> values = new Collection<string>();
            OperationsMetadata om = Capabilities.OperationsMetadata;
            Operation op = om == null ? null : om.GetOperation(operationName);
            NamedWithValues p = op == null ? null : op.GetParameter(parameterName);
            if (p == null && om != null)
                p = om.GetParameter(parameterName);
            if (p != null)
            {
                foreach (string v in p.Values)
                    if (!string.IsNullOrEmpty(v) && !values.Contains(v.Trim()))
                        values.Add(v.Trim());
            }
            return values;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Alias) ? Url : Alias;
        }
    }

    /// <summary>
    /// The catalogues, kept in an XML file (MICSWServers.xml):
    /// &lt;Servers&gt;&lt;Server Alias="" Url="" IsDataCatalog="" IsTeltaTroDeveloper=""/&gt;&lt;/Servers&gt;.
    /// The host's library service may add more (CSWURLAccessor).
    /// </summary>
    public class Servers : ObservableCollection<Server>
    {
        private const string SERVERS_TAG = "Servers";
        private const string SERVER_TAG = "Server";
        private const string ALIAS_ATTR = "Alias";
        private const string URL_ATTR = "Url";
        private const string DATACATALOG_ATTR = "IsDataCatalog";
        private const string DEVELOPER_ATTR = "IsTeltaTroDeveloper";

        /// <summary>Supplies the catalogues of the host's library service, if any.</summary>
        public ILibSrvcCSWURLAccessor CSWURLAccessor { get; set; }

        /// <summary>
        /// Replaces the list with the file's catalogues (a missing file gives none) and adds the
        /// library service's addresses that are not in it yet.
        /// </summary>
        public void Load(string xmlFilePath)
        {
            Clear();
            if (!string.IsNullOrEmpty(xmlFilePath) && File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFilePath);
                foreach (XmlElement e in doc.DocumentElement.SelectNodes(SERVER_TAG))
                {
                    Server s = new Server(e.GetAttribute(ALIAS_ATTR), e.GetAttribute(URL_ATTR));
                    s.IsDataCatalog = ReadBool(e, DATACATALOG_ATTR);
                    s.IsTeltaTroDeveloper = ReadBool(e, DEVELOPER_ATTR);
                    if (!string.IsNullOrEmpty(s.Url))
                        Add(s);
                }
            }
            if (CSWURLAccessor != null)
            {
                ObservableCollection<string> urls = new ObservableCollection<string>();
                if (CSWURLAccessor.GetCatalogURLS(urls))
                {
                    foreach (string url in urls)
                    {
                        if (!string.IsNullOrEmpty(url) && FetchByURL(url) == null)
                            Add(new Server(url, url) { FromLibraryService = true });
                    }
                }
            }
        }

        /// <summary>Writes the catalogues (except the library service's) to the file.</summary>
        public void Write(string xmlFilePath)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(xmlFilePath, settings))
            {
                w.WriteStartElement(SERVERS_TAG);
                foreach (Server s in this)
                {
                    if (s.FromLibraryService)
                        continue;
                    w.WriteStartElement(SERVER_TAG);
                    w.WriteAttributeString(ALIAS_ATTR, s.Alias ?? "");
                    w.WriteAttributeString(URL_ATTR, s.Url ?? "");
                    w.WriteAttributeString(DATACATALOG_ATTR, s.IsDataCatalog ? "true" : "false");
                    w.WriteAttributeString(DEVELOPER_ATTR, s.IsTeltaTroDeveloper ? "true" : "false");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        /// <summary>The catalogue with the address (compared without case), or null.</summary>
        public Server FetchByURL(string url)
        {
            foreach (Server s in this)
            {
                if (string.Compare(s.Url, url, StringComparison.OrdinalIgnoreCase) == 0)
                    return s;
            }
            return null;
        }

        private static bool ReadBool(XmlElement e, string name)
        {
            bool value;
            return bool.TryParse(e.GetAttribute(name), out value) && value;
        }
    }
}
