/*
 * String keys for the raster add-in's docked panels. Each WINDOWNAME value names a panel window,
 * and each WINDOWICON value is the image file name shown for a panel. They are const, so their
 * values are compiled into every assembly that uses them, and changing one requires rebuilding
 * those callers.
 */
namespace TeltaTro.RasterEngine.UI.Addin
{
    /// <summary>
    /// Names and icons of the add-in's docked panels.
    /// </summary>
    public static class RasterAddInConstants
    {
        /// <summary>
        /// All window names follow the pattern Raster&lt;Tool&gt;Window, and each icon constant
        /// with the same suffix belongs to the same panel.
        /// </summary>
        public const string RASTERADDIN_WINDOWNAME_CLIP = "RasterClipWindow";
        public const string RASTERADDIN_WINDOWNAME_CLASSIFY = "RasterClassifyWindow";
        public const string RASTERADDIN_WINDOWNAME_ALIGN = "RasterAlignWindow";
        public const string RASTERADDIN_WINDOWNAME_COMBINE = "RasterCombineWindow";
        public const string RASTERADDIN_WINDOWNAME_VRT = "RasterVRTWindow";
        public const string RASTERADDIN_WINDOWNAME_WARPIMAGE = "RasterWarpImageWindow";
        public const string RASTERADDIN_WINDOWNAME_POLYGONISE = "RasterPolygoniseWindow";
        public const string RASTERADDIN_WINDOWNAME_RASTERIZE = "RasterRasterizeWindow";
        public const string RASTERADDIN_WINDOWNAME_RASTERPROCESSOR = "RasterProcessorWindow";
        /// <summary>
        /// No icon constant carries this suffix.
        /// </summary>
        public const string RASTERADDIN_WINDOWNAME_HEATMAPDENSITYESTIMATE = "RasterHeatmapDensityEstimateWindow";
        /// <summary>
        /// The gridding window names each have a matching GRIDDING_ icon below.
        /// </summary>
        public const string RASTERADDIN_WINDOWNAME_GRIDDING_ASSIGNMENT = "RasterGriddingAssignmentWindow";
        public const string RASTERADDIN_WINDOWNAME_GRIDDING_INTERPOLATION = "RasterGriddingInterpolationWindow";
        public const string RASTERADDIN_WINDOWNAME_GRIDDING_HEATMAP = "RasterGriddingHeatmapWindow";
        public const string RASTERADDIN_WINDOWNAME_GRIDDING_LIDARANALYSIS = "RasterGriddingLidarAnalysisWindow";
        public const string RASTERADDIN_WINDOWNAME_LIDARANALYSIS_ELEVATION = "RasterLidarAnalysisElevationWindow";
        public const string RASTERADDIN_WINDOWNAME_LINEOFSIGHT = "RasterLineOfSightWindow";
        public const string RASTERADDIN_WINDOWNAME_CROSSSECTION = "RasterCrossSectionWindow";
        public const string RASTERADDIN_WINDOWNAME_ADVANCEDCOLOR = "RasterAdvancedColorWindow";
        public const string RASTERADDIN_WINDOWNAME_HILLSHADE = "RasterHillShadeWindow";

        public const string RASTERADDIN_WINDOWICON_CLIP = "clip_16x16.png";
        public const string RASTERADDIN_WINDOWICON_CLASSIFY = "classifyReclassify_16x16.png";
        public const string RASTERADDIN_WINDOWICON_ALIGN = "align_16x16.png";
        public const string RASTERADDIN_WINDOWICON_COMBINE = "combine_16x16.png";
        public const string RASTERADDIN_WINDOWICON_VRT = "vrt_16x16.png";
        public const string RASTERADDIN_WINDOWICON_WARPIMAGE = "warpimage_16x16.png";
        public const string RASTERADDIN_WINDOWICON_POLYGONISE = "polygonise_16x16.png";
        public const string RASTERADDIN_WINDOWICON_RASTERIZE = "rasterize_16x16.png";
        public const string RASTERADDIN_WINDOWICON_RASTERPROCESSOR = "rasterprocessor_16x16.png";
        /// <summary>
        /// This group icon has no window name of the same suffix.
        /// </summary>
        public const string RASTERADDIN_WINDOWICON_GRIDDING = "Raster_Heatmap_group_16x16.png";
        public const string RASTERADDIN_WINDOWICON_GRIDDING_HEATMAP = "Heatmap_ribbon2_16x16.png";
        public const string RASTERADDIN_WINDOWICON_GRIDDING_ASSIGNMENT = "Raster_Assignment_group_16x16.png";
        /// <summary>
        /// The value must match the image file name exactly, including "group16x16" with no
        /// underscore before the size.
        /// </summary>
        public const string RASTERADDIN_WINDOWICON_GRIDDING_INTERPOLATION = "Raster_Interpolate_group16x16.png";
        /// <summary>
        /// The two lidar icons do not follow the _16x16.png naming used by the others.
        /// </summary>
        public const string RASTERADDIN_WINDOWICON_GRIDDING_LIDARANALYSIS = "Lidar_Complex.png";
        /// <summary>
        /// This pairs with RASTERADDIN_WINDOWNAME_LIDARANALYSIS_ELEVATION, even though the suffix
        /// differs and uses mixed case.
        /// </summary>
        public const string RASTERADDIN_WINDOWICON_GRIDDING_LIDARANALYSIS_Elevation = "Lidar_Simple.png";
        public const string RASTERADDIN_WINDOWICON_LINEOFSIGHT = "lineOfSight_16x16.png";
        public const string RASTERADDIN_WINDOWICON_CROSSSECTION = "crossSection_16x16.png";
        public const string RASTERADDIN_WINDOWICON_ADVANCEDCOLOR = "colorStretch_16x16.png";
        public const string RASTERADDIN_WINDOWICON_HILLSHADE = "hillShade_16x16.png";
    }
}
