/*
 * Holds two sets of six double coefficients, Alpha and Beta. Twelve doubles make 96 bytes, exactly
 * the span CoordSysParms reserves from offset 144 to 240.
 */
namespace TeltaTro.CoordSysWrapper {
    public struct AffineInfo {
        public double _Alpha0;
        public double _Alpha1;
        public double _Alpha2;
        public double _Alpha3;
        public double _Alpha4;
        public double _Alpha5;
        public double _Beta0;
        public double _Beta1;
        public double _Beta2;
        public double _Beta3;
        public double _Beta4;
        public double _Beta5;
    };
}
