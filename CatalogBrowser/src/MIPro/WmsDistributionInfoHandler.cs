/*
 * Turns a WMS GetMap URL from a catalog entry into a local raster table. WmsParams derives the
 * coordinate system, layers, format and extent from the URL, an XML WMS definition is written
 * beside the target .tab path, and the interop helper registers it. The .tab file is returned with
 * the entry name as its alias. If no coordinate system can be settled, the URL is opened in the
 * browser instead. The parsed URL is cached per instance between CanHandle and Handle and cleared
 * by Cleanup.
 */
using CatalogServicesUI;
using LANVARIO.Ogc.Csw;
using System.Windows.Forms;
using SchemaProviderDefinitions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using System.Globalization;

namespace LANVARIO.MIPro
{
    public class WmsDistributionInfoHandler : IDistributionInfoHandler
    {
        /// <summary>
        /// Holds the first parse made by GetWebServiceUrl until Cleanup.
        /// </summary>
        private WebServiceUrl _webUrl;

        #region IDistributionInfoHandler Members

        public bool CanHandle(IDistributionInfo info)
        {
            WebServiceUrl webUrl = GetWebServiceUrl(info.Url);
            // Claims only URLs whose request parameter equals GetMap, ignoring case.
            return webUrl != null &&
                webUrl.HasParamWithValueIgnoreCase("request", "GetMap");
        }

