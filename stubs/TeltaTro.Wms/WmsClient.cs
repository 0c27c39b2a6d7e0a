// Stand-in for the host's managed WMS client: it keeps the request state of one WMS layer
// (image format, transparency, spatial reference system, bounds) and raises the three
// change events that the engine wrapper's WmsClientEventReceiver (019) listens to.
using System;

namespace TeltaTro.Wms
{
    public class WmsClient
    {
        public delegate void ClientImagePropertiesChangedHandler(WmsClient pWmsClient);
        public delegate void ClientSrsChangedHandler(WmsClient pWmsClient);
        public delegate void ClientBoundsChangedHandler(WmsClient pWmsClient);

        /// <summary>Raised when a property that changes the requested image changes.</summary>
        public event ClientImagePropertiesChangedHandler ClientImagePropertiesChanged;
        /// <summary>Raised when the spatial reference system of the requests changes.</summary>
        public event ClientSrsChangedHandler ClientSrsChanged;
        /// <summary>Raised when the bounds of the layer change.</summary>
        public event ClientBoundsChangedHandler ClientBoundsChanged;

        private string _imageFormat = "image/png";
        private bool _transparent;
        private string _srs = "EPSG:4326";
        private double _minX = -180, _minY = -90, _maxX = 180, _maxY = 90;

        public string ImageFormat
        {
            get { return _imageFormat; }
            set
            {
                if (_imageFormat == value) return;
                _imageFormat = value;
                ClientImagePropertiesChanged?.Invoke(this);
            }
        }

        public bool Transparent
        {
            get { return _transparent; }
            set
            {
                if (_transparent == value) return;
                _transparent = value;
                ClientImagePropertiesChanged?.Invoke(this);
            }
        }

        public string Srs
        {
            get { return _srs; }
            set
            {
                if (_srs == value) return;
                _srs = value;
                ClientSrsChanged?.Invoke(this);
            }
        }

        public double MinX { get { return _minX; } }
        public double MinY { get { return _minY; } }
        public double MaxX { get { return _maxX; } }
        public double MaxY { get { return _maxY; } }

        public void SetBounds(double minX, double minY, double maxX, double maxY)
        {
            _minX = minX; _minY = minY; _maxX = maxX; _maxY = maxY;
            ClientBoundsChanged?.Invoke(this);
        }
    }
}
