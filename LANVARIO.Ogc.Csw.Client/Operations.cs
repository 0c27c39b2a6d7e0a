/*
 * Builds CSW 2.0.2 requests and reads their replies. CswOperation applies the timeouts from
 * OperationTimeouts, installs the CSW namespace prefixes before handing the request to the base
 * HandleRequest, and in CreateResponse wraps the web reply in the subclass's response type and
 * parses it at once. Each subclass picks its reply type through NewResponse and writes its request
 * as XML through Writer; GetRecords and GetRecordById also extend the base key-value pairs. Every
 * XML writer here closes each element it opens, so csw:Query, csw:Delete and csw:Update stay
 * nested inside their roots.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using LANVARIO.Ogc.Filter;
using LANVARIO.Ogc.Ows.Client;

namespace LANVARIO.Ogc.Csw.Client
{
    /// <summary>
    /// Base of the CSW operations: CSW prefixes on the request, the timeouts applied, and the
    /// reply parsed into the operation's response type.
    /// </summary>
    public abstract class CswOperation : AbstractOperation
    {
        /// <summary>
        /// A null timeouts object keeps the base defaults. AuthenticationTimeout is copied only
        /// when it has a value, while RequestTimeout is copied as is, so a null there is passed on.
        /// GetCapabilitiesTimeout is not read here.
        /// </summary>
        protected CswOperation(OperationTimeouts timeouts)
        {
            if (timeouts != null)
            {
                if (timeouts.AuthenticationTimeout.HasValue)
                    AuthenticationTimeout = timeouts.AuthenticationTimeout.Value;
                RequestTimeout = timeouts.RequestTimeout;
            }
        }

        public override WebRequest CreateRequest(IRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");
            // Namespaces is replaced on every call, so the csw, dc, dct, gml, gmd and lanvario
            // prefixes are registered before HandleRequest writes anything.
            Namespaces = new CswCommon().Namespaces;
            return HandleRequest(request);
        }

        public override IResponse CreateResponse(WebRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");
            WebResponse webResponse;
            try
            {
                // GetResponse throws WebException for error statuses. When that exception still
                // carries a reply, the reply body is parsed like a normal one below. Without a
                // reply the exception is rethrown unchanged.
                webResponse = request.GetResponse();
            }
            catch (WebException ex)
            {
                // A server that answers an error status with an exception report still says why.
                if (ex.Response == null)
                    throw;
                webResponse = ex.Response;
            }
            // Parse is internal, so the reply is parsed here rather than by the caller. Any parse
            // exception, such as OwsServerException, reaches the caller of CreateResponse.
            CswResponse response = NewResponse(webResponse);
            response.Parse();
            return response;
        }

        /// <summary>
        /// Chooses the reply type. Delete and Update both answer with TransactionResponse.
        /// </summary>
        protected abstract CswResponse NewResponse(WebResponse webResponse);

        protected void WriteServiceAttributes(IRequest request)
        {
            Writer.WriteAttributeString("service", request.Service);
            Writer.WriteAttributeString("version", request.Version);
        }

        /// <summary>
        /// Shared by GetRecords and Delete. It wraps the filter in csw:Constraint marked as filter
        /// version 1.1.0.
        /// </summary>
        protected void WriteFilterConstraint(IFilter filter)
        {
            Writer.WriteStartElement("csw", "Constraint", CswCommon.CSW_NAMESPACE_URI);
            Writer.WriteAttributeString("version", "1.1.0");
            LANVARIO.Ogc.Filter.Utilities.WriteFilter(Writer, filter);
            Writer.WriteEndElement();
        }
    }

    public class GetRecordsOperation : CswOperation
    {
        public GetRecordsOperation(OperationTimeouts timeouts) : base(timeouts) { }

        protected override CswResponse NewResponse(WebResponse webResponse)
        {
            return new GetRecordsResponse(webResponse);
        }

        /// <summary>
        /// Writes csw:GetRecords with a nested csw:Query. The writeStartElement flag is not used.
        /// </summary>
        protected override void FillPostRequest(IRequest request, bool writeStartElement)
        {
            GetRecordsRequest gr = (GetRecordsRequest)request;
            Writer.WriteStartElement("csw", "GetRecords", CswCommon.CSW_NAMESPACE_URI);
            WriteServiceAttributes(request);
            Writer.WriteAttributeString("resultType", gr.ResultType);
            Writer.WriteAttributeString("outputFormat", gr.OutputFormat);
            if (!string.IsNullOrEmpty(gr.OutputSchema))
                Writer.WriteAttributeString("outputSchema", gr.OutputSchema);
            // Invariant culture keeps the numbers as plain digits. For example, 1000 is written as
            // "1000" whatever the current culture.
            Writer.WriteAttributeString("startPosition", gr.StartPosition.ToString(CultureInfo.InvariantCulture));
            Writer.WriteAttributeString("maxRecords", gr.MaxRecords.ToString(CultureInfo.InvariantCulture));
            Writer.WriteStartElement("csw", "Query", CswCommon.CSW_NAMESPACE_URI);
            Writer.WriteAttributeString("typeNames", gr.TypeNames);
            // The prefix is the text before the first colon of TypeNames. For example,
            // "gmd:MD_Metadata" declares xmlns:gmd on csw:Query. TypeNames must contain a colon
            // whenever TypeNamesNamespace is set: otherwise IndexOf returns -1 and Substring
            // throws.
            if (!string.IsNullOrEmpty(gr.TypeNamesNamespace))
                Writer.WriteAttributeString("xmlns", gr.TypeNames.Substring(0, gr.TypeNames.IndexOf(':')), null, gr.TypeNamesNamespace);
            // Enum ToString yields the lowercase member name, "brief", "summary" or "full", which
            // is sent as is.
            Writer.WriteElementString("csw", "ElementSetName", CswCommon.CSW_NAMESPACE_URI, gr.ElementSetName.ToString());
            // With CQL_TEXT chosen, an empty CqlConstraint writes no constraint at all, and
            // FilterConstraint is ignored even if set.
            if (gr.ConstraintLanguageValue == ConstraintLanguage.CQL_TEXT)
            {
                if (!string.IsNullOrEmpty(gr.CqlConstraint))
                {
                    Writer.WriteStartElement("csw", "Constraint", CswCommon.CSW_NAMESPACE_URI);
                    Writer.WriteAttributeString("version", "1.1.0");
                    Writer.WriteElementString("csw", "CqlText", CswCommon.CSW_NAMESPACE_URI, gr.CqlConstraint);
                    Writer.WriteEndElement();
                }
            }
            else if (gr.FilterConstraint != null)
            {
                WriteFilterConstraint(gr.FilterConstraint);
            }
            // Closes csw:Query first, then csw:GetRecords.
            Writer.WriteEndElement();
            Writer.WriteEndElement();
        }

        /// <summary>
        /// Builds the key-value form on top of the base pairs. Only OUTPUTSCHEMA and CONSTRAINT are
        /// escaped, and ResultType and TypeNames go in as they are. Unlike the XML body, a CQL_TEXT
        /// request with an empty CqlConstraint falls through to the filter branch here.
        /// </summary>
        protected override NameValueCollection RequestKeyValuePairs(IRequest request)
        {
            GetRecordsRequest gr = (GetRecordsRequest)request;
            NameValueCollection nvc = base.RequestKeyValuePairs(request);
            nvc.Add("RESULTTYPE", gr.ResultType);
            nvc.Add("TYPENAMES", gr.TypeNames);
            nvc.Add("ELEMENTSETNAME", gr.ElementSetName.ToString());
            if (!string.IsNullOrEmpty(gr.OutputSchema))
                nvc.Add("OUTPUTSCHEMA", Uri.EscapeDataString(gr.OutputSchema));
            nvc.Add("STARTPOSITION", gr.StartPosition.ToString(CultureInfo.InvariantCulture));
            nvc.Add("MAXRECORDS", gr.MaxRecords.ToString(CultureInfo.InvariantCulture));
            if (gr.ConstraintLanguageValue == ConstraintLanguage.CQL_TEXT && !string.IsNullOrEmpty(gr.CqlConstraint))
            {
                nvc.Add("CONSTRAINTLANGUAGE", "CQL_TEXT");
                nvc.Add("CONSTRAINT", Uri.EscapeDataString(gr.CqlConstraint));
                nvc.Add("CONSTRAINT_LANGUAGE_VERSION", "1.1.0");
            }
            else if (gr.FilterConstraint != null)
            {
                nvc.Add("CONSTRAINTLANGUAGE", "FILTER");
                // The filter is first turned into its XML text, then escaped as one value.
                nvc.Add("CONSTRAINT", Uri.EscapeDataString(LANVARIO.Ogc.Filter.Utilities.ToXmlString(gr.FilterConstraint)));
                nvc.Add("CONSTRAINT_LANGUAGE_VERSION", "1.1.0");
            }
            return nvc;
        }
    }

    public class GetRecordByIdOperation : CswOperation
    {
        public GetRecordByIdOperation(OperationTimeouts timeouts) : base(timeouts) { }

        protected override CswResponse NewResponse(WebResponse webResponse)
        {
            return new GetRecordByIdResponse(webResponse);
        }

        protected override void FillPostRequest(IRequest request, bool writeStartElement)
        {
            GetRecordByIdRequest gr = (GetRecordByIdRequest)request;
            Writer.WriteStartElement("csw", "GetRecordById", CswCommon.CSW_NAMESPACE_URI);
            WriteServiceAttributes(request);
            if (!string.IsNullOrEmpty(gr.OutputSchema))
                Writer.WriteAttributeString("outputSchema", gr.OutputSchema);
            // One csw:Id element per identifier. An empty Ids list writes none.
            foreach (string id in gr.Ids)
                Writer.WriteElementString("csw", "Id", CswCommon.CSW_NAMESPACE_URI, id);
            Writer.WriteElementString("csw", "ElementSetName", CswCommon.CSW_NAMESPACE_URI, gr.ElementSetName.ToString());
            Writer.WriteEndElement();
        }

        protected override NameValueCollection RequestKeyValuePairs(IRequest request)
        {
            GetRecordByIdRequest gr = (GetRecordByIdRequest)request;
            NameValueCollection nvc = base.RequestKeyValuePairs(request);
            // The identifiers are joined with commas and escaped as a single value. For example,
            // "a" and "b" become "a,b" before escaping.
            nvc.Add("ID", Uri.EscapeDataString(string.Join(",", gr.Ids.ToArray())));
            nvc.Add("ELEMENTSETNAME", gr.ElementSetName.ToString());
            if (!string.IsNullOrEmpty(gr.OutputSchema))
                nvc.Add("OUTPUTSCHEMA", Uri.EscapeDataString(gr.OutputSchema));
            return nvc;
        }
    }

    public class InsertMIMDOperation : CswOperation
    {
        public InsertMIMDOperation(OperationTimeouts timeouts) : base(timeouts) { }

        protected override CswResponse NewResponse(WebResponse webResponse)
        {
            return new InsertMIMDResponse(webResponse);
        }

        /// <summary>
        /// MimdMetadata is inserted raw, without escaping, so it must itself be well-formed XML for
        /// the body to be valid. An empty value yields an empty root element.
        /// </summary>
        protected override void FillPostRequest(IRequest request, bool writeStartElement)
        {
            InsertMIMDRequest ir = (InsertMIMDRequest)request;
            Writer.WriteStartElement("lanvario", "InsertMIMDMetadata", CswCommon.LANVARIO_NAMESPACE_URI);
            WriteServiceAttributes(request);
            if (!string.IsNullOrEmpty(ir.TargetSchema))
                Writer.WriteAttributeString("targetSchema", ir.TargetSchema);
            if (!string.IsNullOrEmpty(ir.MimdMetadata))
                Writer.WriteRaw(StripDeclaration(ir.MimdMetadata));
            Writer.WriteEndElement();
        }

        /// <summary>
        /// Trims leading whitespace and removes everything up to and including the first "?&gt;".
        /// For example, "  &lt;?xml version=\"1.0\"?&gt;&lt;a/&gt;" becomes "&lt;a/&gt;". Text with
        /// no "?&gt;" is returned trimmed but otherwise unchanged.
        /// </summary>
        private static string StripDeclaration(string xml)
        {
            string text = xml.TrimStart();
            if (text.StartsWith("<?xml", StringComparison.Ordinal))
            {
                int end = text.IndexOf("?>", StringComparison.Ordinal);
                if (end > 0)
                    text = text.Substring(end + 2);
            }
            return text;
        }
    }

    public class DeleteOperation : CswOperation
    {
        public DeleteOperation(OperationTimeouts timeouts) : base(timeouts) { }

        protected override CswResponse NewResponse(WebResponse webResponse)
        {
            return new TransactionResponse(webResponse);
        }

        /// <summary>
        /// Writes csw:Transaction containing csw:Delete, with typeName from the request and the
        /// filter as its constraint.
        /// </summary>
        protected override void FillPostRequest(IRequest request, bool writeStartElement)
        {
            DeleteRequest dr = (DeleteRequest)request;
            Writer.WriteStartElement("csw", "Transaction", CswCommon.CSW_NAMESPACE_URI);
            WriteServiceAttributes(request);
            Writer.WriteStartElement("csw", "Delete", CswCommon.CSW_NAMESPACE_URI);
            Writer.WriteAttributeString("typeName", dr.TypeName);
            WriteFilterConstraint(dr.Filter);
            Writer.WriteEndElement();
            Writer.WriteEndElement();
        }
    }
}

namespace LANVARIO.Ogc.Csw.Client
{
    /// <summary>
    /// csw:Transaction with one csw:Update that replaces a whole record.
    /// </summary>
    public class UpdateRequest : LANVARIO.Ogc.Ows.Client.AbstractRequest
    {
        /// <summary>
        /// Always sent by POST with operation name Transaction. RecordXml holds the replacement
        /// record.
        /// </summary>
        public UpdateRequest(string serviceUrl, string recordXml)
            : base(LANVARIO.Ogc.Ows.Client.ProtocolMethod.Post, serviceUrl, CswCommon.SERVICE, "Transaction")
        {
            Version = CswCommon.VERSION;
            RecordXml = recordXml;
        }

        public string RecordXml { get; private set; }
    }

    public class UpdateOperation : CswOperation
    {
        public UpdateOperation(OperationTimeouts timeouts) : base(timeouts) { }

        protected override CswResponse NewResponse(System.Net.WebResponse webResponse)
        {
            return new TransactionResponse(webResponse);
        }

        /// <summary>
        /// RecordXml is parsed with LoadXml after csw:Transaction and csw:Update have already been
        /// opened, so malformed text throws XmlException part-way through writing. Only the
        /// document element is copied, so anything outside the root, such as a declaration, is
        /// dropped.
        /// </summary>
        protected override void FillPostRequest(LANVARIO.Ogc.Ows.Client.IRequest request, bool writeStartElement)
        {
            UpdateRequest ur = (UpdateRequest)request;
            Writer.WriteStartElement("csw", "Transaction", CswCommon.CSW_NAMESPACE_URI);
            WriteServiceAttributes(request);
            Writer.WriteStartElement("csw", "Update", CswCommon.CSW_NAMESPACE_URI);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(ur.RecordXml);
            doc.DocumentElement.WriteTo(Writer);
            Writer.WriteEndElement();
            Writer.WriteEndElement();
        }
    }
}