        public List<FileLaunchInfo> Handle(IDistributionInfo info)
        {
            WebServiceUrl webUrl = GetWebServiceUrl(info.Url);
            WmsParams wmsParams = new WmsParams(webUrl);
            // Empty only when the URL gave no SRS and the user cancelled the coordinate system
            // picker in WmsParams.
            if (string.IsNullOrEmpty(wmsParams.MapBasicCoordSys))
            {
                if (IsWebUrl(info.Url))
                {
                    // The browser receives the original URL, including its query.
                    Process.Start(info.Url); //Opens the Url in the browser
                }
                return null;
            }
            string basePath = InteropHelper.GetPreferencePath((int)InteropHelper.PreferenceTypes.PREF_WMSTABLE);
            // Same file-name sanitizing and 260-character cap as the WFS handler; e.g. a
            // 60-character base path allows 260 - 60 - 4 - 1 = 195 name characters.
            string tableName = Regex.Replace(info.Name, @"[\\\/:\*\?""<>|]", "_");
            int tableLength = 260 - basePath.Length - (".tab".Length) - 1;
            if (tableLength < tableName.Length)
            {
                tableName = tableName.Substring(0, tableLength);
            }
            string tabTablePath = string.Format("{0}{1}{2}", basePath, tableName, ".tab");


            string xmlTablePath = null;

            // An existing table asks the user whether to overwrite; No opens a save dialog, and
            // cancelling it returns null with nothing written.
            if (File.Exists(tabTablePath))
            {
                DialogResult dr = MessageBox.Show(string.Format(Properties.Resources.MM_ISFILEEXISTS, tabTablePath),
                        Properties.Resources.MM_FILEALREADYEXISTS, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    // The definition path is the lowercased table path with .tab replaced by .xml,
                    // so both files share a folder and base name.
                    xmlTablePath = tabTablePath.ToLower().Replace(".tab", ".xml");
                    WriteWmsFile(xmlTablePath, webUrl, wmsParams);
                    // Registration takes the definition path, the coordinate system and the table
                    // path; no character set is passed.
                    InteropHelper.RegisterWMSTable(xmlTablePath, wmsParams.MapBasicCoordSys, tabTablePath);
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
                        WriteWmsFile(xmlTablePath, webUrl, wmsParams);
                        InteropHelper.RegisterWMSTable(xmlTablePath, wmsParams.MapBasicCoordSys, tabTablePath);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else
            {
                xmlTablePath = tabTablePath.ToLower().Replace(".tab", ".xml");
                WriteWmsFile(xmlTablePath, webUrl, wmsParams);
                InteropHelper.RegisterWMSTable(xmlTablePath, wmsParams.MapBasicCoordSys, tabTablePath);
            }

            List<FileLaunchInfo> infos = new List<FileLaunchInfo>();
            FileLaunchInfo fileInfo = new FileLaunchInfo(new FileInfo(tabTablePath));
            
            fileInfo.AddParam("TableAlias",info.Name);//will create table alias based on Information about dataset
            infos.Add(fileInfo);
            return infos;
        }

        public void Cleanup()
        {
            // Cleared so a reused instance parses the next URL afresh.
            _webUrl = null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// True only for absolute http or https URLs, so other schemes are never handed to the
        /// shell.
        /// </summary>
        private static bool IsWebUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private WebServiceUrl GetWebServiceUrl(string url)
        {
            if (_webUrl == null)
            {
                _webUrl = WebServiceUrl.Create(url);
            }

            return _webUrl;
        }

        /// <summary>
        /// Writes the WMS definition: endpoints, exception and image formats, one layer entry with
        /// its extents, and the SRS. Any existing file at the path is overwritten.
        /// </summary>
        private void WriteWmsFile(string xmlFilePath, WebServiceUrl webUrl, WmsParams wmsParams)
        {
            FileStream fs = new FileStream(xmlFilePath, FileMode.Create);
            XmlTextWriter writer = new XmlTextWriter(fs, System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();

            // WMS_Definition
            writer.WriteStartElement("MI_WMS_DEFINITION");
            writer.WriteStartAttribute("version"); writer.WriteString("1.0"); writer.WriteEndAttribute();
            // The outer version belongs to the definition format; wms_version is the service
            // version from the URL, or 1.1.1 by default.
            writer.WriteStartAttribute("wms_version"); writer.WriteString(wmsParams.Version); writer.WriteEndAttribute();

            // HTTP Request types
            writer.WriteStartElement("HTTP");
            writer.WriteStartAttribute("GetCapabilities"); writer.WriteString(webUrl.BaseUrl); writer.WriteEndAttribute();
            // GetMap ends with a question mark, ready for a query string, while GetCapabilities
            // gets the bare base URL.
            writer.WriteStartAttribute("GetMap"); writer.WriteString(webUrl.BaseUrl + "?"); writer.WriteEndAttribute();
            writer.WriteEndElement();

            // Exception format
            writer.WriteStartElement("Exception");
            writer.WriteStartAttribute("format"); writer.WriteString("application/vnd.ogc.se_xml"); writer.WriteEndAttribute();
            writer.WriteEndElement();

            // Image format
            writer.WriteStartElement("Image");
            writer.WriteStartAttribute("bgcolor"); writer.WriteString("16777215"); writer.WriteEndAttribute();
            // Images are requested as transparent, in the format from the URL or image/png by
            // default.
            writer.WriteStartAttribute("transparent"); writer.WriteString("true"); writer.WriteEndAttribute();
            writer.WriteStartAttribute("format"); writer.WriteString(wmsParams.Format); writer.WriteEndAttribute();
            writer.WriteEndElement();

            // Layer
            writer.WriteStartElement("Layer");
            writer.WriteStartElement("Name");
            // The raw layers parameter, possibly a comma-separated list, is written as one name.
            writer.WriteString(wmsParams.Layers);
            writer.WriteEndElement();
            writer.WriteStartElement("Style");
            writer.WriteEndElement();

            // LatLonBoundingBox
            Ogc.Ows.BoundingBox latLonBoundingBox = new Ogc.Ows.BoundingBox(-180, -90, 180, 90);
            // The lat/lon box is always the whole world, -180,-90 to 180,90, whatever area the
            // request covered.
            writer.WriteStartElement("LatLonBoundingBox");
            writer.WriteStartAttribute("minx"); writer.WriteString(latLonBoundingBox.LowerCornerXY.X.ToString()); writer.WriteEndAttribute();
            writer.WriteStartAttribute("SRS"); writer.WriteString(wmsParams.Srs); writer.WriteEndAttribute();
            writer.WriteStartAttribute("miny"); writer.WriteString(latLonBoundingBox.LowerCornerXY.Y.ToString()); writer.WriteEndAttribute();
            writer.WriteStartAttribute("maxx"); writer.WriteString(latLonBoundingBox.UpperCornerXY.X.ToString()); writer.WriteEndAttribute();
            writer.WriteStartAttribute("maxy"); writer.WriteString(latLonBoundingBox.UpperCornerXY.Y.ToString()); writer.WriteEndAttribute();
            writer.WriteEndElement();

            // BoundingBox
            Ogc.Ows.BoundingBox boundingBox = wmsParams.Bbox;
            writer.WriteStartElement("BoundingBox");
            // The layer box comes from the URL's bbox or the whole-world default; invariant
            // culture keeps a dot as the decimal separator, so 10.5 never becomes 10,5.
            writer.WriteStartAttribute("minx"); writer.WriteString(boundingBox.LowerCornerXY.X.ToString(CultureInfo.InvariantCulture)); writer.WriteEndAttribute();
            writer.WriteStartAttribute("SRS"); writer.WriteString(wmsParams.Srs); writer.WriteEndAttribute();
            writer.WriteStartAttribute("miny"); writer.WriteString(boundingBox.LowerCornerXY.Y.ToString(CultureInfo.InvariantCulture)); writer.WriteEndAttribute();
            writer.WriteStartAttribute("maxx"); writer.WriteString(boundingBox.UpperCornerXY.X.ToString(CultureInfo.InvariantCulture)); writer.WriteEndAttribute();
            writer.WriteStartAttribute("maxy"); writer.WriteString(boundingBox.UpperCornerXY.Y.ToString(CultureInfo.InvariantCulture)); writer.WriteEndAttribute();
            writer.WriteEndElement();
            writer.WriteEndElement(); // Layer

            // SRS
            writer.WriteStartElement("SRS");
            writer.WriteString(wmsParams.Srs);
            writer.WriteEndElement();

            writer.WriteEndElement();
            // WriteEndDocument closes any element still open before the writer is flushed and
            // closed.
            writer.WriteEndDocument(); // Document
            writer.Flush();
            writer.Close();
            fs.Close();
        }

        #endregion
    }
}
