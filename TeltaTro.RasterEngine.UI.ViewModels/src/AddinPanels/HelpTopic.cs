namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Help topics of the raster add-in; the number after X is the topic id the host's help opens.
    /// The 020 ribbon layout (RasterRibbonMenu.xml) names them in its HelpTopicID attributes.
    /// </summary>
    public enum HelpTopic
    {
        X20050_Raster_Ribbon = 20050,
        X20051_Raster_Operations = 20051,
        X20052_Preference_Main = 20052,
        X20053_Raster_Rendering = 20053,
        X20054_Raster_Analysis = 20054,
        X20055_Raster_Processing = 20055,
        X20056_Raster_CreateRaster = 20056,
        X20057_AssignmentExpressionDetails = 20057,
        X20058_InterpolationDetails = 20058,
        X20059_HeatmapDetails = 20059,
        X20060_LidarAnalysisDetails = 20060,
        X20061_LidarAnalysis_ElevationDetails = 20061
    }
}
