/*
 * Mercator view of CoordSysParms, holding datum, units, origin longitude and one standard
 * parallel, the same layout as CEA.
 */
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsMercator {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public double OriginLongitude;
        public double StdParallel;
    };
}
