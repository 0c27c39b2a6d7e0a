namespace TeltaTro.RasterEngine.UI.Resources {
    public partial class Strings {
        
        public static string ViewShedOptions_OutputClassifiedRaster {
            get {
                return ResourceManager.GetString("ViewShedOptions_OutputClassifiedRaster", resourceCulture);
            }
        }

        public static string ViewShedOptions_OutputClassifiedRasterDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_OutputClassifiedRasterDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_OutputGrid {
            get {
                return ResourceManager.GetString("ViewShedOptions_OutputGrid", resourceCulture);
            }
        }

        public static string ViewShedOptions_OutputGridDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_OutputGridDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_OutputIntervisibilityRaster {
            get {
                return ResourceManager.GetString("ViewShedOptions_OutputIntervisibilityRaster", resourceCulture);
            }
        }

        public static string ViewShedOptions_OutputIntervisibilityRaster_Description {
            get {
                return ResourceManager.GetString("ViewShedOptions_OutputIntervisibilityRaster_Description", resourceCulture);
            }
        }

        public static string ViewShedOptions_ParameterlUnitsDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_ParameterlUnitsDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_ParameterUnits {
            get {
                return ResourceManager.GetString("ViewShedOptions_ParameterUnits", resourceCulture);
            }
        }

        public static string ViewShedOptions_Radius {
            get {
                return ResourceManager.GetString("ViewShedOptions_Radius", resourceCulture);
            }
        }

        public static string ViewShedOptions_RadiusDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_RadiusDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_SpecifyParameterUnit {
            get {
                return ResourceManager.GetString("ViewShedOptions_SpecifyParameterUnit", resourceCulture);
            }
        }

        public static string ViewShedOptions_SweepAngle {
            get {
                return ResourceManager.GetString("ViewShedOptions_SweepAngle", resourceCulture);
            }
        }

        public static string ViewShedOptions_SweepAngleDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_SweepAngleDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_SweepAzimuth {
            get {
                return ResourceManager.GetString("ViewShedOptions_SweepAzimuth", resourceCulture);
            }
        }

        public static string ViewShedOptions_SweepAzimuthDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_SweepAzimuthDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_TabFile {
            get {
                return ResourceManager.GetString("ViewShedOptions_TabFile", resourceCulture);
            }
        }

        public static string ViewShedOptions_TabFileDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_TabFileDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_UseClipToViewShedRedii {
            get {
                return ResourceManager.GetString("ViewShedOptions_UseClipToViewShedRedii", resourceCulture);
            }
        }

        public static string ViewShedOptions_UseClipToViewShedRediiDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_UseClipToViewShedRediiDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_UseComplexCalculation {
            get {
                return ResourceManager.GetString("ViewShedOptions_UseComplexCalculation", resourceCulture);
            }
        }

        public static string ViewShedOptions_UseComplexCalculationDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_UseComplexCalculationDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_UseNullCellOutside {
            get {
                return ResourceManager.GetString("ViewShedOptions_UseNullCellOutside", resourceCulture);
            }
        }

        public static string ViewShedOptions_UseNullCellOutsideDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_UseNullCellOutsideDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_UseSweepAngle {
            get {
                return ResourceManager.GetString("ViewShedOptions_UseSweepAngle", resourceCulture);
            }
        }

        public static string ViewShedOptions_UseSweepAngleDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_UseSweepAngleDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_VerticalUnits {
            get {
                return ResourceManager.GetString("ViewShedOptions_VerticalUnits", resourceCulture);
            }
        }

        public static string ViewShedOptions_VerticalUnitsDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_VerticalUnitsDescription", resourceCulture);
            }
        }

        public static string ViewShedOptions_XY {
            get {
                return ResourceManager.GetString("ViewShedOptions_XY", resourceCulture);
            }
        }

        public static string ViewShedOptions_XYDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_XYDescription", resourceCulture);
            }
        }

        public static string Volume_CellCount {
            get {
                return ResourceManager.GetString("Volume_CellCount", resourceCulture);
            }
        }
        
        public static string Volume_ConstantValue {
            get {
                return ResourceManager.GetString("Volume_ConstantValue", resourceCulture);
            }
        }
        
        public static string Volume_ConstantValue_Description {
            get {
                return ResourceManager.GetString("Volume_ConstantValue_Description", resourceCulture);
            }
        }
        
        public static string Volume_CreateFileOutput {
            get {
                return ResourceManager.GetString("Volume_CreateFileOutput", resourceCulture);
            }
        }
        
        public static string Volume_CreateFileOutput_Description {
            get {
                return ResourceManager.GetString("Volume_CreateFileOutput_Description", resourceCulture);
            }
        }
        
        public static string Volume_Input {
            get {
                return ResourceManager.GetString("Volume_Input", resourceCulture);
            }
        }
        
        public static string Volume_Message {
            get {
                return ResourceManager.GetString("Volume_Message", resourceCulture);
            }
        }
        
        public static string Volume_OpSettings {
            get {
                return ResourceManager.GetString("Volume_OpSettings", resourceCulture);
            }
        }
        
        public static string Volume_OutputUnits {
            get {
                return ResourceManager.GetString("Volume_OutputUnits", resourceCulture);
            }
        }
        
        public static string Volume_OutputUnits_Description {
            get {
                return ResourceManager.GetString("Volume_OutputUnits_Description", resourceCulture);
            }
        }
        
        public static string Volume_SecondaryGrid {
            get {
                return ResourceManager.GetString("Volume_SecondaryGrid", resourceCulture);
            }
        }
        
        public static string Volume_SecondaryGrid_Description {
            get {
                return ResourceManager.GetString("Volume_SecondaryGrid_Description", resourceCulture);
            }
        }
        
        public static string Volume_SetVolumeUnits {
            get {
                return ResourceManager.GetString("Volume_SetVolumeUnits", resourceCulture);
            }
        }
        
        public static string Volume_SetVolumeUnits_Description {
            get {
                return ResourceManager.GetString("Volume_SetVolumeUnits_Description", resourceCulture);
            }
        }
        
        public static string Volume_Title {
            get {
                return ResourceManager.GetString("Volume_Title", resourceCulture);
            }
        }
        
        public static string Volume_VerticalUnits {
            get {
                return ResourceManager.GetString("Volume_VerticalUnits", resourceCulture);
            }
        }
        
        public static string Volume_VerticalUnits_Description {
            get {
                return ResourceManager.GetString("Volume_VerticalUnits_Description", resourceCulture);
            }
        }
        
        public static string Volume_VolumeActions {
            get {
                return ResourceManager.GetString("Volume_VolumeActions", resourceCulture);
            }
        }
        
        public static string Volume_VolumeActions_Description {
            get {
                return ResourceManager.GetString("Volume_VolumeActions_Description", resourceCulture);
            }
        }
        
        public static string Volume_VolumeMethods {
            get {
                return ResourceManager.GetString("Volume_VolumeMethods", resourceCulture);
            }
        }
        
        public static string Volume_VolumeMethods_Description {
            get {
                return ResourceManager.GetString("Volume_VolumeMethods_Description", resourceCulture);
            }
        }
        
        public static string VolumeMethod_BetweenRasters {
            get {
                return ResourceManager.GetString("VolumeMethod_BetweenRasters", resourceCulture);
            }
        }
        
        public static string VolumeMethod_Constant {
            get {
                return ResourceManager.GetString("VolumeMethod_Constant", resourceCulture);
            }
        }
        
        public static string VRTTool_title {
            get {
                return ResourceManager.GetString("VRTTool_title", resourceCulture);
            }
        }
        
        public static string Warp_Affine_Coefficients {
            get {
                return ResourceManager.GetString("Warp_Affine_Coefficients", resourceCulture);
            }
        }
        
        public static string Warp_Affine_MatrixCoefficients {
            get {
                return ResourceManager.GetString("Warp_Affine_MatrixCoefficients", resourceCulture);
            }
        }
        
        public static string Warp_Affine_UserDefined {
            get {
                return ResourceManager.GetString("Warp_Affine_UserDefined", resourceCulture);
            }
        }
        
        public static string Warp_Affine_UserDefined_Transforms {
            get {
                return ResourceManager.GetString("Warp_Affine_UserDefined_Transforms", resourceCulture);
            }
        }
        
        public static string Warp_AffineCoefficients {
            get {
                return ResourceManager.GetString("Warp_AffineCoefficients", resourceCulture);
            }
        }
        
        public static string Warp_AffineCoefficients_Desc {
            get {
                return ResourceManager.GetString("Warp_AffineCoefficients_Desc", resourceCulture);
            }
        }
        
        public static string Warp_DefineRasterCellOrigin {
            get {
                return ResourceManager.GetString("Warp_DefineRasterCellOrigin", resourceCulture);
            }
        }
        
        public static string Warp_DefineRasterCellOrigin_Description {
            get {
                return ResourceManager.GetString("Warp_DefineRasterCellOrigin_Description", resourceCulture);
            }
        }
        
        public static string Warp_MatrixCoefficients {
            get {
                return ResourceManager.GetString("Warp_MatrixCoefficients", resourceCulture);
            }
        }
        
        public static string Warp_MatrixCoefficients_Desc {
            get {
                return ResourceManager.GetString("Warp_MatrixCoefficients_Desc", resourceCulture);
            }
        }
        
        public static string Warp_RasterCellOrigin {
            get {
                return ResourceManager.GetString("Warp_RasterCellOrigin", resourceCulture);
            }
        }
        
        public static string Warp_RasterCellOrigin_Description {
            get {
                return ResourceManager.GetString("Warp_RasterCellOrigin_Description", resourceCulture);
            }
        }
        
        public static string Warp_rotation {
            get {
                return ResourceManager.GetString("Warp_rotation", resourceCulture);
            }
        }
        
        public static string Warp_rotation_Desc {
            get {
                return ResourceManager.GetString("Warp_rotation_Desc", resourceCulture);
            }
        }
        
        public static string Warp_ScaleX {
            get {
                return ResourceManager.GetString("Warp_ScaleX", resourceCulture);
            }
        }
        
        public static string Warp_ScaleX_Desc {
            get {
                return ResourceManager.GetString("Warp_ScaleX_Desc", resourceCulture);
            }
        }
        
        public static string Warp_ScaleY {
            get {
                return ResourceManager.GetString("Warp_ScaleY", resourceCulture);
            }
        }
        
        public static string Warp_SenseTopDown {
            get {
                return ResourceManager.GetString("Warp_SenseTopDown", resourceCulture);
            }
        }
        
        public static string Warp_SenseTopDown_Desc {
            get {
                return ResourceManager.GetString("Warp_SenseTopDown_Desc", resourceCulture);
            }
        }
        
        public static string Warp_ShearX {
            get {
                return ResourceManager.GetString("Warp_ShearX", resourceCulture);
            }
        }
        
        public static string Warp_ShearX_Desc {
            get {
                return ResourceManager.GetString("Warp_ShearX_Desc", resourceCulture);
            }
        }
        
        public static string Warp_ShearY {
            get {
                return ResourceManager.GetString("Warp_ShearY", resourceCulture);
            }
        }
        
        public static string Warp_TranslateSourceX {
            get {
                return ResourceManager.GetString("Warp_TranslateSourceX", resourceCulture);
            }
        }
        
        public static string Warp_TranslateSourceX_Desc {
            get {
                return ResourceManager.GetString("Warp_TranslateSourceX_Desc", resourceCulture);
            }
        }
        
        public static string Warp_TranslateSourceY {
            get {
                return ResourceManager.GetString("Warp_TranslateSourceY", resourceCulture);
            }
        }
        
        public static string Warp_TranslateToWorldX {
            get {
                return ResourceManager.GetString("Warp_TranslateToWorldX", resourceCulture);
            }
        }
        
        public static string Warp_TranslateToWorldX_Desc {
            get {
                return ResourceManager.GetString("Warp_TranslateToWorldX_Desc", resourceCulture);
            }
        }
        
        public static string Warp_TranslateToWorldY {
            get {
                return ResourceManager.GetString("Warp_TranslateToWorldY", resourceCulture);
            }
        }
        
        public static string Warp_Values {
            get {
                return ResourceManager.GetString("Warp_Values", resourceCulture);
            }
        }
        
        public static string WarpImage_AddPoint {
            get {
                return ResourceManager.GetString("WarpImage_AddPoint", resourceCulture);
            }
        }
        
        public static string WarpImage_ErrorX {
            get {
                return ResourceManager.GetString("WarpImage_ErrorX", resourceCulture);
            }
        }
        
        public static string WarpImage_ErrorY {
            get {
                return ResourceManager.GetString("WarpImage_ErrorY", resourceCulture);
            }
        }
        
        public static string WarpImage_ImageX {
            get {
                return ResourceManager.GetString("WarpImage_ImageX", resourceCulture);
            }
        }
        
        public static string WarpImage_ImageY {
            get {
                return ResourceManager.GetString("WarpImage_ImageY", resourceCulture);
            }
        }
        
        public static string WarpImage_IsMVROutput {
            get {
                return ResourceManager.GetString("WarpImage_IsMVROutput", resourceCulture);
            }
        }
        
        public static string WarpImage_IsMVROutput_Description {
            get {
                return ResourceManager.GetString("WarpImage_IsMVROutput_Description", resourceCulture);
            }
        }
        
        public static string WarpImage_Label {
            get {
                return ResourceManager.GetString("WarpImage_Label", resourceCulture);
            }
        }
        
        public static string WarpImage_LoadControlPoints {
            get {
                return ResourceManager.GetString("WarpImage_LoadControlPoints", resourceCulture);
            }
        }
        
        public static string WarpImage_RMS {
            get {
                return ResourceManager.GetString("WarpImage_RMS", resourceCulture);
            }
        }
        
        public static string WarpImage_RMS_Description {
            get {
                return ResourceManager.GetString("WarpImage_RMS_Description", resourceCulture);
            }
        }
        
        public static string WarpImage_SaveControlPoints {
            get {
                return ResourceManager.GetString("WarpImage_SaveControlPoints", resourceCulture);
            }
        }
        
        public static string WarpImage_SelectedTransformType {
            get {
                return ResourceManager.GetString("WarpImage_SelectedTransformType", resourceCulture);
            }
        }
        
        public static string WarpImage_StandardErrorXY {
            get {
                return ResourceManager.GetString("WarpImage_StandardErrorXY", resourceCulture);
            }
        }
        
        public static string WarpImage_TestControlPoints {
            get {
                return ResourceManager.GetString("WarpImage_TestControlPoints", resourceCulture);
            }
        }
        
        public static string WarpImage_Title {
            get {
                return ResourceManager.GetString("WarpImage_Title", resourceCulture);
            }
        }
        
        public static string WarpImage_TransformType {
            get {
                return ResourceManager.GetString("WarpImage_TransformType", resourceCulture);
            }
        }
        
        public static string WarpImage_Use {
            get {
                return ResourceManager.GetString("WarpImage_Use", resourceCulture);
            }
        }
        
        public static string WarpImage_WarpMVROptions {
            get {
                return ResourceManager.GetString("WarpImage_WarpMVROptions", resourceCulture);
            }
        }
        
        public static string WarpImage_WarpOptions {
            get {
                return ResourceManager.GetString("WarpImage_WarpOptions", resourceCulture);
            }
        }
        
        public static string WarpImage_WorldX {
            get {
                return ResourceManager.GetString("WarpImage_WorldX", resourceCulture);
            }
        }
        
        public static string WarpImage_WorldY {
            get {
                return ResourceManager.GetString("WarpImage_WorldY", resourceCulture);
            }
        }
        
        public static string Water_desc {
            get {
                return ResourceManager.GetString("Water_desc", resourceCulture);
            }
        }
        
        public static string Weeks {
            get {
                return ResourceManager.GetString("Weeks", resourceCulture);
            }
        }
        
        public static string WindowCaption_Align {
            get {
                return ResourceManager.GetString("WindowCaption_Align", resourceCulture);
            }
        }
        
        public static string WindowCaption_Calculator {
            get {
                return ResourceManager.GetString("WindowCaption_Calculator", resourceCulture);
            }
        }
        
        public static string WindowCaption_CellValue {
            get {
                return ResourceManager.GetString("WindowCaption_CellValue", resourceCulture);
            }
        }
        
        public static string WindowCaption_Classify {
            get {
                return ResourceManager.GetString("WindowCaption_Classify", resourceCulture);
            }
        }
        
        public static string WindowCaption_Clip {
            get {
                return ResourceManager.GetString("WindowCaption_Clip", resourceCulture);
            }
        }
        
        public static string WindowCaption_Color {
            get {
                return ResourceManager.GetString("WindowCaption_Color", resourceCulture);
            }
        }
        
        public static string WindowCaption_Combine {
            get {
                return ResourceManager.GetString("WindowCaption_Combine", resourceCulture);
            }
        }
        
        public static string WindowCaption_Contours {
            get {
                return ResourceManager.GetString("WindowCaption_Contours", resourceCulture);
            }
        }
        
        public static string WindowCaption_Convert {
            get {
                return ResourceManager.GetString("WindowCaption_Convert", resourceCulture);
            }
        }
        
        public static string WindowCaption_CrossSection {
            get {
                return ResourceManager.GetString("WindowCaption_CrossSection", resourceCulture);
            }
        }
        
        public static string WindowCaption_Export {
            get {
                return ResourceManager.GetString("WindowCaption_Export", resourceCulture);
            }
        }
        
        public static string WindowCaption_Filter {
            get {
                return ResourceManager.GetString("WindowCaption_Filter", resourceCulture);
            }
        }
        
        public static string WindowCaption_Gridding {
            get {
                return ResourceManager.GetString("WindowCaption_Gridding", resourceCulture);
            }
        }
        
        public static string WindowCaption_Heatmap {
            get {
                return ResourceManager.GetString("WindowCaption_Heatmap", resourceCulture);
            }
        }
        
        public static string WindowCaption_Hillshade {
            get {
                return ResourceManager.GetString("WindowCaption_Hillshade", resourceCulture);
            }
        }
        
        public static string WindowCaption_Import {
            get {
                return ResourceManager.GetString("WindowCaption_Import", resourceCulture);
            }
        }
        
        public static string WindowCaption_Info {
            get {
                return ResourceManager.GetString("WindowCaption_Info", resourceCulture);
            }
        }
        
        public static string WindowCaption_LidarAnalysis {
            get {
                return ResourceManager.GetString("WindowCaption_LidarAnalysis", resourceCulture);
            }
        }
        
        public static string WindowCaption_LineInspection {
            get {
                return ResourceManager.GetString("WindowCaption_LineInspection", resourceCulture);
            }
        }
        
        public static string WindowCaption_LineOfSight {
            get {
                return ResourceManager.GetString("WindowCaption_LineOfSight", resourceCulture);
            }
        }
        
        public static string WindowCaption_Merge {
            get {
                return ResourceManager.GetString("WindowCaption_Merge", resourceCulture);
            }
        }
        
        public static string WindowCaption_PointInspection {
            get {
                return ResourceManager.GetString("WindowCaption_PointInspection", resourceCulture);
            }
        }
        
        public static string WindowCaption_Polygonise {
            get {
                return ResourceManager.GetString("WindowCaption_Polygonise", resourceCulture);
            }
        }
        
        public static string WindowCaption_Rasterize {
            get {
                return ResourceManager.GetString("WindowCaption_Rasterize", resourceCulture);
            }
        }
        
        public static string WindowCaption_RasterProcessor {
            get {
                return ResourceManager.GetString("WindowCaption_RasterProcessor", resourceCulture);
            }
        }
        
        public static string WindowCaption_RegionInspection {
            get {
                return ResourceManager.GetString("WindowCaption_RegionInspection", resourceCulture);
            }
        }
        
        public static string WindowCaption_RenderToFile {
            get {
                return ResourceManager.GetString("WindowCaption_RenderToFile", resourceCulture);
            }
        }
        
        public static string WindowCaption_Reproject {
            get {
                return ResourceManager.GetString("WindowCaption_Reproject", resourceCulture);
            }
        }
        
        public static string WindowCaption_Resample {
            get {
                return ResourceManager.GetString("WindowCaption_Resample", resourceCulture);
            }
        }
        
        public static string WindowCaption_SlopeAspect {
            get {
                return ResourceManager.GetString("WindowCaption_SlopeAspect", resourceCulture);
            }
        }
        
        public static string WindowCaption_Statistics {
            get {
                return ResourceManager.GetString("WindowCaption_Statistics", resourceCulture);
            }
        }
        
        public static string WindowCaption_TemporalAnalysis {
            get {
                return ResourceManager.GetString("WindowCaption_TemporalAnalysis", resourceCulture);
            }
        }
        
        public static string WindowCaption_Viewshed {
            get {
                return ResourceManager.GetString("WindowCaption_Viewshed", resourceCulture);
            }
        }
        
        public static string WindowCaption_Volume {
            get {
                return ResourceManager.GetString("WindowCaption_Volume", resourceCulture);
            }
        }
        
        public static string WindowCaption_VRT {
            get {
                return ResourceManager.GetString("WindowCaption_VRT", resourceCulture);
            }
        }
        
        public static string WindowCaption_WarpImage {
            get {
                return ResourceManager.GetString("WindowCaption_WarpImage", resourceCulture);
            }
        }
        
        public static string WindowsPreference_DecimalPrecision {
            get {
                return ResourceManager.GetString("WindowsPreference_DecimalPrecision", resourceCulture);
            }
        }
        
        public static string WindowsPreference_DecimalPrecision_Description {
            get {
                return ResourceManager.GetString("WindowsPreference_DecimalPrecision_Description", resourceCulture);
            }
        }
        
        public static string WindowsPreference_PreserveMapScale {
            get {
                return ResourceManager.GetString("WindowsPreference_PreserveMapScale", resourceCulture);
            }
        }
        
        public static string WindowsPreference_PreserveMapScale_Description {
            get {
                return ResourceManager.GetString("WindowsPreference_PreserveMapScale_Description", resourceCulture);
            }
        }
        
        public static string WindowsPreference_RestrictDecimals {
            get {
                return ResourceManager.GetString("WindowsPreference_RestrictDecimals", resourceCulture);
            }
        }
        
        public static string WindowsPreference_RestrictDecimals_Description {
            get {
                return ResourceManager.GetString("WindowsPreference_RestrictDecimals_Description", resourceCulture);
            }
        }
        
        public static string WindowsPreference_WindowMode {
            get {
                return ResourceManager.GetString("WindowsPreference_WindowMode", resourceCulture);
            }
        }
        
        public static string WindowsPreference_WindowMode_Description {
            get {
                return ResourceManager.GetString("WindowsPreference_WindowMode_Description", resourceCulture);
            }
        }
        
        public static string WindowsPreference_WindowMode_Docked {
            get {
                return ResourceManager.GetString("WindowsPreference_WindowMode_Docked", resourceCulture);
            }
        }
        
        public static string WindowsPreference_WindowMode_Floating {
            get {
                return ResourceManager.GetString("WindowsPreference_WindowMode_Floating", resourceCulture);
            }
        }
        
        public static string Yards {
            get {
                return ResourceManager.GetString("Yards", resourceCulture);
            }
        }
        
        public static string Years {
            get {
                return ResourceManager.GetString("Years", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        public static string ZIP {
            get {
                return ResourceManager.GetString("ZIP", resourceCulture);
            }
        }
        
        public static string ZScale {
            get {
                return ResourceManager.GetString("ZScale", resourceCulture);
            }
        }
        
        public static string ZScale_Description {
            get {
                return ResourceManager.GetString("ZScale_Description", resourceCulture);
            }
        }
    }
}
