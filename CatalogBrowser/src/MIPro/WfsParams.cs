/*
 * Gathers what the WFS table definition needs: the typename from the URL, the SRS that the
 * server's capabilities list for that feature type, the matching coordinate system from the
 * interop helper, and the requested version. The capabilities request is made synchronously in the
 * constructor. On any failure the user is told which URL failed, and the exception is rethrown to
 * the caller.
 */
using CatalogServicesUI;
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Xml;

namespace LANVARIO.MIPro
{
    class WfsParams
    {
        private const string DEFAULT_VERSION = "1.0.0";

        private string _typename;
        private string _srs;
        private string _mapbasicCoordSys;
        private string _prjCoordSys;
        private string _version;

        public WfsParams(WebServiceUrl webUrl)
        {
            _typename = webUrl.GetParam("typename");
            // Any query on the original URL is discarded; only the base URL plus a fixed
            // GetCapabilities query is requested.
            string capUrl = webUrl.BaseUrl + "?SERVICE=WFS&REQUEST=GetCapabilities";

            try
            {
                Stream respStream = WebRequest.Create(capUrl).GetResponse().GetResponseStream();
                XmlTextReader reader = new XmlTextReader(capUrl, respStream);
                // A null resolver stops the reader from fetching external resources referenced by
                // the document.
                reader.XmlResolver = null;

                XmlDocument capDoc = new XmlDocument();
                capDoc.Load(reader);
                respStream.Close();
                foreach (XmlNode node in capDoc.GetElementsByTagName("FeatureType"))
                {
                    // Matching is exact and case-sensitive; if no FeatureType matches, _srs stays
                    // null.
                    if (node["Name"].InnerText == _typename)
                    {
                        _srs = node["SRS"].InnerText;
                        break;
                    }
                }

                _mapbasicCoordSys = InteropHelper.GetCoordSysFromEPSG(_srs);
                _prjCoordSys = _mapbasicCoordSys.Replace("Earth Projection", "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.WFSDIH_GETCAPABILITYERROR + "(" + capUrl + ")",
                    CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Information);
                throw ex;
            }

            // Defaults to 1.0.0 when the URL has no version; this line is not reached if the
            // lookup above threw.
            _version = webUrl.GetParamUseDefaultIfNullOrEmpty("version", DEFAULT_VERSION);
        }

        public string Typename
        {
            get { return _typename; }
        }

        public string Srs
        {
            get { return _srs; }
        }

        public string MapBasicCoordSys
        {
            get { return _mapbasicCoordSys; }
        }

        public string PrjCoordSys
        {
            get { return _prjCoordSys; }
        }

        public string Version
        {
            get { return _version; }
        }
    }
}
