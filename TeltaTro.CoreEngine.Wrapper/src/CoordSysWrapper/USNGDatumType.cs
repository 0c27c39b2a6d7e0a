/*
 * Explicit codes declared out of numeric order: NAD27 is 62, NAD83 is 74 and WGS84 is 104.
 */
namespace TeltaTro.CoordSysWrapper {
    internal enum USNGDatumType {
        WGS84 = 104,
        NAD27 = 62,
        NAD83 = 74
    };
}
