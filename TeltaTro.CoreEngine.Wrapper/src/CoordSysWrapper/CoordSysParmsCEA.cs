/*
 * CEA view of CoordSysParms, holding datum, units, an origin longitude and a single standard
 * parallel.
 */
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsCEA {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public double OriginLongitude;
        public double StdParallel;
    };
}
