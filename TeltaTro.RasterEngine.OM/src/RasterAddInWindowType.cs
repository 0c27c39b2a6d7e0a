/*
 * Names the add-in's window kinds; each docked MiWindow records one, and
 * RasterUserControlDictionary keys allow at most one panel per kind.
 */
namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// The add-in's windows and ribbon parts; keys the docked panels in MiProAddInBase.RasterUserControlList.
    /// </summary>
    public enum RasterAddInWindowType
    {
        /// <summary>
        /// Zero is the default, so a MiWindow built from a window id alone reports None.
        /// </summary>
        None = 0,
        /// <summary>
        /// The following values count up from 1 in this order, so inserting or reordering members
        /// changes their numbers.
        /// </summary>
        Ribbonframe,
        Clip,
        Classify,
        AlignRaster,
        Combine,
        VRTEditor,
        WarpImage,
        Analysis_Polygonise,
        Rasterize,
        RasterProcessor,
        HeatmapDensityEstimate,
        Gridding_Assignment,
        Gridding_Interpolation,
        Gridding_Heatmap,
        Gridding_LidarAnalysis,
        Gridding_LIDARAnalysis_Elevation,
        Controlpoint,
        LineOfSight,
        CrossSection,
        HillShade,
        AdvancedColor,
        DisplaySettings
    }
}
