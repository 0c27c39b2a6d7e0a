/*
 * Three distance calculation modes, numbered 0 through 2 by declaration order.
 */
namespace TeltaTro.CoordSysWrapper {
    internal enum DistCalcType {
        DIST_SPHERICAL,
        DIST_CARTESIAN,
        DIST_OLD_WAY
    };
}
