/*
 * Turns a GetCapabilities reply into objects. The base class loads the reply and strips any SOAP
 * envelope, then ParseResults looks for the ServiceIdentification, ServiceProvider and
 * OperationsMetadata sections and fills one object per section it finds. Each section parser
 * writes into the field that ParseResults has just created, so it must run after that field is
 * set. The provider parser passes its ServiceContact element to the contact parsers. The
 * operations parser walks each operation's DCP/HTTP endpoints, collects Parameter and Constraint
 * children at several levels, and ends by reading extended capabilities.
 */
using System;
using System.Net;
using System.Xml.XPath;

namespace LANVARIO.Ogc.Ows.Client
{
    /// <summary>
    /// Base class for standard GetCapabilities web responses.
    /// </summary>
    public class GetCapabilitiesResponseBase : AbstractResponse
    {
        #region members

        /// <summary>
        /// Stays null unless ParseResults finds an ows:ServiceIdentification child, so a reply
        /// without that section leaves the property null.
        /// </summary>
        private ServiceIdentification _serviceIdentification;
        /// <summary>
        /// Created only when an ows:ServiceProvider child is present. ParseServiceContact later
        /// writes into the Contact object this instance already holds.
        /// </summary>
        private ServiceProvider _serviceProvider;
        /// <summary>
        /// Created only when an ows:OperationsMetadata child is present. It collects operations and
        /// their endpoints, plus section-level constraints, parameters and extended capabilities.
        /// </summary>
        private OperationsMetadata _operationsMetadata;
        /// <summary>
        /// None of the parsing in this class assigns this field. It stays null until a caller or a
        /// derived class sets it.
        /// </summary>
        private string _contents = null;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor is only for deserialization and testing...
        /// </summary>
        protected GetCapabilitiesResponseBase()
        {
        }

        /// <summary>
        /// Creates the Response object from a given WebResponse instance.
        /// </summary>
        /// <param name="webResponse"> A WebResponse to be parsed. </param>
        public GetCapabilitiesResponseBase(WebResponse webResponse)
            : base(webResponse)
        {
        }

        #endregion


        #region Properties

        /// <summary>
        /// The Service Provider.
        /// </summary>
        public ServiceProvider ServiceProvider
        {
            // Returns whatever parsing or the setter last stored. It is null when the reply had no
            // ServiceProvider section.
            get { return _serviceProvider; }
            // The public setter lets a caller replace the parsed object. After that, the Contact
            // that ParseServiceContact filled belongs to the old instance.
            set
            {
                _serviceProvider = value;
            }
        }

        /// <summary>
        /// Operations Metadata
        /// </summary>
        public OperationsMetadata OperationsMetadata
        {
            // Null when the reply had no OperationsMetadata section.
            get { return _operationsMetadata; }
            // Assigning here replaces the parsed object, together with every operation, constraint
            // and parameter that parsing added to it.
            set { _operationsMetadata = value; }
        }

        /// <summary>
        /// Service Identification properties
        /// </summary>
        public ServiceIdentification ServiceIdentification
        {
            // Null when the reply had no ServiceIdentification section.
            get { return _serviceIdentification; }
            // Replacing this drops the titles, abstracts, keywords and versions that parsing
            // added.
            set { _serviceIdentification = value; }
        }

        /// <summary>
        /// Contents
        /// </summary>
        public string Contents
        {
            // Holds only what a caller or a derived class assigns.
            get { return _contents; }
            // No validation is done; any string, including null, is stored.
            set { _contents = value; }
        }

        #endregion

        #region Parsing 

