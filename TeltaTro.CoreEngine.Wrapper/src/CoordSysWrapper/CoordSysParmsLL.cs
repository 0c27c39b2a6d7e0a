/*
 * LL view of CoordSysParms. Its units field is CoordUnits_unused, and a signed-byte quadrant comes
 * before the standard parallel.
 */
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsLL {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits_unused;
        public sbyte SysQuadrant;
        public double StdParallel;
    };
}
