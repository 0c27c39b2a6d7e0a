/*
 * Turns a GEMINI metadata record, given as XML text, into a read-only record viewer.
 * GetViewerForRecord parses the text and accepts it only if the root element is GEMINI_Metadata in
 * the GEMINI namespace. It then picks a user control by view name and binds it to the document
 * through an XmlDataProvider that carries the namespace prefixes. Next it fills the viewer's
 * distribution options from the record's online resources and its bounding box from the geographic
 * extent. Rejected input returns null rather than throwing, and editing is never offered.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Xml;
using SchemaProviderDefinitions;
using SchemaProviderCommon;
using LANVARIO.Ogc.Ows;


namespace UKGeminiSchemaProvider
{
    public class UKGeminiSchemaViewerProviderImpl : ISchemaViewerProvider
    {
        /// <summary>
        /// The root must belong to this namespace, either directly or through a prefix in scope; it
        /// is also reported as the viewer's output schema.
        /// </summary>
        const string GEMINI_SCHEMA_NS = "http://www.gigateway.org.uk/gemini";
        const string UKGEMINI_LOCAL_NAME = "GEMINI_Metadata";

        #region ISchemaViewerProvider Members

        /// <summary>
        /// Returns null when the text is not well-formed XML, the root is not GEMINI_Metadata, or
        /// the view name is not full, summary or brief.
        /// </summary>
        public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo ISchemaInfo)
        {
            SchemaViewer v = new SchemaViewer();
            v.RawValue = xmlRecord;
            v.ViewName = viewName;

            XmlDocument doc = new XmlDocument();
            bool foundRecord = false;
            try
            {
                // A parse failure ends in null instead of passing the XmlException to the caller;
                // after a successful load the document always has a root element.
                doc.LoadXml(xmlRecord);
            }
            catch (XmlException)
            {
                return null;
            }
            // GetPrefixOfNamespace gives an empty string both when no prefix is declared and when
            // the namespace is the default one, so the NamespaceURI test below is what accepts a
            // default-namespace root.
            string prefix = doc.DocumentElement.GetPrefixOfNamespace(GEMINI_SCHEMA_NS);

            if ((String.IsNullOrEmpty(prefix) == true) && (doc.DocumentElement.NamespaceURI != GEMINI_SCHEMA_NS))
            {
                return (null);
            }
            // A root in the right namespace with any other local name leaves foundRecord false, so
            // the method returns null at the end.
            if (doc.DocumentElement.LocalName == UKGEMINI_LOCAL_NAME)
            {
                foundRecord = true;
                XmlDataProvider data = new XmlDataProvider();
                // The manager is built on the document's own name table, and its prefixes serve
                // both the XPath queries below and the view controls' bindings through the data
                // provider.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("gemini", GEMINI_SCHEMA_NS);
                nsmgr.AddNamespace("egemini", "http://www.gigateway.org.uk/egemini");
                nsmgr.AddNamespace("gco", "http://www.isotc211.org/schemas/2005/gco");
                nsmgr.AddNamespace("gmd", "http://www.isotc211.org/schemas/2005/gmd");
                nsmgr.AddNamespace("gml", "http://www.opengis.net/gml");
                nsmgr.AddNamespace("gts", "http://www.isotc211.org/schemas/2005/gts");
                nsmgr.AddNamespace("srv", "http://www.isotc211.org/2005/srv");
                nsmgr.AddNamespace("geonet", "http://www.fao.org/geonetwork");
                nsmgr.AddNamespace("ows", "http://www.opengis.net/ows");
                nsmgr.AddNamespace("ogc", "http://www.opengis.net/ogc");
                data.XmlNamespaceManager = nsmgr;
                data.Document = doc;

                // load up the input and searchable views
                if (viewName == "full")
                {
                    v.UserControl = new UKGeminiFull();
                }
                else if (viewName == "summary")
                {
                    v.UserControl = new UKGeminiSummary();
                }
                else if (viewName == "brief")
                {
                    v.UserControl = new UKGeminiBrief();
                }
                else
                {
                    // An unrecognised view name means this provider declines the record.
                    return null;
                }
                // The chosen control's bindings read the record through this provider and its
                // namespace manager.
                v.UserControl.DataContext = data;
                v.OutputSchema = GEMINI_SCHEMA_NS;

                // add distribution options (e.g. download, csw GetRecordById, WMS request, OpenSearch, etc.)
                XmlNodeList onlineResources = doc.SelectNodes("/gemini:GEMINI_Metadata/gmd:distributionInfo/gmd:GEMINI_Distribution/gmd:transferOptions/gmd:GEMINI_DigitalTransferOptions/gmd:onLine/gmd:GEMINI_OnlineResource", nsmgr);
                // A record without this distribution path adds no options.
                if (onlineResources != null)
                {
                    foreach (XmlNode resource in onlineResources)
                    {
                        string uri = null;
                        string protocol = null;
                        string description = null;
                        string name = null;

                        XmlElement relatedElement = resource as XmlElement;
                        if (relatedElement != null)
                        {
                            // The string indexer matches a child element by its qualified name, so
                            // these lookups find only children written with the gmd prefix,
                            // whatever prefix the XPath query resolved.
                            XmlElement linkageElement = relatedElement["gmd:linkage"];
                            if (linkageElement == null)
                            {
                                // broken in some way
                                break;
                            }
                            // Trim strips the whitespace that indentation around nested child
                            // elements leaves in InnerText.
                            uri = linkageElement.InnerText.Trim();

                            // Protocol, description and name are optional; each stays null when
                            // its element is absent.
                            XmlElement protocolElement = relatedElement["gmd:protocol"];
                            if (protocolElement != null)
                            {
                                protocol = protocolElement.InnerText.Trim();
                            }

                            XmlElement descriptionElement = relatedElement["gmd:description"];
                            if (descriptionElement != null)
                            {
                                description = descriptionElement.InnerText.Trim();
                            }

                            XmlElement nameElement = relatedElement["gmd:name"];
                            if (nameElement != null)
                            {
                                name = nameElement.InnerText.Trim();
                            }

                            // The constructor takes name before description, which is not the
                            // order the values were read in.
                            v.DistributionOptionsInternal.Add(new DistributionInfo(uri, protocol, name, description));
                        }
                    }
                }

                // SelectSingleNode keeps only the first matching bounding box, so a record with
                // several geographic elements contributes one extent.
                XmlNode bbox = doc.DocumentElement.SelectSingleNode("/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:extent/gmd:GEMINI_Extent/gmd:geographicElement/gmd:GEMINI_GeographicBoundingBox", nsmgr);
                if (bbox != null)
                {
                    XmlElement extentElement = bbox as XmlElement;
                    if (extentElement != null)
                    {
                        XmlElement westBoundElement = extentElement["gmd:westBoundLongitude"];
                        XmlElement eastBoundElement = extentElement["gmd:eastBoundLongitude"];
                        XmlElement northBoundElement = extentElement["gmd:northBoundLatitude"];
                        XmlElement southBoundElement = extentElement["gmd:southBoundLatitude"];

                        // All four bounds must be present; otherwise no bounding box is set.
                        if ((westBoundElement != null) && (eastBoundElement != null) && (northBoundElement != null) && (southBoundElement != null))
                        {
                            // example
                            // -180.000000, -90.000000, 180.000000, 90.000000
                            try
                            {
                                // Invariant culture makes a value such as 51.5 parse the same
                                // under any machine locale; a value that fails to parse throws and
                                // skips the whole box.
                                var westBound = Double.Parse(westBoundElement.InnerText, System.Globalization.NumberStyles.Float,
                                    System.Globalization.CultureInfo.InvariantCulture);
                                var eastBound = Double.Parse(eastBoundElement.InnerText, System.Globalization.NumberStyles.Float,
                                    System.Globalization.CultureInfo.InvariantCulture);
                                var northBound = Double.Parse(northBoundElement.InnerText, System.Globalization.NumberStyles.Float,
                                    System.Globalization.CultureInfo.InvariantCulture);
                                var southBound = Double.Parse(southBoundElement.InnerText, System.Globalization.NumberStyles.Float,
                                    System.Globalization.CultureInfo.InvariantCulture);


                                // Arguments go west, south, east, north: the sample above gives
                                // west -180, south -90, east 180, north 90.
                                v.BoundingBox = new BoundingBox(westBound, southBound, eastBound, northBound);
                            }
                            catch (Exception)
                            {
                                // something went wrong, bail on the extent
                            }
                        }
                    }
                }
            }

            // Reaching here with foundRecord false means the root's local name did not match.
            return (foundRecord == false) ? null : v;
        }

        /// <summary>
        /// Editing is not supported: no editor is returned, and CanEditMetadataRecord reports
        /// false.
        /// </summary>
        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            return null;
        }

        public bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            return false;
        }

        #endregion
    }
}
