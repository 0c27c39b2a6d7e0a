/*
 * Azimuthal view of CoordSysParms, holding datum, units, origin point and one Range double.
 */
using System;
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsAzimuthal {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public DPoint Origin;
        public double Range;
    };
}
