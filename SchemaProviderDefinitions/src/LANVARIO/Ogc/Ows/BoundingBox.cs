// LANVARIO.Ogc.Ows.BoundingBox belongs to 038's assembly (LANVARIO.Ogc.Ows, issue 13), which does not
// build yet; it stands here until that assembly holds it, then this file leaves the build.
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
}
