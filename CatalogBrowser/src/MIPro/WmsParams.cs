/*
 * Derives WMS settings from a GetMap URL: the SRS and its coordinate system, the version, image
 * format, layers and bounding box, each with a default where the URL is silent. When the SRS is
 * missing, the user is asked to pick a coordinate system until one has an EPSG code. If they
 * cancel, construction stops early with MapBasicCoordSys empty and version, format, layers and box
 * left unset.
 */
using System;
using System.Globalization;

namespace LANVARIO.MIPro
{
    class WmsParams
    {
        private const string DEFAULT_FORMAT = "image/png";
        private const string DEFAULT_VERSION = "1.1.1";

        private string _srs;
        private string _mapbasicCoordSys;
        private string _version;
        private string _format;
        private string _layers;
        private Ogc.Ows.BoundingBox _bbox;

        public WmsParams(WebServiceUrl webUrl)
        {
            // srs takes precedence; crs is only read when srs is missing or empty.
            _srs = webUrl.GetParam("srs");
            if (string.IsNullOrEmpty(_srs))
            {
                _srs = webUrl.GetParam("crs");
            }

            if (!string.IsNullOrEmpty(_srs) && _srs.ToLowerInvariant().StartsWith("epsg:"))
            {
                _mapbasicCoordSys = InteropHelper.GetCoordSysFromEPSG(_srs);
            }
            else
            {
                // A non-EPSG value is used directly as the coordinate system string.
                _mapbasicCoordSys = _srs;
            }
            if (string.IsNullOrEmpty(_mapbasicCoordSys))
            {
                string strEpsg = "-1";
                // Repeats the picker until the chosen system maps to an EPSG code, with null and
                // -1 both treated as no code; the SRS then becomes epsg: plus that code.
                do
                {
                    _mapbasicCoordSys = InteropHelper.SelectCoordinateSystem();
                    if (string.IsNullOrEmpty(_mapbasicCoordSys))
                    {
                        return;
                    }
                    strEpsg = InteropHelper.GetEPSGFromCoordSys(_mapbasicCoordSys);
                } while (strEpsg == null || strEpsg == "-1");
                _srs = string.Format("epsg:{0}", strEpsg);
            }
            _version = webUrl.GetParamUseDefaultIfNullOrEmpty("version", DEFAULT_VERSION);
            _format = webUrl.GetParamUseDefaultIfNullOrEmpty("format", DEFAULT_FORMAT);
            _layers = webUrl.GetParam("layers");
            //In mpsg param for bbox is bounds string comma separated
            string bounds = webUrl.GetParam("bbox");
            if (!string.IsNullOrEmpty(bounds))
            {
                string[] corners = bounds.Split(',');
                // At least four comma-separated values are needed and extras are ignored; e.g.
                // bbox=10.5,45,12,47 gives minx 10.5, miny 45, maxx 12 and maxy 47.
                if (corners.Length > 3)
                {
                    double minx = -180d;
                    double miny = -90d;
                    double maxx = 180d;
                    double maxy = 90d;
                    // Any value that fails to parse abandons the whole box, so _bbox stays null
                    // and the whole-world default below applies rather than a partly parsed box.
                    try
                    {
                        minx = Double.Parse(corners[0], NumberStyles.Float, CultureInfo.InvariantCulture);
                        miny = Double.Parse(corners[1], NumberStyles.Float, CultureInfo.InvariantCulture);
                        maxx = Double.Parse(corners[2], NumberStyles.Float, CultureInfo.InvariantCulture);
                        maxy = Double.Parse(corners[3], NumberStyles.Float, CultureInfo.InvariantCulture);
                        _bbox = new Ogc.Ows.BoundingBox(minx, miny, maxx, maxy);
                    }
                    catch { }
                }
            }
            if (_bbox == null)
            {
                _bbox = new Ogc.Ows.BoundingBox(-180, -90, 180, 90);
            }
        }

        public string Srs
        {
            get { return _srs; }
        }

        public string MapBasicCoordSys
        {
            get { return _mapbasicCoordSys; }
        }

        public string Version
        {
            get { return _version; }
        }

        public string Format
        {
            get { return _format; }
        }

        public string Layers
        {
            get { return _layers; }
        }

        public Ogc.Ows.BoundingBox Bbox
        {
            get { return _bbox; }
        }
    }
}
