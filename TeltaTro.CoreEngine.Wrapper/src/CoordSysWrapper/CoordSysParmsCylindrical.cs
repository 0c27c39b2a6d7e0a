/*
 * Cylindrical view of CoordSysParms, holding datum, units, origin longitude and standard parallel,
 * then false easting and northing.
 */
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsCylindrical {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public double OriginLongitude;
        public double StdParallel;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
