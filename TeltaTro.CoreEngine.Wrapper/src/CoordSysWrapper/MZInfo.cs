/*
 * Two short settings plus a Z unit, embedded in CoordSysParms at offset 246.
 */
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    public struct MZInfo {
        public short bSupportMZ;
        public short bZUnitSet;
        public MIUNIT ZUnit;
    };
}
