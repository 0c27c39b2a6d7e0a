// Stand-in for the host geometry library's DRect (MIGeometry.dll, not in the repo): a rectangle in
// map coordinates, used here only as the area argument of the attribution text.
namespace TeltaTro.MelsaNex.MiGeometry
{
    public struct DRect
    {
        public DRect(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }

        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }
    }
}
