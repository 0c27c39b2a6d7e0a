/*
 * Parses an XML record and, if it is an ISO 19139 metadata document whose root is MD_Metadata,
 * builds a SchemaViewer for it. The viewer gets a view control chosen by view name, backed by an
 * XmlDataProvider over the parsed document. It also gets the file identifier, the online
 * distribution links and a geographic bounding box, each read with XPath through one shared
 * namespace manager. Malformed XML, a root outside the gmd namespace or any other root element
 * gives null. Editing is not supported: no editor is offered, and records are reported as not
 * editable.
 */
using System;
using System.Windows.Controls;
using System.Xml;
using SchemaProviderDefinitions;
using SchemaProviderCommon;
using System.Windows.Data;
using LANVARIO.Ogc.Ows;
using System.Globalization;

namespace Iso19139SchemaProvider
{
    class Iso19139SchemaViewerProviderImpl : ISchemaViewerProvider
    {
        /// <summary>
        /// Used three ways: to test the root element, to back the "gmd" XPath prefix, and as the
        /// viewer's OutputSchema.
        /// </summary>
        const string ISO_SCHEMA_NS = "http://www.isotc211.org/2005/gmd";

        #region ISchemaViewerProvider Members

        public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo ISchemaInfo)
        {
            SchemaViewer viewer = new SchemaViewer();

            viewer.RawValue = xmlRecord;
            viewer.ViewName = viewName;
            XmlDocument doc = new XmlDocument();
            // Set only in the MD_Metadata branch, so every other root element ends in a null
            // result.
            Boolean isCswRecord = false;
            try
            {
                doc.LoadXml(xmlRecord);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }

            // A record passes this check if its root either declares some prefix for the gmd
            // namespace or is itself in that namespace. A root in another namespace that declares
            // xmlns:gmd still passes, but is turned away by the local name test below.
            if (string.IsNullOrEmpty(doc.DocumentElement.GetPrefixOfNamespace(ISO_SCHEMA_NS)) &&
                doc.DocumentElement.NamespaceURI != ISO_SCHEMA_NS)
            {
                return null;
            }

            // Only the local name is compared here, so the root's namespace is not checked again.
            if (doc.DocumentElement.LocalName == "MD_Metadata")
            {
                #region Datacontext, XML namespaces and Control

                isCswRecord = true;
                XmlDataProvider dataProvider = new XmlDataProvider();
                // Built on the document's own name table, then given to the data provider so that
                // XPath bindings against it can resolve the same prefixes as the queries in this
                // method.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("gmd", ISO_SCHEMA_NS);
                nsmgr.AddNamespace("gco", "http://www.isotc211.org/2005/gco");
                nsmgr.AddNamespace("gml", "http://www.opengis.net/gml");
                nsmgr.AddNamespace("gts", "http://www.isotc211.org/2005/gts");
                nsmgr.AddNamespace("srv", "http://www.isotc211.org/2005/srv");
                nsmgr.AddNamespace("geonet", "http://www.fao.org/geonetwork");
                nsmgr.AddNamespace("ows", "http://www.opengis.net/ows");
                nsmgr.AddNamespace("ogc", "http://www.opengis.net/ogc");
                dataProvider.XmlNamespaceManager = nsmgr;
                dataProvider.Document = doc;
                // Any view name other than "full", "summary" or "brief" leaves UserControl unset,
                // and no DataContext is assigned.
                if (viewName == "full")
                {
                    viewer.UserControl = new Iso19139Full();
                }
                else if (viewName == "summary")
                {
                    viewer.UserControl = new Iso19139Summary();
                }
                else if (viewName == "brief")
                {
                    viewer.UserControl = new Iso19139Brief();
                }

                // The viewer is still filled and returned without a control, with its ID, links
                // and bounding box.
                if (viewer.UserControl != null)
                {
                    viewer.UserControl.DataContext = dataProvider;
                }
                #endregion

                #region Find id

                XmlNode node;

                // The path is absolute, so only a fileIdentifier directly under the root is used,
                // with its text trimmed.
                node = doc.SelectSingleNode("/gmd:MD_Metadata/gmd:fileIdentifier/gco:CharacterString", nsmgr);
                if (node != null)
                {
                    viewer.ID = node.InnerText.Trim();
                }
                #endregion

                viewer.OutputSchema = ISO_SCHEMA_NS;

                #region Find distribution links
                // Only online resources under this exact distribution path are collected, in
                // document order.
                XmlNodeList onlineResources = doc.SelectNodes("/gmd:MD_Metadata/gmd:distributionInfo/gmd:MD_Distribution/gmd:transferOptions/gmd:MD_DigitalTransferOptions/gmd:onLine/gmd:CI_OnlineResource", nsmgr);

                if (onlineResources != null)
                {
                    foreach (XmlNode n in onlineResources)
                    {
                        string link = null;
                        string protocol = null;
                        string description = null;
                        string name = null;
                        XmlElement e = n as XmlElement;
                        if (e != null)
                        {
                            //Url
                            XmlElement r = e["linkage", nsmgr.LookupNamespace("gmd")];
                            if (r == null) break;
                            link = r.InnerText.Trim();

                            //Protocol
                            XmlElement p = e["protocol", nsmgr.LookupNamespace("gmd")];
                            if (p != null) protocol = p.InnerText.Trim();

                            //Description
                            XmlElement d = e["description", nsmgr.LookupNamespace("gmd")];
                            if (d != null) description = d.InnerText.Trim();

                            //Name of Online Resource
                            XmlElement m = e["name", nsmgr.LookupNamespace("gmd")];
                            if (m != null) name = m.InnerText.Trim();

                            // The constructor takes the name before the description, which is the
                            // reverse of the order in which they were read.
                            viewer.DistributionOptionsInternal.Add(new DistributionInfo(link, protocol, name, description));

                        }
                    }
                }
                #endregion

                #region Find bounding box
                //The node to fetch BBox is one of the two below
                node = doc.DocumentElement.SelectSingleNode(
                    "/gmd:MD_Metadata/gmd:identificationInfo/gmd:MD_DataIdentification/gmd:extent/gmd:EX_Extent/gmd:geographicElement/gmd:EX_GeographicBoundingBox" +
                    " | /gmd:MD_Metadata/gmd:identificationInfo/srv:SV_ServiceIdentification/srv:extent/gmd:EX_Extent/gmd:geographicElement/gmd:EX_GeographicBoundingBox",
                    nsmgr);
                // The union yields its first match in document order, so a record with both a data
                // and a service extent uses whichever comes first.
                if (node != null)
                {
                    XmlElement e = node as XmlElement;
                    if (e != null)
                    {
                        //Custom code for fetching BBox values on north, south, east and west boundary.
                        //.InnerText contains invariant numerical data
                        XmlElement westElement = e["westBoundLongitude", nsmgr.LookupNamespace("gmd")];
                        XmlElement eastElement = e["eastBoundLongitude", nsmgr.LookupNamespace("gmd")];
                        XmlElement northElement = e["northBoundLatitude", nsmgr.LookupNamespace("gmd")];
                        XmlElement southElement = e["southBoundLatitude", nsmgr.LookupNamespace("gmd")];
                        // A box is set only when all four bounds are present. A missing bound
                        // leaves BoundingBox unset.
                        if (westElement != null && eastElement != null && northElement != null && southElement != null)
                        {
                            // If any one value fails to parse, the catch below swallows the
                            // exception and no box is set.
                            try
                            {
                                // NumberStyles.Float allows a sign, a decimal point, an exponent
                                // and surrounding whitespace, but no thousands separators. For
                                // example, " -1.5E1 " parses as -15.
                                double west = Double.Parse(westElement.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);
                                double east = Double.Parse(eastElement.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);
                                double north = Double.Parse(northElement.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);
                                double south = Double.Parse(southElement.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);

                                // Passed as west, then the southBoundLatitude value, east, then
                                // the northBoundLatitude value.
                                viewer.BoundingBox = new BoundingBox(west, south, east, north);
                            }
                            catch (Exception)
                            {
                            }

                        }
                    }
                }

                #endregion
            }

            if(!isCswRecord)
            {
                return null;
            }
            return viewer;
        }

        /// <summary>
        /// Always returns null: this provider offers no editor.
        /// </summary>
        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            return null;
        }

        /// <summary>
        /// Always false, which matches GetEditorForRecord returning no editor.
        /// </summary>
        public bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            return false;
        }
        #endregion
    }
}
