/*
 * Packs an int Units value with two shorts, MaxPrecision and SigFigs.
 */
namespace TeltaTro.CoordSysWrapper {
    internal struct UnitInfo {
        public int Units;
        public short MaxPrecision;
        public short SigFigs;
    };
}
