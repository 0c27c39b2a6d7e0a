/*
 * Miller view of CoordSysParms, holding datum, units and one origin longitude.
 */
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsMiller {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public double OriginLongitude;
    };
}
