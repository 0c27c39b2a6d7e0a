using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Net;
using LANVARIO.Ogc.Ows.Properties;

namespace LANVARIO.Ogc.Ows.Client
{
    /// <summary>
    /// Base implementation for GetCapabilities operation.
    /// </summary>
    public class GetCapabilitiesOperationBase : AbstractOperation
    {
        // Key Word Constants
        /// <summary>
        /// Key Words for request
        /// </summary>
        protected const string GET_UPDATESEQUENCE_KEY = "UPDATESEQUENCE";

        /// <summary>
        /// Key Words for request
        /// </summary>
        protected const string GET_ACCEPTVERSIONS_KEY = "ACCEPTVERSIONS";

        /// <summary>
        /// Key Words for request
        /// </summary>
        protected const string GET_SECTIONS_KEY = "SECTIONS";

        /// <summary>
        /// Key Words for request
        /// </summary>
        protected const string GET_ACCEPTFORMATS_KEY = "ACCEPTFORMATS";

        #region IOperation Members

        /// <summary>
        /// Method for constructing WebRequest for the given operation.
        /// </summary>
        /// <param name="request"> Request Parameters QueryString format should use key/value pair format. </param>
        /// <returns> Web Request for GET/ POST Request </returns>
        public override WebRequest CreateRequest(IRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // The type is checked before any work, so a wrong request type fails with
            // ArgumentException before anything is built.
            if (!(request is GetCapabilitiesRequestBase))
            {
                throw new ArgumentException(Resources.GCO_ARGUMENTWRONGTYPE, "request");
            }

            Common common = new Common();
            // The namespaces are reset to a fresh default set on every call, before HandleRequest
            // writes the request.
            this.Namespaces = common.Namespaces;

            return this.HandleRequest(request);
        }

        #endregion

        /// <summary>
        /// Fills the Xml Post request  based on the parameters passed in.
        /// </summary>
        /// <param name="request"> The incoming request with the parameters. </param>
        /// <param name="writeStartElement"> if <c>true</c> writes the start of the Xml 
        /// document; otherwise the Xml doc tag is written
        /// elsewhere. </param>
        protected override void FillPostRequest(IRequest request, bool writeStartElement)
        {
            // The POST body mirrors the GET keys, but uses one child element per list entry
            // instead of a comma-joined string.
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            GetCapabilitiesRequestBase gcRequest = request as GetCapabilitiesRequestBase;
            if (gcRequest == null)
            {
                throw new ArgumentException(Resources.GCO_ARGUMENTWRONGTYPE, "request");
            }

            if (Writer == null)
            {
                throw new InvalidOperationException(Resources.GCO_XMLTEXTWRITERNULL);
            }

            ////// write OWS namespace prefixes to avoid collision with base.Writer root namespace
            if (writeStartElement)
            {
                this.Writer.WriteStartElement("ows", gcRequest.Request, Common.OWS_NAMESPACE_URI);

                // Add Service
                this.Writer.WriteStartAttribute("service");
                this.Writer.WriteString(gcRequest.Service);
                this.Writer.WriteEndAttribute();
                string updateSequence = gcRequest.UpdateSequence;
                if ((updateSequence != null) && (updateSequence.Length > 0))
                {
                    // Update Sequence
                    this.Writer.WriteStartAttribute("updateSequence");
                    this.Writer.WriteString(updateSequence);
                    this.Writer.WriteEndAttribute();
                }
            }

            Collection<string> acceptVersions = gcRequest.AcceptVersionList;
            if ((acceptVersions != null) && (acceptVersions.Count > 0))
            {
                // Accept Versions
                this.Writer.WriteStartElement("ows", "AcceptVersions", Common.OWS_NAMESPACE_URI);
                foreach (string acVersion in acceptVersions)
                {
                    // A null namespace makes the writer resolve the "ows" prefix from the
                    // enclosing element, which was bound to the OWS URI above.
                    this.Writer.WriteElementString("ows", "Version", null, acVersion);
                }
                this.Writer.WriteEndElement();
            }

            Collection<string> secList = gcRequest.SectionList;
            if ((secList != null) && (secList.Count > 0))
            {
                // Sections
                this.Writer.WriteStartElement("ows", "Sections", Common.OWS_NAMESPACE_URI);
                foreach (string section in secList)
                {
                    this.Writer.WriteElementString("ows", "Section", null, section);
                }
                this.Writer.WriteEndElement();
            }

            Collection<string> acceptFormats = gcRequest.AcceptFormatList;
            if ((acceptFormats != null) && (acceptFormats.Count > 0))
            {
                // AcceptFormats
                this.Writer.WriteStartElement("ows", "AcceptFormats", Common.OWS_NAMESPACE_URI);
                foreach (string accForm in acceptFormats)
                {
                    this.Writer.WriteElementString("ows", "OutputFormat", null, accForm);
                }
                this.Writer.WriteEndElement();
            }

            if (writeStartElement)
            {
                this.Writer.WriteEndElement();
            }
        }

        public override IResponse CreateResponse(WebRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // Parsing runs immediately, so server errors and SOAP faults are thrown from here, not
            // when properties are read later.
            GetCapabilitiesResponseBase response = new GetCapabilitiesResponseBase(request.GetResponse());
            response.UpdateFromWebResponse();
            return response;
        }

        /// <summary>
        /// Create a key/value collection of the request parameters in the request.
        /// </summary>
        /// <param name="request"> the incoming get capabilities request. </param>
        /// <returns> The name value collection containing the parameters. </returns>
        protected override NameValueCollection RequestKeyValuePairs(IRequest request)
        {
            // This is a direct cast, so a request of another type throws InvalidCastException
            // here; CreateRequest checks the type first.
            GetCapabilitiesRequestBase gcRequest = (GetCapabilitiesRequestBase) request;
            NameValueCollection nvCol = base.RequestKeyValuePairs(gcRequest);
            Collection<string> acceptVersions = gcRequest.AcceptVersionList;
            if ((acceptVersions != null) && (acceptVersions.Count > 0))
            {
                // The joined string comes from the cached getter, for example versions 1.0.0 and
                // 1.1.0 give ACCEPTVERSIONS=1.0.0,1.1.0.
                nvCol.Add(GET_ACCEPTVERSIONS_KEY, gcRequest.AcceptVersions);
            }
            Collection<string> secList = gcRequest.SectionList;
            if ((secList != null) && (secList.Count > 0))
            {
                nvCol.Add(GET_SECTIONS_KEY, gcRequest.Sections);
            }
            string updateSequence = gcRequest.UpdateSequence;
            if ((updateSequence != null) && (updateSequence.Length > 0))
            {
                nvCol.Add(GET_UPDATESEQUENCE_KEY, updateSequence);
            }
            Collection<string> acceptFormats = gcRequest.AcceptFormatList;
            if ((acceptFormats != null) && (acceptFormats.Count > 0))
            {
                nvCol.Add(GET_ACCEPTFORMATS_KEY, gcRequest.AcceptFormats);
            }
            return nvCol;
        }
    }
}
