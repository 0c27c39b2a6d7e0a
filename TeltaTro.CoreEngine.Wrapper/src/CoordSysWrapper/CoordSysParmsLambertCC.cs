/*
 * LambertCC view of CoordSysParms, holding datum, units, origin, two standard parallels and false
 * offsets, matching the Conic and Albers layouts field for field.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsLambertCC {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double StdParallel1;
        public double StdParallel2;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
