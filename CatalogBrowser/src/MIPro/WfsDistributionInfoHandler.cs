/*
 * Turns a WFS GetFeature URL from a catalog entry into a local table. It reads the service
 * parameters, writes an XML table definition describing the server and feature type, and asks the
 * interop helper to register that definition as a .tab file. That file is returned for launching
 * with the entry name as its alias. The parsed URL is cached on the instance, so CanHandle and
 * Handle share one parse and Cleanup clears it, while the handler registry gives each lookup a
 * fresh instance.
 */
using LANVARIO.Ogc.Csw;
using SchemaProviderDefinitions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace LANVARIO.MIPro
{
    public class WfsDistributionInfoHandler : IDistributionInfoHandler
    {
        /// <summary>
        /// Set by the first GetWebServiceUrl call and reused until Cleanup; a later call with a
        /// different URL still returns this first parse.
        /// </summary>
        private WebServiceUrl _webUrl;

        #region IDistributionInfoHandler Members

        public bool CanHandle(IDistributionInfo info)
        {
            WebServiceUrl webUrl = GetWebServiceUrl(info.Url);
            // Only URLs with request=GetFeature are claimed, with the value compared ignoring
            // case; the parameter key already matches in any case.
            return webUrl != null &&
                webUrl.HasParamWithValueIgnoreCase("request", "GetFeature");
        }

        public List<FileLaunchInfo> Handle(IDistributionInfo info)
        {
            WebServiceUrl webUrl = GetWebServiceUrl(info.Url);
            // Constructing the parameters downloads the service capabilities and throws if that
            // fails, so nothing is written in that case.
            WfsParams wfsParams = new WfsParams(webUrl);

            string basePath = InteropHelper.GetPreferencePath((int)InteropHelper.PreferenceTypes.PREF_WFSTABLE);
            // Characters not allowed in Windows file names are replaced with underscores, e.g.
            // Roads: North/South becomes Roads_ North_South.
            string tableName = Regex.Replace(info.Name, @"[\\\/:\*\?""<>|]", "_");
            // Caps the name so base path plus name plus .tab stays under 260 characters with one
            // to spare; with a 40-character base path the name may have 260 - 40 - 4 - 1 = 215
            // characters.
            int tableLength = 260 - basePath.Length - (".tab".Length) - 1;
            if (tableLength < tableName.Length)
            {
                tableName = tableName.Substring(0, tableLength);
            }
            // The base path is joined without adding a separator.
            string tabTablePath = string.Format("{0}{1}{2}", basePath, tableName, ".tab");

            string xmlTablePath;
            string charset = InteropHelper.GetCharSet();

            // An existing table prompts the user: Yes overwrites it in place, and No opens a save
            // dialog for a different .tab path.
            if (File.Exists(tabTablePath))
            {
                DialogResult dr = MessageBox.Show(string.Format(Properties.Resources.MM_ISFILEEXISTS, tabTablePath),
                        Properties.Resources.MM_FILEALREADYEXISTS, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    // The XML definition sits beside the table with the same base name; the whole
                    // path is lowercased first, so C:\Wfs\Roads.tab gives c:\wfs\roads.xml.
                    xmlTablePath = tabTablePath.ToLower().Replace(".tab", ".xml");
                    WriteWfsFile(xmlTablePath, info, webUrl, wfsParams);
                    // Registration is given the definition path just written, the coordinate
                    // system looked up from the capabilities, the session character set and the
                    // target table path.
                    InteropHelper.RegisterWFSTable(xmlTablePath, wfsParams.MapBasicCoordSys, charset, tabTablePath);
                }
                else
                {
                    SaveFileDialog sd = new SaveFileDialog();
                    sd.DefaultExt = ".Tab";
                    sd.InitialDirectory = basePath;
                    sd.Filter = Properties.Resources.MM_TABFILE;
                    if (sd.ShowDialog() == DialogResult.OK)
                    {
                        tabTablePath = sd.FileName;

                        xmlTablePath = tabTablePath.ToLower().Replace(".tab", ".xml");
                        WriteWfsFile(xmlTablePath, info, webUrl, wfsParams);
                        InteropHelper.RegisterWFSTable(xmlTablePath, wfsParams.MapBasicCoordSys, charset, tabTablePath);
                    }
                    else
                    {
                        // Cancelling the dialog writes and registers nothing and returns null.
                        return null;
                    }
                }
            }
            else
            {
                xmlTablePath = tabTablePath.ToLower().Replace(".tab", ".xml");
                WriteWfsFile(xmlTablePath, info, webUrl, wfsParams);
                InteropHelper.RegisterWFSTable(xmlTablePath, wfsParams.MapBasicCoordSys, charset, tabTablePath);
            }

            List<FileLaunchInfo> infos = new List<FileLaunchInfo>();
            FileLaunchInfo fileInfo = new FileLaunchInfo(new FileInfo(tabTablePath));
            
            fileInfo.AddParam("TableAlias",info.Name);//will create table alias based on Information about dataset
            infos.Add(fileInfo);
            return infos;
        }

        public void Cleanup()
        {
            // Dropping the cached URL means the next CanHandle or Handle parses its own URL again.
            _webUrl = null;
        }

        #endregion

        #region Private Methods

        private WebServiceUrl GetWebServiceUrl(string url)
        {
            if (_webUrl == null)
            {
                _webUrl = WebServiceUrl.Create(url);
            }

            return _webUrl;
        }

        /// <summary>
        /// Writes the table definition with the server endpoints, the feature type and two columns.
        /// FileMode.Create replaces any existing file at that path.
        /// </summary>
        private void WriteWfsFile(string xmlFilePath, IDistributionInfo info, WebServiceUrl webUrl, WfsParams wfsParams)
        {
            FileStream fs = new FileStream(xmlFilePath, FileMode.Create);
            XmlTextWriter writer = new XmlTextWriter(fs, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();

            // miwfs:MI_WFS_TableDefinition
            writer.WriteStartElement("MI_WFS_TableDefinition");
            // Namespace declarations are written as ordinary attributes, so the element names
            // themselves stay unprefixed.
            writer.WriteStartAttribute("xmlns:miwfs"); writer.WriteString("http://www.teltatro.com/wfs"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("xmlns:gml"); writer.WriteString("http://www.opengis.net/gml"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("xmlns:ogc"); writer.WriteString("http://www.opengis.net/ogc"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("xsi:schemaLocation"); writer.WriteString("http://www.opengis.net/wfs ../wfs/1.0.0/WFS-basic.xsd"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("xmlns:xsi"); writer.WriteString("http://www.w3.org/2001/XMLSchema-instance"); writer.WriteEndAttribute();

            // ServerInfo
            writer.WriteStartElement("ServerInfo");
            writer.WriteStartAttribute("xmlns"); writer.WriteString("http://www.teltatro.com/tabdef"); writer.WriteEndAttribute();

            // GetCapabilities
            writer.WriteStartElement("GetCapabilities");
            // Every endpoint, including capabilities, uses the base URL without its query string;
            // the three data requests are marked for POST.
            writer.WriteStartAttribute("URL"); writer.WriteString(webUrl.BaseUrl); writer.WriteEndAttribute();
            writer.WriteEndElement();

            // DescribeFeatureType
            writer.WriteStartElement("DescribeFeatureType");
            writer.WriteStartAttribute("URL"); writer.WriteString(webUrl.BaseUrl); writer.WriteEndAttribute();
            writer.WriteStartAttribute("HttpRequest"); writer.WriteString("Post"); writer.WriteEndAttribute();
            writer.WriteEndElement();

            // GetFeature
            writer.WriteStartElement("GetFeature");
            writer.WriteStartAttribute("URL"); writer.WriteString(webUrl.BaseUrl); writer.WriteEndAttribute();
            writer.WriteStartAttribute("HttpRequest"); writer.WriteString("Post"); writer.WriteEndAttribute();
            writer.WriteEndElement();

            // Feature
            writer.WriteStartElement("Feature");
            // Typename comes from the URL's typename parameter. CoordSys is the looked-up
            // coordinate system with the Earth Projection text removed and a fixed prefix added.
            // srsName is the SRS read from the capabilities.
            writer.WriteStartAttribute("Name"); writer.WriteString(wfsParams.Typename); writer.WriteEndAttribute();
            writer.WriteStartAttribute("CoordSys"); writer.WriteString("teltatro:" + wfsParams.PrjCoordSys); writer.WriteEndAttribute();
            writer.WriteStartAttribute("srsName"); writer.WriteString(wfsParams.Srs); writer.WriteEndAttribute();
            writer.WriteEndElement();

            // Transaction
            writer.WriteStartElement("Transaction");
            writer.WriteStartAttribute("URL"); writer.WriteString(webUrl.BaseUrl); writer.WriteEndAttribute();
            writer.WriteStartAttribute("HttpRequest"); writer.WriteString("Post"); writer.WriteEndAttribute();
            writer.WriteEndElement();

            writer.WriteEndElement();	// ServerInfo


            // ColumnInfo
            writer.WriteStartElement("ColumnInfo");
            writer.WriteStartAttribute("xmlns"); writer.WriteString("http://www.teltatro.com/tabdef"); writer.WriteEndAttribute();

            // Column
            writer.WriteStartElement("Column");
            // First column: a character column named after the catalog entry, with width 0.
            writer.WriteStartAttribute("xmlns"); writer.WriteString(""); writer.WriteEndAttribute();
            writer.WriteStartAttribute("nsurl"); writer.WriteString("http://www.teltatro.com/wfs"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("ns"); writer.WriteString("miwfs"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("name"); writer.WriteString(info.Name); writer.WriteEndAttribute();
            writer.WriteStartAttribute("objrealname"); writer.WriteString("xs:string"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("type"); writer.WriteString("Char"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("width"); writer.WriteString("0"); writer.WriteEndAttribute();
            writer.WriteEndElement();

            // Column
            writer.WriteStartElement("Column");
            // Second column, named Obj, holds the feature geometry.
            writer.WriteStartAttribute("xmlns"); writer.WriteString(""); writer.WriteEndAttribute();
            writer.WriteStartAttribute("nsurl"); writer.WriteString("http://www.teltatro.com/wfs"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("ns"); writer.WriteString("miwfs"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("name"); writer.WriteString("Obj"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("objrealname"); writer.WriteString("gml:_Geometry"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("type"); writer.WriteString("Geometry"); writer.WriteEndAttribute();
            writer.WriteEndElement();

            writer.WriteEndElement();	// ColumnInfo

            writer.WriteEndElement();

            // The writer is flushed and closed before the stream so all buffered XML reaches the
            // file.
            writer.Flush();
            writer.Close();
            fs.Close();
        }

        #endregion
    }
}
