/*
 * Krovak view of CoordSysParms. After datum and units, an origin point, one standard parallel and
 * an azimuth come before false easting and northing.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsKrovak {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double StdParallel;
        public double Azimuth;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
