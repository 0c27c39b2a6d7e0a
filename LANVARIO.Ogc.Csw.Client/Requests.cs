using System.Collections.Generic;
using LANVARIO.Ogc.Filter;
using LANVARIO.Ogc.Ows.Client;

namespace LANVARIO.Ogc.Csw.Client
{
    /// <summary>
    /// csw:GetRecords: which records (constraint), how much of each (element set), which page.
    /// </summary>
    public class GetRecordsRequest : AbstractRequest
    {
        public GetRecordsRequest(ProtocolMethod requestMethod, string serviceUrl)
            : base(requestMethod, serviceUrl, CswCommon.SERVICE, "GetRecords")
        {
            Version = CswCommon.VERSION;
            ElementSetName = ElementSetType.summary;
            ConstraintLanguageValue = ConstraintLanguage.Filter;
            ResultType = "results";
            TypeNames = "csw:Record";
            OutputSchema = CswCommon.CSW_NAMESPACE_URI;
            OutputFormat = "application/xml";
            StartPosition = 1;
            MaxRecords = 10;
        }

        public ElementSetType ElementSetName { get; set; }

        public ConstraintLanguage ConstraintLanguageValue { get; set; }

        /// <summary>The filter the records must match; null asks for all records.</summary>
        public IFilter FilterConstraint { get; set; }

        /// <summary>A CQL_TEXT constraint, used when ConstraintLanguageValue is CQL_TEXT.</summary>
        public string CqlConstraint { get; set; }

        public string ResultType { get; set; }

        public string TypeNames { get; set; }

        /// <summary>The namespace of the prefix TypeNames uses, declared on csw:Query; null declares none.</summary>
        public string TypeNamesNamespace { get; set; }

        public string OutputSchema { get; set; }

        public string OutputFormat { get; set; }

        /// <summary>1-based index of the first record to return.</summary>
        public int StartPosition { get; set; }

        public int MaxRecords { get; set; }
    }

    /// <summary>
    /// csw:GetRecordById: the given records in the element set and schema asked for.
    /// </summary>
    public class GetRecordByIdRequest : AbstractRequest
    {
        private readonly List<string> _ids = new List<string>();

        public GetRecordByIdRequest(ProtocolMethod requestMethod, string serviceUrl)
            : base(requestMethod, serviceUrl, CswCommon.SERVICE, "GetRecordById")
        {
            Version = CswCommon.VERSION;
            ElementSetName = ElementSetType.full;
        }

        public ElementSetType ElementSetName { get; set; }

        public string OutputSchema { get; set; }

        public List<string> Ids { get { return _ids; } }
    }

    /// <summary>
    /// LANVARIO.InsertMIMDMetadata: hands a new MIMD record to the catalogue, which stores it in the
    /// target schema and answers with the new record's identifier.
    /// </summary>
    public class InsertMIMDRequest : AbstractRequest
    {
        public const string OPERATION_NAME = "LANVARIO.InsertMIMDMetadata";

        public InsertMIMDRequest(string serviceUrl)
            : base(ProtocolMethod.Post, serviceUrl, CswCommon.SERVICE, OPERATION_NAME)
        {
            Version = CswCommon.VERSION;
        }

        /// <summary>The mimd:Metadata record as XML text.</summary>
        public string MimdMetadata { get; set; }

        /// <summary>The schema (namespace) the catalogue stores the record in.</summary>
        public string TargetSchema { get; set; }
    }

    /// <summary>
    /// csw:Transaction with one csw:Delete whose constraint selects the records to remove.
    /// </summary>
    public class DeleteRequest : AbstractRequest
    {
        public DeleteRequest(ProtocolMethod requestMethod, string serviceUrl, IFilter filter)
            : base(requestMethod, serviceUrl, CswCommon.SERVICE, "Transaction")
        {
            Version = CswCommon.VERSION;
            Filter = filter;
            TypeName = "csw:Record";
        }

        public IFilter Filter { get; private set; }

        public string TypeName { get; set; }
    }
}
