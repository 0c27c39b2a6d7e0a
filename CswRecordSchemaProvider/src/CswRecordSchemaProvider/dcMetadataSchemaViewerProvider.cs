using System;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using SchemaProviderDefinitions;

namespace CswRecordSchemaProvider
{
    class dcMetadataSchemaViewerProvider : ISchemaViewerProvider
    {
        //--- ISchemaViewerProvider ---
        public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo ISchemaInfo)
        {
            SchemaViewer schemaViewer = new SchemaViewer();
            schemaViewer.RawValue = xmlRecord;
            schemaViewer.ViewName = viewName;

            XmlDocument xdoc = new XmlDocument();
            bool isValid = false;
            try
            {
                xdoc.LoadXml(xmlRecord);
            }
            catch (XmlException)
            {
                //test fails, return null
                return null;
            }

            // Null when the DC namespace is the default namespace on the root rather than bound to
            // a prefix.
            string prefix = xdoc.DocumentElement.GetPrefixOfNamespace(@"http://purl.org/dc/elements/1.1/");
            //NOTE: Easy check for DC in that its possible to have dc as the prefix for the name space. 
            //But otherwise try to get the prefix if its not the preset prefix.
            if (String.IsNullOrEmpty(prefix))
            {
                if ((xdoc.DocumentElement.NamespaceURI != @"http://purl.org/dc/elements/1.1/"))
                {
                    return null;
                }
            }

            // test for dc:metadata
            if (xdoc.DocumentElement.Prefix == prefix && 
                xdoc.DocumentElement.LocalName == "metadata")
            {
                isValid = true;

                XmlDataProvider dataProvider = new XmlDataProvider();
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

                // Reuses the CSW view controls; any view name other than full, summary or brief
                // leaves UserControl unset and no DataContext is assigned.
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

                // Unlike the CSW provider, a missing identifier leaves IsEditable as it was.
                XmlNode node = xdoc.DocumentElement.SelectSingleNode("//dc:identifier", manager);
                if (node != null)
                {
                    schemaViewer.ID = node.InnerText;
                }

            }
            // if not a DC type, return null
            if (!isValid)
            {
                return null;
            }

            return schemaViewer;
        }

        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            return null;
        }

        public bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            return false;
        }
    }
}
