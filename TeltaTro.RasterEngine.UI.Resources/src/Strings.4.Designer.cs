namespace TeltaTro.RasterEngine.UI.Resources {
    public partial class Strings {
        
        public static string CrossSection_SpecifySampleCount {
            get {
                return ResourceManager.GetString("CrossSection_SpecifySampleCount", resourceCulture);
            }
        }
        
        public static string CrossSection_ToolTip_Export {
            get {
                return ResourceManager.GetString("CrossSection_ToolTip_Export", resourceCulture);
            }
        }

        public static string CrossSection_ToolTip_Legend {
            get {
                return ResourceManager.GetString("CrossSection_ToolTip_Legend", resourceCulture);
            }
        }
        
        public static string CrossSection_ToolTip_Options {
            get {
                return ResourceManager.GetString("CrossSection_ToolTip_Options", resourceCulture);
            }
        }

        public static string CS_AspectRatio {
            get {
                return ResourceManager.GetString("CS_AspectRatio", resourceCulture);
            }
        }
        
        public static string CS_AspectRatio_Description {
            get {
                return ResourceManager.GetString("CS_AspectRatio_Description", resourceCulture);
            }
        }

        public static string CS_BackgroundColor {
            get {
                return ResourceManager.GetString("CS_BackgroundColor", resourceCulture);
            }
        }
        
        public static string CS_BackgroundColor_Description {
            get {
                return ResourceManager.GetString("CS_BackgroundColor_Description", resourceCulture);
            }
        }
        
        public static string CS_Distance_In_UnitCode {
            get {
                return ResourceManager.GetString("CS_Distance_In_UnitCode", resourceCulture);
            }
        }
        
        public static string CS_DistanceUnitCode {
            get {
                return ResourceManager.GetString("CS_DistanceUnitCode", resourceCulture);
            }
        }
        
        public static string CS_DistanceUnitCode_Description {
            get {
                return ResourceManager.GetString("CS_DistanceUnitCode_Description", resourceCulture);
            }
        }
        
        public static string CS_LegendPlacement {
            get {
                return ResourceManager.GetString("CS_LegendPlacement", resourceCulture);
            }
        }
        
        public static string CS_LegendPlacement_Description {
            get {
                return ResourceManager.GetString("CS_LegendPlacement_Description", resourceCulture);
            }
        }

        public static string CS_MajorGridLineColor {
            get {
                return ResourceManager.GetString("CS_MajorGridLineColor", resourceCulture);
            }
        }
        
        public static string CS_MajorGridLineColor_Description {
            get {
                return ResourceManager.GetString("CS_MajorGridLineColor_Description", resourceCulture);
            }
        }

        public static string CS_MarkerStyle {
            get {
                return ResourceManager.GetString("CS_MarkerStyle", resourceCulture);
            }
        }
        
        public static string CS_MarkerStyle_Description {
            get {
                return ResourceManager.GetString("CS_MarkerStyle_Description", resourceCulture);
            }
        }

        public static string CS_MarkOnMap {
            get {
                return ResourceManager.GetString("CS_MarkOnMap", resourceCulture);
            }
        }
        
        public static string CS_MarkOnMap_Description {
            get {
                return ResourceManager.GetString("CS_MarkOnMap_Description", resourceCulture);
            }
        }

        public static string CS_MinorGridLineColor {
            get {
                return ResourceManager.GetString("CS_MinorGridLineColor", resourceCulture);
            }
        }
        
        public static string CS_MinorGridLineColor_Description {
            get {
                return ResourceManager.GetString("CS_MinorGridLineColor_Description", resourceCulture);
            }
        }

        public static string CS_ProfileThickness {
            get {
                return ResourceManager.GetString("CS_ProfileThickness", resourceCulture);
            }
        }
        
        public static string CS_ProfileThickness_Description {
            get {
                return ResourceManager.GetString("CS_ProfileThickness_Description", resourceCulture);
            }
        }
        
        public static string CS_SampleCount {
            get {
                return ResourceManager.GetString("CS_SampleCount", resourceCulture);
            }
        }
        
        public static string CS_SampleCount_Description {
            get {
                return ResourceManager.GetString("CS_SampleCount_Description", resourceCulture);
            }
        }
        
        public static string CS_ShowHorizontalGridLines {
            get {
                return ResourceManager.GetString("CS_ShowHorizontalGridLines", resourceCulture);
            }
        }
        
        public static string CS_ShowHorizontalGridLines_Description {
            get {
                return ResourceManager.GetString("CS_ShowHorizontalGridLines_Description", resourceCulture);
            }
        }
        
        public static string CS_ShowVerticalGridLines {
            get {
                return ResourceManager.GetString("CS_ShowVerticalGridLines", resourceCulture);
            }
        }

        public static string CS_ShowVerticalGridLines_Description {
            get {
                return ResourceManager.GetString("CS_ShowVerticalGridLines_Description", resourceCulture);
            }
        }
        
        public static string CS_ShowXAxis {
            get {
                return ResourceManager.GetString("CS_ShowXAxis", resourceCulture);
            }
        }
        
        public static string CS_ShowXAxis_Description {
            get {
                return ResourceManager.GetString("CS_ShowXAxis_Description", resourceCulture);
            }
        }

        public static string CS_ShowXAxisLabel {
            get {
                return ResourceManager.GetString("CS_ShowXAxisLabel", resourceCulture);
            }
        }
        
        public static string CS_ShowXAxisLabel_Description {
            get {
                return ResourceManager.GetString("CS_ShowXAxisLabel_Description", resourceCulture);
            }
        }
        
        public static string CS_ShowYAxisLabel {
            get {
                return ResourceManager.GetString("CS_ShowYAxisLabel", resourceCulture);
            }
        }
        
        public static string CS_ShowYAxisLabel_Description {
            get {
                return ResourceManager.GetString("CS_ShowYAxisLabel_Description", resourceCulture);
            }
        }
        
        public static string CS_Title {
            get {
                return ResourceManager.GetString("CS_Title", resourceCulture);
            }
        }
        
        public static string CS_Title_Description {
            get {
                return ResourceManager.GetString("CS_Title_Description", resourceCulture);
            }
        }
        
        public static string CS_XAxisLabel {
            get {
                return ResourceManager.GetString("CS_XAxisLabel", resourceCulture);
            }
        }

        public static string CS_YAxisLabel {
            get {
                return ResourceManager.GetString("CS_YAxisLabel", resourceCulture);
            }
        }

        public static string Curvature {
            get {
                return ResourceManager.GetString("Curvature", resourceCulture);
            }
        }

        public static string Curvature_Type {
            get {
                return ResourceManager.GetString("Curvature_Type", resourceCulture);
            }
        }
        
        public static string Curvature_Type_Description {
            get {
                return ResourceManager.GetString("Curvature_Type_Description", resourceCulture);
            }
        }

        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        public static string CustomFilter {
            get {
                return ResourceManager.GetString("CustomFilter", resourceCulture);
            }
        }

        public static string DataBalanced {
            get {
                return ResourceManager.GetString("DataBalanced", resourceCulture);
            }
        }
        
        public static string DataCount {
            get {
                return ResourceManager.GetString("DataCount", resourceCulture);
            }
        }

        public static string DataDensity {
            get {
                return ResourceManager.GetString("DataDensity", resourceCulture);
            }
        }
        
        public static string DataMapped {
            get {
                return ResourceManager.GetString("DataMapped", resourceCulture);
            }
        }

        public static string DataPointSeparation {
            get {
                return ResourceManager.GetString("DataPointSeparation", resourceCulture);
            }
        }
        
        public static string DataSpace {
            get {
                return ResourceManager.GetString("DataSpace", resourceCulture);
            }
        }
        
        public static string DataSpeed {
            get {
                return ResourceManager.GetString("DataSpeed", resourceCulture);
            }
        }

        public static string Days {
            get {
                return ResourceManager.GetString("Days", resourceCulture);
            }
        }

        public static string dB {
            get {
                return ResourceManager.GetString("dB", resourceCulture);
            }
        }
        
        public static string dBm {
            get {
                return ResourceManager.GetString("dBm", resourceCulture);
            }
        }
        
        public static string dBuVM {
            get {
                return ResourceManager.GetString("dBuVM", resourceCulture);
            }
        }

        public static string dBW {
            get {
                return ResourceManager.GetString("dBW", resourceCulture);
            }
        }

        public static string Default_CalculatorDockPanel_Width {
            get {
                return ResourceManager.GetString("Default_CalculatorDockPanel_Width", resourceCulture);
            }
        }
        
        public static string Default_ClassifyDockPanel_Width {
            get {
                return ResourceManager.GetString("Default_ClassifyDockPanel_Width", resourceCulture);
            }
        }
        
        public static string Default_DockPanel_Width {
            get {
                return ResourceManager.GetString("Default_DockPanel_Width", resourceCulture);
            }
        }
        
        public static string Default_FloatingDockPanel_Height {
            get {
                return ResourceManager.GetString("Default_FloatingDockPanel_Height", resourceCulture);
            }
        }
        
        public static string Default_FloatingDockPanel_Width {
            get {
                return ResourceManager.GetString("Default_FloatingDockPanel_Width", resourceCulture);
            }
        }
        
        public static string Default_HillShadeDockPanel_Width {
            get {
                return ResourceManager.GetString("Default_HillShadeDockPanel_Width", resourceCulture);
            }
        }
        
        public static string Degree {
            get {
                return ResourceManager.GetString("Degree", resourceCulture);
            }
        }

        public static string DegreeDBP {
            get {
                return ResourceManager.GetString("DegreeDBP", resourceCulture);
            }
        }
        

        public static string Delete_Row {
            get {
                return ResourceManager.GetString("Delete_Row", resourceCulture);
            }
        }

        public static string DeleteRaster_Cancel {
            get {
                return ResourceManager.GetString("DeleteRaster_Cancel", resourceCulture);
            }
        }
        
        public static string DeleteRaster_Delete {
            get {
                return ResourceManager.GetString("DeleteRaster_Delete", resourceCulture);
            }
        }

        public static string DeleteRaster_Title {
            get {
                return ResourceManager.GetString("DeleteRaster_Title", resourceCulture);
            }
        }
        
        public static string Desc_abs_x {
            get {
                return ResourceManager.GetString("Desc_abs_x", resourceCulture);
            }
        }
        
        public static string Desc_AbsDiff {
            get {
                return ResourceManager.GetString("Desc_AbsDiff", resourceCulture);
            }
        }

        public static string Desc_acos_x {
            get {
                return ResourceManager.GetString("Desc_acos_x", resourceCulture);
            }
        }
        
        public static string Desc_Addition {
            get {
                return ResourceManager.GetString("Desc_Addition", resourceCulture);
            }
        }

        public static string Desc_aln_x {
            get {
                return ResourceManager.GetString("Desc_aln_x", resourceCulture);
            }
        }
        
        public static string Desc_alog_x {
            get {
                return ResourceManager.GetString("Desc_alog_x", resourceCulture);
            }
        }
        
        public static string Desc_alpha {
            get {
                return ResourceManager.GetString("Desc_alpha", resourceCulture);
            }
        }        
        
        public static string Desc_Any {
            get {
                return ResourceManager.GetString("Desc_Any", resourceCulture);
            }
        }
        
        public static string Desc_asin_x {
            get {
                return ResourceManager.GetString("Desc_asin_x", resourceCulture);
            }
        }
        
        public static string Desc_atan_x {
            get {
                return ResourceManager.GetString("Desc_atan_x", resourceCulture);
            }
        }
        
        public static string Desc_atan2_x_y {
            get {
                return ResourceManager.GetString("Desc_atan2_x_y", resourceCulture);
            }
        }

        public static string Desc_Average {
            get {
                return ResourceManager.GetString("Desc_Average", resourceCulture);
            }
        }
        
        public static string Desc_bitand {
            get {
                return ResourceManager.GetString("Desc_bitand", resourceCulture);
            }
        }
        
        public static string Desc_bitnot16 {
            get {
                return ResourceManager.GetString("Desc_bitnot16", resourceCulture);
            }
        }

        public static string Desc_bitnot32 {
            get {
                return ResourceManager.GetString("Desc_bitnot32", resourceCulture);
            }
        }
        
        public static string Desc_bitnot64 {
            get {
                return ResourceManager.GetString("Desc_bitnot64", resourceCulture);
            }
        }

        public static string Desc_bitnot8 {
            get {
                return ResourceManager.GetString("Desc_bitnot8", resourceCulture);
            }
        }
        
        public static string Desc_bitor {
            get {
                return ResourceManager.GetString("Desc_bitor", resourceCulture);
            }
        }

        public static string Desc_bitshl {
            get {
                return ResourceManager.GetString("Desc_bitshl", resourceCulture);
            }
        }
        
        public static string Desc_bitshr {
            get {
                return ResourceManager.GetString("Desc_bitshr", resourceCulture);
            }
        }

        public static string Desc_bitxor {
            get {
                return ResourceManager.GetString("Desc_bitxor", resourceCulture);
            }
        }
        
        public static string Desc_blue {
            get {
                return ResourceManager.GetString("Desc_blue", resourceCulture);
            }
        }

        public static string Desc_ceil_x {
            get {
                return ResourceManager.GetString("Desc_ceil_x", resourceCulture);
            }
        }
        
        public static string Desc_Cond {
            get {
                return ResourceManager.GetString("Desc_Cond", resourceCulture);
            }
        }

        public static string Desc_cos_x {
            get {
                return ResourceManager.GetString("Desc_cos_x", resourceCulture);
            }
        }
        
        public static string Desc_cosh_x {
            get {
                return ResourceManager.GetString("Desc_cosh_x", resourceCulture);
            }
        }

        public static string Desc_degtorad_x {
            get {
                return ResourceManager.GetString("Desc_degtorad_x", resourceCulture);
            }
        }

        public static string Desc_diff_x_y {
            get {
                return ResourceManager.GetString("Desc_diff_x_y", resourceCulture);
            }
        }
        
        public static string Desc_Difference {
            get {
                return ResourceManager.GetString("Desc_Difference", resourceCulture);
            }
        }

        public static string Desc_Division {
            get {
                return ResourceManager.GetString("Desc_Division", resourceCulture);
            }
        }
        
        public static string Desc_ET {
            get {
                return ResourceManager.GetString("Desc_ET", resourceCulture);
            }
        }

        public static string Desc_exp_x {
            get {
                return ResourceManager.GetString("Desc_exp_x", resourceCulture);
            }
        }
        
        public static string Desc_Exponentiation {
            get {
                return ResourceManager.GetString("Desc_Exponentiation", resourceCulture);
            }
        }
        
        public static string Desc_Extract {
            get {
                return ResourceManager.GetString("Desc_Extract", resourceCulture);
            }
        }
        
        public static string Desc_floor_x {
            get {
                return ResourceManager.GetString("Desc_floor_x", resourceCulture);
            }
        }
        
        public static string Desc_GetCellSizeX {
            get {
                return ResourceManager.GetString("Desc_GetCellSizeX", resourceCulture);
            }
        }
        
        public static string Desc_GetCellSizeY {
            get {
                return ResourceManager.GetString("Desc_GetCellSizeY", resourceCulture);
            }
        }
        
        public static string Desc_GetCol {
            get {
                return ResourceManager.GetString("Desc_GetCol", resourceCulture);
            }
        }
        
        public static string Desc_GetCols {
            get {
                return ResourceManager.GetString("Desc_GetCols", resourceCulture);
            }
        }
        
        public static string Desc_GetRow {
            get {
                return ResourceManager.GetString("Desc_GetRow", resourceCulture);
            }
        }
        
        public static string Desc_GetRows {
            get {
                return ResourceManager.GetString("Desc_GetRows", resourceCulture);
            }
        }
        
        public static string Desc_GetX {
            get {
                return ResourceManager.GetString("Desc_GetX", resourceCulture);
            }
        }
        
        public static string Desc_GetXOrigin {
            get {
                return ResourceManager.GetString("Desc_GetXOrigin", resourceCulture);
            }
        }
        
        public static string Desc_GetY {
            get {
                return ResourceManager.GetString("Desc_GetY", resourceCulture);
            }
        }
        
        public static string Desc_GetYOrigin {
            get {
                return ResourceManager.GetString("Desc_GetYOrigin", resourceCulture);
            }
        }
        
        public static string Desc_green {
            get {
                return ResourceManager.GetString("Desc_green", resourceCulture);
            }
        }

        public static string Desc_GT {
            get {
                return ResourceManager.GetString("Desc_GT", resourceCulture);
            }
        }
        
        public static string Desc_GTET {
            get {
                return ResourceManager.GetString("Desc_GTET", resourceCulture);
            }
        }
        
        public static string Desc_hsi2rgb {
            get {
                return ResourceManager.GetString("Desc_hsi2rgb", resourceCulture);
            }
        }

        public static string Desc_hue {
            get {
                return ResourceManager.GetString("Desc_hue", resourceCulture);
            }
        }

        public static string Desc_int_x {
            get {
                return ResourceManager.GetString("Desc_int_x", resourceCulture);
            }
        }
        
        public static string Desc_intensity {
            get {
                return ResourceManager.GetString("Desc_intensity", resourceCulture);
            }
        }

        public static string Desc_KeepFirstETSecond {
            get {
                return ResourceManager.GetString("Desc_KeepFirstETSecond", resourceCulture);
            }
        }
        
        public static string Desc_KeepFirstGTSecond {
            get {
                return ResourceManager.GetString("Desc_KeepFirstGTSecond", resourceCulture);
            }
        }
        
        public static string Desc_KeepFirstLTSecond {
            get {
                return ResourceManager.GetString("Desc_KeepFirstLTSecond", resourceCulture);
            }
        }
        
        public static string Desc_KeepFirstSecondValid {
            get {
                return ResourceManager.GetString("Desc_KeepFirstSecondValid", resourceCulture);
            }
        }
        
        public static string Desc_KeepValueBetween {
            get {
                return ResourceManager.GetString("Desc_KeepValueBetween", resourceCulture);
            }
        }
        
        public static string Desc_KeepValueET {
            get {
                return ResourceManager.GetString("Desc_KeepValueET", resourceCulture);
            }
        }
        
        public static string Desc_KeepValueGT {
            get {
                return ResourceManager.GetString("Desc_KeepValueGT", resourceCulture);
            }
        }
        
        public static string Desc_KeepValueLT {
            get {
                return ResourceManager.GetString("Desc_KeepValueLT", resourceCulture);
            }
        }

        public static string Desc_ln_x {
            get {
                return ResourceManager.GetString("Desc_ln_x", resourceCulture);
            }
        }
        
        public static string Desc_log_x {
            get {
                return ResourceManager.GetString("Desc_log_x", resourceCulture);
            }
        }

        public static string Desc_LogicalAnd {
            get {
                return ResourceManager.GetString("Desc_LogicalAnd", resourceCulture);
            }
        }
        
        public static string Desc_LogicalOr {
            get {
                return ResourceManager.GetString("Desc_LogicalOr", resourceCulture);
            }
        }
        
        public static string Desc_LT {
            get {
                return ResourceManager.GetString("Desc_LT", resourceCulture);
            }
        }
        
        public static string Desc_LTET {
            get {
                return ResourceManager.GetString("Desc_LTET", resourceCulture);
            }
        }

        public static string Desc_max_x_y {
            get {
                return ResourceManager.GetString("Desc_max_x_y", resourceCulture);
            }
        }
        
        public static string Desc_min_x_y {
            get {
                return ResourceManager.GetString("Desc_min_x_y", resourceCulture);
            }
        }
        
        public static string Desc_mod_x_y {
            get {
                return ResourceManager.GetString("Desc_mod_x_y", resourceCulture);
            }
        }

        public static string Desc_Multiplication {
            get {
                return ResourceManager.GetString("Desc_Multiplication", resourceCulture);
            }
        }

        public static string Desc_NBR {
            get {
                return ResourceManager.GetString("Desc_NBR", resourceCulture);
            }
        }
        
        public static string Desc_NDVI {
            get {
                return ResourceManager.GetString("Desc_NDVI", resourceCulture);
            }
        }

        public static string Desc_Not {
            get {
                return ResourceManager.GetString("Desc_Not", resourceCulture);
            }
        }
        
        public static string Desc_NotEqualNull {
            get {
                return ResourceManager.GetString("Desc_NotEqualNull", resourceCulture);
            }
        }
        
        public static string Desc_NOTET {
            get {
                return ResourceManager.GetString("Desc_NOTET", resourceCulture);
            }
        }

        public static string Desc_null {
            get {
                return ResourceManager.GetString("Desc_null", resourceCulture);
            }
        }
        
        public static string Desc_NWDI {
            get {
                return ResourceManager.GetString("Desc_NWDI", resourceCulture);
            }
        }

        public static string Desc_Pi {
            get {
                return ResourceManager.GetString("Desc_Pi", resourceCulture);
            }
        }
        
        public static string Desc_pow_x_y {
            get {
                return ResourceManager.GetString("Desc_pow_x_y", resourceCulture);
            }
        }

        public static string Desc_Product {
            get {
                return ResourceManager.GetString("Desc_Product", resourceCulture);
            }
        }

        public static string Desc_radtodeg_x {
            get {
                return ResourceManager.GetString("Desc_radtodeg_x", resourceCulture);
            }
        }
        
        public static string Desc_rand {
            get {
                return ResourceManager.GetString("Desc_rand", resourceCulture);
            }
        }
        
        public static string Desc_red {
            get {
                return ResourceManager.GetString("Desc_red", resourceCulture);
            }
        }

        public static string Desc_ReplaceValues {
            get {
                return ResourceManager.GetString("Desc_ReplaceValues", resourceCulture);
            }
        }
        
        public static string Desc_rgb {
            get {
                return ResourceManager.GetString("Desc_rgb", resourceCulture);
            }
        }
        
        public static string Desc_rgb2rgba {
            get {
                return ResourceManager.GetString("Desc_rgb2rgba", resourceCulture);
            }
        }
        
        public static string Desc_rgba {
            get {
                return ResourceManager.GetString("Desc_rgba", resourceCulture);
            }
        }
        
        public static string Desc_rgba2rgb {
            get {
                return ResourceManager.GetString("Desc_rgba2rgb", resourceCulture);
            }
        }
        
        public static string Desc_Rmax {
            get {
                return ResourceManager.GetString("Desc_Rmax", resourceCulture);
            }
        }
        
        public static string Desc_Rmean {
            get {
                return ResourceManager.GetString("Desc_Rmean", resourceCulture);
            }
        }

        public static string Desc_Rmin {
            get {
                return ResourceManager.GetString("Desc_Rmin", resourceCulture);
            }
        }
        
        public static string Desc_round_a_b {
            get {
                return ResourceManager.GetString("Desc_round_a_b", resourceCulture);
            }
        }
        
        public static string Desc_Rstddev {
            get {
                return ResourceManager.GetString("Desc_Rstddev", resourceCulture);
            }
        }
        
        public static string Desc_Rvariance {
            get {
                return ResourceManager.GetString("Desc_Rvariance", resourceCulture);
            }
        }
        
        public static string Desc_saturation {
            get {
                return ResourceManager.GetString("Desc_saturation", resourceCulture);
            }
        }
        
        public static string Desc_Scale {
            get {
                return ResourceManager.GetString("Desc_Scale", resourceCulture);
            }
        }
        
        public static string Desc_sin_x {
            get {
                return ResourceManager.GetString("Desc_sin_x", resourceCulture);
            }
        }
        
        public static string Desc_sinh_x {
            get {
                return ResourceManager.GetString("Desc_sinh_x", resourceCulture);
            }
        }
        
        public static string Desc_sqrt_x {
            get {
                return ResourceManager.GetString("Desc_sqrt_x", resourceCulture);
            }
        }
        
        public static string Desc_Subtraction {
            get {
                return ResourceManager.GetString("Desc_Subtraction", resourceCulture);
            }
        }

        public static string Desc_Sum {
            get {
                return ResourceManager.GetString("Desc_Sum", resourceCulture);
            }
        }

        public static string Desc_tan_x {
            get {
                return ResourceManager.GetString("Desc_tan_x", resourceCulture);
            }
        }

        public static string Desc_tanh_x {
            get {
                return ResourceManager.GetString("Desc_tanh_x", resourceCulture);
            }
        }
        
        public static string Desc_Xor {
            get {
                return ResourceManager.GetString("Desc_Xor", resourceCulture);
            }
        }
        
        public static string Destination_Viewpoint_Offset {
            get {
                return ResourceManager.GetString("Destination_Viewpoint_Offset", resourceCulture);
            }
        }
        
        public static string Destination_Viewpoint_X {
            get {
                return ResourceManager.GetString("Destination_Viewpoint_X", resourceCulture);
            }
        }

        public static string Destination_Viewpoint_Y {
            get {
                return ResourceManager.GetString("Destination_Viewpoint_Y", resourceCulture);
            }
        }

        public static string DirectMapping {
            get {
                return ResourceManager.GetString("DirectMapping", resourceCulture);
            }
        }

        public static string Discrete {
            get {
                return ResourceManager.GetString("Discrete", resourceCulture);
            }
        }

        public static string DisplayPreferences_AutoApplyChanges {
            get {
                return ResourceManager.GetString("DisplayPreferences_AutoApplyChanges", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_AutoApplyChanges_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_AutoApplyChanges_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_ColorTable {
            get {
                return ResourceManager.GetString("DisplayPreferences_ColorTable", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_ColorTable_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_ColorTable_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_CursorTracking {
            get {
                return ResourceManager.GetString("DisplayPreferences_CursorTracking", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisableAlphaChannel {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisableAlphaChannel", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisableAlphaChannel_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisableAlphaChannel_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayMode {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayMode", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayMode_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayMode_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayMode_EqualFrequencyHistogram {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayMode_EqualFrequencyHistogram", resourceCulture);
            }
        }

        public static string DisplayPreferences_DisplayMode_EqualWidthHistogram {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayMode_EqualWidthHistogram", resourceCulture);
            }
        }

        public static string DisplayPreferences_DisplayMode_Linear {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayMode_Linear", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayMode_Logarithmic {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayMode_Logarithmic", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayQualityMode {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualityMode", resourceCulture);
            }
        }

        public static string DisplayPreferences_DisplayQualityMode_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualityMode_Description", resourceCulture);
            }
        }

        public static string DisplayPreferences_DisplayQualityMode_Quality {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualityMode_Quality", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayQualityMode_Speed {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualityMode_Speed", resourceCulture);
            }
        }

        public static string DisplayPreferences_DisplayQualitySize {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualitySize", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayQualitySize_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualitySize_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayQualitySize_Large {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualitySize_Large", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayQualitySize_Maximum {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualitySize_Maximum", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayQualitySize_Medium {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualitySize_Medium", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayQualitySize_Small {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayQualitySize_Small", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_DisplayResamplingMethod {
            get {
                return ResourceManager.GetString("DisplayPreferences_DisplayResamplingMethod", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_EnableSunHighlight {
            get {
                return ResourceManager.GetString("DisplayPreferences_EnableSunHighlight", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_EnableSunHighlight_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_EnableSunHighlight_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_EnableSunShade {
            get {
                return ResourceManager.GetString("DisplayPreferences_EnableSunShade", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_EnableSunShade_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_EnableSunShade_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_EnableSuperSampling {
            get {
                return ResourceManager.GetString("DisplayPreferences_EnableSuperSampling", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_EnableSuperSampling_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_EnableSuperSampling_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_HighlightAngle {
            get {
                return ResourceManager.GetString("DisplayPreferences_HighlightAngle", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_HighlightAngle_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_HighlightAngle_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_HighlightElevation {
            get {
                return ResourceManager.GetString("DisplayPreferences_HighlightElevation", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_HighlightElevation_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_HighlightElevation_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_IncludeFieldsAndBands {
            get {
                return ResourceManager.GetString("DisplayPreferences_IncludeFieldsAndBands", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_IncludeFieldsAndBands_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_IncludeFieldsAndBands_Description", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_LegendMapping {
            get {
                return ResourceManager.GetString("DisplayPreferences_LegendMapping", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_LegendMapping_Description {
            get {
                return ResourceManager.GetString("DisplayPreferences_LegendMapping_Description", resourceCulture);
            }
        }

        public static string DisplayPreferences_RasterAccessBlock {
            get {
                return ResourceManager.GetString("DisplayPreferences_RasterAccessBlock", resourceCulture);
            }
        }
        
        public static string DisplayPreferences_RasterAccessLine {
            get {
                return ResourceManager.GetString("DisplayPreferences_RasterAccessLine", resourceCulture);
            }
        }
    }
}
