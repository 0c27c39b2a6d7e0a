using System;
using System.Xml;
using System.Net;
using System.Xml.XPath;
using LANVARIO.Ogc.Ows.Properties;

namespace LANVARIO.Ogc.Ows.Client
{
    /// <summary>
    /// Base for parsed service replies: the derived constructor or the operation loads the
    /// WebResponse into RawResponse, strips any SOAP envelope and hands the remaining element to
    /// ParseResults.
    /// </summary>
    public abstract class AbstractResponse : IResponse
    {
        private WebResponse _webResponse = null;
        private XmlNamespaceManager _namespaces = null;
        private XmlNamespaceManager _defaultNamespaces = null;
        private string _rawResponse = null;


        /// <summary>
        /// Default constructor is only for deserialization and testing...
        /// </summary>
        protected AbstractResponse()
        {
        }

        /// <summary>
        /// Initialization Constructor
        /// </summary>
        /// <param name="webResponse"> The response returned from the request. </param>
        protected AbstractResponse(WebResponse webResponse)
        {
            if (webResponse == null)
            {
                throw new ArgumentNullException("webResponse");
            }

            _webResponse = webResponse;
        }


        /// <summary>
        /// Make sure WebResponse is closed.
        /// </summary>
        ~AbstractResponse()
        {
            if (_webResponse != null)
            {
                _webResponse.Close();
            }
        }

        #region Properties

        /// <summary>
        /// Original Response as Xml text string
        /// </summary>
        public string RawResponse
        {
            get { return _rawResponse; }
            protected set { _rawResponse = value; }
        }

        /// <summary>
        /// Original WebResponse.
        /// </summary>
        public WebResponse WebResponse
        {
            get { return _webResponse; }
        }

        /// <summary>
        /// Namespaces Manager
        /// </summary>
        public XmlNamespaceManager Namespaces
        {
            get
            {
                if (_namespaces == null)
                {
                    // The first read adopts the default manager itself rather than a copy, so
                    // prefixes that UpdateNamespaces adds later are also seen through
                    // DefaultNamespaces.
                    _namespaces = DefaultNamespaces;
                }
                return _namespaces;
            }
        }

        /// <summary>
        /// Default set of Xml Namespaces for outgoing XML documents.
        /// </summary>
        protected internal XmlNamespaceManager DefaultNamespaces
        {
            get
            {
                if (_defaultNamespaces == null)
                {
                    // The manager is built lazily through the virtual SetDefaultNamespaces, so
                    // derived classes can supply their own prefixes without doing it in a
                    // constructor.
                    SetDefaultNamespaces();
                }
                return _defaultNamespaces;
            }
            set { _defaultNamespaces = value; }
        }

        #endregion


        /// <summary>
        /// Default for this abstract implementation
        /// </summary>
        protected virtual void SetDefaultNamespaces()
        {
            // is default...
            Common common = new Common();
            this.DefaultNamespaces = common.Namespaces;
        }

        /// <summary>
        /// Process contents of WebResponse property.
        /// Must be called within derived class constructors to force 
        /// the contents of the Web response to be loaded into local 
        /// serializable data.
        /// </summary>
        protected internal void UpdateFromWebResponse()
        {
            XmlDocument xDoc = new XmlDocument();
            // Any load failure, including a broken connection or malformed XML, surfaces as
            // OwsServerException with the original exception kept as the inner one. The response
            // is closed once read, so its connection is free for the next request.
            try
            {
                using (System.IO.Stream responseStream = this.WebResponse.GetResponseStream())
                {
                    xDoc.Load(responseStream);
                }
            }
            catch (Exception ex)
            {
                throw new OwsServerException(ex.Message, ex);
            }
            finally
            {
                this.WebResponse.Close();
            }
            
            // The raw text is kept before the SOAP and exception-report handling below, so it is
            // still set when either of them throws.
            RawResponse = xDoc.InnerXml;

            // The order matters: SOAP faults are thrown here, and ParseResults receives only the
            // body content.
            IXPathNavigable element = this.SoapDecode(xDoc.DocumentElement);

            this.ParseResults(element);
        }

