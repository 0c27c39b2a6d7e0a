/*
 * Groups the semi-major axis, eccentricity squared and flattening as three doubles.
 */
namespace TeltaTro.CoordSysWrapper {
    internal struct EllipsoidInfo {
        public double SemiMajorAxis;
        public double EccentricitySquared;
        public double Flattening;
    };
}
