/*
 * Stereographic view of CoordSysParms, holding datum, units, origin, scale factor and false
 * offsets, the same layout as TM.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsStereographic {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double ScaleFactor;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