        /// <summary>
        /// Removes the SOAP envelope of the envelop has a SOAP envelope; otherwise, it returns
        /// the current node. 
        /// If a SOAP exception occurs as part of the envelope, that is thrown as an 
        /// OwsServerException. Returning from this method after calling  means that there is no 
        /// exception as part of the SOAP envelope.
        /// </summary>
        /// <param name="element"> The top element which may contain a Soap body. </param>
        /// <returns> The contents of the SOAP body or the current element if no SOAP 
        ///   found. </returns>
        protected IXPathNavigable SoapDecode(IXPathNavigable element)
        {
            this.UpdateNamespaces(element);

            XPathNavigator navigator = element.CreateNavigator();

            /* SOAP encoded requests.  We're actually just going to fault here on non properly 
             * formed SOAP envelope node (due to checks performed by the XPathNavigator.
             */
            if (string.Compare(navigator.NamespaceURI, "http://schemas.xmlsoap.org/soap/envelope/",
                               StringComparison.OrdinalIgnoreCase) == 0)
            {
                string prefix = navigator.Prefix;
                if (string.IsNullOrEmpty(prefix))
                {
                    prefix = "soapenv";
                    this.Namespaces.AddNamespace(prefix, navigator.NamespaceURI);
                }

                navigator = this.FindChild(element, prefix, "Body");
                if (navigator == null)
                {
                    // An envelope with no Body is passed through whole, and ParseResults then sees
                    // the envelope element.
                    return element;
                }

                OwsException owsEx = null;

                // now, navigator is the soap body. If the first element is a Fault Report, then 
                // something is wrong and we need to throw an exception.
                XPathNavigator faultNavigator = this.FindChild(navigator, prefix, "Fault");
                if (faultNavigator != null)
                {
                    // The lookup uses "Detail" with a capital D, so a fault whose detail element
                    // is named differently falls through to the fault's text.
                    XPathNavigator detailNavigator = this.FindChild(faultNavigator, prefix, "Detail");
                    if (detailNavigator != null)
                    {
                        // somewhere in here, we should have an ows report.
                        IXPathNavigable owsNav = this.FindChild(detailNavigator, "ows", "ExceptionReport");
                        // An ows:ExceptionReport inside the detail always throws from
                        // HandleOwsExceptionReport, so the code after that call never runs for
                        // this case.
                        if (owsNav != null)
                        {
                            this.HandleOwsExceptionReport(owsNav);
                        }
                        else
                        {
                            // it is something else...
                            owsEx = new OwsServerException(detailNavigator.Value);
                        }
                    }

                    // This is reached when there is no detail, or when a detail report was already
                    // handled, and the whole text of the fault becomes the message.
                    if (owsEx == null)
                    {
                        owsEx = new OwsServerException(faultNavigator.Value);
                    }

                    throw owsEx;
                }

                // we need to move to the first child of the body
                navigator.MoveToFirstChild();
                // the navigator is now the actual top xml element we need.

                return navigator;
            }

            return element;
        }

        /// <summary>
        /// returns the actual xml document... responses should override this so that the appropriate information returned from the request is parsed.
        /// Default implementation only checks whether the element is an exception report and throws it.
        /// </summary>
        /// <param name="element"> The element that contains the relevant contents of the response. </param>
        protected virtual void ParseResults(IXPathNavigable element)
        {
            this.UpdateNamespaces(element);

            XPathNavigator navigator = element.CreateNavigator();
            // Both report names are matched without case, and the handler always throws, so
            // derived parsers that call this first never read an error document as data.
            if (string.Compare(navigator.LocalName, "ExceptionReport", StringComparison.OrdinalIgnoreCase) == 0 ||
                string.Compare(navigator.LocalName, "ServiceExceptionReport",
                               StringComparison.OrdinalIgnoreCase) == 0)
            {
                HandleOwsExceptionReport(element);
                return;
            }
        }

