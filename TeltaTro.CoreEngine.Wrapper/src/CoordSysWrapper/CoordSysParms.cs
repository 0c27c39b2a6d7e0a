/*
 * Overlays every projection's parameter struct at offset 0 of one explicitly laid-out block, then
 * places affine, unit and Z/M settings at fixed offsets after it. A caller reads the view that
 * matches the coordinate system's projection. Reading through another view reinterprets the same
 * bytes under different field names.
 */
using System.Runtime.InteropServices;
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    /// <summary>
    /// With Pack=8 and double fields, the total size rounds up to a multiple of 8. The last field
    /// ends at byte 256, so no tail padding is added.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack=8)]
    internal struct CoordSysParms {
        [FieldOffset(0)]
        public CoordSysParmsCommon Common;
        [FieldOffset(0)]
        public CoordSysParmsNonEarth NonEarth;
        [FieldOffset(0)]
        public CoordSysParmsLL LL;
        [FieldOffset(0)]
        public CoordSysParmsCEA CEA;
        [FieldOffset(0)]
        public CoordSysParmsLambertCC LambertCC;
        [FieldOffset(0)]
        public CoordSysParmsLambertAEA LambertAEA;
        [FieldOffset(0)]
        public CoordSysParmsAzimuthal Azimuthal;
        [FieldOffset(0)]
        public CoordSysParmsConic Conic;
        [FieldOffset(0)]
        public CoordSysParmsHotine Hotine;
        [FieldOffset(0)]
        public CoordSysParmsTM TM;
        [FieldOffset(0)]
        public CoordSysParmsAlbers Albers;
        [FieldOffset(0)]
        public CoordSysParmsMercator Mercator;
        [FieldOffset(0)]
        public CoordSysParmsMiller Miller;
        [FieldOffset(0)]
        public CoordSysParmsRobinson Robinson;
        [FieldOffset(0)]
        public CoordSysParmsMollweide Mollweide;
        [FieldOffset(0)]
        public CoordSysParmsEckert4 Eckert4;
        [FieldOffset(0)]
        public CoordSysParmsEckert6 Eckert6;
        [FieldOffset(0)]
        public CoordSysParmsSinusoidal Sinusoidal;
        [FieldOffset(0)]
        public CoordSysParmsGall Gall;
        [FieldOffset(0)]
        public CoordSysParmsNZMG NZMG;
        [FieldOffset(0)]
        public CoordSysParmsStereographic Stereographic;
        [FieldOffset(0)]
        public CoordSysParmsSwiss Swiss;
        [FieldOffset(0)]
        public CoordSysParmsPolyconic Polyconic;
        [FieldOffset(0)]
        public CoordSysParmsCassini Cassini;
        [FieldOffset(0)]
        public CoordSysParmsDblStereographic DblStereographic;
        [FieldOffset(0)]
        public CoordSysParmsKrovak Krovak;
        [FieldOffset(0)]
        public CoordSysParmsCylindrical Cylindrical;
        [FieldOffset(0)]
        public CoordSysParmsRSO RSO;
        /// <summary>
        /// AffineInfo is 96 bytes, so it fills bytes 144 to 240. Any overlaid view longer than 144
        /// bytes would collide with it.
        /// </summary>
        [FieldOffset(144)]
        public AffineInfo ProjAffineInfo;
        [FieldOffset(240)]
        public byte bProjAffine;
        /// <summary>
        /// Starts at 244, which leaves bytes 241 to 243 unused after the one-byte bProjAffine.
        /// </summary>
        [FieldOffset(244)]
        public MIUNIT UserCoordUnits;
        [FieldOffset(246)]
        public MZInfo MZ;
        /// <summary>
        /// pad1 and pad2 cover bytes 250 to 255. The int at 250 is not 4-byte aligned, which
        /// explicit layout permits.
        /// </summary>
        [FieldOffset(250)]
        public int pad1;
        [FieldOffset(254)]
        public short pad2;
    };
}
