/*
 * Carries an ellipsoid code, three shifts, three rotations, a scale adjustment, a prime meridian
 * and a datum code. Sequential layout pads Ellipsoid out to 8 bytes.
 */
namespace TeltaTro.CoordSysWrapper {
    public struct DatumInfo {
        public byte Ellipsoid;
        public double ShiftX;
        public double ShiftY;
        public double ShiftZ;
        public double RotateX;
        public double RotateY;
        public double RotateZ;
        public double ScaleAdjust;
        public double PrimeMeridian;
        public short Datum;
    };
}