        /// <summary>
        /// Parse base aspects of results - Service identification, provider, and operations.
        /// </summary>
        /// <param name="element"> The element to be parsed. </param>
        protected override void ParseResults(IXPathNavigable element)
        {
            // The base call runs first so that an ExceptionReport or ServiceExceptionReport root
            // throws OwsServerException before any section object is built. A fault reply
            // therefore never yields a partly filled response.
            base.ParseResults(element);

            // FindChild resolves the "ows" prefix through this response's Namespaces manager. It
            // starts from the Common defaults and gains each namespace declared on the element
            // when the base parsing runs.
            IXPathNavigable serviceIdentification = this.FindChild(element, "ows:ServiceIdentification");
            if (serviceIdentification != null)
            {
                // The field must be created before the parser runs, because
                // ParseServiceIdentification adds to this instance rather than returning a new
                // one.
                _serviceIdentification = new ServiceIdentification();
                this.ParseServiceIdentification(serviceIdentification);
            }

            IXPathNavigable serviceProvider = this.FindChild(element, "ows:ServiceProvider");
            if (serviceProvider != null)
            {
                // Same order as above: ParseServiceProvider and ParseServiceContact write into
                // this instance and its Contact.
                _serviceProvider = new ServiceProvider();
                this.ParseServiceProvider(serviceProvider);
            }

            IXPathNavigable oM = this.FindChild(element, "ows:OperationsMetadata");
            if (oM != null)
            {
                // The operations parser adds each Operation to this instance, so it must exist
                // first.
                _operationsMetadata = new OperationsMetadata();
                this.ParseOperationsMetadata(oM);
            }
        }

        /// <summary>
        /// Parses a ServiceIdentification element into the properties of this response 
        /// for this section.
        /// </summary>
        /// <param name="node"> The Service Identification element. </param>
        protected void ParseServiceIdentification(IXPathNavigable node)
        {
            // Null input returns with nothing set. A non-null node also requires that
            // _serviceIdentification is already assigned.
            if (node == null)
                return;

            XPathNavigator navigator = node.CreateNavigator();
            _serviceIdentification.AddTitle(XmlUtilities.GetChildString(navigator, "Title", Common.OWS_NAMESPACE_URI));
            _serviceIdentification.AddAbstract(
                XmlUtilities.GetChildString(navigator, "Abstract", Common.OWS_NAMESPACE_URI));
            var common = new Common();
            // The XPath prefix is resolved through a fresh Common namespace manager rather than
            // the response's own. The query therefore relies on "ows" being bound there, whatever
            // prefix the document itself uses. Every Keyword under every Keywords child is added
            // in document order.
            foreach (XPathNavigator keyenum in navigator.Select("ows:Keywords/ows:Keyword", common.Namespaces))
            {
                _serviceIdentification.AddKeyword(keyenum.Value);
            }

            _serviceIdentification.ServiceType =
                XmlUtilities.GetChildString(navigator, "ServiceType", Common.OWS_NAMESPACE_URI);
            // All ServiceTypeVersion children are passed on together as one collection.
            _serviceIdentification.AddServiceTypeVersionRange(XmlUtilities.GetChildStrings(navigator,
                                                                                           "ServiceTypeVersion",
                                                                                           Common.OWS_NAMESPACE_URI,
                                                                                           true, true));
            _serviceIdentification.Fees = XmlUtilities.GetChildString(navigator, "Fees", Common.OWS_NAMESPACE_URI);
            _serviceIdentification.AccessConstraints = XmlUtilities.GetChildString(navigator, "AccessConstraints",
                                                                                   Common.OWS_NAMESPACE_URI);
        }

        /// <summary>
        /// Parses a ServiceProvider element into the properties of this response.
        /// </summary>
        /// <param name="node"> The ServiceProvider XPathNavigable. </param>
        protected void ParseServiceProvider(IXPathNavigable node)
        {
            // Null input sets nothing. A non-null node requires _serviceProvider to exist already.
            if (node == null)
                return;

            XPathNavigator navigator = node.CreateNavigator();
            _serviceProvider.Name = XmlUtilities.GetChildString(navigator, "ProviderName", Common.OWS_NAMESPACE_URI);

            // Only the first ProviderSite child is looked at. Any later ones are ignored.
            XPathNodeIterator xProviderSiteIter = navigator.SelectChildren("ProviderSite", Common.OWS_NAMESPACE_URI);
            if (xProviderSiteIter.MoveNext())
            {
                XPathNavigator xProviderSite = xProviderSiteIter.Current;
                // Site takes the value of the element's first attribute, whatever its name. For
                // example, an element whose only attribute is an href stores that href. An element
                // with no attributes leaves Site unchanged.
                if (xProviderSite.MoveToFirstAttribute())
                {
                    _serviceProvider.Site = xProviderSite.Value;
                }
            }
            // The iterator variable is reused for ServiceContact. Again only the first matching
            // child is parsed.
            xProviderSiteIter = navigator.SelectChildren("ServiceContact", Common.OWS_NAMESPACE_URI);
            if (xProviderSiteIter.MoveNext())
            {
                this.ParseServiceContact(xProviderSiteIter.Current);
            }
        }

