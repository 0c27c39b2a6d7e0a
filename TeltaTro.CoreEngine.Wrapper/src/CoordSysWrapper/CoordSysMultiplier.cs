/*
 * Groups an X/Y multiplier pair and an X/Y offset pair as four doubles.
 */
namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysMultiplier {
        public double MultiplierX;
        public double MultiplierY;
        public double OffsetX;
        public double OffsetY;
    };
}
