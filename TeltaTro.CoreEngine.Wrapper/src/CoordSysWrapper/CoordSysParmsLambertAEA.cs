/*
 * LambertAEA view of CoordSysParms. It has the same fields and order as the Azimuthal view, so
 * both read identical bytes.
 */
using System;
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsLambertAEA {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double Range;
    };
}
