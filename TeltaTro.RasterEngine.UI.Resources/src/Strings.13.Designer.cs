namespace TeltaTro.RasterEngine.UI.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        public static string Statistics_BinCount {
            get {
                return ResourceManager.GetString("Statistics_BinCount", resourceCulture);
            }
        }
        
        public static string Statistics_BinCount_Description {
            get {
                return ResourceManager.GetString("Statistics_BinCount_Description", resourceCulture);
            }
        }
        
        public static string Statistics_BinWidth {
            get {
                return ResourceManager.GetString("Statistics_BinWidth", resourceCulture);
            }
        }
        
        public static string Statistics_BinWidth_Description {
            get {
                return ResourceManager.GetString("Statistics_BinWidth_Description", resourceCulture);
            }
        }
        
        public static string Statistics_C2CMean {
            get {
                return ResourceManager.GetString("Statistics_C2CMean", resourceCulture);
            }
        }
        
        public static string Statistics_C2CMean_Description {
            get {
                return ResourceManager.GetString("Statistics_C2CMean_Description", resourceCulture);
            }
        }
        
        public static string Statistics_C2CMin {
            get {
                return ResourceManager.GetString("Statistics_C2CMin", resourceCulture);
            }
        }
        
        public static string Statistics_C2CMin_Description {
            get {
                return ResourceManager.GetString("Statistics_C2CMin_Description", resourceCulture);
            }
        }
        
        public static string Statistics_C2CSampleCount {
            get {
                return ResourceManager.GetString("Statistics_C2CSampleCount", resourceCulture);
            }
        }
        
        public static string Statistics_C2CSampleCount_Description {
            get {
                return ResourceManager.GetString("Statistics_C2CSampleCount_Description", resourceCulture);
            }
        }
        
        public static string Statistics_C2CStdDev {
            get {
                return ResourceManager.GetString("Statistics_C2CStdDev", resourceCulture);
            }
        }
        
        public static string Statistics_C2CStdDev_Description {
            get {
                return ResourceManager.GetString("Statistics_C2CStdDev_Description", resourceCulture);
            }
        }
        
        public static string Statistics_C2CVariance {
            get {
                return ResourceManager.GetString("Statistics_C2CVariance", resourceCulture);
            }
        }
        
        public static string Statistics_C2CVariance_Description {
            get {
                return ResourceManager.GetString("Statistics_C2CVariance_Description", resourceCulture);
            }
        }
        
        public static string Statistics_C2Max {
            get {
                return ResourceManager.GetString("Statistics_C2Max", resourceCulture);
            }
        }
        
        public static string Statistics_C2Max_Description {
            get {
                return ResourceManager.GetString("Statistics_C2Max_Description", resourceCulture);
            }
        }
        
        public static string Statistics_CalculateMessage {
            get {
                return ResourceManager.GetString("Statistics_CalculateMessage", resourceCulture);
            }
        }
        
        public static string Statistics_CalculateToolTip {
            get {
                return ResourceManager.GetString("Statistics_CalculateToolTip", resourceCulture);
            }
        }
        
        public static string Statistics_Class {
            get {
                return ResourceManager.GetString("Statistics_Class", resourceCulture);
            }
        }
        
        public static string Statistics_CloseMessage {
            get {
                return ResourceManager.GetString("Statistics_CloseMessage", resourceCulture);
            }
        }
        
        public static string Statistics_Color {
            get {
                return ResourceManager.GetString("Statistics_Color", resourceCulture);
            }
        }
        
        public static string Statistics_Count {
            get {
                return ResourceManager.GetString("Statistics_Count", resourceCulture);
            }
        }
        
        public static string Statistics_ExportToCSV {
            get {
                return ResourceManager.GetString("Statistics_ExportToCSV", resourceCulture);
            }
        }
        
        public static string Statistics_Filename {
            get {
                return ResourceManager.GetString("Statistics_Filename", resourceCulture);
            }
        }
        
        public static string Statistics_Input {
            get {
                return ResourceManager.GetString("Statistics_Input", resourceCulture);
            }
        }
        
        public static string Statistics_Input_Description {
            get {
                return ResourceManager.GetString("Statistics_Input_Description", resourceCulture);
            }
        }
        
        public static string Statistics_InterQuartileRange {
            get {
                return ResourceManager.GetString("Statistics_InterQuartileRange", resourceCulture);
            }
        }
        
        public static string Statistics_InvalidSampleCount {
            get {
                return ResourceManager.GetString("Statistics_InvalidSampleCount", resourceCulture);
            }
        }
        
        public static string Statistics_InvalidSampleCount_Description {
            get {
                return ResourceManager.GetString("Statistics_InvalidSampleCount_Description", resourceCulture);
            }
        }
        
        public static string Statistics_LowerQuartile {
            get {
                return ResourceManager.GetString("Statistics_LowerQuartile", resourceCulture);
            }
        }
        
        public static string Statistics_Max {
            get {
                return ResourceManager.GetString("Statistics_Max", resourceCulture);
            }
        }
        
        public static string Statistics_Max_Description {
            get {
                return ResourceManager.GetString("Statistics_Max_Description", resourceCulture);
            }
        }
        
        public static string Statistics_MaxDataRange {
            get {
                return ResourceManager.GetString("Statistics_MaxDataRange", resourceCulture);
            }
        }
        
        public static string Statistics_MaxDataRange_Description {
            get {
                return ResourceManager.GetString("Statistics_MaxDataRange_Description", resourceCulture);
            }
        }
        
        public static string Statistics_MaxFrequency {
            get {
                return ResourceManager.GetString("Statistics_MaxFrequency", resourceCulture);
            }
        }
        
        public static string Statistics_MaxFrequency_Description {
            get {
                return ResourceManager.GetString("Statistics_MaxFrequency_Description", resourceCulture);
            }
        }
        
        public static string Statistics_Mean {
            get {
                return ResourceManager.GetString("Statistics_Mean", resourceCulture);
            }
        }
        
        public static string Statistics_Mean_Description {
            get {
                return ResourceManager.GetString("Statistics_Mean_Description", resourceCulture);
            }
        }
        
        public static string Statistics_Median {
            get {
                return ResourceManager.GetString("Statistics_Median", resourceCulture);
            }
        }
        
        public static string Statistics_Min {
            get {
                return ResourceManager.GetString("Statistics_Min", resourceCulture);
            }
        }
        
        public static string Statistics_Min_Description {
            get {
                return ResourceManager.GetString("Statistics_Min_Description", resourceCulture);
            }
        }
        
        public static string Statistics_Mode {
            get {
                return ResourceManager.GetString("Statistics_Mode", resourceCulture);
            }
        }
        
        public static string Statistics_Percent {
            get {
                return ResourceManager.GetString("Statistics_Percent", resourceCulture);
            }
        }
        
        public static string Statistics_Percentage {
            get {
                return ResourceManager.GetString("Statistics_Percentage", resourceCulture);
            }
        }
        
        public static string Statistics_percentagevalidSample {
            get {
                return ResourceManager.GetString("Statistics_percentagevalidSample", resourceCulture);
            }
        }
        
        public static string Statistics_percentagevalidSample_Description {
            get {
                return ResourceManager.GetString("Statistics_percentagevalidSample_Description", resourceCulture);
            }
        }
        
        public static string Statistics_QualityMode_Label {
            get {
                return ResourceManager.GetString("Statistics_QualityMode_Label", resourceCulture);
            }
        }
        
        public static string Statistics_QualityMode_Label_Description {
            get {
                return ResourceManager.GetString("Statistics_QualityMode_Label_Description", resourceCulture);
            }
        }
        
        public static string Statistics_Range {
            get {
                return ResourceManager.GetString("Statistics_Range", resourceCulture);
            }
        }
        
        public static string Statistics_Range_Description {
            get {
                return ResourceManager.GetString("Statistics_Range_Description", resourceCulture);
            }
        }
        
        public static string Statistics_SampleCount {
            get {
                return ResourceManager.GetString("Statistics_SampleCount", resourceCulture);
            }
        }
        
        public static string Statistics_SampleCount_Description {
            get {
                return ResourceManager.GetString("Statistics_SampleCount_Description", resourceCulture);
            }
        }
        
        public static string Statistics_SaveAs {
            get {
                return ResourceManager.GetString("Statistics_SaveAs", resourceCulture);
            }
        }
        
        public static string Statistics_Serial {
            get {
                return ResourceManager.GetString("Statistics_Serial", resourceCulture);
            }
        }
        
        public static string Statistics_Signal2Noise {
            get {
                return ResourceManager.GetString("Statistics_Signal2Noise", resourceCulture);
            }
        }
        
        public static string Statistics_Signal2Noise_Description {
            get {
                return ResourceManager.GetString("Statistics_Signal2Noise_Description", resourceCulture);
            }
        }
        
        public static string Statistics_StdDev {
            get {
                return ResourceManager.GetString("Statistics_StdDev", resourceCulture);
            }
        }
        
        public static string Statistics_StdDev_Description {
            get {
                return ResourceManager.GetString("Statistics_StdDev_Description", resourceCulture);
            }
        }
        
        public static string Statistics_UpperQuartile {
            get {
                return ResourceManager.GetString("Statistics_UpperQuartile", resourceCulture);
            }
        }
        
        public static string Statistics_ValidCellExtent {
            get {
                return ResourceManager.GetString("Statistics_ValidCellExtent", resourceCulture);
            }
        }
        
        public static string Statistics_ValidCellExtent_Description {
            get {
                return ResourceManager.GetString("Statistics_ValidCellExtent_Description", resourceCulture);
            }
        }
        
        public static string Statistics_ValidSampleArea {
            get {
                return ResourceManager.GetString("Statistics_ValidSampleArea", resourceCulture);
            }
        }
        
        public static string Statistics_ValidSampleArea_Description {
            get {
                return ResourceManager.GetString("Statistics_ValidSampleArea_Description", resourceCulture);
            }
        }
        
        public static string Statistics_ValidSampleCount {
            get {
                return ResourceManager.GetString("Statistics_ValidSampleCount", resourceCulture);
            }
        }
        
        public static string Statistics_ValidSampleCount_Description {
            get {
                return ResourceManager.GetString("Statistics_ValidSampleCount_Description", resourceCulture);
            }
        }
        
        public static string Statistics_Variance {
            get {
                return ResourceManager.GetString("Statistics_Variance", resourceCulture);
            }
        }
        
        public static string Statistics_Variance_Description {
            get {
                return ResourceManager.GetString("Statistics_Variance_Description", resourceCulture);
            }
        }
        
        public static string StatisticsMode_Advanced {
            get {
                return ResourceManager.GetString("StatisticsMode_Advanced", resourceCulture);
            }
        }
        
        public static string StatisticsMode_Basic {
            get {
                return ResourceManager.GetString("StatisticsMode_Basic", resourceCulture);
            }
        }
        
        public static string StatisticsMode_Count {
            get {
                return ResourceManager.GetString("StatisticsMode_Count", resourceCulture);
            }
        }
        
        public static string StatisticsMode_Full {
            get {
                return ResourceManager.GetString("StatisticsMode_Full", resourceCulture);
            }
        }
        
        public static string StatisticsMode_Intermediate {
            get {
                return ResourceManager.GetString("StatisticsMode_Intermediate", resourceCulture);
            }
        }
        
        public static string StatisticsMode_Label {
            get {
                return ResourceManager.GetString("StatisticsMode_Label", resourceCulture);
            }
        }
        
        public static string StatisticsMode_Label_Description {
            get {
                return ResourceManager.GetString("StatisticsMode_Label_Description", resourceCulture);
            }
        }
        
        public static string StatisticsMode_None {
            get {
                return ResourceManager.GetString("StatisticsMode_None", resourceCulture);
            }
        }
        
        public static string Statitics_ValidCellHeight_Description {
            get {
                return ResourceManager.GetString("Statitics_ValidCellHeight_Description", resourceCulture);
            }
        }
        
        public static string Statitics_ValidCellWidth_Description {
            get {
                return ResourceManager.GetString("Statitics_ValidCellWidth_Description", resourceCulture);
            }
        }
        
        public static string StdDevBreak2 {
            get {
                return ResourceManager.GetString("StdDevBreak2", resourceCulture);
            }
        }
        
        public static string StdDevBreak4 {
            get {
                return ResourceManager.GetString("StdDevBreak4", resourceCulture);
            }
        }
        
        public static string StdDevBreakN {
            get {
                return ResourceManager.GetString("StdDevBreakN", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string Subscribers {
            get {
                return ResourceManager.GetString("Subscribers", resourceCulture);
            }
        }
        
        public static string SubscribersKm2 {
            get {
                return ResourceManager.GetString("SubscribersKm2", resourceCulture);
            }
        }
        
        public static string SubscribersKm2Floor {
            get {
                return ResourceManager.GetString("SubscribersKm2Floor", resourceCulture);
            }
        }
        
        public static string Sum {
            get {
                return ResourceManager.GetString("Sum", resourceCulture);
            }
        }
        
        public static string SunAngle_EmptyError {
            get {
                return ResourceManager.GetString("SunAngle_EmptyError", resourceCulture);
            }
        }
        
        public static string SunElevation_EmptyError {
            get {
                return ResourceManager.GetString("SunElevation_EmptyError", resourceCulture);
            }
        }
        
        public static string Surface {
            get {
                return ResourceManager.GetString("Surface", resourceCulture);
            }
        }
        
        public static string SurferASCIIGrid {
            get {
                return ResourceManager.GetString("SurferASCIIGrid", resourceCulture);
            }
        }
        
        public static string SurferGrid {
            get {
                return ResourceManager.GetString("SurferGrid", resourceCulture);
            }
        }
        
        public static string SwimmingPool {
            get {
                return ResourceManager.GetString("SwimmingPool", resourceCulture);
            }
        }
        
        public static string SystemDefault {
            get {
                return ResourceManager.GetString("SystemDefault", resourceCulture);
            }
        }
        
        public static string Tab {
            get {
                return ResourceManager.GetString("Tab", resourceCulture);
            }
        }
        
        public static string TabDelimited {
            get {
                return ResourceManager.GetString("TabDelimited", resourceCulture);
            }
        }
        
        public static string TableDeleteRow {
            get {
                return ResourceManager.GetString("TableDeleteRow", resourceCulture);
            }
        }
        
        public static string TableInsertRow {
            get {
                return ResourceManager.GetString("TableInsertRow", resourceCulture);
            }
        }
        
        public static string TableIntervals {
            get {
                return ResourceManager.GetString("TableIntervals", resourceCulture);
            }
        }
        
        public static string Task_Cancelled {
            get {
                return ResourceManager.GetString("Task_Cancelled", resourceCulture);
            }
        }
        
        public static string Temporal_EventError {
            get {
                return ResourceManager.GetString("Temporal_EventError", resourceCulture);
            }
        }
        
        public static string TemporalRender_AnimationModes {
            get {
                return ResourceManager.GetString("TemporalRender_AnimationModes", resourceCulture);
            }
        }
        
        public static string TemporalRender_AnimationPlayer {
            get {
                return ResourceManager.GetString("TemporalRender_AnimationPlayer", resourceCulture);
            }
        }
        
        public static string TemporalRender_EndEvent {
            get {
                return ResourceManager.GetString("TemporalRender_EndEvent", resourceCulture);
            }
        }
        
        public static string TemporalRender_EventSliderValues {
            get {
                return ResourceManager.GetString("TemporalRender_EventSliderValues", resourceCulture);
            }
        }
        
        public static string TemporalRender_EventSliderValues_Description {
            get {
                return ResourceManager.GetString("TemporalRender_EventSliderValues_Description", resourceCulture);
            }
        }
        
        public static string TemporalRender_EventTime {
            get {
                return ResourceManager.GetString("TemporalRender_EventTime", resourceCulture);
            }
        }
        
        public static string TemporalRender_Repeat {
            get {
                return ResourceManager.GetString("TemporalRender_Repeat", resourceCulture);
            }
        }
        
        public static string TemporalRender_StartEvent {
            get {
                return ResourceManager.GetString("TemporalRender_StartEvent", resourceCulture);
            }
        }
        
        public static string TemporalRender_TimeInSeconds {
            get {
                return ResourceManager.GetString("TemporalRender_TimeInSeconds", resourceCulture);
            }
        }
        
        public static string temptest {
            get {
                return ResourceManager.GetString("temptest", resourceCulture);
            }
        }
        
        public static string TIFF_ADOBE_DEFLATE {
            get {
                return ResourceManager.GetString("TIFF_ADOBE_DEFLATE", resourceCulture);
            }
        }
        
        public static string TIFF_CCITTFAX3 {
            get {
                return ResourceManager.GetString("TIFF_CCITTFAX3", resourceCulture);
            }
        }
        
        public static string TIFF_CCITTFAX4 {
            get {
                return ResourceManager.GetString("TIFF_CCITTFAX4", resourceCulture);
            }
        }
        
        public static string TIFF_CCITTRLE {
            get {
                return ResourceManager.GetString("TIFF_CCITTRLE", resourceCulture);
            }
        }
        
        public static string TIFF_CCITTRLEW {
            get {
                return ResourceManager.GetString("TIFF_CCITTRLEW", resourceCulture);
            }
        }
        
        public static string TIFF_DEFLATE {
            get {
                return ResourceManager.GetString("TIFF_DEFLATE", resourceCulture);
            }
        }
        
        public static string TIFF_JPEG {
            get {
                return ResourceManager.GetString("TIFF_JPEG", resourceCulture);
            }
        }
        
        public static string TIFF_LZW {
            get {
                return ResourceManager.GetString("TIFF_LZW", resourceCulture);
            }
        }
        
        public static string TIFF_NEXT {
            get {
                return ResourceManager.GetString("TIFF_NEXT", resourceCulture);
            }
        }
        
        public static string TIFF_NONE {
            get {
                return ResourceManager.GetString("TIFF_NONE", resourceCulture);
            }
        }
        
        public static string TIFF_PACKBITS {
            get {
                return ResourceManager.GetString("TIFF_PACKBITS", resourceCulture);
            }
        }
        
        public static string TIFF_PIXARLOG {
            get {
                return ResourceManager.GetString("TIFF_PIXARLOG", resourceCulture);
            }
        }
        
        public static string TIFF_SGILOG {
            get {
                return ResourceManager.GetString("TIFF_SGILOG", resourceCulture);
            }
        }
        
        public static string TIFF_SGILOG24 {
            get {
                return ResourceManager.GetString("TIFF_SGILOG24", resourceCulture);
            }
        }
        
        public static string TIFF_THUNDERSCAN {
            get {
                return ResourceManager.GetString("TIFF_THUNDERSCAN", resourceCulture);
            }
        }
        
        public static string Tile_origin_and_Extents {
            get {
                return ResourceManager.GetString("Tile_origin_and_Extents", resourceCulture);
            }
        }
        
        public static string Title_Calculator {
            get {
                return ResourceManager.GetString("Title_Calculator", resourceCulture);
            }
        }
        
        public static string Title_Color {
            get {
                return ResourceManager.GetString("Title_Color", resourceCulture);
            }
        }
        
        public static string Title_OpenRasterFile {
            get {
                return ResourceManager.GetString("Title_OpenRasterFile", resourceCulture);
            }
        }
        
        public static string Title_Reproject {
            get {
                return ResourceManager.GetString("Title_Reproject", resourceCulture);
            }
        }
        
        public static string Title_SaveFileAs {
            get {
                return ResourceManager.GetString("Title_SaveFileAs", resourceCulture);
            }
        }
        
        public static string Title_Statistics {
            get {
                return ResourceManager.GetString("Title_Statistics", resourceCulture);
            }
        }
        
        public static string Toggle_MoreOptions {
            get {
                return ResourceManager.GetString("Toggle_MoreOptions", resourceCulture);
            }
        }
        
        public static string Toggle_MoreOptions_Description {
            get {
                return ResourceManager.GetString("Toggle_MoreOptions_Description", resourceCulture);
            }
        }
        
        public static string Toggle_OutputSettings {
            get {
                return ResourceManager.GetString("Toggle_OutputSettings", resourceCulture);
            }
        }
        
        public static string Toggle_OutputSettings_Description {
            get {
                return ResourceManager.GetString("Toggle_OutputSettings_Description", resourceCulture);
            }
        }
        
        public static string TooManyBreaksError {
            get {
                return ResourceManager.GetString("TooManyBreaksError", resourceCulture);
            }
        }
        
        public static string TooManyPointsError {
            get {
                return ResourceManager.GetString("TooManyPointsError", resourceCulture);
            }
        }
        
        public static string TopCenter {
            get {
                return ResourceManager.GetString("TopCenter", resourceCulture);
            }
        }
        
        public static string TopLeft {
            get {
                return ResourceManager.GetString("TopLeft", resourceCulture);
            }
        }
        
        public static string TopRight {
            get {
                return ResourceManager.GetString("TopRight", resourceCulture);
            }
        }
        
        public static string TopSurface_desc {
            get {
                return ResourceManager.GetString("TopSurface_desc", resourceCulture);
            }
        }
        
        public static string TrackProgress_Info {
            get {
                return ResourceManager.GetString("TrackProgress_Info", resourceCulture);
            }
        }
        
        public static string TrackProgress_Percent_Completed {
            get {
                return ResourceManager.GetString("TrackProgress_Percent_Completed", resourceCulture);
            }
        }
        
        public static string TrackProgress_Zeropercent_Completed {
            get {
                return ResourceManager.GetString("TrackProgress_Zeropercent_Completed", resourceCulture);
            }
        }
        
        public static string TreeCanopyClassRule_Ground {
            get {
                return ResourceManager.GetString("TreeCanopyClassRule_Ground", resourceCulture);
            }
        }
        
        public static string TreeCanopyClassRule_GroundAndVegetation {
            get {
                return ResourceManager.GetString("TreeCanopyClassRule_GroundAndVegetation", resourceCulture);
            }
        }
        
        public static string TreeCanopyClassRule_Vegetation {
            get {
                return ResourceManager.GetString("TreeCanopyClassRule_Vegetation", resourceCulture);
            }
        }
        
        public static string Triangle {
            get {
                return ResourceManager.GetString("Triangle", resourceCulture);
            }
        }
        
        public static string Triangulation {
            get {
                return ResourceManager.GetString("Triangulation", resourceCulture);
            }
        }
        
        public static string Tricube {
            get {
                return ResourceManager.GetString("Tricube", resourceCulture);
            }
        }
        
        public static string Triweight {
            get {
                return ResourceManager.GetString("Triweight", resourceCulture);
            }
        }
        
        public static string UnauthorizedAccess_Message {
            get {
                return ResourceManager.GetString("UnauthorizedAccess_Message", resourceCulture);
            }
        }
        
        public static string UnauthorizedDelete_Message {
            get {
                return ResourceManager.GetString("UnauthorizedDelete_Message", resourceCulture);
            }
        }
        
        public static string UndefinedUnitCode {
            get {
                return ResourceManager.GetString("UndefinedUnitCode", resourceCulture);
            }
        }
        
        public static string Uniform {
            get {
                return ResourceManager.GetString("Uniform", resourceCulture);
            }
        }
        
        public static string Union {
            get {
                return ResourceManager.GetString("Union", resourceCulture);
            }
        }
        
        public static string Unique {
            get {
                return ResourceManager.GetString("Unique", resourceCulture);
            }
        }
        
        public static string UnSavedTabFile_Msg {
            get {
                return ResourceManager.GetString("UnSavedTabFile_Msg", resourceCulture);
            }
        }
        
        public static string UnsignedInt16 {
            get {
                return ResourceManager.GetString("UnsignedInt16", resourceCulture);
            }
        }
        
        public static string UnsignedInt32 {
            get {
                return ResourceManager.GetString("UnsignedInt32", resourceCulture);
            }
        }
        
        public static string UnsignedInt64 {
            get {
                return ResourceManager.GetString("UnsignedInt64", resourceCulture);
            }
        }
        
        public static string UnsignedInt8 {
            get {
                return ResourceManager.GetString("UnsignedInt8", resourceCulture);
            }
        }
        
        public static string UseMinMaxAsBounds {
            get {
                return ResourceManager.GetString("UseMinMaxAsBounds", resourceCulture);
            }
        }
        
        public static string UseMinMaxAsStartEnd {
            get {
                return ResourceManager.GetString("UseMinMaxAsStartEnd", resourceCulture);
            }
        }
        
        public static string UserDefined {
            get {
                return ResourceManager.GetString("UserDefined", resourceCulture);
            }
        }
        
        public static string UserDefinedFilter {
            get {
                return ResourceManager.GetString("UserDefinedFilter", resourceCulture);
            }
        }
        
        public static string UserDefinedRange {
            get {
                return ResourceManager.GetString("UserDefinedRange", resourceCulture);
            }
        }
        
        public static string UserIntervals {
            get {
                return ResourceManager.GetString("UserIntervals", resourceCulture);
            }
        }
        
        public static string UserRectangle {
            get {
                return ResourceManager.GetString("UserRectangle", resourceCulture);
            }
        }
        
        public static string USGSGrid {
            get {
                return ResourceManager.GetString("USGSGrid", resourceCulture);
            }
        }
        
        public static string USSurveyFeet {
            get {
                return ResourceManager.GetString("USSurveyFeet", resourceCulture);
            }
        }
        
        public static string ValidationFailed {
            get {
                return ResourceManager.GetString("ValidationFailed", resourceCulture);
            }
        }
        
        public static string ValidationOK {
            get {
                return ResourceManager.GetString("ValidationOK", resourceCulture);
            }
        }
        
        public static string ValidationRules_Enter_Valid_Number {
            get {
                return ResourceManager.GetString("ValidationRules_Enter_Valid_Number", resourceCulture);
            }
        }

        public static string ValidationRules_Illegal_Character_Or {
            get {
                return ResourceManager.GetString("ValidationRules_Illegal_Character_Or", resourceCulture);
            }
        }

        public static string ValidationRules_Invalid_Value {
            get {
                return ResourceManager.GetString("ValidationRules_Invalid_Value", resourceCulture);
            }
        }

        public static string ValidationRules_Mandatory_field {
            get {
                return ResourceManager.GetString("ValidationRules_Mandatory_field", resourceCulture);
            }
        }
        
        public static string ValidInvalid {
            get {
                return ResourceManager.GetString("ValidInvalid", resourceCulture);
            }
        }
        
        public static string Value_Greater_Than_or_equal {
            get {
                return ResourceManager.GetString("Value_Greater_Than_or_equal", resourceCulture);
            }
        }
        
        public static string Value_Less_Than {
            get {
                return ResourceManager.GetString("Value_Less_Than", resourceCulture);
            }
        }
        
        public static string ValueBreak10 {
            get {
                return ResourceManager.GetString("ValueBreak10", resourceCulture);
            }
        }
        
        public static string ValueBreak5 {
            get {
                return ResourceManager.GetString("ValueBreak5", resourceCulture);
            }
        }
        
        public static string ValueBreakN {
            get {
                return ResourceManager.GetString("ValueBreakN", resourceCulture);
            }
        }
        
        public static string ValueConverter_InvalidOperation {
            get {
                return ResourceManager.GetString("ValueConverter_InvalidOperation", resourceCulture);
            }
        }
        
        public static string Vegetation {
            get {
                return ResourceManager.GetString("Vegetation", resourceCulture);
            }
        }
        
        public static string Vegetation_desc {
            get {
                return ResourceManager.GetString("Vegetation_desc", resourceCulture);
            }
        }
        
        public static string VerticalMapper {
            get {
                return ResourceManager.GetString("VerticalMapper", resourceCulture);
            }
        }
        
        public static string VerticalMapperClassified {
            get {
                return ResourceManager.GetString("VerticalMapperClassified", resourceCulture);
            }
        }
        
        public static string VeryHigh {
            get {
                return ResourceManager.GetString("VeryHigh", resourceCulture);
            }
        }
        
        public static string VeryLow {
            get {
                return ResourceManager.GetString("VeryLow", resourceCulture);
            }
        }
        
        public static string Viewpoint_Offset_Description {
            get {
                return ResourceManager.GetString("Viewpoint_Offset_Description", resourceCulture);
            }
        }
        
        public static string Viewpoint_X_Description {
            get {
                return ResourceManager.GetString("Viewpoint_X_Description", resourceCulture);
            }
        }
        
        public static string Viewpoint_Y_Description {
            get {
                return ResourceManager.GetString("Viewpoint_Y_Description", resourceCulture);
            }
        }
        
        public static string ViewShed_Constant {
            get {
                return ResourceManager.GetString("ViewShed_Constant", resourceCulture);
            }
        }
        
        public static string ViewShed_InOut {
            get {
                return ResourceManager.GetString("ViewShed_InOut", resourceCulture);
            }
        }
        
        public static string ViewShed_InOutFringe {
            get {
                return ResourceManager.GetString("ViewShed_InOutFringe", resourceCulture);
            }
        }
        
        public static string ViewShed_MultiplePoint {
            get {
                return ResourceManager.GetString("ViewShed_MultiplePoint", resourceCulture);
            }
        }
        
        public static string ViewShed_None {
            get {
                return ResourceManager.GetString("ViewShed_None", resourceCulture);
            }
        }
        
        public static string ViewShed_SinglePoint {
            get {
                return ResourceManager.GetString("ViewShed_SinglePoint", resourceCulture);
            }
        }
        
        public static string ViewShed_Title {
            get {
                return ResourceManager.GetString("ViewShed_Title", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_Classification {
            get {
                return ResourceManager.GetString("ViewShedOptions_Classification", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_ClassificationDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_ClassificationDescription", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_Description_SpecifyParameterUnits {
            get {
                return ResourceManager.GetString("ViewShedOptions_Description_SpecifyParameterUnits", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_EarthCurvature {
            get {
                return ResourceManager.GetString("ViewShedOptions_EarthCurvature", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_EarthCurvatureDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_EarthCurvatureDescription", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_FilterWidth {
            get {
                return ResourceManager.GetString("ViewShedOptions_FilterWidth", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_FilterWidthDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_FilterWidthDescription", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_GaussianSmoothing {
            get {
                return ResourceManager.GetString("ViewShedOptions_GaussianSmoothing", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_GaussianSmoothingDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_GaussianSmoothingDescription", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_Height {
            get {
                return ResourceManager.GetString("ViewShedOptions_Height", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_HeightDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_HeightDescription", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_HorizontalUnits {
            get {
                return ResourceManager.GetString("ViewShedOptions_HorizontalUnits", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_HorizontalUnitsDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_HorizontalUnitsDescription", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_InputGrid {
            get {
                return ResourceManager.GetString("ViewShedOptions_InputGrid", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_InputGridDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_InputGridDescription", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_Meters {
            get {
                return ResourceManager.GetString("ViewShedOptions_Meters", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_OffSet {
            get {
                return ResourceManager.GetString("ViewShedOptions_OffSet", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_OffSetDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_OffSetDescription", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_Origin {
            get {
                return ResourceManager.GetString("ViewShedOptions_Origin", resourceCulture);
            }
        }
        
        public static string ViewShedOptions_OriginDescription {
            get {
                return ResourceManager.GetString("ViewShedOptions_OriginDescription", resourceCulture);
            }
        }
    }
}
