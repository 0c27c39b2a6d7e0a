namespace TeltaTro.RasterEngine.UI.Resources {
    using System;
    
    
    public partial class Strings {
        
        public static string OutputSettingAdv_FieldNameDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_FieldNameDescription", resourceCulture);
            }
        }
        
        public static string OutputSettingAdv_Raster {
            get {
                return ResourceManager.GetString("OutputSettingAdv_Raster", resourceCulture);
            }
        }

        public static string OutputSettingAdv_RasterName {
            get {
                return ResourceManager.GetString("OutputSettingAdv_RasterName", resourceCulture);
            }
        }

        public static string OutputSettingAdv_RasterNameDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_RasterNameDescription", resourceCulture);
            }
        }

        public static string OutputSettings_EncodingType {
            get {
                return ResourceManager.GetString("OutputSettings_EncodingType", resourceCulture);
            }
        }

        public static string OutputSettings_EncodingType_Description {
            get {
                return ResourceManager.GetString("OutputSettings_EncodingType_Description", resourceCulture);
            }
        }
        
        public static string OutputSuccess_Message {
            get {
                return ResourceManager.GetString("OutputSuccess_Message", resourceCulture);
            }
        }

        public static string PatternedLine_Invalid_Property_Name {
            get {
                return ResourceManager.GetString("PatternedLine_Invalid_Property_Name", resourceCulture);
            }
        }
        
        public static string Percent {
            get {
                return ResourceManager.GetString("Percent", resourceCulture);
            }
        }
        
        public static string Percentage {
            get {
                return ResourceManager.GetString("Percentage", resourceCulture);
            }
        }

        public static string PercentBreak10 {
            get {
                return ResourceManager.GetString("PercentBreak10", resourceCulture);
            }
        }

        public static string PercentBreak5 {
            get {
                return ResourceManager.GetString("PercentBreak5", resourceCulture);
            }
        }

        public static string PercentBreakN {
            get {
                return ResourceManager.GetString("PercentBreakN", resourceCulture);
            }
        }

        public static string Percentile {
            get {
                return ResourceManager.GetString("Percentile", resourceCulture);
            }
        }

        public static string PercentileBreak10 {
            get {
                return ResourceManager.GetString("PercentileBreak10", resourceCulture);
            }
        }

        public static string PercentileBreak5 {
            get {
                return ResourceManager.GetString("PercentileBreak5", resourceCulture);
            }
        }

        public static string PercentileBreakN {
            get {
                return ResourceManager.GetString("PercentileBreakN", resourceCulture);
            }
        }

        public static string Plan {
            get {
                return ResourceManager.GetString("Plan", resourceCulture);
            }
        }

        public static string PNG {
            get {
                return ResourceManager.GetString("PNG", resourceCulture);
            }
        }

        public static string PNGCompression {
            get {
                return ResourceManager.GetString("PNGCompression", resourceCulture);
            }
        }

        public static string Point {
            get {
                return ResourceManager.GetString("Point", resourceCulture);
            }
        }

        public static string Point_Inspection_Title {
            get {
                return ResourceManager.GetString("Point_Inspection_Title", resourceCulture);
            }
        }

        public static string PointInspect_ColumnName {
            get {
                return ResourceManager.GetString("PointInspect_ColumnName", resourceCulture);
            }
        }

        public static string PointInspect_NoCellValue {
            get {
                return ResourceManager.GetString("PointInspect_NoCellValue", resourceCulture);
            }
        }
        
        public static string PointInspect_NullCellValue {
            get {
                return ResourceManager.GetString("PointInspect_NullCellValue", resourceCulture);
            }
        }
        
        public static string PointInspection_OutputTabMode {
            get {
                return ResourceManager.GetString("PointInspection_OutputTabMode", resourceCulture);
            }
        }

        public static string PointInspection_OutputTabMode_Description {
            get {
                return ResourceManager.GetString("PointInspection_OutputTabMode_Description", resourceCulture);
            }
        }
        
        public static string PointInspection_SelectPoint {
            get {
                return ResourceManager.GetString("PointInspection_SelectPoint", resourceCulture);
            }
        }

        public static string PointInspection_SelectPoint_Description {
            get {
                return ResourceManager.GetString("PointInspection_SelectPoint_Description", resourceCulture);
            }
        }

        public static string PointInspection_UseNoCellVal {
            get {
                return ResourceManager.GetString("PointInspection_UseNoCellVal", resourceCulture);
            }
        }

        public static string PointInspection_UseNoCellVal_Description {
            get {
                return ResourceManager.GetString("PointInspection_UseNoCellVal_Description", resourceCulture);
            }
        }

        public static string PointInspection_UseNullCellVal {
            get {
                return ResourceManager.GetString("PointInspection_UseNullCellVal", resourceCulture);
            }
        }
        
        public static string PointInspection_UseNullCellVal_Description {
            get {
                return ResourceManager.GetString("PointInspection_UseNullCellVal_Description", resourceCulture);
            }
        }

        public static string Polygon {
            get {
                return ResourceManager.GetString("Polygon", resourceCulture);
            }
        }

        public static string Polygonise_Method {
            get {
                return ResourceManager.GetString("Polygonise_Method", resourceCulture);
            }
        }

        public static string Polygonise_Method_Description {
            get {
                return ResourceManager.GetString("Polygonise_Method_Description", resourceCulture);
            }
        }

        public static string Polygonise_Title {
            get {
                return ResourceManager.GetString("Polygonise_Title", resourceCulture);
            }
        }
        
        public static string Polyline {
            get {
                return ResourceManager.GetString("Polyline", resourceCulture);
            }
        }
        
        public static string Polynomial_O2 {
            get {
                return ResourceManager.GetString("Polynomial_O2", resourceCulture);
            }
        }
        
        public static string Polynomial_O3 {
            get {
                return ResourceManager.GetString("Polynomial_O3", resourceCulture);
            }
        }
        
        public static string PopupMarker {
            get {
                return ResourceManager.GetString("PopupMarker", resourceCulture);
            }
        }

        public static string Power {
            get {
                return ResourceManager.GetString("Power", resourceCulture);
            }
        }

        public static string Preference_EnableBlockAccess {
            get {
                return ResourceManager.GetString("Preference_EnableBlockAccess", resourceCulture);
            }
        }

        public static string Preference_EnableBlockAccess_Description {
            get {
                return ResourceManager.GetString("Preference_EnableBlockAccess_Description", resourceCulture);
            }
        }

        public static string Preference_TaskManagerSequentialMode {
            get {
                return ResourceManager.GetString("Preference_TaskManagerSequentialMode", resourceCulture);
            }
        }

        public static string Preference_TaskManagerSequentialMode_Description {
            get {
                return ResourceManager.GetString("Preference_TaskManagerSequentialMode_Description", resourceCulture);
            }
        }

        public static string PreferencesDialog_DisplayPreferences_Header {
            get {
                return ResourceManager.GetString("PreferencesDialog_DisplayPreferences_Header", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_FilePathsPreferences_GriddingTemporaryDirectory {
            get {
                return ResourceManager.GetString("PreferencesDialog_FilePathsPreferences_GriddingTemporaryDirectory", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_FilePathsPreferences_Header {
            get {
                return ResourceManager.GetString("PreferencesDialog_FilePathsPreferences_Header", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_FilePathsPreferences_ResetToolTip {
            get {
                return ResourceManager.GetString("PreferencesDialog_FilePathsPreferences_ResetToolTip", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_FilePathsPreferences_TaskLogCustomDirectory {
            get {
                return ResourceManager.GetString("PreferencesDialog_FilePathsPreferences_TaskLogCustomDirectory", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_FilePathsPreferences_TemporaryDirectory {
            get {
                return ResourceManager.GetString("PreferencesDialog_FilePathsPreferences_TemporaryDirectory", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_FolderControl_ButtonText {
            get {
                return ResourceManager.GetString("PreferencesDialog_FolderControl_ButtonText", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_MemoryAndPerfPreferences_Header {
            get {
                return ResourceManager.GetString("PreferencesDialog_MemoryAndPerfPreferences_Header", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_ProcessingAndAnalysisPreferences_Header {
            get {
                return ResourceManager.GetString("PreferencesDialog_ProcessingAndAnalysisPreferences_Header", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_RasterFilesPreferences_Header {
            get {
                return ResourceManager.GetString("PreferencesDialog_RasterFilesPreferences_Header", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_RasterFormatsPreferences_Header {
            get {
                return ResourceManager.GetString("PreferencesDialog_RasterFormatsPreferences_Header", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_RestartRequired {
            get {
                return ResourceManager.GetString("PreferencesDialog_RestartRequired", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_Title {
            get {
                return ResourceManager.GetString("PreferencesDialog_Title", resourceCulture);
            }
        }
        
        public static string PreferencesDialog_WindowsPreferences_Header {
            get {
                return ResourceManager.GetString("PreferencesDialog_WindowsPreferences_Header", resourceCulture);
            }
        }
        
        public static string PrimaryGrid_ToolTip {
            get {
                return ResourceManager.GetString("PrimaryGrid_ToolTip", resourceCulture);
            }
        }

        public static string ProcessingAndAnalysisPreferences_SampleFrequency {
            get {
                return ResourceManager.GetString("ProcessingAndAnalysisPreferences_SampleFrequency", resourceCulture);
            }
        }

        public static string ProcessingAndAnalysisPreferences_SampleFrequency_Description {
            get {
                return ResourceManager.GetString("ProcessingAndAnalysisPreferences_SampleFrequency_Description", resourceCulture);
            }
        }

        public static string ProcessingAndAnalysisPreferences_SampleFrequency_Error {
            get {
                return ResourceManager.GetString("ProcessingAndAnalysisPreferences_SampleFrequency_Error", resourceCulture);
            }
        }

        public static string ProcessingAndAnalysisPreferences_UseParallelism {
            get {
                return ResourceManager.GetString("ProcessingAndAnalysisPreferences_UseParallelism", resourceCulture);
            }
        }

        public static string ProcessingAndAnalysisPreferences_UseParallelism_Description {
            get {
                return ResourceManager.GetString("ProcessingAndAnalysisPreferences_UseParallelism_Description", resourceCulture);
            }
        }

        public static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }

        public static string ProjectionSettings_None {
            get {
                return ResourceManager.GetString("ProjectionSettings_None", resourceCulture);
            }
        }

        public static string Projective {
            get {
                return ResourceManager.GetString("Projective", resourceCulture);
            }
        }

        public static string Property_details {
            get {
                return ResourceManager.GetString("Property_details", resourceCulture);
            }
        }
        
        public static string Pseudo {
            get {
                return ResourceManager.GetString("Pseudo", resourceCulture);
            }
        }

        public static string QualityMode_Estimate {
            get {
                return ResourceManager.GetString("QualityMode_Estimate", resourceCulture);
            }
        }

        public static string QualityMode_Full {
            get {
                return ResourceManager.GetString("QualityMode_Full", resourceCulture);
            }
        }

        public static string Quartic {
            get {
                return ResourceManager.GetString("Quartic", resourceCulture);
            }
        }

        public static string Radians {
            get {
                return ResourceManager.GetString("Radians", resourceCulture);
            }
        }
        
        public static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }

        public static string Range_Error {
            get {
                return ResourceManager.GetString("Range_Error", resourceCulture);
            }
        }

        public static string Range1to32_ErrorText {
            get {
                return ResourceManager.GetString("Range1to32_ErrorText", resourceCulture);
            }
        }

        public static string RangeGreaterThan1_ErrorText {
            get {
                return ResourceManager.GetString("RangeGreaterThan1_ErrorText", resourceCulture);
            }
        }

        public static string RangeSeparator {
            get {
                return ResourceManager.GetString("RangeSeparator", resourceCulture);
            }
        }

        public static string Raster_File_Msg {
            get {
                return ResourceManager.GetString("Raster_File_Msg", resourceCulture);
            }
        }

        public static string Raster_FileReadingError {
            get {
                return ResourceManager.GetString("Raster_FileReadingError", resourceCulture);
            }
        }

        public static string Raster_info_Count {
            get {
                return ResourceManager.GetString("Raster_info_Count", resourceCulture);
            }
        }

        public static string Raster_info_Height {
            get {
                return ResourceManager.GetString("Raster_info_Height", resourceCulture);
            }
        }

        public static string Raster_info_Width {
            get {
                return ResourceManager.GetString("Raster_info_Width", resourceCulture);
            }
        }

        public static string Raster_info_XMax {
            get {
                return ResourceManager.GetString("Raster_info_XMax", resourceCulture);
            }
        }

        public static string Raster_info_XMin {
            get {
                return ResourceManager.GetString("Raster_info_XMin", resourceCulture);
            }
        }

        public static string Raster_info_YMax {
            get {
                return ResourceManager.GetString("Raster_info_YMax", resourceCulture);
            }
        }

        public static string Raster_info_YMin {
            get {
                return ResourceManager.GetString("Raster_info_YMin", resourceCulture);
            }
        }

        public static string RasterAddIn_About_Caption {
            get {
                return ResourceManager.GetString("RasterAddIn_About_Caption", resourceCulture);
            }
        }

        public static string RasterAddIn_About_CaptionWithVersionInfo {
            get {
                return ResourceManager.GetString("RasterAddIn_About_CaptionWithVersionInfo", resourceCulture);
            }
        }

        public static string RasterAddIn_About_Copyright {
            get {
                return ResourceManager.GetString("RasterAddIn_About_Copyright", resourceCulture);
            }
        }
        
        public static string RasterAddIn_About_Documentation {
            get {
                return ResourceManager.GetString("RasterAddIn_About_Documentation", resourceCulture);
            }
        }
        
        public static string RasterAddIn_AdvOutputSetting_Tooltip {
            get {
                return ResourceManager.GetString("RasterAddIn_AdvOutputSetting_Tooltip", resourceCulture);
            }
        }

        public static string RasterAddIn_Browse_Tooltip {
            get {
                return ResourceManager.GetString("RasterAddIn_Browse_Tooltip", resourceCulture);
            }
        }

        public static string RasterAddIn_Description {
            get {
                return ResourceManager.GetString("RasterAddIn_Description", resourceCulture);
            }
        }
        
        public static string RasterAddIn_ToolDescription {
            get {
                return ResourceManager.GetString("RasterAddIn_ToolDescription", resourceCulture);
            }
        }

        public static string RasterBasicInfo_Title {
            get {
                return ResourceManager.GetString("RasterBasicInfo_Title", resourceCulture);
            }
        }

        public static string RasterExtent {
            get {
                return ResourceManager.GetString("RasterExtent", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_DefaultOutputFormat {
            get {
                return ResourceManager.GetString("RasterFilesPreference_DefaultOutputFormat", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_DefaultOutputFormat_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_DefaultOutputFormat_Description", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_DisplayRasterOnCompletion {
            get {
                return ResourceManager.GetString("RasterFilesPreference_DisplayRasterOnCompletion", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_DisplayRasterOnCompletion_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_DisplayRasterOnCompletion_Description", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_EncodingType {
            get {
                return ResourceManager.GetString("RasterFilesPreference_EncodingType", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_EncodingType_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_EncodingType_Description", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_ExtendedTabSupport {
            get {
                return ResourceManager.GetString("RasterFilesPreference_ExtendedTabSupport", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_ExtendedTabSupport_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_ExtendedTabSupport_Description", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_MrrCompressionLevelContinuous {
            get {
                return ResourceManager.GetString("RasterFilesPreference_MrrCompressionLevelContinuous", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_MrrCompressionLevelContinuous_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_MrrCompressionLevelContinuous_Description", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_MrrCompressionLevelImagery {
            get {
                return ResourceManager.GetString("RasterFilesPreference_MrrCompressionLevelImagery", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_MrrCompressionLevelImagery_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_MrrCompressionLevelImagery_Description", resourceCulture);
            }
        }

        public static string RasterFilesPreference_MrrCompressionMethodContinuous {
            get {
                return ResourceManager.GetString("RasterFilesPreference_MrrCompressionMethodContinuous", resourceCulture);
            }
        }

        public static string RasterFilesPreference_MrrCompressionMethodContinuous_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_MrrCompressionMethodContinuous_Description", resourceCulture);
            }
        }

        public static string RasterFilesPreference_MrrCompressionMethodImagery {
            get {
                return ResourceManager.GetString("RasterFilesPreference_MrrCompressionMethodImagery", resourceCulture);
            }
        }

        public static string RasterFilesPreference_MrrCompressionMethodImagery_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_MrrCompressionMethodImagery_Description", resourceCulture);
            }
        }

        public static string RasterFilesPreference_OpenFilesInto {
            get {
                return ResourceManager.GetString("RasterFilesPreference_OpenFilesInto", resourceCulture);
            }
        }

        public static string RasterFilesPreference_OpenFilesInto_Automatic {
            get {
                return ResourceManager.GetString("RasterFilesPreference_OpenFilesInto_Automatic", resourceCulture);
            }
        }

        public static string RasterFilesPreference_OpenFilesInto_CurrentMapper {
            get {
                return ResourceManager.GetString("RasterFilesPreference_OpenFilesInto_CurrentMapper", resourceCulture);
            }
        }

        public static string RasterFilesPreference_OpenFilesInto_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_OpenFilesInto_Description", resourceCulture);
            }
        }

        public static string RasterFilesPreference_OpenFilesInto_NewMapper {
            get {
                return ResourceManager.GetString("RasterFilesPreference_OpenFilesInto_NewMapper", resourceCulture);
            }
        }

        public static string RasterFilesPreference_OpenFilesInto_NoView {
            get {
                return ResourceManager.GetString("RasterFilesPreference_OpenFilesInto_NoView", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_TaskLogInto {
            get {
                return ResourceManager.GetString("RasterFilesPreference_TaskLogInto", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_TaskLogInto_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_TaskLogInto_Description", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_TaskSaveLogPath {
            get {
                return ResourceManager.GetString("RasterFilesPreference_TaskSaveLogPath", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_TaskSaveLogPath_CustomFolder {
            get {
                return ResourceManager.GetString("RasterFilesPreference_TaskSaveLogPath_CustomFolder", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_TaskSaveLogPath_Description {
            get {
                return ResourceManager.GetString("RasterFilesPreference_TaskSaveLogPath_Description", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_TaskSaveLogPath_Off {
            get {
                return ResourceManager.GetString("RasterFilesPreference_TaskSaveLogPath_Off", resourceCulture);
            }
        }
        
        public static string RasterFilesPreference_TaskSaveLogPath_OutputFileFolder {
            get {
                return ResourceManager.GetString("RasterFilesPreference_TaskSaveLogPath_OutputFileFolder", resourceCulture);
            }
        }
        
        public static string RasterFormatsPreferencesControl_EnableDisplay_Header {
            get {
                return ResourceManager.GetString("RasterFormatsPreferencesControl_EnableDisplay_Header", resourceCulture);
            }
        }
        
        public static string RasterFormatsPreferencesControl_EnableProcessing_Header {
            get {
                return ResourceManager.GetString("RasterFormatsPreferencesControl_EnableProcessing_Header", resourceCulture);
            }
        }
        
        public static string RasterFormatsPreferencesControl_Gdal_Header {
            get {
                return ResourceManager.GetString("RasterFormatsPreferencesControl_Gdal_Header", resourceCulture);
            }
        }
        
        public static string RasterFormatsPreferencesControl_Native_Header {
            get {
                return ResourceManager.GetString("RasterFormatsPreferencesControl_Native_Header", resourceCulture);
            }
        }
        
        public static string RasterInfo_EditMessage {
            get {
                return ResourceManager.GetString("RasterInfo_EditMessage", resourceCulture);
            }
        }
        
        public static string RasterInfo_Title {
            get {
                return ResourceManager.GetString("RasterInfo_Title", resourceCulture);
            }
        }

        public static string Rasterize_BackgroundOption {
            get {
                return ResourceManager.GetString("Rasterize_BackgroundOption", resourceCulture);
            }
        }

        public static string Rasterize_BackgroundOption_Description {
            get {
                return ResourceManager.GetString("Rasterize_BackgroundOption_Description", resourceCulture);
            }
        }

        public static string Rasterize_CellSize {
            get {
                return ResourceManager.GetString("Rasterize_CellSize", resourceCulture);
            }
        }

        public static string Rasterize_CellValueAssignment {
            get {
                return ResourceManager.GetString("Rasterize_CellValueAssignment", resourceCulture);
            }
        }

        public static string Rasterize_ClassField {
            get {
                return ResourceManager.GetString("Rasterize_ClassField", resourceCulture);
            }
        }

        public static string Rasterize_ClassField_Description {
            get {
                return ResourceManager.GetString("Rasterize_ClassField_Description", resourceCulture);
            }
        }

        public static string Rasterize_Classified {
            get {
                return ResourceManager.GetString("Rasterize_Classified", resourceCulture);
            }
        }

        public static string Rasterize_Column {
            get {
                return ResourceManager.GetString("Rasterize_Column", resourceCulture);
            }
        }

        public static string Rasterize_Column_Description {
            get {
                return ResourceManager.GetString("Rasterize_Column_Description", resourceCulture);
            }
        }

        public static string Rasterize_Input {
            get {
                return ResourceManager.GetString("Rasterize_Input", resourceCulture);
            }
        }

        public static string Rasterize_Input_Description {
            get {
                return ResourceManager.GetString("Rasterize_Input_Description", resourceCulture);
            }
        }

        public static string Rasterize_InvalidVector {
            get {
                return ResourceManager.GetString("Rasterize_InvalidVector", resourceCulture);
            }
        }

        public static string Rasterize_Numeric {
            get {
                return ResourceManager.GetString("Rasterize_Numeric", resourceCulture);
            }
        }

        public static string Rasterize_Output {
            get {
                return ResourceManager.GetString("Rasterize_Output", resourceCulture);
            }
        }

        public static string Rasterize_Output_Description {
            get {
                return ResourceManager.GetString("Rasterize_Output_Description", resourceCulture);
            }
        }

        public static string Rasterize_OutPut_Error {
            get {
                return ResourceManager.GetString("Rasterize_OutPut_Error", resourceCulture);
            }
        }

        public static string Rasterize_OutputGridType {
            get {
                return ResourceManager.GetString("Rasterize_OutputGridType", resourceCulture);
            }
        }

        public static string Rasterize_OverlayType {
            get {
                return ResourceManager.GetString("Rasterize_OverlayType", resourceCulture);
            }
        }

        public static string Rasterize_OverlayType_Constant {
            get {
                return ResourceManager.GetString("Rasterize_OverlayType_Constant", resourceCulture);
            }
        }

        public static string Rasterize_OverlayType_Description {
            get {
                return ResourceManager.GetString("Rasterize_OverlayType_Description", resourceCulture);
            }
        }

        public static string Rasterize_OverlayType_FromField {
            get {
                return ResourceManager.GetString("Rasterize_OverlayType_FromField", resourceCulture);
            }
        }

        public static string Rasterize_OverlayType_Null {
            get {
                return ResourceManager.GetString("Rasterize_OverlayType_Null", resourceCulture);
            }
        }

        public static string Rasterize_OverlayValue {
            get {
                return ResourceManager.GetString("Rasterize_OverlayValue", resourceCulture);
            }
        }

        public static string Rasterize_OverlayValue_Description {
            get {
                return ResourceManager.GetString("Rasterize_OverlayValue_Description", resourceCulture);
            }
        }

        public static string Rasterize_Projection {
            get {
                return ResourceManager.GetString("Rasterize_Projection", resourceCulture);
            }
        }

        public static string Rasterize_Projection_Description {
            get {
                return ResourceManager.GetString("Rasterize_Projection_Description", resourceCulture);
            }
        }

        public static string Rasterize_Row {
            get {
                return ResourceManager.GetString("Rasterize_Row", resourceCulture);
            }
        }

        public static string Rasterize_Rows_Description {
            get {
                return ResourceManager.GetString("Rasterize_Rows_Description", resourceCulture);
            }
        }

        public static string Rasterize_Title {
            get {
                return ResourceManager.GetString("Rasterize_Title", resourceCulture);
            }
        }

        public static string Rasterize_Units {
            get {
                return ResourceManager.GetString("Rasterize_Units", resourceCulture);
            }
        }

        public static string Rasterize_Units_Description {
            get {
                return ResourceManager.GetString("Rasterize_Units_Description", resourceCulture);
            }
        }

        public static string RasterProcessor_Title {
            get {
                return ResourceManager.GetString("RasterProcessor_Title", resourceCulture);
            }
        }
        
        public static string RealDouble {
            get {
                return ResourceManager.GetString("RealDouble", resourceCulture);
            }
        }
        
        public static string RealSingle {
            get {
                return ResourceManager.GetString("RealSingle", resourceCulture);
            }
        }
        
        public static string Rectangle {
            get {
                return ResourceManager.GetString("Rectangle", resourceCulture);
            }
        }
        
        public static string RectangleRegionVm_Description {
            get {
                return ResourceManager.GetString("RectangleRegionVm_Description", resourceCulture);
            }
        }

        public static string RectangleRegionVm_Name {
            get {
                return ResourceManager.GetString("RectangleRegionVm_Name", resourceCulture);
            }
        }
        
        public static string RedGreenBlue {
            get {
                return ResourceManager.GetString("RedGreenBlue", resourceCulture);
            }
        }
        
        public static string RedGreenBlueAlpha {
            get {
                return ResourceManager.GetString("RedGreenBlueAlpha", resourceCulture);
            }
        }
        
        public static string Region {
            get {
                return ResourceManager.GetString("Region", resourceCulture);
            }
        }

        public static string Region_Inspect_Options {
            get {
                return ResourceManager.GetString("Region_Inspect_Options", resourceCulture);
            }
        }

        public static string Region_Inspect_Selectregion {
            get {
                return ResourceManager.GetString("Region_Inspect_Selectregion", resourceCulture);
            }
        }

        public static string Region_Inspect_Selectregion_Description {
            get {
                return ResourceManager.GetString("Region_Inspect_Selectregion_Description", resourceCulture);
            }
        }

        public static string Region_Inspection_Attributes {
            get {
                return ResourceManager.GetString("Region_Inspection_Attributes", resourceCulture);
            }
        }

        public static string Region_Inspection_AvgValue {
            get {
                return ResourceManager.GetString("Region_Inspection_AvgValue", resourceCulture);
            }
        }

        public static string Region_Inspection_Coeff {
            get {
                return ResourceManager.GetString("Region_Inspection_Coeff", resourceCulture);
            }
        }

        public static string Region_Inspection_InterQuart {
            get {
                return ResourceManager.GetString("Region_Inspection_InterQuart", resourceCulture);
            }
        }

        public static string Region_Inspection_LowerQuart {
            get {
                return ResourceManager.GetString("Region_Inspection_LowerQuart", resourceCulture);
            }
        }

        public static string Region_Inspection_MaxValue {
            get {
                return ResourceManager.GetString("Region_Inspection_MaxValue", resourceCulture);
            }
        }

        public static string Region_Inspection_MeanValue {
            get {
                return ResourceManager.GetString("Region_Inspection_MeanValue", resourceCulture);
            }
        }

        public static string Region_Inspection_MinValue {
            get {
                return ResourceManager.GetString("Region_Inspection_MinValue", resourceCulture);
            }
        }

        public static string Region_Inspection_Mode {
            get {
                return ResourceManager.GetString("Region_Inspection_Mode", resourceCulture);
            }
        }

        public static string Region_Inspection_NoOfCells {
            get {
                return ResourceManager.GetString("Region_Inspection_NoOfCells", resourceCulture);
            }
        }

        public static string Region_Inspection_NoOfNullCells {
            get {
                return ResourceManager.GetString("Region_Inspection_NoOfNullCells", resourceCulture);
            }
        }

        public static string Region_Inspection_PerNoGrid {
            get {
                return ResourceManager.GetString("Region_Inspection_PerNoGrid", resourceCulture);
            }
        }

        public static string Region_Inspection_PolyFile_Open {
            get {
                return ResourceManager.GetString("Region_Inspection_PolyFile_Open", resourceCulture);
            }
        }

        public static string Region_Inspection_RangeValue {
            get {
                return ResourceManager.GetString("Region_Inspection_RangeValue", resourceCulture);
            }
        }

        public static string Region_Inspection_SelectRegion {
            get {
                return ResourceManager.GetString("Region_Inspection_SelectRegion", resourceCulture);
            }
        }

        public static string Region_Inspection_StdDev {
            get {
                return ResourceManager.GetString("Region_Inspection_StdDev", resourceCulture);
            }
        }

        public static string Region_Inspection_SumNodes {
            get {
                return ResourceManager.GetString("Region_Inspection_SumNodes", resourceCulture);
            }
        }

        public static string Region_Inspection_Title {
            get {
                return ResourceManager.GetString("Region_Inspection_Title", resourceCulture);
            }
        }

        public static string Region_Inspection_UpperQuart {
            get {
                return ResourceManager.GetString("Region_Inspection_UpperQuart", resourceCulture);
            }
        }

        public static string Region_Inspection_Volume {
            get {
                return ResourceManager.GetString("Region_Inspection_Volume", resourceCulture);
            }
        }
        
        public static string Regions {
            get {
                return ResourceManager.GetString("Regions", resourceCulture);
            }
        }

        public static string Rename_AlertMessageForSameDirectory {
            get {
                return ResourceManager.GetString("Rename_AlertMessageForSameDirectory", resourceCulture);
            }
        }
    }
}
