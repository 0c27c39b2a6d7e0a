/*
 * Turns an XML metadata record string into a viewer for a full, summary or brief display. The
 * record is parsed, and null is returned unless it is XML that contains a
 * metadata/metainfo/metstdn element. The record id comes from the csw:recordid element. A user
 * control is chosen by view name and bound to an XmlDataProvider over the parsed document. When
 * all four bounding coordinates are present and parse as numbers, the viewer also gets a bounding
 * box. No editing is offered: the editor method returns null and the edit check returns false.
 */
using SchemaProviderDefinitions;
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;


namespace FGDCSchemaProvider
{
    public class FGDCSchemaViewerProviderImpl : ISchemaViewerProvider
    {
        /// <summary>
        /// Returns null for text that is not XML or a record that is not recognised. Otherwise it
        /// returns the viewer, whose UserControl is still null for an unknown view name.
        /// </summary>
        public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, SchemaProviderDefinitions.ISchemaInfo ISchemaInfo)
        {
            // The raw value and view name are set before any checks, so a viewer is built even on
            // paths that end up returning null.
            SchemaViewer viewer = new SchemaViewer();
            viewer.RawValue = xmlRecord;
            viewer.ViewName = viewName;

            XmlDocument document = new XmlDocument();
            Boolean IsFGDCDoc = false;
            try
            {
                document.LoadXml(xmlRecord);
            }
            catch (XmlException)
            {
                //The record is not an XML file.
                return null;
            }
            XmlDataProvider provider = new XmlDataProvider();
            // The manager uses the document's own name table, and it is handed to the provider so
            // that bindings in the controls can resolve the fgdc and csw prefixes.
            XmlNamespaceManager nameSpace = new XmlNamespaceManager(document.NameTable);

            nameSpace.AddNamespace("fgdc", "http://www.opengis.net/cat/csw/csdgm");
            nameSpace.AddNamespace("csw", "http://www.opengis.net/cat/csw");
            provider.XmlNamespaceManager = nameSpace;
            provider.Document = document;
            XmlNode node;
            try
            {

                // This path has no prefix, so it matches only elements in no namespace. Finding
                // metstdn is what marks the record as one this provider shows.
                if (document.DocumentElement.SelectSingleNode("//metadata/metainfo/metstdn", nameSpace) != null)
                {
                    IsFGDCDoc = true;
                }

                // This path uses the csw prefix, so only a recordid in that namespace is found. If
                // none is found, ID stays unset.
                XmlNode recordNode = document.DocumentElement.SelectSingleNode("//csw:recordid", nameSpace);
                if (recordNode != null)
                {
                    viewer.ID = recordNode.InnerText.Trim();
                }

            }
            catch (XmlException)
            {
                return null;
            }
            if (!IsFGDCDoc)
                return null;


            // Any view name other than full, summary or brief sets no control, and no
            // DataContext is assigned.
            if (viewName == "full")
            {
                viewer.UserControl = new FGDCFull();
            }
            else if (viewName == "summary")
            {
                viewer.UserControl = new FGDCSummary();
            }
            else if (viewName == "brief")
            {
                viewer.UserControl = new FGDCBrief();
            }

            if (viewer.UserControl != null)
                viewer.UserControl.DataContext = provider;



            // The bounding box is read for every view name, including one that set no control.
            node = document.DocumentElement.SelectSingleNode("//metadata/idinfo/spdom/bounding", nameSpace);
            if (node != null)
            {
                XmlElement boundingEl = node as XmlElement;
                if (boundingEl != null)
                {

                    // For each edge, an element in the fgdc namespace is preferred, with a
                    // fallback to one of the same name in no namespace.
                    string fgdcNameSpace = nameSpace.LookupNamespace("fgdc");
                    XmlElement westEl = boundingEl["westbc", fgdcNameSpace];
                    if (westEl == null)
                    {
                        westEl = boundingEl["westbc"];
                    }

                    XmlElement eastEl = boundingEl["eastbc", fgdcNameSpace];
                    if (eastEl == null)
                    {
                        eastEl = boundingEl["eastbc"];
                    }

                    XmlElement northEl = boundingEl["northbc", fgdcNameSpace];
                    if (northEl == null)
                    {
                        northEl = boundingEl["northbc"];
                    }


                    XmlElement southEl = boundingEl["southbc", fgdcNameSpace];
                    if (southEl == null)
                    {
                        southEl = boundingEl["southbc"];
                    }

                    // All four edges are required. If any one is missing, BoundingBox stays unset
                    // and the viewer is still returned.
                    if (westEl != null && eastEl != null && northEl != null && southEl != null)
                    {
                        try
                        {
                            // Parsing uses the invariant culture, so "-105.5" gives -105.5 in
                            // every locale and "1e2" gives 100. A thousands separator makes the
                            // parse fail.
                            double west = double.Parse(westEl.InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                            double east = double.Parse(eastEl.InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                            double north = double.Parse(northEl.InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                            double south = double.Parse(southEl.InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                            // The arguments are passed as west, south, east, north, which is not
                            // the order in which they were read.
                            viewer.BoundingBox = new LANVARIO.Ogc.Ows.BoundingBox(west, south, east, north);
                        }
                        catch (System.Exception)
                        {
                            //If we get here, we don't need to display the metadata in a map view.
                        }
                    }
                }
            }

            return viewer;
        }

        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, SchemaProviderDefinitions.ISchemaInfo ISchemaInfo)
        {
            // No editor is provided for this schema.
            return null;
        }

        public bool CanEditMetadataRecord(IRecordViewer inputRecord, SchemaProviderDefinitions.ISchemaInfo ISchemaInfo)
        {
            // Always false, which matches the null editor above.
            return false;
        }
    }
}
