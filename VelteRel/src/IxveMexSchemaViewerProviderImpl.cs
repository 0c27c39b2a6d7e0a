using System;
using System.Linq;
using System.Xml;
using SchemaProviderDefinitions;
using System.Windows.Data;
using SchemaProviderCommon;
using System.Globalization;
using LANVARIO.Ogc.Ows;

namespace VelteRel
{
    /// <summary>
    /// Builds read-only viewers for ISO gmd records whose distributor organisation name contains
    /// IXVEMEX.
    /// </summary>
    internal class IxveMexSchemaViewerProviderImpl : ISchemaViewerProvider
    {
        /// <summary>
        /// Handles checking for whether the viewer should
        /// handle a record and generating the brief, summary, and full viewers.
        /// </summary>        
        /// <param name="viewName">Which view the caller wants(brief, summary, or full</param>
        /// <param name="xmlRecord">the xml metadata record wanting to be rendered</param>
        /// <param name="ISchemaInfo">the schema the xml metadata record uses</param>
        /// <returns>the requested view or null if it is not supported</returns>
        public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo ISchemaInfo)
        {
            SchemaViewer sViewer = new SchemaViewer();

            sViewer.RawValue = xmlRecord;

            sViewer.ViewName = viewName;

            // Any record that is not well-formed, not gmd, not MD_Metadata, not from the
            // distributor or asks for an unknown view yields null.
            XmlDocument recDoc = new XmlDocument();
            bool gmdx = false;
            try
            {
                recDoc.LoadXml(xmlRecord);
            }
            catch (XmlException)
            {
                // error in xml format so just return null
                return null;
            }

            // validate that it is an gmd iso schema instance
            if (string.IsNullOrEmpty(recDoc.DocumentElement.GetPrefixOfNamespace("http://www.isotc211.org/2005/gmd"))
                    && recDoc.DocumentElement.NamespaceURI != "http://www.isotc211.org/2005/gmd")
            {
                return null;
            }

            // check that is indeed a gmd metadata record
            if (recDoc.DocumentElement.LocalName == "MD_Metadata")
            {
                gmdx = true;

                XmlDataProvider metadataProvider = new XmlDataProvider();
                // The manager shares the document's name table, so XPath lookups resolve against
                // this record's names.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(recDoc.NameTable);
                nsmgr.AddNamespace("gmd", "http://www.isotc211.org/2005/gmd");
                nsmgr.AddNamespace("gco", "http://www.isotc211.org/2005/gco");
                nsmgr.AddNamespace("gml", "http://www.opengis.net/gml");
                nsmgr.AddNamespace("gts", "http://www.isotc211.org/2005/gts");
                nsmgr.AddNamespace("srv", "http://www.isotc211.org/2005/srv");
                nsmgr.AddNamespace("geonet", "http://www.fao.org/geonetwork");
                nsmgr.AddNamespace("ows", "http://www.opengis.net/ows");
                nsmgr.AddNamespace("ogc", "http://www.opengis.net/ogc");


                // The views bind against this provider, so their XPath bindings resolve the same
                // prefixes as the queries below.
                metadataProvider.XmlNamespaceManager = nsmgr;
                metadataProvider.Document = recDoc;

                // Only accept IxveMex records.
                XmlNode wg = recDoc.SelectSingleNode("/gmd:MD_Metadata/" +
                    "gmd:distributionInfo/gmd:MD_Distribution/gmd:distributor/gmd:MD_Distributor/gmd:distributorContact/gmd:CI_ResponsibleParty/gmd:organisationName/gco:CharacterString", nsmgr);

                // Records without a distributor organisation name are not claimed.
                if (wg == null) return null;

                // Case-insensitive substring test: "IxveMex Ltd" and "ixvemex" both pass.
                if (!wg.InnerText.ToUpper().Contains("IXVEMEX")) return null;

                // select and bind view based on view name
                if (viewName == "full") // full or detailed view
                {
                    sViewer.UserControl = new IxveMexFull();
                }
                else if (viewName == "summary") // summerized view
                {
                    sViewer.UserControl = new IxveMexSummary();
                }
                else if (viewName == "brief")
                {
                    sViewer.UserControl = new IxveMexBrief();
                }
                else
                {
                    // Unsupported view names return null rather than a viewer with no control.
                    return null;
                }

                // bind
                sViewer.UserControl.DataContext = metadataProvider;

                // currently gmd viewers do not support editing
                sViewer.IsEditable = false;

                // get fileIdentifier from gmd
                XmlNode fileident = recDoc.SelectSingleNode("/gmd:MD_Metadata/" +
                   "gmd:fileIdentifier/gco:CharacterString", nsmgr);

                sViewer.OutputSchema = "http://www.isotc211.org/2005/gmd";

                // get the download options
                XmlNodeList downloadNodes = recDoc.SelectNodes(
                    "/gmd:MD_Metadata/" +
                    "gmd:distributionInfo/gmd:MD_Distribution/gmd:transferOptions/gmd:MD_DigitalTransferOptions/gmd:onLine/gmd:CI_OnlineResource",
                    nsmgr);

                if (downloadNodes != null)
                {
                    foreach (XmlNode node in downloadNodes)
                    {
                        string url = null, protocol = null, label = null, name = null;

                        if (node is XmlElement)
                        {
                            XmlElement elem = node as XmlElement;
                            // Child lookup is by local name in the gmd namespace, so linkage, protocol,
                            // description and name are read from direct children.
                            XmlElement urlelem = elem["linkage", "http://www.isotc211.org/2005/gmd"];
                            if (urlelem == null)
                            {
                                break; // didn't find a URL; can't create a DistributionInfo
                            }
                            // Protocol, label and name stay null when their elements are absent;
                            // only the URL must exist.
                            url = urlelem.InnerText.Trim();


                            XmlElement protocolelem = elem["protocol", "http://www.isotc211.org/2005/gmd"];
                            if (protocolelem != null)
                            {
                                protocol = protocolelem.InnerText.Trim();
                            }


                            XmlElement labelelem = elem["description", "http://www.isotc211.org/2005/gmd"];
                            if (labelelem != null)
                            {
                                label = labelelem.InnerText.Trim();
                            }

                            XmlElement nameElem = elem["name", "http://www.isotc211.org/2005/gmd"];
                            if (nameElem != null)
                            {
                                name = nameElem.InnerText.Trim();
                            }
                            // Argument order is URL, protocol, name, then label (the description
                            // element).
                            sViewer.DistributionOptionsInternal.Add(new DistributionInfo(url, protocol, name, label));
                        }
                    }
                }

                //Bounding Box
                XmlNode bounding = recDoc.DocumentElement.SelectSingleNode(
                    "/gmd:MD_Metadata/" +
                    "gmd:identificationInfo/gmd:MD_DataIdentification/gmd:extent/gmd:EX_Extent/gmd:geographicElement/gmd:EX_GeographicBoundingBox",
                    nsmgr);
                if (bounding != null)
                {
                    if (bounding is XmlElement)
                    {
                        XmlElement elem = bounding as XmlElement;
                        XmlElement westbound = elem["westBoundLongitude", "http://www.isotc211.org/2005/gmd"];
                        XmlElement eastbound = elem["eastBoundLongitude", "http://www.isotc211.org/2005/gmd"];
                        XmlElement northbound = elem["northBoundLatitude", "http://www.isotc211.org/2005/gmd"];
                        XmlElement southbound = elem["southBoundLatitude", "http://www.isotc211.org/2005/gmd"];
                        // A box is set only when all four edges are present.
                        if ((westbound != null) && (eastbound != null) && (northbound != null) && (southbound != null))
                        {
                            try
                            {
                                // Invariant culture so "12.5" parses the same whatever the user's
                                // locale.
                                double west = double.Parse(westbound.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);
                                double east = double.Parse(eastbound.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);
                                double north = double.Parse(northbound.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);
                                double south = double.Parse(southbound.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);
                                // Edges are passed as west, south, east, north.
                                sViewer.BoundingBox = new BoundingBox(west, south, east, north);
                            }
                            catch (Exception) { }
                        }
                    }
                }

            }


            // gmdx is set only for MD_Metadata roots, so any other gmd root element returns null.
            if (!(gmdx))
            {
                return null;
            }
            else
            {
                return sViewer;
            }
        }


        /// <summary>
        /// Editors are not supported for IxveMex Format. Documents in IxveMex Format are readonly.
        /// This method returns null for any input records.
        /// </summary>
        /// <param name="inputRecord">The record to render as an editor</param>
        /// <param name="ISchemaInfo">The schema of the record</param>
        /// <returns>null always for the IxveMex Format</returns>
        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            return null;
        }


        /// <summary>
        /// Editors are not supported for IxveMex Format. Documents in IxveMex Format are readonly. 
        /// This method always returns false for any input records.
        /// </summary>
        /// <param name="inputRecord">The record to check against the supported schema</param>
        /// <param name="ISchemaInfo">The schema of the input record</param>
        /// <returns>false always for the IxveMex Format</returns>
        public bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            return false;
        }

    }
}
