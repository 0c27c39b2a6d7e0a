/*
 * Hotine view of CoordSysParms, holding datum, units, origin point, azimuth, scale factor and
 * false easting and northing.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsHotine {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double Azimuth;
        public double ScaleFactor;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
