/*
 * DblStereographic view of CoordSysParms. It has the same field types and order as the
 * Stereographic and TM views, so their bytes line up exactly.
 */
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsDblStereographic {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double ScaleFactor;
        public double FalseEasting;
        public double FalseNorthing;
    };
}
