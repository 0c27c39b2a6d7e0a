/*
 * Cassini view of CoordSysParms, holding datum, units, origin point, and false easting and
 * northing, overlaid at offset 0.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsCassini {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
