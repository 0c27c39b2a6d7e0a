/*
 * Turns a CSW record's XML text into a viewer object. It parses the text, checks that the root is
 * a CSW Record, SummaryRecord or BriefRecord, and picks a WPF view control by view name, binding
 * it to the parsed document. It then copies out the record identifier and an optional bounding
 * box. Text that fails parsing or these checks yields null, and editing is never offered.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using LANVARIO.Ogc.Ows;
using SchemaProviderDefinitions;

namespace CswRecordSchemaProvider
{
    class CswSchemaViewerProvider : ISchemaViewerProvider
    {
        //--- ISchemaViewerProvider ---
        public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo ISchemaInfo)
        {
            // The viewer is filled before the record is checked; on any rejection it is dropped
            // and null is returned instead.
            SchemaViewer schemaViewer = new SchemaViewer();
            schemaViewer.RawValue = xmlRecord;
            schemaViewer.ViewName = viewName;

            XmlDocument xdoc = new XmlDocument();
            bool isValid = false;
            try
            {
                // Malformed or empty text throws XmlException, which is treated as a record this
                // provider does not handle.
                xdoc.LoadXml(xmlRecord);
            }
            catch (XmlException)
            {
                //test fails, return null
                return null;
            }

            // Gets the prefix in scope on the root for the CSW namespace, or an empty string when
            // none is bound or it is only the default namespace.
            string prefix = xdoc.DocumentElement.GetPrefixOfNamespace(@"http://www.opengis.net/cat/csw/2.0.2");
            //NOTE: Easy check for CSW in that its possible to have csw as the prefix for the name space. 
            //But otherwise try to get the prefix if its not the preset prefix.
            if (String.IsNullOrEmpty(prefix))
            {
                // With no prefix found, the root itself must be in the CSW or Dublin Core
                // namespace, as with an unprefixed Record under a default xmlns; otherwise the
                // record is rejected.
                if ((xdoc.DocumentElement.NamespaceURI != @"http://www.opengis.net/cat/csw/2.0.2") && 
                    (xdoc.DocumentElement.NamespaceURI != @"http://purl.org/dc/elements/1.1/"))
                {
                    return null;
                }
            }
            
            // Set ahead of the element-name test, but the viewer is only returned if that test
            // passes.
            schemaViewer.OutputSchema = "http://www.opengis.net/cat/csw/2.0.2";

            // we only want to handle CSW Record records so 
            // test for csw:SummaryRecord or csw:BriefRecord
            if (xdoc.DocumentElement.Prefix == prefix)
            {
                // Reached only when the root's own prefix equals the one found: csw:Record with
                // xmlns:csw passes, as does an unprefixed root when the prefix is empty, but
                // foo:Record with csw bound to another prefix does not.
                if (xdoc.DocumentElement.LocalName == "SummaryRecord" ||
                    xdoc.DocumentElement.LocalName == "BriefRecord" ||
                    xdoc.DocumentElement.LocalName == "Record")
                {
                    isValid = true;

                    XmlDataProvider dataProvider = new XmlDataProvider();
                    // The manager shares the document's name table and maps the prefixes used by
                    // the queries below and by XPath bindings against the data provider in the
                    // view controls.
                    XmlNamespaceManager manager = new XmlNamespaceManager(xdoc.NameTable);
                    //add namespaces from csw:Record
                    manager.AddNamespace(@"dc", @"http://purl.org/dc/elements/1.1/");
                    manager.AddNamespace(@"dct", @"http://purl.org/dc/terms/");
                    manager.AddNamespace(@"csw", @"http://www.opengis.net/cat/csw/2.0.2");
                    manager.AddNamespace(@"geonet", @"http://www.fao.org/geonetwork");
                    manager.AddNamespace(@"ows", @"http://www.opengis.net/ows");
                    manager.AddNamespace(@"ogc", @"http://www.opengis.net/ogc");
                    dataProvider.XmlNamespaceManager = manager;
                    dataProvider.Document = xdoc;

                    // Any view name other than these three leaves UserControl unset, and no
                    // DataContext is assigned.
                    if (viewName == "full")
                    {
                        schemaViewer.UserControl = new CswRecord();
                    }
                    else if (viewName == "summary")
                    {
                        schemaViewer.UserControl = new CswSummary();
                    }
                    else if (viewName == "brief")
                    {
                        schemaViewer.UserControl = new CswBrief();
                    }
                    if (schemaViewer.UserControl != null)
                        schemaViewer.UserControl.DataContext = dataProvider;

                    // The leading // searches the whole document, not just the root's children,
                    // and takes the first dc:identifier in document order.
                    XmlNode node = xdoc.DocumentElement.SelectSingleNode("//dc:identifier", manager);
                    if (node != null)
                    {
                        schemaViewer.ID = node.InnerText;
                    }
                    else
                    {
                        // A record without an identifier is marked as not editable.
                        schemaViewer.IsEditable = false;
                    }

                    //csw record can have a bounding box element
                    //which can be useful to display a thumbnail view of the cart
                    bool haveBoundingBox = false;
                    // A coordinate that fails to parse throws FormatException, caught below, which
                    // leaves BoundingBox unset while the record is still returned as valid.
                    try
                    {

                        // Corners start at 0.0, so a present UpperCorner with no LowerCorner gives
                        // a box starting at 0,0.
                        double xmin = 0.0;
                        double ymin = 0.0;
                        double xmax = 0.0;
                        double ymax = 0.0;
                        node = xdoc.DocumentElement.SelectSingleNode("//ows:BoundingBox/ows:LowerCorner", manager);
                        if (node != null)
                        {
                            // A space goes before every minus sign so unseparated pairs split too:
                            // '10-20' becomes '10 -20', and '-10.5 45.2' becomes ' -10.5 45.2',
                            // split at the last space into -10.5 and 45.2, since
                            // NumberStyles.Float accepts the leftover leading and trailing blanks.
                            string coords = node.InnerText.Replace("-", " -");
                            int separator = coords.LastIndexOf(' ');
                            // With no space at all, the corner keeps 0.0 yet still counts as
                            // found.
                            if (separator > -1)
                            {
                                xmin = Double.Parse(coords.Substring(0, separator), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                ymin = Double.Parse(coords.Substring(separator + 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                            }

                            haveBoundingBox = true;
                        }
                        node = xdoc.DocumentElement.SelectSingleNode("//ows:BoundingBox/ows:UpperCorner", manager);
                        if (node != null)
                        {
                            haveBoundingBox = false;

                            string coords = node.InnerText.Replace("-", " -");
                            int separator = coords.LastIndexOf(' ');
                            if (separator > -1)
                            {
                                xmax = Double.Parse(coords.Substring(0, separator), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                ymax = Double.Parse(coords.Substring(separator + 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                            }

                            haveBoundingBox = true;
                        }
                        else
                        {
                            //have to have UpperCorner to set bounding box
                            haveBoundingBox = false;
                        }

                        // Only UpperCorner decides this, so a LowerCorner alone never yields a
                        // box.
                        if (haveBoundingBox)
                        {
                            schemaViewer.BoundingBox = new LANVARIO.Ogc.Ows.BoundingBox(xmin, ymin, xmax, ymax);
                        }
                    }
                    catch (FormatException)
                    {
                    }

                }
            }

            
            // if not a CSW DC type, return null
            if (!isValid)
            {
                // Reached when the namespace check passed but the root is not a Record,
                // SummaryRecord or BriefRecord with the expected prefix.
                return null;
            }


            return schemaViewer;
        }

        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            // No editor exists for these records, matching CanEditMetadataRecord, which returns
            // false.
            return null;
        }

        public bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            return false;
        }
    }
}
