/*
 * Turns CSW replies into typed results. CswResponse registers the CSW prefixes as defaults and
 * exposes Parse, which runs the base UpdateFromWebResponse, and each subclass overrides
 * ParseResults to read its own part of the reply. Records are kept as raw XML together with their
 * namespace and local name. Counts read from attributes or child elements fall back to 0 when they
 * are missing or not integers. GetRecords and GetRecordById check the root element's local name
 * and throw OwsServerException with that name when it differs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Xml;
using System.Xml.XPath;
using LANVARIO.Ogc.Ows;
using LANVARIO.Ogc.Ows.Client;

namespace LANVARIO.Ogc.Csw.Client
{
    /// <summary>
    /// Base of the CSW replies: CSW prefixes, and the reply is parsed as soon as it is built.
    /// </summary>
    public abstract class CswResponse : AbstractResponse
    {
        protected CswResponse(WebResponse webResponse)
            : base(webResponse)
        {
        }

        /// <summary>
        /// The same prefix set as CswOperation registers on requests, so names like
        /// csw:SearchResults resolve.
        /// </summary>
        protected override void SetDefaultNamespaces()
        {
            DefaultNamespaces = new CswCommon().Namespaces;
        }

        /// <summary>
        /// Called by CswOperation.CreateResponse right after the response is constructed.
        /// </summary>
        internal void Parse()
        {
            UpdateFromWebResponse();
        }

        /// <summary>Every element child of the node, as a record.</summary>
        protected static List<Record> ReadRecords(XPathNavigator parent)
        {
            List<Record> records = new List<Record>();
            if (parent == null)
                return records;
            // Only element children count, so text, comments and whitespace between records are
            // skipped. Each record keeps its full OuterXml.
            foreach (XPathNavigator child in parent.SelectChildren(XPathNodeType.Element))
            {
                records.Add(new Record(child.OuterXml, child.NamespaceURI, child.LocalName));
            }
            return records;
        }

        /// <summary>
        /// A missing or non-integer attribute gives 0. For example, "12" becomes 12, while "abc" or
        /// "1.5" become 0, so 0 cannot be told apart from a real zero.
        /// </summary>
        protected static int ReadInt(XPathNavigator navigator, string attributeName)
        {
            string value = XmlUtilities.GetAttributeString(navigator, attributeName);
            int result;
            if (value != null && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            return 0;
        }
    }

    /// <summary>
    /// csw:SearchResults of a GetRecords reply.
    /// </summary>
    public class SearchResults
    {
        private readonly List<Record> _records;

        public SearchResults(int matched, int returned, int nextRecord, string elementSet, List<Record> records)
        {
            NumberOfRecordsMatched = matched;
            NumberOfRecordsReturned = returned;
            NextRecord = nextRecord;
            ElementSet = elementSet;
            // A null list becomes an empty one, so Records never returns null.
            _records = records ?? new List<Record>();
        }

        public int NumberOfRecordsMatched { get; private set; }

        public int NumberOfRecordsReturned { get; private set; }

        /// <summary>Position of the next record to ask for; 0 when there are no more.</summary>
        public int NextRecord { get; private set; }

        public string ElementSet { get; private set; }

        /// <summary>
        /// A new read-only wrapper over the same list on each call, so callers cannot add or remove
        /// records.
        /// </summary>
        public IList<Record> Records { get { return _records.AsReadOnly(); } }
    }

    /// <summary>
    /// csw:GetRecordsResponse.
    /// </summary>
    public class GetRecordsResponse : CswResponse
    {
        public GetRecordsResponse(WebResponse webResponse)
            : base(webResponse)
        {
        }

        public SearchResults SearchResults { get; private set; }

        public string Timestamp { get; private set; }

        protected override void ParseResults(IXPathNavigable element)
        {
            base.ParseResults(element);
            XPathNavigator root = element.CreateNavigator();
            // Any other root, such as an exception report, is raised with its local name.
            if (root.LocalName != "GetRecordsResponse")
                throw new OwsServerException(root.LocalName);
            XPathNavigator status = FindChild(element, "csw:SearchStatus");
            if (status != null)
                Timestamp = XmlUtilities.GetAttributeString(status, "timestamp");
            XPathNavigator results = FindChild(element, "csw:SearchResults");
            // Without csw:SearchResults, callers get zeros and an empty record list rather than
            // null.
            if (results == null)
            {
                SearchResults = new SearchResults(0, 0, 0, null, null);
                return;
            }
            SearchResults = new SearchResults(
                ReadInt(results, "numberOfRecordsMatched"),
                ReadInt(results, "numberOfRecordsReturned"),
                ReadInt(results, "nextRecord"),
                XmlUtilities.GetAttributeString(results, "elementSet"),
                ReadRecords(results));
        }
    }

    /// <summary>
    /// csw:GetRecordByIdResponse.
    /// </summary>
    public class GetRecordByIdResponse : CswResponse
    {
        /// <summary>
        /// Starts empty so Records is not null before parsing.
        /// </summary>
        private List<Record> _records = new List<Record>();

        public GetRecordByIdResponse(WebResponse webResponse)
            : base(webResponse)
        {
        }

        /// <summary>
        /// Returns the list itself, which stays writable, unlike SearchResults.Records.
        /// </summary>
        public IList<Record> Records { get { return _records; } }

        protected override void ParseResults(IXPathNavigable element)
        {
            base.ParseResults(element);
            XPathNavigator root = element.CreateNavigator();
            if (root.LocalName != "GetRecordByIdResponse")
                throw new OwsServerException(root.LocalName);
            _records = ReadRecords(root);
        }
    }

    /// <summary>
    /// The reply to LANVARIO.InsertMIMDMetadata: the new record's identifier.
    /// </summary>
    public class InsertMIMDResponse : CswResponse
    {
        public InsertMIMDResponse(WebResponse webResponse)
            : base(webResponse)
        {
        }

        public string RecordIdentifier { get; private set; }

        protected override void ParseResults(IXPathNavigable element)
        {
            base.ParseResults(element);
            XPathNavigator root = element.CreateNavigator();
            // Takes the first descendant, in document order, whose local name is RecordIdentifier
            // or identifier, in any namespace. For example, dc:identifier matches. The value is
            // trimmed, and it stays null when no such element exists.
            XPathNavigator id = root.SelectSingleNode("descendant::*[local-name()='RecordIdentifier' or local-name()='identifier']");
            RecordIdentifier = id != null ? id.Value.Trim() : null;
        }
    }

    /// <summary>
    /// csw:TransactionResponse: how many records were inserted, updated and deleted.
    /// </summary>
    public class TransactionResponse : CswResponse
    {
        public TransactionResponse(WebResponse webResponse)
            : base(webResponse)
        {
        }

        public int TotalInserted { get; private set; }

        public int TotalUpdated { get; private set; }

        public int TotalDeleted { get; private set; }

        protected override void ParseResults(IXPathNavigable element)
        {
            base.ParseResults(element);
            // Without csw:TransactionSummary, all three totals stay 0.
            XPathNavigator summary = FindChild(element, "csw:TransactionSummary");
            if (summary == null)
                return;
            TotalInserted = ReadCount(summary, "totalInserted");
            TotalUpdated = ReadCount(summary, "totalUpdated");
            TotalDeleted = ReadCount(summary, "totalDeleted");
        }

        /// <summary>
        /// Reads a child element in the CSW namespace and trims it. For example, " 3 " gives 3,
        /// while a missing or non-integer value gives 0.
        /// </summary>
        private static int ReadCount(XPathNavigator summary, string name)
        {
            string value = XmlUtilities.GetChildString(summary, name, CswCommon.CSW_NAMESPACE_URI);
            int result;
            return value != null && int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }
}
