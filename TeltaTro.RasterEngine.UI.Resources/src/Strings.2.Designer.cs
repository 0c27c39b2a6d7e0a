namespace TeltaTro.RasterEngine.UI.Resources {
    public partial class Strings {
        
        public static string Calculate_Statistics_Description {
            get {
                return ResourceManager.GetString("Calculate_Statistics_Description", resourceCulture);
            }
        }
        
        public static string Calculator_ClassifiedOutput {
            get {
                return ResourceManager.GetString("Calculator_ClassifiedOutput", resourceCulture);
            }
        }
        
        public static string Calculator_FuncDescription {
            get {
                return ResourceManager.GetString("Calculator_FuncDescription", resourceCulture);
            }
        }
        
        public static string Calculator_Input_Missing {
            get {
                return ResourceManager.GetString("Calculator_Input_Missing", resourceCulture);
            }
        }
        
        public static string Calculator_OutputBandDataType {
            get {
                return ResourceManager.GetString("Calculator_OutputBandDataType", resourceCulture);
            }
        }
        
        public static string Calculator_OutputExtentCoversInput {
            get {
                return ResourceManager.GetString("Calculator_OutputExtentCoversInput", resourceCulture);
            }
        }
        
        public static string Calculator_OutputFieldType {
            get {
                return ResourceManager.GetString("Calculator_OutputFieldType", resourceCulture);
            }
        }
        
        public static string Calculator_OverrideBandDataType {
            get {
                return ResourceManager.GetString("Calculator_OverrideBandDataType", resourceCulture);
            }
        }
        
        public static string Calculator_RasterBandType_Automatic {
            get {
                return ResourceManager.GetString("Calculator_RasterBandType_Automatic", resourceCulture);
            }
        }
        
        public static string Calculator_StrictNullHandling {
            get {
                return ResourceManager.GetString("Calculator_StrictNullHandling", resourceCulture);
            }
        }
        
        public static string Calculator_Syntax {
            get {
                return ResourceManager.GetString("Calculator_Syntax", resourceCulture);
            }
        }
        
        public static string Calculator_Variable_Missing {
            get {
                return ResourceManager.GetString("Calculator_Variable_Missing", resourceCulture);
            }
        }
        
        public static string Calls {
            get {
                return ResourceManager.GetString("Calls", resourceCulture);
            }
        }
        
        public static string CallsHrKm2 {
            get {
                return ResourceManager.GetString("CallsHrKm2", resourceCulture);
            }
        }
        
        public static string Cancelling_Task {
            get {
                return ResourceManager.GetString("Cancelling_Task", resourceCulture);
            }
        }
        
        public static string CaptureDataSaveMsg {
            get {
                return ResourceManager.GetString("CaptureDataSaveMsg", resourceCulture);
            }
        }
        
        public static string Category_AlignOptions {
            get {
                return ResourceManager.GetString("Category_AlignOptions", resourceCulture);
            }
        }
        
        public static string Category_BandProperties {
            get {
                return ResourceManager.GetString("Category_BandProperties", resourceCulture);
            }
        }
        
        public static string Category_Bands {
            get {
                return ResourceManager.GetString("Category_Bands", resourceCulture);
            }
        }
        
        public static string Category_Bounding_Box {
            get {
                return ResourceManager.GetString("Category_Bounding_Box", resourceCulture);
            }
        }
        
        public static string Category_ClassificationOptions {
            get {
                return ResourceManager.GetString("Category_ClassificationOptions", resourceCulture);
            }
        }
        
        public static string Category_ClassifiedInputClassIntervals {
            get {
                return ResourceManager.GetString("Category_ClassifiedInputClassIntervals", resourceCulture);
            }
        }
        
        public static string Category_ClassifiedInputDataRange {
            get {
                return ResourceManager.GetString("Category_ClassifiedInputDataRange", resourceCulture);
            }
        }
        
        public static string Category_ClassifyOptions {
            get {
                return ResourceManager.GetString("Category_ClassifyOptions", resourceCulture);
            }
        }
        
        public static string Category_ClipOptions {
            get {
                return ResourceManager.GetString("Category_ClipOptions", resourceCulture);
            }
        }
        
        public static string Category_ColorTool {
            get {
                return ResourceManager.GetString("Category_ColorTool", resourceCulture);
            }
        }
        
        public static string Category_ColorTool_RGBChannel {
            get {
                return ResourceManager.GetString("Category_ColorTool_RGBChannel", resourceCulture);
            }
        }
        
        public static string Category_CombineToolOptions {
            get {
                return ResourceManager.GetString("Category_CombineToolOptions", resourceCulture);
            }
        }
        
        public static string Category_ContourInputDataRange {
            get {
                return ResourceManager.GetString("Category_ContourInputDataRange", resourceCulture);
            }
        }
        
        public static string Category_ContourOptions {
            get {
                return ResourceManager.GetString("Category_ContourOptions", resourceCulture);
            }
        }
        
        public static string Category_ContourStyle {
            get {
                return ResourceManager.GetString("Category_ContourStyle", resourceCulture);
            }
        }
        
        public static string Category_ConvertOptions {
            get {
                return ResourceManager.GetString("Category_ConvertOptions", resourceCulture);
            }
        }
        
        public static string Category_DocumentProperties {
            get {
                return ResourceManager.GetString("Category_DocumentProperties", resourceCulture);
            }
        }
        
        public static string Category_Envelope {
            get {
                return ResourceManager.GetString("Category_Envelope", resourceCulture);
            }
        }
        
        public static string Category_ExportOptions {
            get {
                return ResourceManager.GetString("Category_ExportOptions", resourceCulture);
            }
        }
        
        public static string Category_FieldProperties {
            get {
                return ResourceManager.GetString("Category_FieldProperties", resourceCulture);
            }
        }
        
        public static string Category_Fields {
            get {
                return ResourceManager.GetString("Category_Fields", resourceCulture);
            }
        }
        
        public static string Category_FilterOptions {
            get {
                return ResourceManager.GetString("Category_FilterOptions", resourceCulture);
            }
        }
        
        public static string Category_Gridding_GridGeometry {
            get {
                return ResourceManager.GetString("Category_Gridding_GridGeometry", resourceCulture);
            }
        }
        
        public static string Category_Gridding_MethodOptions {
            get {
                return ResourceManager.GetString("Category_Gridding_MethodOptions", resourceCulture);
            }
        }
        
        public static string Category_Gridding_Methods {
            get {
                return ResourceManager.GetString("Category_Gridding_Methods", resourceCulture);
            }
        }
        
        public static string Category_Gridding_SearchOptions {
            get {
                return ResourceManager.GetString("Category_Gridding_SearchOptions", resourceCulture);
            }
        }
        
        public static string Category_Gridding_SearchRadius {
            get {
                return ResourceManager.GetString("Category_Gridding_SearchRadius", resourceCulture);
            }
        }
        
        public static string Category_GridHistogram {
            get {
                return ResourceManager.GetString("Category_GridHistogram", resourceCulture);
            }
        }
        
        public static string Category_GridProperties {
            get {
                return ResourceManager.GetString("Category_GridProperties", resourceCulture);
            }
        }
        
        public static string Category_GridProperties_Description {
            get {
                return ResourceManager.GetString("Category_GridProperties_Description", resourceCulture);
            }
        }
        
        public static string Category_GridSize {
            get {
                return ResourceManager.GetString("Category_GridSize", resourceCulture);
            }
        }
        
        public static string Category_GridStatistics {
            get {
                return ResourceManager.GetString("Category_GridStatistics", resourceCulture);
            }
        }
        
        public static string Category_HillShade_Highlight {
            get {
                return ResourceManager.GetString("Category_HillShade_Highlight", resourceCulture);
            }
        }
        
        public static string Category_HillShade_Summary {
            get {
                return ResourceManager.GetString("Category_HillShade_Summary", resourceCulture);
            }
        }
        
        public static string Category_HillShade_SunShadow {
            get {
                return ResourceManager.GetString("Category_HillShade_SunShadow", resourceCulture);
            }
        }
        
        public static string Category_Input {
            get {
                return ResourceManager.GetString("Category_Input", resourceCulture);
            }
        }
        
        public static string Category_InputDataConditioning {
            get {
                return ResourceManager.GetString("Category_InputDataConditioning", resourceCulture);
            }
        }
        
        public static string Category_InputDataConditioning_Description {
            get {
                return ResourceManager.GetString("Category_InputDataConditioning_Description", resourceCulture);
            }
        }
        
        public static string Category_LevelProperties {
            get {
                return ResourceManager.GetString("Category_LevelProperties", resourceCulture);
            }
        }
        
        public static string Category_LineInspect_Options {
            get {
                return ResourceManager.GetString("Category_LineInspect_Options", resourceCulture);
            }
        }
        
        public static string Category_LineInspectOptions {
            get {
                return ResourceManager.GetString("Category_LineInspectOptions", resourceCulture);
            }
        }
        
        public static string Category_MergeOptions {
            get {
                return ResourceManager.GetString("Category_MergeOptions", resourceCulture);
            }
        }
        
        public static string Category_Options {
            get {
                return ResourceManager.GetString("Category_Options", resourceCulture);
            }
        }
        
        public static string Category_Output {
            get {
                return ResourceManager.GetString("Category_Output", resourceCulture);
            }
        }
        
        public static string Category_PointInspect_Options {
            get {
                return ResourceManager.GetString("Category_PointInspect_Options", resourceCulture);
            }
        }
        
        public static string Category_PolygoniseMethods {
            get {
                return ResourceManager.GetString("Category_PolygoniseMethods", resourceCulture);
            }
        }
        
        public static string Category_Projection {
            get {
                return ResourceManager.GetString("Category_Projection", resourceCulture);
            }
        }
        
        public static string Category_Properties {
            get {
                return ResourceManager.GetString("Category_Properties", resourceCulture);
            }
        }
        
        public static string Category_Rasterize_CellSize {
            get {
                return ResourceManager.GetString("Category_Rasterize_CellSize", resourceCulture);
            }
        }
        
        public static string Category_Rasterize_CellValueAssignment_Description {
            get {
                return ResourceManager.GetString("Category_Rasterize_CellValueAssignment_Description", resourceCulture);
            }
        }
        
        public static string Category_Rasterize_OutputGridType_Description {
            get {
                return ResourceManager.GetString("Category_Rasterize_OutputGridType_Description", resourceCulture);
            }
        }
        
        public static string Category_RasterizeOptions {
            get {
                return ResourceManager.GetString("Category_RasterizeOptions", resourceCulture);
            }
        }
        
        public static string Category_ReClassifyOptions {
            get {
                return ResourceManager.GetString("Category_ReClassifyOptions", resourceCulture);
            }
        }
        
        public static string Category_RegInspectOptions {
            get {
                return ResourceManager.GetString("Category_RegInspectOptions", resourceCulture);
            }
        }
        
        public static string Category_RegionInspect_Options {
            get {
                return ResourceManager.GetString("Category_RegionInspect_Options", resourceCulture);
            }
        }
        
        public static string Category_ReprojectOptions {
            get {
                return ResourceManager.GetString("Category_ReprojectOptions", resourceCulture);
            }
        }
        
        public static string Category_ResampleOptions {
            get {
                return ResourceManager.GetString("Category_ResampleOptions", resourceCulture);
            }
        }
        
        public static string Category_SlopeAspectOptions {
            get {
                return ResourceManager.GetString("Category_SlopeAspectOptions", resourceCulture);
            }
        }
        
        public static string Category_Spatial_Bounds {
            get {
                return ResourceManager.GetString("Category_Spatial_Bounds", resourceCulture);
            }
        }
        
        public static string Category_StatisticsOptions {
            get {
                return ResourceManager.GetString("Category_StatisticsOptions", resourceCulture);
            }
        }
        
        public static string Category_ViewShedMoreOptions {
            get {
                return ResourceManager.GetString("Category_ViewShedMoreOptions", resourceCulture);
            }
        }
        
        public static string Category_ViewShedMoreOptionsDescription {
            get {
                return ResourceManager.GetString("Category_ViewShedMoreOptionsDescription", resourceCulture);
            }
        }
        
        public static string Category_ViewShedOptions {
            get {
                return ResourceManager.GetString("Category_ViewShedOptions", resourceCulture);
            }
        }
        
        public static string Category_VolumeOptions {
            get {
                return ResourceManager.GetString("Category_VolumeOptions", resourceCulture);
            }
        }
        
        public static string Category_VRTToolOptions {
            get {
                return ResourceManager.GetString("Category_VRTToolOptions", resourceCulture);
            }
        }
        
        public static string Category_WarpImage_ControlPoints {
            get {
                return ResourceManager.GetString("Category_WarpImage_ControlPoints", resourceCulture);
            }
        }
        
        public static string Category_WarpImage_ControlPointsDescription {
            get {
                return ResourceManager.GetString("Category_WarpImage_ControlPointsDescription", resourceCulture);
            }
        }
        
        public static string Cell {
            get {
                return ResourceManager.GetString("Cell", resourceCulture);
            }
        }
        
        public static string CellInfo_CaptureData {
            get {
                return ResourceManager.GetString("CellInfo_CaptureData", resourceCulture);
            }
        }
        
        public static string CellInfo_CaptureInfoFor {
            get {
                return ResourceManager.GetString("CellInfo_CaptureInfoFor", resourceCulture);
            }
        }
        
        public static string CellInfo_CursorLocation {
            get {
                return ResourceManager.GetString("CellInfo_CursorLocation", resourceCulture);
            }
        }
        
        public static string CellInfo_CursorLocationX {
            get {
                return ResourceManager.GetString("CellInfo_CursorLocationX", resourceCulture);
            }
        }
        
        public static string CellInfo_CursorLocationY {
            get {
                return ResourceManager.GetString("CellInfo_CursorLocationY", resourceCulture);
            }
        }
        
        public static string CellInfo_FieldBand {
            get {
                return ResourceManager.GetString("CellInfo_FieldBand", resourceCulture);
            }
        }
        
        public static string CellInfo_NeighbouringCell {
            get {
                return ResourceManager.GetString("CellInfo_NeighbouringCell", resourceCulture);
            }
        }
        
        public static string CellInfo_NeighbouringCells {
            get {
                return ResourceManager.GetString("CellInfo_NeighbouringCells", resourceCulture);
            }
        }
        
        public static string CellInfo_No_Cell_Value {
            get {
                return ResourceManager.GetString("CellInfo_No_Cell_Value", resourceCulture);
            }
        }
        
        public static string CellInfo_Null_Cell {
            get {
                return ResourceManager.GetString("CellInfo_Null_Cell", resourceCulture);
            }
        }
        
        public static string CellInfo_Options {
            get {
                return ResourceManager.GetString("CellInfo_Options", resourceCulture);
            }
        }
        
        public static string CellInfo_SelectedCellInfo {
            get {
                return ResourceManager.GetString("CellInfo_SelectedCellInfo", resourceCulture);
            }
        }
        
        public static string CellInfo_SelectFieldBand {
            get {
                return ResourceManager.GetString("CellInfo_SelectFieldBand", resourceCulture);
            }
        }
        
        public static string CellInfo_SelectGrid {
            get {
                return ResourceManager.GetString("CellInfo_SelectGrid", resourceCulture);
            }
        }
        
        public static string Cells {
            get {
                return ResourceManager.GetString("Cells", resourceCulture);
            }
        }
        
        public static string CellValue_SaveAs {
            get {
                return ResourceManager.GetString("CellValue_SaveAs", resourceCulture);
            }
        }
        
        public static string CellValue_SaveDataMsg {
            get {
                return ResourceManager.GetString("CellValue_SaveDataMsg", resourceCulture);
            }
        }
        
        public static string CellValue_ShowAll {
            get {
                return ResourceManager.GetString("CellValue_ShowAll", resourceCulture);
            }
        }
        
        public static string CellValue_Status_Caption {
            get {
                return ResourceManager.GetString("CellValue_Status_Caption", resourceCulture);
            }
        }
        
        public static string Center {
            get {
                return ResourceManager.GetString("Center", resourceCulture);
            }
        }
        
        public static string Centimeters {
            get {
                return ResourceManager.GetString("Centimeters", resourceCulture);
            }
        }
        
        public static string Chains {
            get {
                return ResourceManager.GetString("Chains", resourceCulture);
            }
        }
        
        public static string Chart_Control_Fit_the_chart_to_window_Desc {
            get {
                return ResourceManager.GetString("Chart_Control_Fit_the_chart_to_window_Desc", resourceCulture);
            }
        }
        
        public static string Chart_Control_Fit_to_Window {
            get {
                return ResourceManager.GetString("Chart_Control_Fit_to_Window", resourceCulture);
            }
        }
        
        public static string Chart_Control_Invalid_Property_Name {
            get {
                return ResourceManager.GetString("Chart_Control_Invalid_Property_Name", resourceCulture);
            }
        }
        
        public static string Chart_Control_Invalid_rectangle {
            get {
                return ResourceManager.GetString("Chart_Control_Invalid_rectangle", resourceCulture);
            }
        }
        
        public static string Chart_Control_SelectDataSeries {
            get {
                return ResourceManager.GetString("Chart_Control_SelectDataSeries", resourceCulture);
            }
        }
        
        public static string Chart_Control_SelectDataSeries_Desc {
            get {
                return ResourceManager.GetString("Chart_Control_SelectDataSeries_Desc", resourceCulture);
            }
        }
        
        public static string Classified {
            get {
                return ResourceManager.GetString("Classified", resourceCulture);
            }
        }
        
        public static string Classified_DefaultClassName {
            get {
                return ResourceManager.GetString("Classified_DefaultClassName", resourceCulture);
            }
        }
        
        public static string Classified_DefineNullClassValues {
            get {
                return ResourceManager.GetString("Classified_DefineNullClassValues", resourceCulture);
            }
        }
        
        public static string Classified_DefineNullClassValues_Description {
            get {
                return ResourceManager.GetString("Classified_DefineNullClassValues_Description", resourceCulture);
            }
        }
        
        public static string Classified_InputClassIntervals_Maximum {
            get {
                return ResourceManager.GetString("Classified_InputClassIntervals_Maximum", resourceCulture);
            }
        }
        
        public static string Classified_InputClassIntervals_Maximum_Description {
            get {
                return ResourceManager.GetString("Classified_InputClassIntervals_Maximum_Description", resourceCulture);
            }
        }
        
        public static string Classified_InputClassIntervals_Method {
            get {
                return ResourceManager.GetString("Classified_InputClassIntervals_Method", resourceCulture);
            }
        }
        
        public static string Classified_InputClassIntervals_Method_Description {
            get {
                return ResourceManager.GetString("Classified_InputClassIntervals_Method_Description", resourceCulture);
            }
        }
        
        public static string Classified_InputClassIntervals_Minimum {
            get {
                return ResourceManager.GetString("Classified_InputClassIntervals_Minimum", resourceCulture);
            }
        }
        
        public static string Classified_InputClassIntervals_Minimum_Description {
            get {
                return ResourceManager.GetString("Classified_InputClassIntervals_Minimum_Description", resourceCulture);
            }
        }
        
        public static string Classified_InputClassIntervals_Value {
            get {
                return ResourceManager.GetString("Classified_InputClassIntervals_Value", resourceCulture);
            }
        }
        
        public static string Classified_InputClassIntervals_Value_Description {
            get {
                return ResourceManager.GetString("Classified_InputClassIntervals_Value_Description", resourceCulture);
            }
        }
        
        public static string Classified_InputDataRange_Maximum {
            get {
                return ResourceManager.GetString("Classified_InputDataRange_Maximum", resourceCulture);
            }
        }
        
        public static string Classified_InputDataRange_Maximum_Description {
            get {
                return ResourceManager.GetString("Classified_InputDataRange_Maximum_Description", resourceCulture);
            }
        }
        
        public static string Classified_InputDataRange_Minimum {
            get {
                return ResourceManager.GetString("Classified_InputDataRange_Minimum", resourceCulture);
            }
        }
        
        public static string Classified_InputDataRange_Minimum_Description {
            get {
                return ResourceManager.GetString("Classified_InputDataRange_Minimum_Description", resourceCulture);
            }
        }
        
        public static string Classified_InputFile_Error {
            get {
                return ResourceManager.GetString("Classified_InputFile_Error", resourceCulture);
            }
        }
        
        public static string Classified_Options_Invalid_value {
            get {
                return ResourceManager.GetString("Classified_Options_Invalid_value", resourceCulture);
            }
        }
        
        public static string Classified_Title {
            get {
                return ResourceManager.GetString("Classified_Title", resourceCulture);
            }
        }
        
        public static string Classified_UseNullForUndefined {
            get {
                return ResourceManager.GetString("Classified_UseNullForUndefined", resourceCulture);
            }
        }
        
        public static string Classified_UseNullForUndefined_Description {
            get {
                return ResourceManager.GetString("Classified_UseNullForUndefined_Description", resourceCulture);
            }
        }
        
        public static string ClassifiedFilters {
            get {
                return ResourceManager.GetString("ClassifiedFilters", resourceCulture);
            }
        }
        
        public static string ClassifiedRaster {
            get {
                return ResourceManager.GetString("ClassifiedRaster", resourceCulture);
            }
        }
        
        public static string ClassifiedTable_Content {
            get {
                return ResourceManager.GetString("ClassifiedTable_Content", resourceCulture);
            }
        }
        
        public static string ClassifiedTable_TableStructure {
            get {
                return ResourceManager.GetString("ClassifiedTable_TableStructure", resourceCulture);
            }
        }
        
        public static string ClassifiedTable_TotalRecords {
            get {
                return ResourceManager.GetString("ClassifiedTable_TotalRecords", resourceCulture);
            }
        }
        
        public static string ClassifiedTables_InfoTitle {
            get {
                return ResourceManager.GetString("ClassifiedTables_InfoTitle", resourceCulture);
            }
        }
        
        public static string Classify_AddClass {
            get {
                return ResourceManager.GetString("Classify_AddClass", resourceCulture);
            }
        }
        
        public static string Classify_Class {
            get {
                return ResourceManager.GetString("Classify_Class", resourceCulture);
            }
        }
        
        public static string Classify_Class_Value {
            get {
                return ResourceManager.GetString("Classify_Class_Value", resourceCulture);
            }
        }
        
        public static string Classify_ClassifySetting_Validation {
            get {
                return ResourceManager.GetString("Classify_ClassifySetting_Validation", resourceCulture);
            }
        }
        
        public static string Classify_ClassName {
            get {
                return ResourceManager.GetString("Classify_ClassName", resourceCulture);
            }
        }
        
        public static string Classify_ClassNew {
            get {
                return ResourceManager.GetString("Classify_ClassNew", resourceCulture);
            }
        }
        
        public static string Classify_Color {
            get {
                return ResourceManager.GetString("Classify_Color", resourceCulture);
            }
        }
        
        public static string Classify_ColorSelector {
            get {
                return ResourceManager.GetString("Classify_ColorSelector", resourceCulture);
            }
        }
        
        public static string Classify_ColorSelector_Description {
            get {
                return ResourceManager.GetString("Classify_ColorSelector_Description", resourceCulture);
            }
        }
        
        public static string Classify_ExistingClasses {
            get {
                return ResourceManager.GetString("Classify_ExistingClasses", resourceCulture);
            }
        }
        
        public static string Classify_FileNotSupported_Error {
            get {
                return ResourceManager.GetString("Classify_FileNotSupported_Error", resourceCulture);
            }
        }
        
        public static string Classify_Input {
            get {
                return ResourceManager.GetString("Classify_Input", resourceCulture);
            }
        }
        
        public static string Classify_Input_Description {
            get {
                return ResourceManager.GetString("Classify_Input_Description", resourceCulture);
            }
        }
        
        public static string Classify_Intervallist {
            get {
                return ResourceManager.GetString("Classify_Intervallist", resourceCulture);
            }
        }
        
        public static string Classify_Intervallist_Description {
            get {
                return ResourceManager.GetString("Classify_Intervallist_Description", resourceCulture);
            }
        }
        
        public static string Classify_Intervals_Invalid {
            get {
                return ResourceManager.GetString("Classify_Intervals_Invalid", resourceCulture);
            }
        }
        
        public static string Classify_IntervalType {
            get {
                return ResourceManager.GetString("Classify_IntervalType", resourceCulture);
            }
        }
        
        public static string Classify_IntervalType_Continuous {
            get {
                return ResourceManager.GetString("Classify_IntervalType_Continuous", resourceCulture);
            }
        }
        
        public static string Classify_IntervalType_Description {
            get {
                return ResourceManager.GetString("Classify_IntervalType_Description", resourceCulture);
            }
        }
        
        public static string Classify_IntervalType_Discreet {
            get {
                return ResourceManager.GetString("Classify_IntervalType_Discreet", resourceCulture);
            }
        }
        
        public static string Classify_NewClasses {
            get {
                return ResourceManager.GetString("Classify_NewClasses", resourceCulture);
            }
        }
        
        public static string Classify_NewValue {
            get {
                return ResourceManager.GetString("Classify_NewValue", resourceCulture);
            }
        }
        
        public static string Classify_NullClassColor {
            get {
                return ResourceManager.GetString("Classify_NullClassColor", resourceCulture);
            }
        }
        
        public static string Classify_NullClassLabel {
            get {
                return ResourceManager.GetString("Classify_NullClassLabel", resourceCulture);
            }
        }
        
        public static string Classify_NullClassValue {
            get {
                return ResourceManager.GetString("Classify_NullClassValue", resourceCulture);
            }
        }
        
        public static string Classify_NullValueLabel {
            get {
                return ResourceManager.GetString("Classify_NullValueLabel", resourceCulture);
            }
        }
        
        public static string Classify_Open_Interval_File {
            get {
                return ResourceManager.GetString("Classify_Open_Interval_File", resourceCulture);
            }
        }
        
        public static string Classify_Options {
            get {
                return ResourceManager.GetString("Classify_Options", resourceCulture);
            }
        }
        
        public static string Classify_Options_Description {
            get {
                return ResourceManager.GetString("Classify_Options_Description", resourceCulture);
            }
        }
        
        public static string Classify_Output {
            get {
                return ResourceManager.GetString("Classify_Output", resourceCulture);
            }
        }
        
        public static string Classify_Output_Description {
            get {
                return ResourceManager.GetString("Classify_Output_Description", resourceCulture);
            }
        }
        
        public static string Classify_Outputgrid {
            get {
                return ResourceManager.GetString("Classify_Outputgrid", resourceCulture);
            }
        }
        
        public static string Classify_Outputgrid_Description {
            get {
                return ResourceManager.GetString("Classify_Outputgrid_Description", resourceCulture);
            }
        }
        
        public static string Classify_OutputgridType {
            get {
                return ResourceManager.GetString("Classify_OutputgridType", resourceCulture);
            }
        }
        
        public static string Classify_OutputgridType_Description {
            get {
                return ResourceManager.GetString("Classify_OutputgridType_Description", resourceCulture);
            }
        }
        
        public static string Classify_Save_Intervals {
            get {
                return ResourceManager.GetString("Classify_Save_Intervals", resourceCulture);
            }
        }
        
        public static string Classify_ShowPicker {
            get {
                return ResourceManager.GetString("Classify_ShowPicker", resourceCulture);
            }
        }
        
        public static string ClassifyInterval_MaxErrorMessage {
            get {
                return ResourceManager.GetString("ClassifyInterval_MaxErrorMessage", resourceCulture);
            }
        }
        
        public static string ClassifyInterval_MinErrorMessage {
            get {
                return ResourceManager.GetString("ClassifyInterval_MinErrorMessage", resourceCulture);
            }
        }
        
        public static string Clip_Action {
            get {
                return ResourceManager.GetString("Clip_Action", resourceCulture);
            }
        }
        
        public static string Clip_Action_Description {
            get {
                return ResourceManager.GetString("Clip_Action_Description", resourceCulture);
            }
        }
        
        public static string Clip_BlockSize {
            get {
                return ResourceManager.GetString("Clip_BlockSize", resourceCulture);
            }
        }
        
        public static string Clip_BlockSize_Description {
            get {
                return ResourceManager.GetString("Clip_BlockSize_Description", resourceCulture);
            }
        }
        
        public static string Clip_Coord_Error {
            get {
                return ResourceManager.GetString("Clip_Coord_Error", resourceCulture);
            }
        }
        
        public static string Clip_Input {
            get {
                return ResourceManager.GetString("Clip_Input", resourceCulture);
            }
        }
        
        public static string Clip_Input_Description {
            get {
                return ResourceManager.GetString("Clip_Input_Description", resourceCulture);
            }
        }
        
        public static string Clip_Invalid_Input_Or {
            get {
                return ResourceManager.GetString("Clip_Invalid_Input_Or", resourceCulture);
            }
        }
        
        public static string Clip_Invalid_Inputs {
            get {
                return ResourceManager.GetString("Clip_Invalid_Inputs", resourceCulture);
            }
        }
        
        public static string Clip_MapExtent {
            get {
                return ResourceManager.GetString("Clip_MapExtent", resourceCulture);
            }
        }
        
        public static string Clip_MapExtent_Description {
            get {
                return ResourceManager.GetString("Clip_MapExtent_Description", resourceCulture);
            }
        }
        
        public static string Clip_MapExtent_Header {
            get {
                return ResourceManager.GetString("Clip_MapExtent_Header", resourceCulture);
            }
        }
        
        public static string Clip_ObjectType {
            get {
                return ResourceManager.GetString("Clip_ObjectType", resourceCulture);
            }
        }
        
        public static string Clip_ObjectType_Description {
            get {
                return ResourceManager.GetString("Clip_ObjectType_Description", resourceCulture);
            }
        }
        
        public static string Clip_OpenOutput {
            get {
                return ResourceManager.GetString("Clip_OpenOutput", resourceCulture);
            }
        }
        
        public static string Clip_OpenOutput_Description {
            get {
                return ResourceManager.GetString("Clip_OpenOutput_Description", resourceCulture);
            }
        }
        
        public static string Clip_OuputType {
            get {
                return ResourceManager.GetString("Clip_OuputType", resourceCulture);
            }
        }
        
        public static string Clip_Output {
            get {
                return ResourceManager.GetString("Clip_Output", resourceCulture);
            }
        }
        
        public static string Clip_Output_Description {
            get {
                return ResourceManager.GetString("Clip_Output_Description", resourceCulture);
            }
        }
        
        public static string Clip_OutputType_Description {
            get {
                return ResourceManager.GetString("Clip_OutputType_Description", resourceCulture);
            }
        }
        
        public static string Clip_Poly_File {
            get {
                return ResourceManager.GetString("Clip_Poly_File", resourceCulture);
            }
        }
        
        public static string Clip_Poly_File_Description {
            get {
                return ResourceManager.GetString("Clip_Poly_File_Description", resourceCulture);
            }
        }
        
        public static string Clip_Poly_Header {
            get {
                return ResourceManager.GetString("Clip_Poly_Header", resourceCulture);
            }
        }
        
        public static string Clip_Poly_Header_Description {
            get {
                return ResourceManager.GetString("Clip_Poly_Header_Description", resourceCulture);
            }
        }
        
        public static string Clip_PolygonFile_Error {
            get {
                return ResourceManager.GetString("Clip_PolygonFile_Error", resourceCulture);
            }
        }
        
        public static string Clip_ProcessingCoreType {
            get {
                return ResourceManager.GetString("Clip_ProcessingCoreType", resourceCulture);
            }
        }
        
        public static string Clip_ProcessingCoreType_Description {
            get {
                return ResourceManager.GetString("Clip_ProcessingCoreType_Description", resourceCulture);
            }
        }
        
        public static string Clip_ProcessorType_CPU {
            get {
                return ResourceManager.GetString("Clip_ProcessorType_CPU", resourceCulture);
            }
        }
        
        public static string Clip_ProcessorType_GPU {
            get {
                return ResourceManager.GetString("Clip_ProcessorType_GPU", resourceCulture);
            }
        }
        
        public static string Clip_Raster {
            get {
                return ResourceManager.GetString("Clip_Raster", resourceCulture);
            }
        }
        
        public static string Clip_Rect {
            get {
                return ResourceManager.GetString("Clip_Rect", resourceCulture);
            }
        }
        
        public static string Clip_Rect_Description {
            get {
                return ResourceManager.GetString("Clip_Rect_Description", resourceCulture);
            }
        }
        
        public static string Clip_Rect_Header {
            get {
                return ResourceManager.GetString("Clip_Rect_Header", resourceCulture);
            }
        }
        
        public static string Clip_Rect_Header_Description {
            get {
                return ResourceManager.GetString("Clip_Rect_Header_Description", resourceCulture);
            }
        }
        
        public static string Clip_Rect_MaxX {
            get {
                return ResourceManager.GetString("Clip_Rect_MaxX", resourceCulture);
            }
        }
        
        public static string Clip_Rect_MaxX_Description {
            get {
                return ResourceManager.GetString("Clip_Rect_MaxX_Description", resourceCulture);
            }
        }
        
        public static string Clip_Rect_MaxY {
            get {
                return ResourceManager.GetString("Clip_Rect_MaxY", resourceCulture);
            }
        }
        
        public static string Clip_Rect_MaxY_Description {
            get {
                return ResourceManager.GetString("Clip_Rect_MaxY_Description", resourceCulture);
            }
        }
        
        public static string Clip_Regn {
            get {
                return ResourceManager.GetString("Clip_Regn", resourceCulture);
            }
        }
        
        public static string Common_InputFile {
            get {
                return ResourceManager.GetString("Common_InputFile", resourceCulture);
            }
        }
    }
}
