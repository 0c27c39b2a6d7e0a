/*
 * Numbers the projection kinds from 0 by declaration order, so inserting or reordering members
 * shifts every later value.
 */
namespace TeltaTro.CoordSysWrapper {
    internal enum mCoordSysType {
        NonEarth,
        LongLat,
        CylindricalEqualArea,
        LambertConformalConic,
        LambertAzimuthalEqualArea,
        AzimuthalEquidistant,
        EquidistantConic,
        HotineObliqueMercator,
        TransverseMercator,
        AlbersEqualAreaConic,
        Mercator,
        MillerCylindrical,
        Robinson,
        Mollweide,
        EckertIV,
        EckertVI,
        Sinusoidal,
        Gall,
        NewZealandMapGrid,
        LambertConformalConicBelgium,
        Stereographic,
        TransverseMercatorDenmarkS34J,
        TransverseMercatorDenmarkS34S,
        TransverseMercatorDenmarkS45B,
        TransverseMercatorFinland,
        SwissObliqueMercator,
        MercatorStdParallel,
        Polyconic,
        AzimuthalEquidistantOblique,
        LambertAzimuthalEqualAreaOblique,
        CassiniSoldner,
        DblStereographic,
        /// <summary>
        /// Aliases DblStereographic (31), so a switch or ToString cannot tell the two names apart.
        /// EquidistantCylindrical therefore becomes 32, not 33.
        /// </summary>
        Krovak = DblStereographic,
        EquidistantCylindrical
    };
}
