/*
 * Mirrors the engine's spatial object types for the dialog and converts both ways by matching case
 * names. Anything unmatched falls back to SYSTEM_DEFAULT.
 */
using EasyLoaderCore;

namespace WelviVio
{
    /// <summary>
    /// The spatial object types the Options dialog offers; each maps to the engine's SpatialObjectType.
    /// </summary>
    public enum ViewModelSpatialObjectType
    {
        SYSTEM_DEFAULT,
        MICODE,
        XY,
    }

    public static class ViewModelSpatialObjectTypeExtensions
    {
        /// <summary>
        /// A value outside the three names, such as an integer cast to the enum, also becomes
        /// SYSTEM_DEFAULT.
        /// </summary>
        public static SpatialObjectType ToSpatialObjectType(this ViewModelSpatialObjectType value)
        {
            switch (value)
            {
                case ViewModelSpatialObjectType.MICODE:
                    return SpatialObjectType.MICODE;
                case ViewModelSpatialObjectType.XY:
                    return SpatialObjectType.XY;
                default:
                    return SpatialObjectType.SYSTEM_DEFAULT;
            }
        }

        /// <summary>
        /// The parameter is nullable so that an unset engine option maps cleanly: null matches no
        /// case and reaches the default branch.
        /// </summary>
        public static ViewModelSpatialObjectType FromSpatialObjectType(SpatialObjectType? value)
        {
            switch (value)
            {
                case SpatialObjectType.MICODE:
                    return ViewModelSpatialObjectType.MICODE;
                case SpatialObjectType.XY:
                    return ViewModelSpatialObjectType.XY;
                default:
                    return ViewModelSpatialObjectType.SYSTEM_DEFAULT;
            }
        }
    }
}
