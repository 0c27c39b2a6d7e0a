/*
 * Checks the CSW client against LocalCswServer, an in-process catalogue that builds its XML
 * replies by string concatenation and logs every request as method, query and body. Each test
 * starts a server and points an OGC_Service at its URL. Building the service alone fetches the
 * capabilities, as the logged GET shows. The tests then assert on parsed fields or on the logged
 * request lines. Fail and TypeNames are read on each request, so they must be set before the
 * service is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using LANVARIO.Ogc.Csw.Client;
using LANVARIO.Ogc.Filter;
using LANVARIO.Ogc.Ows.Client;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A small CSW 2.0.2 catalogue on 127.0.0.1: answers GetCapabilities (GET) and GetRecords (POST)
    /// over a list of Dublin Core records, matching the posted PropertyIsLike literal against the
    /// record titles, and GetRecordById (POST) with the record as an ISO gmd:MD_Metadata, whose link is a
    /// WMS GetMap of the record's layer, when asked for that schema (none for a record in DublinCoreOnly). With Fail set it answers every
    /// request with an ows:ExceptionReport; with TypeNames set its capabilities give those typeNames values for GetRecords.
    /// Stops when disposed.
    /// </summary>
    internal sealed class LocalCswServer : IDisposable
    {
        /// <summary>
        /// The listener's handler closure reads Fail, Records and the other fields at request time,
        /// so a test can still change them after construction.
        /// </summary>
        private readonly LocalHttpServer _server;
        public readonly string Url;
        /// <summary>
        /// Each entry is "METHOD ?query body", and a GET logs an empty body after the query.
        /// Entries are added on the listener thread under a lock on this list, and the tests read
        /// them after the client call returns.
        /// </summary>
        public readonly List<string> Bodies = new List<string>();
        /// <summary>
        /// Maps a record id to its title. GetRecords matches against the titles, and GetRecordById
        /// looks its ids up here, so every requested id must be present.
        /// </summary>
        public readonly Dictionary<string, string> Records = new Dictionary<string, string>();
        public bool Fail;
        public string[] TypeNames;
        /// <summary>
        /// For these ids an ISO request yields no element, which leaves the GetRecordByIdResponse
        /// without a record for that id.
        /// </summary>
        public readonly HashSet<string> DublinCoreOnly = new HashSet<string>();

        public LocalCswServer()
        {
            _server = new LocalHttpServer((request, body) =>
            {
                // The query keeps its leading '?', which the tests' StartsWith checks depend on.
                lock (Bodies) Bodies.Add(request.HttpMethod + " " + request.Url.Query + " " + body);
                // Fail overrides everything else. Otherwise a request with a body is treated as a
                // POST operation, and an empty body is answered with capabilities whatever the
                // query's REQUEST says. The status is 200 even for the exception report, so the
                // client has to detect the error from the XML.
                return Tuple.Create(200, "application/xml", Fail ? ExceptionReport() : body.Length > 0 ? Answer(body) : Capabilities());
            });
            Url = _server.Root + "csw";
        }

        private string Capabilities()
        {
            // {0} takes the operation name and {1} any extra parameter XML. Every operation
            // advertises both GET and POST at the same address.
            string op = "<ows:Operation name=\"{0}\"><ows:DCP><ows:HTTP><ows:Get xlink:href=\"" + Url + "\"/><ows:Post xlink:href=\"" + Url + "\"/></ows:HTTP></ows:DCP>{1}</ows:Operation>";
            // Only GetRecords receives this parameter, and with TypeNames null its slot is filled
            // with nothing.
            string typeNames = TypeNames == null ? "" : "<ows:Parameter name=\"typeNames\">" + string.Concat(TypeNames.Select(t => "<ows:Value>" + t + "</ows:Value>")) + "</ows:Parameter>";
            // The operations appear in the order GetCapabilities, GetRecords, GetRecordById, which
            // the capabilities test asserts exactly. The ExtendedCapabilities block carries the
            // RepositoryURL value that the client exposes.
            return "<csw:Capabilities version=\"2.0.2\" xmlns:csw=\"http://www.opengis.net/cat/csw/2.0.2\" xmlns:ows=\"http://www.opengis.net/ows\" xmlns:xlink=\"http://www.w3.org/1999/xlink\">" +
                   "<ows:ServiceIdentification><ows:Title>Local test catalogue</ows:Title><ows:ServiceType>CSW</ows:ServiceType><ows:ServiceTypeVersion>2.0.2</ows:ServiceTypeVersion></ows:ServiceIdentification>" +
                   "<ows:ServiceProvider><ows:ProviderName>Tests</ows:ProviderName><ows:ServiceContact><ows:IndividualName>Ann</ows:IndividualName></ows:ServiceContact></ows:ServiceProvider>" +
                   "<ows:OperationsMetadata>" + string.Format(op, "GetCapabilities", "") + string.Format(op, "GetRecords", typeNames) + string.Format(op, "GetRecordById", "") +
                   "<ows:ExtendedCapabilities><ows:Value name=\"RepositoryURL\"><ows:Value>http://127.0.0.1/repository</ows:Value></ows:Value></ows:ExtendedCapabilities>" +
                   "</ows:OperationsMetadata></csw:Capabilities>";
        }

        /// <summary>
        /// Any outputSchema other than the gmd namespace, including none at all, gets a Dublin Core
        /// SummaryRecord made from the id and its title.
        /// </summary>
        private string RecordById(string id, string schema)
        {
            if (schema != "http://www.isotc211.org/2005/gmd")
                return "<csw:SummaryRecord xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><dc:identifier>" + id + "</dc:identifier><dc:title>" + Records[id] + "</dc:title></csw:SummaryRecord>";
            if (DublinCoreOnly.Contains(id))
                return "";
            // The id becomes the WMS LAYERS value and the title becomes the resource name. The
            // ampersands are escaped as &amp; inside the XML, so for id r1 the URL reads
            // ...REQUEST=GetMap&VERSION=1.1.1&LAYERS=r1&SRS=EPSG:4326&BBOX=-10,40,5,60.
            return "<gmd:MD_Metadata xmlns:gmd=\"http://www.isotc211.org/2005/gmd\" xmlns:gco=\"http://www.isotc211.org/2005/gco\"><gmd:fileIdentifier><gco:CharacterString>" + id + "</gco:CharacterString></gmd:fileIdentifier>" +
                   "<gmd:distributionInfo><gmd:MD_Distribution><gmd:transferOptions><gmd:MD_DigitalTransferOptions><gmd:onLine><gmd:CI_OnlineResource>" +
                   "<gmd:linkage><gmd:URL>http://127.0.0.1/wms?SERVICE=WMS&amp;REQUEST=GetMap&amp;VERSION=1.1.1&amp;LAYERS=" + id + "&amp;SRS=EPSG:4326&amp;BBOX=-10,40,5,60</gmd:URL></gmd:linkage>" +
                   "<gmd:protocol><gco:CharacterString>OGC:WMS</gco:CharacterString></gmd:protocol><gmd:name><gco:CharacterString>" + Records[id] + "</gco:CharacterString></gmd:name>" +
                   "</gmd:CI_OnlineResource></gmd:onLine></gmd:MD_DigitalTransferOptions></gmd:transferOptions></gmd:MD_Distribution></gmd:distributionInfo></gmd:MD_Metadata>";
        }

        private static string ExceptionReport()
        {
            // The test for failures looks for this fixed code and text in the client's exception
            // message.
            return "<ows:ExceptionReport version=\"1.2.0\" xmlns:ows=\"http://www.opengis.net/ows\"><ows:Exception exceptionCode=\"NoApplicableCode\"><ows:ExceptionText>catalogue offline</ows:ExceptionText></ows:Exception></ows:ExceptionReport>";
        }

        /// <summary>
        /// Parses the posted body and branches on the root element's local name: GetRecordById is
        /// answered by id, and anything else is treated as GetRecords.
        /// </summary>
        private string Answer(string body)
        {
            var doc = new XmlDocument();
            doc.LoadXml(body);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("csw", "http://www.opengis.net/cat/csw/2.0.2");
            ns.AddNamespace("ogc", "http://www.opengis.net/ogc");
            // Each csw:Id is answered in document order, using the root's outputSchema attribute.
            if (doc.DocumentElement.LocalName == "GetRecordById")
                return "<csw:GetRecordByIdResponse xmlns:csw=\"http://www.opengis.net/cat/csw/2.0.2\">" + string.Concat(doc.SelectNodes("//csw:Id", ns).Cast<XmlNode>()
                    .Select(id => RecordById(id.InnerText, doc.DocumentElement.GetAttribute("outputSchema")))) + "</csw:GetRecordByIdResponse>";
            var like = doc.SelectSingleNode("//ogc:PropertyIsLike", ns);
            // Every occurrence of the request's own wildCard character is removed and the rest is
            // used as a substring, so '*Kent' becomes 'Kent'; the singleChar and escape characters
            // are ignored. With no PropertyIsLike the pattern is empty, and IndexOf of an empty
            // string returns 0, so every record matches.
            string pattern = like == null ? "" : like.SelectSingleNode("ogc:Literal", ns).InnerText.Replace(like.Attributes["wildCard"].Value, "");
            // The match ignores case. With the search test's three records and the pattern 'Kent',
            // r1 and r2 match, giving 2.
            var hits = Records.Where(r => r.Value.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            // A csw:ElementSetName is expected in the body, and its text is echoed as the
            // elementSet attribute that the search test compares.
            string setName = doc.SelectSingleNode("//csw:ElementSetName", ns).InnerText;
            var sb = new StringBuilder();
            foreach (var r in hits)
                sb.Append("<csw:SummaryRecord><dc:identifier>" + r.Key + "</dc:identifier><dc:title>" + r.Value + "</dc:title></csw:SummaryRecord>");
            // Matched and returned are both the hit count, and nextRecord is 0, meaning there are
            // no further pages. The dc prefix is declared here for the records concatenated
            // inside.
            return "<csw:GetRecordsResponse version=\"2.0.2\" xmlns:csw=\"http://www.opengis.net/cat/csw/2.0.2\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">" +
                   "<csw:SearchStatus timestamp=\"2026-01-01T00:00:00\"/>" +
                   "<csw:SearchResults numberOfRecordsMatched=\"" + hits.Count + "\" numberOfRecordsReturned=\"" + hits.Count + "\" nextRecord=\"0\" elementSet=\"" + setName + "\">" +
                   sb + "</csw:SearchResults></csw:GetRecordsResponse>";
        }

        public void Dispose() => _server.Dispose();
    }

    public class CswClientTests
    {
        /// <summary>
        /// One set of timeouts is shared by every service built in these tests.
        /// </summary>
        private static readonly OperationTimeouts Timeouts = new OperationTimeouts(1000, 5000, 5000);

        [Fact]
        public void GetCapabilitiesParsesTitleOperationsAndRepositoryUrl()
        {
            using (var server = new LocalCswServer())
            {
                var service = new OGC_Service(server.Url, Timeouts);

                Assert.Equal("Local test catalogue", service.Title);
                Assert.Equal(new[] { "GetCapabilities", "GetRecords", "GetRecordById" },
                    service.Capabilities.OperationsMetadata.Operations.Select(o => o.Name).ToArray());
                Assert.Equal("Ann", service.Capabilities.ServiceProvider.Contact.ResponsibleParty.IndividualName);
                Assert.Equal("http://127.0.0.1/repository", service.Capabilities.OperationsMetadata.LanvarioExtendedCapabilities.RepositoryUrl);
                // The server advertises no such operation, so the lookup yields null.
                Assert.Null(service.SupportsOperation("LANVARIO.InsertMIMDMetadata"));
                // The constructor alone issued the GetCapabilities GET, with SERVICE and REQUEST
                // as the whole query.
                Assert.Contains(server.Bodies, b => b.StartsWith("GET ?SERVICE=CSW&REQUEST=GetCapabilities"));
            }
        }

        [Fact]
        public void GetKeepsTheQueryAlreadyInTheServiceAddress()
        {
            using (var server = new LocalCswServer())
            {
                // An existing query string stays first, and the CSW parameters are appended after
                // '&'.
                new OGC_Service(server.Url + "?map=catalog.map", Timeouts);

                Assert.Contains(server.Bodies, b => b.StartsWith("GET ?map=catalog.map&SERVICE=CSW&REQUEST=GetCapabilities"));
            }
        }

        [Fact]
        public void ExceptionReportRaisesOwsServerException()
        {
            using (var server = new LocalCswServer { Fail = true })
            {
                // The exception report, although sent with status 200, surfaces from the
                // constructor as OwsServerException, whose message carries both the code and the
                // text.
                var ex = Assert.Throws<OwsServerException>(() => new OGC_Service(server.Url, Timeouts));
                Assert.Contains("NoApplicableCode", ex.Message);
                Assert.Contains("catalogue offline", ex.Message);
            }
        }

        [Fact]
        public void GetRecordsSearchReturnsMatchingRecords()
        {
            using (var server = new LocalCswServer())
            {
                server.Records.Add("r1", "Roads of Kent");
                server.Records.Add("r2", "Rivers of Kent");
                server.Records.Add("r3", "Roads of Devon");
                var discovery = new Discovery(new OGC_Service(server.Url, Timeouts));
                GetRecordsRequest request = discovery.CreateGetRecordsRequest();
                request.ElementSetName = ElementSetType.summary;
                // '*' is the wildcard, so the server strips it and matches the titles that contain
                // 'Kent'.
                request.FilterConstraint = new PropertyIsLike("*", "_", "\\", new PropertyName(null, "AnyText", null), new Literal("*Kent"));

                GetRecordsResponse response = discovery.GetRecords(request);

                // The request goes out by POST, and the server needs a body to answer it as a
                // search instead of with capabilities.
                Assert.Equal(ProtocolMethod.Post, request.RequestMethod);
                Assert.Equal(2, response.SearchResults.NumberOfRecordsMatched);
                Assert.Equal("summary", response.SearchResults.ElementSet);
                Assert.All(response.SearchResults.Records, r => Assert.Contains("Kent", r.RawValue));
            }
        }

        [Fact]
        public void TwentySearchesInARowAllAnswer()
        {
            using (var server = new LocalCswServer())
            {
                server.Records.Add("r1", "Roads of Kent");
                var discovery = new Discovery(new OGC_Service(server.Url, Timeouts));

                // A default request carries no filter, so the empty pattern matches the single
                // record every time. Twenty rounds repeat the request against the same listener.
                for (int i = 0; i < 20; i++)
                    Assert.Equal(1, discovery.GetRecords(discovery.CreateGetRecordsRequest()).SearchResults.NumberOfRecordsMatched);
            }
        }
    }
}