        /// <summary>
        /// Parses the OperationsMetadata element into the properties for this 
        /// section of the response.
        /// </summary>
        /// <param name="node"> The OperationsMetadata element. </param>
        protected void ParseOperationsMetadata(IXPathNavigable node)
        {
            // Null input returns early. Otherwise _operationsMetadata must already exist, because
            // every operation is added to it.
            if (node == null)
                return;

            XPathNavigator navigator = node.CreateNavigator();
            var common = new Common();
            // The prefix is bound through a fresh Common manager, as with keywords. Only direct
            // ows:Operation children are visited.
            foreach (XPathNavigator operation in navigator.Select("ows:Operation", common.Namespaces))
            {
                var op = new Operation();
                op.Name = XmlUtilities.GetAttributeString(operation, "name");

                // Moving a clone keeps the iterator's current node on the Operation element. That
                // node is passed unchanged to ParseConstraintsAndParameters below.
                var dcps = operation.Clone();
                // The first child of the operation must be named DCP, and any prefix is accepted.
                // If it is missing or comes later, the whole parse fails with an OwsException
                // whose message is "ows:DCP".
                if (!dcps.MoveToFirstChild() /*DCP*/ || dcps.LocalName != "DCP")
                {
                    //"<ows:DCP> required in operation."
                    throw new OwsException("ows:DCP");
                }

                //child is <HTTP></HTTP>
                if (!dcps.MoveToFirstChild() || dcps.LocalName != "HTTP")
                {
                    //"<ows:HTTP> required in DCP."
                    throw new OwsException("ows:HTTP");
                }

                //children of <HTTP></HTTP> are <Get/>  and/or <Post/>  
                foreach (XPathNavigator getOrPost in dcps.SelectChildren(XPathNodeType.Element))
                {
                    // The attribute scan below moves this clone. The original getOrPost stays on
                    // the element, so its LocalName still gives the Get or Post decision.
                    XPathNavigator getOrpost = getOrPost.Clone();
                    HttpRequest httpRequest = null;
                    //<Get/> and <Post/> contain attribute href with the HTTP address.
                    if (getOrpost.MoveToFirstAttribute())
                    {
                        string href = null;
                        do
                        {
                            // The match is on the local name only and is case-sensitive. A
                            // namespaced href such as one with an xlink prefix is found, but
                            // "HREF" is not.
                            if (string.Compare(getOrpost.LocalName, "href", System.StringComparison.Ordinal) == 0)
                            {
                                href = getOrpost.Value;
                                break;
                            }
                        } while (getOrpost.MoveToNextAttribute());// just one attribute, but we're iterating 

                        // An element with no href attribute is skipped, and so are its constraints
                        // and parameters.
                        if (href != null)
                        {
                            // With an href found, any element name other than Get or Post aborts
                            // the parse with an OwsException. For example, a Put element with an
                            // href throws.
                            switch (getOrPost.LocalName)
                            {
                                    //GET
                                case "Get":
                                    httpRequest = op.Http.AddGet(href);
                                    break;
                                    //POST
                                case "Post":
                                    httpRequest = op.Http.AddPost(href);
                                    break;
                                default:
                                    //there should be a HTTP.DCP node as per spec.
                                    throw new OwsException();
                            }

                            // Constraints and parameters nested under a Get or Post element are
                            // attached to that endpoint, separate from the operation-level lists.
                            ParseConstraintsAndParameters(getOrPost, httpRequest.ConstraintsInternal,
                                                               httpRequest.ParametersInternal);
                        }
                    }
                }

                // Operation-level Parameter and Constraint children are collected from the
                // original Operation node. Its DCP child matches neither name, so it adds nothing
                // here.
                ParseConstraintsAndParameters(operation, op.ConstraintsInternal, op.ParametersInternal);

                // An operation is added only after all its endpoints parsed without throwing.
                _operationsMetadata.AddOperation(op);
            }

            // This collects Parameter and Constraint elements that sit directly under
            // OperationsMetadata and apply to all operations. It runs after every operation has
            // been added.
            ParseConstraintsAndParameters(node, _operationsMetadata.ConstraintsInternal,
                                               _operationsMetadata.ParametersInternal);
            ParseExtendedCapabilities(node, _operationsMetadata);
        }