        /// <summary>
        /// Any response handling an ows exception report and wants to throw a quick exception 
        /// can call this routine before its pull of data.
        /// </summary>
        /// <param name="exceptionReportNode"> The exception report node. </param>
        protected void HandleOwsExceptionReport(IXPathNavigable exceptionReportNode)
        {
            // result starts as null; in C#, appending null to a string adds nothing, so a missing
            // exceptionCode gives an empty prefix instead of failing.
            string result = null;
            // Only the first ows:Exception is reported; any further exceptions in the report are
            // ignored.
            IXPathNavigable exceptionNode = FindChild(exceptionReportNode, "ows", "Exception");
            if (exceptionNode != null)
            {
                XPathNavigator navigator = exceptionNode.CreateNavigator();
                string code = XmlUtilities.GetAttributeString(navigator, "exceptionCode");
                result += code;

                string locator = XmlUtilities.GetAttributeString(navigator, "locator");
                if (!string.IsNullOrEmpty(locator))
                {
                    result += "[" + locator + "]";
                }

                // get the message for an invalid parameter exception
                if (string.Compare(code, "InvalidParameterValue", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The same locator attribute is read a second time here, so an
                    // InvalidParameterValue shows it twice, for example
                    // "InvalidParameterValue[WIDTH] for parameter [WIDTH]".
                    string locatorParam = XmlUtilities.GetAttributeString(navigator, "locator");
                    if (locatorParam != null)
                    {
                        result += " for parameter [" + locatorParam + "]";
                    }
                }


                // navigator.Value is the concatenated text of the whole exception element,
                // including any ExceptionText children.
                if (!string.IsNullOrEmpty(navigator.Value))
                {
                    result += ": Value = \"" + navigator.Value + "\"";
                }
            }
            else
            {
                // Without an ows:Exception child, the message is all the text in the report, which
                // covers other report layouts.
                result = exceptionReportNode.CreateNavigator().Value;
            }

            throw new OwsServerException(result);
        }

        /// <summary>
        /// Make sure the Namespaces used for this response are up to date with the root element 
        /// of the XML document which is the response.
        /// </summary>
        /// <param name="element"> An xml element. </param>
        protected void UpdateNamespaces(IXPathNavigable element)
        {
            XPathNavigator navigator = element.CreateNavigator();
            if (navigator.MoveToFirstNamespace())
            {
                do
                {
                    this.Namespaces.AddNamespace(navigator.LocalName, navigator.Value);
                } while (navigator.MoveToNextNamespace());
            }
        }

        /// <summary>
        /// Find child node on the default <see cref="IXPathNavigable"/> result.
        /// </summary>
        /// <param name="node"> The node to search. </param>
        /// <param name="child"> Name/Path for child (could be "this/that"...) </param>
        /// <returns> Element corresponding to the input. </returns>
        protected XPathNavigator FindChild(IXPathNavigable node, string child)
        {
            return XmlUtilities.FindChild(node, child, this.Namespaces);
        }

        /// <summary>
        /// Find child node (using prefix) on the default <see cref="IXPathNavigable"/> result.
        /// </summary>
        /// <param name="node"> The node to search within. </param>
        /// <param name="prefix"> The prefix to find the child. </param>
        /// <param name="child"> Name/Path for child (could be "this/that"...) </param>
        /// <returns> Element corresponding to the input/ </returns>
        protected XPathNavigator FindChild(IXPathNavigable node, string prefix, string child)
        {
            // "ows", "Exception" becomes the path "ows:Exception", which is resolved against
            // Namespaces; the prefix must therefore be registered there.
            return this.FindChild(node, String.Format("{0}:{1}", prefix, child));
        }
    }
}
