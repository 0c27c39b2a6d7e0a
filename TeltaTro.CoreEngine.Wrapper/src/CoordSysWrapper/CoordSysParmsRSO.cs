/*
 * RSO view of CoordSysParms. After datum, units and origin, it adds both an azimuth and a bearing
 * ahead of the scale factor and false offsets.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsRSO {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double Azimuth;
        public double Bearing;
        public double ScaleFactor;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
