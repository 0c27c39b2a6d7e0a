/*
 * Conic view of CoordSysParms. Its fields match CoordSysParmsAlbers and CoordSysParmsLambertCC in
 * type and order, so those three views read identical bytes.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsConic {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double StdParallel1;
        public double StdParallel2;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
