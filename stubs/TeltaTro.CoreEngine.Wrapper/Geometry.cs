// Stand-in for the engine's point value types (TeltaTro.Geometry) that the wrapper structs
// and tool interfaces use; compiled into the wrapper assembly.
namespace TeltaTro.Geometry
{
    /// <summary>A point in double precision coordinates.</summary>
    public struct DPoint
    {
        public double x;
        public double y;

        public DPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>A point in integer (client window) coordinates.</summary>
    public struct LPoint
    {
        public int x;
        public int y;

        public LPoint(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
