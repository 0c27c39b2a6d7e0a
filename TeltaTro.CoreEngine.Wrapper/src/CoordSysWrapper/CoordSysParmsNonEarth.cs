/*
 * NonEarth view of CoordSysParms. It has no DatumInfo, so its short, bytes and units overlay the
 * start of the other views' datum.
 */
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsNonEarth {
        public short bIsotropic;
        public byte SysQuadrant;
        public MIUNIT CoordUnits;
        public byte UserQuadrant;
    };
}
