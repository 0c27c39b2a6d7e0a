/*
 * Albers view of CoordSysParms, holding datum, units, origin point, two standard parallels and
 * false easting and northing, read from offset 0.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsAlbers {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double StdParallel1;
        public double StdParallel2;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
