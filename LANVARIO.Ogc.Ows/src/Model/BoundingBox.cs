using System.Windows;

namespace LANVARIO.Ogc.Ows
{
    /// <summary>
    /// An OWS bounding box: lower (min x, min y) and upper (max x, max y) corner in an optional
    /// coordinate reference system.
    /// </summary>
    public class BoundingBox
    {
        public BoundingBox(double minX, double minY, double maxX, double maxY)
        {
            LowerCornerXY = new Point(minX, minY);
            UpperCornerXY = new Point(maxX, maxY);
        }

        public Point LowerCornerXY { get; set; }

        public Point UpperCornerXY { get; set; }

        public string CoordinateReferenceSystem { get; set; }
    }

    /// <summary>
    /// A bounding box in WGS 84 longitude/latitude (ows:WGS84BoundingBox).
    /// </summary>
    public class WGS84BoundingBox : BoundingBox
    {
        public const string WGS84_CRS = "urn:ogc:def:crs:OGC:2:84";

        public WGS84BoundingBox(double minX, double minY, double maxX, double maxY)
            : base(minX, minY, maxX, maxY)
        {
            CoordinateReferenceSystem = WGS84_CRS;
        }
    }
}