        /// <summary>
        /// Parses ContactInfo in the ServiceContact node.
        /// </summary>
        /// <param name="node"> The <c>ServiceContact</c> element. </param>
        protected static ContactInfo ParseContactInfo(IXPathNavigable node)
        {
            // Returns a new ContactInfo when the element has children, and null otherwise.
            // ParseServiceContact stores that null as it is.
            XPathNavigator nodeClone = node.CreateNavigator();
            if (nodeClone.HasChildren)
            {
                var contactInfo = new ContactInfo();
                foreach (XPathNavigator child in nodeClone.SelectChildren(XPathNodeType.Element))
                {
                    // Children are matched against the OWS namespace URI ignoring case. Elements
                    // from other namespaces are skipped without error.
                    if (string.Compare(child.NamespaceURI, Common.OWS_NAMESPACE_URI, StringComparison.OrdinalIgnoreCase) ==
                        0)
                    {
                        switch (child.LocalName)
                        {
                            case "Phone":
                                if (child.HasChildren)
                                {
                                    foreach (XPathNavigator phoneChild in child.SelectChildren(XPathNodeType.Element))
                                    {
                                        string[] vals;
                                        // Phone children are matched by local name only. Any name
                                        // other than Voice or Facsimile throws OwsException and
                                        // stops the whole capabilities parse.
                                        switch (phoneChild.LocalName)
                                        {
                                            case "Voice":
                                                string voice = phoneChild.Value;
                                                if (voice != null)
                                                {
                                                    // A comma-separated value becomes several numbers
                                                    // with no trimming. For example, "111, 222" adds
                                                    // "111" and " 222". Two commas in a row also add an
                                                    // empty entry.
                                                    if (voice.IndexOf(',') >= 0)
                                                    {
                                                        vals = voice.Split(',');
                                                        foreach (var voiceNum in vals)
                                                        {
                                                            contactInfo.Telephone.AddVoice(voiceNum);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        contactInfo.Telephone.AddVoice(voice);
                                                    }
                                                }
                                                break;
                                            case "Facsimile":
                                                string fax = phoneChild.Value;
                                                if (fax != null)
                                                {
                                                    // Facsimile follows the same comma rule as Voice.
                                                    // Each piece is added separately in order.
                                                    if (fax.IndexOf(',') >= 0)
                                                    {
                                                        vals = fax.Split(',');
                                                        foreach (var val in vals)
                                                        {
                                                            contactInfo.Telephone.AddFacsimile(val);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        contactInfo.Telephone.AddFacsimile(fax); //fax
                                                    }
                                                }
                                                break;
                                            default:
                                                throw new OwsException();
                                        }
                                    }
                                }
                                break;
                            case "Address":
                                if (child.HasChildren)
                                {
                                    foreach (
                                        XPathNavigator contactInfoAddress in child.SelectChildren(XPathNodeType.Element)
                                        )
                                    {
                                        string[] vals;
                                        // Address children must be one of the six names handled
                                        // below. An unknown child, such as an extra line element,
                                        // throws OwsException.
                                        switch (contactInfoAddress.LocalName)
                                        {
                                            case "DeliveryPoint":
                                                string dp = contactInfoAddress.Value;
                                                if (dp != null)
                                                {
                                                    // Delivery points are split on commas, so "Main St,
                                                    // Suite 4" becomes two entries: "Main St" and "
                                                    // Suite 4".
                                                    if (dp.IndexOf(',') >= 0)
                                                    {
                                                        vals = dp.Split(',');
                                                        foreach (var delMethod in vals)
                                                        {
                                                            contactInfo.Address.AddDeliveryPoint(delMethod);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        contactInfo.Address.AddDeliveryPoint(dp);
                                                    }
                                                }

                                                break;
                                            case "City":
                                                // City and AdministrativeArea are single values. A
                                                // repeated element overwrites the earlier one
                                                // instead of adding to it.
                                                contactInfo.Address.City = contactInfoAddress.Value;
                                                break;
                                            case "AdministrativeArea":
                                                contactInfo.Address.AdministrativeArea = contactInfoAddress.Value;
                                                break;
                                            case "PostalCode":
                                                string pc = contactInfoAddress.Value;
                                                if (pc != null)
                                                {
                                                    // Postal codes, countries and email addresses use
                                                    // the same comma split as delivery points, each
                                                    // adding one entry per piece.
                                                    if (pc.IndexOf(',') >= 0)
                                                    {
                                                        vals = pc.Split(',');
                                                        foreach (var val in vals)
                                                        {
                                                            contactInfo.Address.AddPostalCode(val);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        contactInfo.Address.AddPostalCode(pc);
                                                    }
                                                }

                                                break;
                                            case "Country":
                                                string country = contactInfoAddress.Value;
                                                if (country != null)
                                                {
                                                    if (country.IndexOf(',') >= 0)
                                                    {
                                                        vals = country.Split(',');
                                                        foreach (var val in vals)
                                                        {
                                                            contactInfo.Address.AddCountry(val);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        contactInfo.Address.AddCountry(country);
                                                    }
                                                }

                                                break;
                                            case "ElectronicMailAddress":
                                                string email = contactInfoAddress.Value;
                                                if (email != null)
                                                {
                                                    if (email.IndexOf(',') >= 0)
                                                    {
                                                        vals = email.Split(',');
                                                        foreach (var val in vals)
                                                        {
                                                            contactInfo.Address.AddElectronicMailAddress(val);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        contactInfo.Address.AddElectronicMailAddress(email);
                                                    }
                                                }
                                                break;
                                            default:
                                                throw new OwsException();
                                        }
                                    }
                                }
                                break;
                            case "HoursOfService":
                                // Value is the concatenated text of all descendant nodes, so
                                // nested markup is flattened into one string.
                                contactInfo.HoursOfService = child.Value;
                                break;
                            case "ContactInstructions":
                                contactInfo.ContactInstructions = child.Value;
                                break;
                            // Other OWS children, such as an online resource, are ignored here,
                            // unlike unknown Phone or Address children, which throw.
                            default:
                                break;
                        }
                    }
                }
                return contactInfo;
            }
            return null;
        }

        /// <summary>
        /// Parses the <c>ServiceContact</c> element properties for this section of 
        /// the response. 
        /// </summary>
        /// <param name="node"> The ServiceContact element. </param>
        protected void ParseServiceContact(IXPathNavigable node)
        {
            // The result is written into the provider's existing Contact object rather than a new
            // one, so earlier values stay unless this element overrides them.
            ServiceContact retVal = _serviceProvider.Contact;
            XPathNavigator clone = node.CreateNavigator();
            if (clone.HasChildren)
            {
                foreach (XPathNavigator poc in clone.SelectChildren(XPathNodeType.Element))
                {
                    // Only OWS-namespace children are read, with the URI compared ignoring case.
                    // Unknown OWS child names are skipped.
                    if (string.Compare(poc.NamespaceURI, Common.OWS_NAMESPACE_URI, StringComparison.OrdinalIgnoreCase) ==
                        0)
                    {
                        switch (poc.LocalName)
                        {
                            case "IndividualName":
                                retVal.ResponsibleParty.IndividualName = poc.Value;
                                break;
                            case "PositionName":
                                retVal.ResponsibleParty.PositionName = poc.Value;
                                break;
                            case "Role":
                                retVal.ResponsibleParty.Role = poc.Value;
                                break;
                            case "ContactInfo":
                                // This replaces the whole ContactInfo, and can set it to null when
                                // the ContactInfo element has no children.
                                retVal.ContactInfo = ParseContactInfo(poc);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Scans only the direct element children of parent and matches Parameter and Constraint by
        /// local name in any namespace. Each match becomes a NamedWithValues holding its name
        /// attribute and the text of each child element in order, appended to the list passed in.
        /// </summary>
        private static void ParseConstraintsAndParameters(IXPathNavigable parent, 
            System.Collections.Generic.List<NamedWithValues> constraints,
            System.Collections.Generic.List<NamedWithValues> parameters )
        {
            var clone = parent.CreateNavigator();
            foreach (XPathNavigator node in clone.SelectChildren(XPathNodeType.Element))
            {
                if (node.LocalName == "Parameter")
                {
                    var p = new NamedWithValues();
                    p.Name = XmlUtilities.GetAttributeString(node, "name");
                    // Only the last of the three assignments to Name is the one kept.
                    p.Name = node.GetAttribute("name", string.Empty);

                    // GetNamespace looks up the namespace URI in scope for the prefix "name", and
                    // that URI is then used to read the attribute.
                    var zstr = node.GetNamespace("name");
                    p.Name = node.GetAttribute("name", zstr);

                    foreach (XPathNavigator sub in node.SelectChildren(XPathNodeType.Element))
                    {
                        // Each child element contributes its full text value. For example, a
                        // Parameter holding two Value children yields two values.
                        p.AddValue(sub.Value);
                    }
                    parameters.Add(p);
                }
                else if (node.LocalName == "Constraint")
                {
                    var c = new NamedWithValues();
                    c.Name = XmlUtilities.GetAttributeString(node, "name");
                    foreach (XPathNavigator sub in node.SelectChildren(XPathNodeType.Element))
                    {
                        c.AddValue(sub.Value);
                    }
                    constraints.Add(c);
                }
            }
        }


        /// <summary>
        /// Reads the ows:ExtendedCapabilities child of OperationsMetadata, if present and not
        /// empty. It attaches the result only when its own validity check passes, so an incomplete
        /// block leaves the property on operationsMetadata unchanged.
        /// </summary>
        private void ParseExtendedCapabilities(IXPathNavigable parent, OperationsMetadata operationsMetadata)
        {
            IXPathNavigable ec = this.FindChild(parent, "ows:ExtendedCapabilities");
            if (ec != null)
            {
                XPathNavigator clone = ec.CreateNavigator();
                if (!clone.IsEmptyElement)
                {
                    LanvarioExtendedCapabilities lanvarioExtendedCapabilities = new LanvarioExtendedCapabilities();
                    var extendedCapabilitiesChildren = clone.SelectChildren(XPathNodeType.Element);
                    foreach (XPathNavigator extendedCapabilitiesChild in extendedCapabilitiesChildren)
                    {
                        // Only children with local name Value count. Each is identified by its
                        // name attribute, and its text is taken from a nested OWS Value element.
                        if (extendedCapabilitiesChild.LocalName == "Value")
                        {
                            var extendedCapabilitiesChildName =
                                XmlUtilities.GetAttributeString(extendedCapabilitiesChild, "name");
                            var extendedCapabilitiesChildValue =
                                XmlUtilities.GetChildString(extendedCapabilitiesChild, "Value",
                                                            Common.OWS_NAMESPACE_URI);
                            // Names are compared with ordinal, case-sensitive equality. A name
                            // that matches none of the three branches is ignored, and a repeated
                            // name overwrites the earlier value.
                            if (extendedCapabilitiesChildName == "RepositoryURL")
                            {
                                lanvarioExtendedCapabilities.RepositoryUrl = extendedCapabilitiesChildValue;
                            }
                            else if (extendedCapabilitiesChildName == "TeltaTroManagerURL")
                            {
                                lanvarioExtendedCapabilities.TeltaTroManagerUrl = extendedCapabilitiesChildValue;
                            }
                            else if (extendedCapabilitiesChildName == "TeltaTroManagerEditURL")
                            {
                                lanvarioExtendedCapabilities.EditUrl = extendedCapabilitiesChildValue;
                            }
                        }
                    }

                    // Until this check succeeds nothing is assigned, so partly collected values
                    // are discarded.
                    if (lanvarioExtendedCapabilities.CheckValid())
                    {
                        operationsMetadata.LanvarioExtendedCapabilities = lanvarioExtendedCapabilities;
                    }
                }
            }
        }

        #endregion
    }
}
