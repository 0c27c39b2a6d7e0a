/*
 * Generic view of CoordSysParms. After datum and units, seven doubles expose by index the bytes
 * that most projection views place there by name.
 */
using Ixbemex;

namespace TeltaTro.CoordSysWrapper {
    internal struct CoordSysParmsCommon {
        public DatumInfo DatumInfo;
        public MIUNIT CoordUnits;
        public double DoubleParms0;
        public double DoubleParms1;
        public double DoubleParms2;
        public double DoubleParms3;
        public double DoubleParms4;
        public double DoubleParms5;
        public double DoubleParms6;
    };
}
