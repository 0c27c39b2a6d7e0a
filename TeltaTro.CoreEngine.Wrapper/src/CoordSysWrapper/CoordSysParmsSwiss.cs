/*
 * Swiss view of CoordSysParms, holding datum, units, origin point, and false easting and northing.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsSwiss {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
