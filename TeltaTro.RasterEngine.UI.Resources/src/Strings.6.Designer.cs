namespace TeltaTro.RasterEngine.UI.Resources {
    public partial class Strings {
        
        public static string Gridding_ApplySectorSupport_Description {
            get {
                return ResourceManager.GetString("Gridding_ApplySectorSupport_Description", resourceCulture);
            }
        }
        
        public static string Gridding_AutoGaussianRange {
            get {
                return ResourceManager.GetString("Gridding_AutoGaussianRange", resourceCulture);
            }
        }
        
        public static string Gridding_AutoGaussianRange_Desc {
            get {
                return ResourceManager.GetString("Gridding_AutoGaussianRange_Desc", resourceCulture);
            }
        }
        
        public static string Gridding_CellSize {
            get {
                return ResourceManager.GetString("Gridding_CellSize", resourceCulture);
            }
        }
        
        public static string Gridding_CellSize_Description {
            get {
                return ResourceManager.GetString("Gridding_CellSize_Description", resourceCulture);
            }
        }
        
        public static string Gridding_CellSize_Suggest {
            get {
                return ResourceManager.GetString("Gridding_CellSize_Suggest", resourceCulture);
            }
        }
        
        public static string Gridding_changefiles {
            get {
                return ResourceManager.GetString("Gridding_changefiles", resourceCulture);
            }
        }
        
        public static string Gridding_changefolder {
            get {
                return ResourceManager.GetString("Gridding_changefolder", resourceCulture);
            }
        }
        
        public static string Gridding_ChooseDataFormat {
            get {
                return ResourceManager.GetString("Gridding_ChooseDataFormat", resourceCulture);
            }
        }
        
        public static string Gridding_ClipDataBound {
            get {
                return ResourceManager.GetString("Gridding_ClipDataBound", resourceCulture);
            }
        }
        
        public static string Gridding_ClipDataBound_Description {
            get {
                return ResourceManager.GetString("Gridding_ClipDataBound_Description", resourceCulture);
            }
        }
        
        public static string Gridding_ClipDataOption {
            get {
                return ResourceManager.GetString("Gridding_ClipDataOption", resourceCulture);
            }
        }
        
        public static string Gridding_ClipDataOption_Description {
            get {
                return ResourceManager.GetString("Gridding_ClipDataOption_Description", resourceCulture);
            }
        }
        
        public static string Gridding_DataConditioning {
            get {
                return ResourceManager.GetString("Gridding_DataConditioning", resourceCulture);
            }
        }
        
        public static string Gridding_DefineCellSize {
            get {
                return ResourceManager.GetString("Gridding_DefineCellSize", resourceCulture);
            }
        }
        
        public static string Gridding_DefineCellSize_Description {
            get {
                return ResourceManager.GetString("Gridding_DefineCellSize_Description", resourceCulture);
            }
        }
        
        public static string Gridding_Desc_InterpolateAlongEdges {
            get {
                return ResourceManager.GetString("Gridding_Desc_InterpolateAlongEdges", resourceCulture);
            }
        }
        
        public static string Gridding_Distance_DescriptionX {
            get {
                return ResourceManager.GetString("Gridding_Distance_DescriptionX", resourceCulture);
            }
        }
        
        public static string Gridding_Distance_DescriptionY {
            get {
                return ResourceManager.GetString("Gridding_Distance_DescriptionY", resourceCulture);
            }
        }
        
        public static string Gridding_DistanceX {
            get {
                return ResourceManager.GetString("Gridding_DistanceX", resourceCulture);
            }
        }
        
        public static string Gridding_DistanceY {
            get {
                return ResourceManager.GetString("Gridding_DistanceY", resourceCulture);
            }
        }
        
        public static string Gridding_filesadded {
            get {
                return ResourceManager.GetString("Gridding_filesadded", resourceCulture);
            }
        }
        
        public static string Gridding_FilesForCreateRaster {
            get {
                return ResourceManager.GetString("Gridding_FilesForCreateRaster", resourceCulture);
            }
        }
        
        public static string Gridding_GaussianDistanceWeighted {
            get {
                return ResourceManager.GetString("Gridding_GaussianDistanceWeighted", resourceCulture);
            }
        }
        
        public static string Gridding_GaussianDistanceWeighted_Desc {
            get {
                return ResourceManager.GetString("Gridding_GaussianDistanceWeighted_Desc", resourceCulture);
            }
        }
        
        public static string Gridding_GaussianRange {
            get {
                return ResourceManager.GetString("Gridding_GaussianRange", resourceCulture);
            }
        }
        
        public static string Gridding_GaussianRange_Desc {
            get {
                return ResourceManager.GetString("Gridding_GaussianRange_Desc", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_AddRangeToGroup {
            get {
                return ResourceManager.GetString("Gridding_Grouping_AddRangeToGroup", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatDayOfMonth {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatDayOfMonth", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatDayOfWeek {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatDayOfWeek", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatDayOfYear {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatDayOfYear", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatForGrouping {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatForGrouping", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatHourOfDay {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatHourOfDay", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatMillisecondsOfSecond {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatMillisecondsOfSecond", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatMinuteOfHour {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatMinuteOfHour", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatMonthOfYear {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatMonthOfYear", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatSecondOfMinute {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatSecondOfMinute", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatUnique {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatUnique", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DateFormatYear {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DateFormatYear", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_DeleteRange {
            get {
                return ResourceManager.GetString("Gridding_Grouping_DeleteRange", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_From {
            get {
                return ResourceManager.GetString("Gridding_Grouping_From", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_Group {
            get {
                return ResourceManager.GetString("Gridding_Grouping_Group", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_Group_ToolTip {
            get {
                return ResourceManager.GetString("Gridding_Grouping_Group_ToolTip", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_GroupBy {
            get {
                return ResourceManager.GetString("Gridding_Grouping_GroupBy", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_GroupbyFeatureInGridding {
            get {
                return ResourceManager.GetString("Gridding_Grouping_GroupbyFeatureInGridding", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_GroupingLostValidation {
            get {
                return ResourceManager.GetString("Gridding_Grouping_GroupingLostValidation", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_MaximumDataValue {
            get {
                return ResourceManager.GetString("Gridding_Grouping_MaximumDataValue", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_MinimumDataValue {
            get {
                return ResourceManager.GetString("Gridding_Grouping_MinimumDataValue", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_NumberOfUniqueDataValue {
            get {
                return ResourceManager.GetString("Gridding_Grouping_NumberOfUniqueDataValue", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_NumericGroupSelection {
            get {
                return ResourceManager.GetString("Gridding_Grouping_NumericGroupSelection", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_RemoveGroupingValidation {
            get {
                return ResourceManager.GetString("Gridding_Grouping_RemoveGroupingValidation", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_SelectColumn {
            get {
                return ResourceManager.GetString("Gridding_Grouping_SelectColumn", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_SelectColumn_Description {
            get {
                return ResourceManager.GetString("Gridding_Grouping_SelectColumn_Description", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_SelectValidColumn {
            get {
                return ResourceManager.GetString("Gridding_Grouping_SelectValidColumn", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_SpecifyOneOrMoreRanges {
            get {
                return ResourceManager.GetString("Gridding_Grouping_SpecifyOneOrMoreRanges", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_To {
            get {
                return ResourceManager.GetString("Gridding_Grouping_To", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_UseEachUniqueValAsGroup {
            get {
                return ResourceManager.GetString("Gridding_Grouping_UseEachUniqueValAsGroup", resourceCulture);
            }
        }
        
        public static string Gridding_Grouping_Wait {
            get {
                return ResourceManager.GetString("Gridding_Grouping_Wait", resourceCulture);
            }
        }
        
        public static string Gridding_IncludeSubFolders {
            get {
                return ResourceManager.GetString("Gridding_IncludeSubFolders", resourceCulture);
            }
        }
        
        public static string Gridding_InputFile_Details {
            get {
                return ResourceManager.GetString("Gridding_InputFile_Details", resourceCulture);
            }
        }
        
        public static string Gridding_InterpolateAlongEdges {
            get {
                return ResourceManager.GetString("Gridding_InterpolateAlongEdges", resourceCulture);
            }
        }
        
        public static string Gridding_LidarClassificationCodeToStrinfVal {
            get {
                return ResourceManager.GetString("Gridding_LidarClassificationCodeToStrinfVal", resourceCulture);
            }
        }
        
        public static string Gridding_MaxPointsPerSector {
            get {
                return ResourceManager.GetString("Gridding_MaxPointsPerSector", resourceCulture);
            }
        }
        
        public static string Gridding_MaxPointsPerSector_Description {
            get {
                return ResourceManager.GetString("Gridding_MaxPointsPerSector_Description", resourceCulture);
            }
        }
        
        public static string Gridding_MaxSearchDistance {
            get {
                return ResourceManager.GetString("Gridding_MaxSearchDistance", resourceCulture);
            }
        }
        
        public static string Gridding_MaxSearchDistance_Description {
            get {
                return ResourceManager.GetString("Gridding_MaxSearchDistance_Description", resourceCulture);
            }
        }
        
        public static string Gridding_Methods {
            get {
                return ResourceManager.GetString("Gridding_Methods", resourceCulture);
            }
        }
        
        public static string Gridding_Methods_Description {
            get {
                return ResourceManager.GetString("Gridding_Methods_Description", resourceCulture);
            }
        }
        
        public static string Gridding_MinPointsPerSector {
            get {
                return ResourceManager.GetString("Gridding_MinPointsPerSector", resourceCulture);
            }
        }
        
        public static string Gridding_MinPointsPerSector_Description {
            get {
                return ResourceManager.GetString("Gridding_MinPointsPerSector_Description", resourceCulture);
            }
        }
        
        public static string Gridding_MinValidSectors {
            get {
                return ResourceManager.GetString("Gridding_MinValidSectors", resourceCulture);
            }
        }
        
        public static string Gridding_MinValidSectors_Description {
            get {
                return ResourceManager.GetString("Gridding_MinValidSectors_Description", resourceCulture);
            }
        }
        
        public static string Gridding_MultiFileInput_BracketEnd {
            get {
                return ResourceManager.GetString("Gridding_MultiFileInput_BracketEnd", resourceCulture);
            }
        }
        
        public static string Gridding_MultiFileInput_BracketStart {
            get {
                return ResourceManager.GetString("Gridding_MultiFileInput_BracketStart", resourceCulture);
            }
        }
        
        public static string Gridding_MultiFileInput_Group {
            get {
                return ResourceManager.GetString("Gridding_MultiFileInput_Group", resourceCulture);
            }
        }
        
        public static string Gridding_MultiFileInput_GroupProperties {
            get {
                return ResourceManager.GetString("Gridding_MultiFileInput_GroupProperties", resourceCulture);
            }
        }
        
        public static string Gridding_MultiFileInputProjection {
            get {
                return ResourceManager.GetString("Gridding_MultiFileInputProjection", resourceCulture);
            }
        }
        
        public static string Gridding_MultiFileInputProjectionDescription {
            get {
                return ResourceManager.GetString("Gridding_MultiFileInputProjectionDescription", resourceCulture);
            }
        }
        
        public static string Gridding_NoOfSectors {
            get {
                return ResourceManager.GetString("Gridding_NoOfSectors", resourceCulture);
            }
        }
        
        public static string Gridding_NoOfSectors_Description {
            get {
                return ResourceManager.GetString("Gridding_NoOfSectors_Description", resourceCulture);
            }
        }
        
        public static string Gridding_ParameterUnitCode {
            get {
                return ResourceManager.GetString("Gridding_ParameterUnitCode", resourceCulture);
            }
        }
        
        public static string Gridding_ParameterUnitCode_Desc {
            get {
                return ResourceManager.GetString("Gridding_ParameterUnitCode_Desc", resourceCulture);
            }
        }
        
        public static string Gridding_ParameterUnitType {
            get {
                return ResourceManager.GetString("Gridding_ParameterUnitType", resourceCulture);
            }
        }
        
        public static string Gridding_ParameterUnitTypes_Description {
            get {
                return ResourceManager.GetString("Gridding_ParameterUnitTypes_Description", resourceCulture);
            }
        }
        
        public static string Gridding_RadiusExtension {
            get {
                return ResourceManager.GetString("Gridding_RadiusExtension", resourceCulture);
            }
        }
        
        public static string Gridding_RadiusExtension_Desc {
            get {
                return ResourceManager.GetString("Gridding_RadiusExtension_Desc", resourceCulture);
            }
        }
        
        public static string Gridding_RadiusExtension_HelpText {
            get {
                return ResourceManager.GetString("Gridding_RadiusExtension_HelpText", resourceCulture);
            }
        }
        
        public static string Gridding_RasterBounds {
            get {
                return ResourceManager.GetString("Gridding_RasterBounds", resourceCulture);
            }
        }
        
        public static string Gridding_RasterBounds_Columns {
            get {
                return ResourceManager.GetString("Gridding_RasterBounds_Columns", resourceCulture);
            }
        }
        
        public static string Gridding_RasterBounds_ExtentType {
            get {
                return ResourceManager.GetString("Gridding_RasterBounds_ExtentType", resourceCulture);
            }
        }
        
        public static string Gridding_RasterBounds_OriginX {
            get {
                return ResourceManager.GetString("Gridding_RasterBounds_OriginX", resourceCulture);
            }
        }
        
        public static string Gridding_RasterBounds_OriginY {
            get {
                return ResourceManager.GetString("Gridding_RasterBounds_OriginY", resourceCulture);
            }
        }
        
        public static string Gridding_RasterBounds_Rows {
            get {
                return ResourceManager.GetString("Gridding_RasterBounds_Rows", resourceCulture);
            }
        }
        
        public static string Gridding_removegroup {
            get {
                return ResourceManager.GetString("Gridding_removegroup", resourceCulture);
            }
        }
        
        public static string Gridding_SearchAngle {
            get {
                return ResourceManager.GetString("Gridding_SearchAngle", resourceCulture);
            }
        }
        
        public static string Gridding_SearchAngle_Description {
            get {
                return ResourceManager.GetString("Gridding_SearchAngle_Description", resourceCulture);
            }
        }
        
        public static string Gridding_SearchModes {
            get {
                return ResourceManager.GetString("Gridding_SearchModes", resourceCulture);
            }
        }
        
        public static string Gridding_SearchModes_Description {
            get {
                return ResourceManager.GetString("Gridding_SearchModes_Description", resourceCulture);
            }
        }
        
        public static string Gridding_SectorOrientation {
            get {
                return ResourceManager.GetString("Gridding_SectorOrientation", resourceCulture);
            }
        }
        
        public static string Gridding_SectorOrientation_Description {
            get {
                return ResourceManager.GetString("Gridding_SectorOrientation_Description", resourceCulture);
            }
        }
        
        public static string Gridding_Select_Folder {
            get {
                return ResourceManager.GetString("Gridding_Select_Folder", resourceCulture);
            }
        }
        
        public static string Gridding_SelectField {
            get {
                return ResourceManager.GetString("Gridding_SelectField", resourceCulture);
            }
        }
        
        public static string Gridding_SelectField_DefaultCaption {
            get {
                return ResourceManager.GetString("Gridding_SelectField_DefaultCaption", resourceCulture);
            }
        }
        
        public static string Gridding_SelectField_Description {
            get {
                return ResourceManager.GetString("Gridding_SelectField_Description", resourceCulture);
            }
        }
        
        public static string Gridding_SelectFields {
            get {
                return ResourceManager.GetString("Gridding_SelectFields", resourceCulture);
            }
        }
        
        public static string Gridding_SelectFields_Description {
            get {
                return ResourceManager.GetString("Gridding_SelectFields_Description", resourceCulture);
            }
        }
        
        public static string Gridding_SelectHeatmapStyle {
            get {
                return ResourceManager.GetString("Gridding_SelectHeatmapStyle", resourceCulture);
            }
        }
        
        public static string Gridding_SkipHeaderLines {
            get {
                return ResourceManager.GetString("Gridding_SkipHeaderLines", resourceCulture);
            }
        }
        
        public static string Gridding_SkipHeaderLines_Desc {
            get {
                return ResourceManager.GetString("Gridding_SkipHeaderLines_Desc", resourceCulture);
            }
        }
        
        public static string Gridding_SmoothingLevel {
            get {
                return ResourceManager.GetString("Gridding_SmoothingLevel", resourceCulture);
            }
        }
        
        public static string Gridding_SmoothingLevel_Description {
            get {
                return ResourceManager.GetString("Gridding_SmoothingLevel_Description", resourceCulture);
            }
        }
        
        public static string Gridding_SmoothingMethod {
            get {
                return ResourceManager.GetString("Gridding_SmoothingMethod", resourceCulture);
            }
        }
        
        public static string Gridding_SmoothingMethod_Description {
            get {
                return ResourceManager.GetString("Gridding_SmoothingMethod_Description", resourceCulture);
            }
        }
        
        public static string Gridding_Source {
            get {
                return ResourceManager.GetString("Gridding_Source", resourceCulture);
            }
        }
        
        public static string Gridding_SphericalSearchDistance {
            get {
                return ResourceManager.GetString("Gridding_SphericalSearchDistance", resourceCulture);
            }
        }
        
        public static string Gridding_SphericalSearchDistance_Desc {
            get {
                return ResourceManager.GetString("Gridding_SphericalSearchDistance_Desc", resourceCulture);
            }
        }
        
        public static string Gridding_StandardSurfaces {
            get {
                return ResourceManager.GetString("Gridding_StandardSurfaces", resourceCulture);
            }
        }
        
        public static string Gridding_StandardSurfaces_Desc {
            get {
                return ResourceManager.GetString("Gridding_StandardSurfaces_Desc", resourceCulture);
            }
        }
        
        public static string Gridding_SubFileName {
            get {
                return ResourceManager.GetString("Gridding_SubFileName", resourceCulture);
            }
        }
        
        public static string Gridding_SubFileName_Description {
            get {
                return ResourceManager.GetString("Gridding_SubFileName_Description", resourceCulture);
            }
        }
        
        public static string Gridding_Tooltip_AddFilesToGroup {
            get {
                return ResourceManager.GetString("Gridding_Tooltip_AddFilesToGroup", resourceCulture);
            }
        }
        
        public static string Gridding_Tooltip_AddGroupFromFiles {
            get {
                return ResourceManager.GetString("Gridding_Tooltip_AddGroupFromFiles", resourceCulture);
            }
        }
        
        public static string Gridding_Tooltip_AddGroupFromFolder {
            get {
                return ResourceManager.GetString("Gridding_Tooltip_AddGroupFromFolder", resourceCulture);
            }
        }
        
        public static string Gridding_Tooltip_RemoveFiles {
            get {
                return ResourceManager.GetString("Gridding_Tooltip_RemoveFiles", resourceCulture);
            }
        }
        
        public static string Gridding_Tooltip_RemoveGroup {
            get {
                return ResourceManager.GetString("Gridding_Tooltip_RemoveGroup", resourceCulture);
            }
        }
        
        public static string Gridding_Tri_DistanceDataUnits {
            get {
                return ResourceManager.GetString("Gridding_Tri_DistanceDataUnits", resourceCulture);
            }
        }
        
        public static string Gridding_Tri_DistanceDataUnits_Description {
            get {
                return ResourceManager.GetString("Gridding_Tri_DistanceDataUnits_Description", resourceCulture);
            }
        }
        
        public static string Gridding_Tri_PatchMultiplier {
            get {
                return ResourceManager.GetString("Gridding_Tri_PatchMultiplier", resourceCulture);
            }
        }
        
        public static string Gridding_Tri_PatchMultiplier_Description {
            get {
                return ResourceManager.GetString("Gridding_Tri_PatchMultiplier_Description", resourceCulture);
            }
        }
        
        public static string Gridding_UseNearestPoints {
            get {
                return ResourceManager.GetString("Gridding_UseNearestPoints", resourceCulture);
            }
        }
        
        public static string Gridding_UseNearestPoints_Description {
            get {
                return ResourceManager.GetString("Gridding_UseNearestPoints_Description", resourceCulture);
            }
        }
        
        public static string GriddingCellSize_Suggest {
            get {
                return ResourceManager.GetString("GriddingCellSize_Suggest", resourceCulture);
            }
        }
        
        public static string GriddingCellSize_Suggest_DisabledToolTip {
            get {
                return ResourceManager.GetString("GriddingCellSize_Suggest_DisabledToolTip", resourceCulture);
            }
        }
        
        public static string GriddingCellSize_Suggest_EnabledToolTip {
            get {
                return ResourceManager.GetString("GriddingCellSize_Suggest_EnabledToolTip", resourceCulture);
            }
        }
        
        public static string GriddingDD_Kernel {
            get {
                return ResourceManager.GetString("GriddingDD_Kernel", resourceCulture);
            }
        }
        
        public static string GriddingDD_Kernel_Description {
            get {
                return ResourceManager.GetString("GriddingDD_Kernel_Description", resourceCulture);
            }
        }
        
        public static string GriddingDD_NormalizeByArea {
            get {
                return ResourceManager.GetString("GriddingDD_NormalizeByArea", resourceCulture);
            }
        }
        
        public static string GriddingDD_NormalizeByArea_Description {
            get {
                return ResourceManager.GetString("GriddingDD_NormalizeByArea_Description", resourceCulture);
            }
        }
        
        public static string GriddingDD_SharpeningLevel {
            get {
                return ResourceManager.GetString("GriddingDD_SharpeningLevel", resourceCulture);
            }
        }
        
        public static string GriddingDD_SharpeningLevelDescription {
            get {
                return ResourceManager.GetString("GriddingDD_SharpeningLevelDescription", resourceCulture);
            }
        }
        
        public static string GriddingDD_UseFieldAsSampleCount {
            get {
                return ResourceManager.GetString("GriddingDD_UseFieldAsSampleCount", resourceCulture);
            }
        }
        
        public static string GriddingDD_UseFieldAsSampleCount_Description {
            get {
                return ResourceManager.GetString("GriddingDD_UseFieldAsSampleCount_Description", resourceCulture);
            }
        }
        
        public static string GriddingDPS_LimitResults {
            get {
                return ResourceManager.GetString("GriddingDPS_LimitResults", resourceCulture);
            }
        }
        
        public static string GriddingDPS_LimitResults_Description {
            get {
                return ResourceManager.GetString("GriddingDPS_LimitResults_Description", resourceCulture);
            }
        }
        
        public static string GriddingIDW_Nugget {
            get {
                return ResourceManager.GetString("GriddingIDW_Nugget", resourceCulture);
            }
        }
        
        public static string GriddingIDW_Nugget_Description {
            get {
                return ResourceManager.GetString("GriddingIDW_Nugget_Description", resourceCulture);
            }
        }
        
        public static string GriddingIDW_Power {
            get {
                return ResourceManager.GetString("GriddingIDW_Power", resourceCulture);
            }
        }
        
        public static string GriddingIDW_Power_Description {
            get {
                return ResourceManager.GetString("GriddingIDW_Power_Description", resourceCulture);
            }
        }
        
        public static string GriddingIDW_Range {
            get {
                return ResourceManager.GetString("GriddingIDW_Range", resourceCulture);
            }
        }
        
        public static string GriddingIDW_Range_Description {
            get {
                return ResourceManager.GetString("GriddingIDW_Range_Description", resourceCulture);
            }
        }
        
        public static string GriddingIDW_TaperBackground {
            get {
                return ResourceManager.GetString("GriddingIDW_TaperBackground", resourceCulture);
            }
        }
        
        public static string GriddingIDW_TaperBackground_Description {
            get {
                return ResourceManager.GetString("GriddingIDW_TaperBackground_Description", resourceCulture);
            }
        }
        
        public static string GriddingIDW_TaperFrom {
            get {
                return ResourceManager.GetString("GriddingIDW_TaperFrom", resourceCulture);
            }
        }
        
        public static string GriddingIDW_TaperFrom_Description {
            get {
                return ResourceManager.GetString("GriddingIDW_TaperFrom_Description", resourceCulture);
            }
        }
        
        public static string GriddingIDW_TaperTo {
            get {
                return ResourceManager.GetString("GriddingIDW_TaperTo", resourceCulture);
            }
        }
        
        public static string GriddingIDW_TaperTo_Description {
            get {
                return ResourceManager.GetString("GriddingIDW_TaperTo_Description", resourceCulture);
            }
        }
        
        public static string GriddingIDW_Tapper {
            get {
                return ResourceManager.GetString("GriddingIDW_Tapper", resourceCulture);
            }
        }
        
        public static string GriddingIDW_Tapper_Description {
            get {
                return ResourceManager.GetString("GriddingIDW_Tapper_Description", resourceCulture);
            }
        }
        
        public static string GriddingIDW_WeightingModel {
            get {
                return ResourceManager.GetString("GriddingIDW_WeightingModel", resourceCulture);
            }
        }
        
        public static string GriddingIDW_WeightingModel_Description {
            get {
                return ResourceManager.GetString("GriddingIDW_WeightingModel_Description", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Clipping {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Clipping", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Clipping_Description {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Clipping_Description", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Far {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Far", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Far_Description {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Far_Description", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_IterationCount {
            get {
                return ResourceManager.GetString("GriddingMinCurv_IterationCount", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_IterationCount_Description {
            get {
                return ResourceManager.GetString("GriddingMinCurv_IterationCount_Description", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Near {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Near", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Near_Description {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Near_Description", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_PercentageChange {
            get {
                return ResourceManager.GetString("GriddingMinCurv_PercentageChange", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_PercentageChange_Description {
            get {
                return ResourceManager.GetString("GriddingMinCurv_PercentageChange_Description", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Radius {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Radius", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Radius_Description {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Radius_Description", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Range {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Range", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_Range_Description {
            get {
                return ResourceManager.GetString("GriddingMinCurv_Range_Description", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_SplineTension {
            get {
                return ResourceManager.GetString("GriddingMinCurv_SplineTension", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_SplineTension_Description {
            get {
                return ResourceManager.GetString("GriddingMinCurv_SplineTension_Description", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_StampingMethod {
            get {
                return ResourceManager.GetString("GriddingMinCurv_StampingMethod", resourceCulture);
            }
        }
        
        public static string GriddingMinCurv_StampingMethod_Description {
            get {
                return ResourceManager.GetString("GriddingMinCurv_StampingMethod_Description", resourceCulture);
            }
        }
        
        public static string GriddingOptions_AboveCapValue {
            get {
                return ResourceManager.GetString("GriddingOptions_AboveCapValue", resourceCulture);
            }
        }
        
        public static string GriddingOptions_AboveCapValue_Description {
            get {
                return ResourceManager.GetString("GriddingOptions_AboveCapValue_Description", resourceCulture);
            }
        }
        
        public static string GriddingOptions_ApplyToAll {
            get {
                return ResourceManager.GetString("GriddingOptions_ApplyToAll", resourceCulture);
            }
        }
        
        public static string GriddingOptions_BackGroundConversionValue {
            get {
                return ResourceManager.GetString("GriddingOptions_BackGroundConversionValue", resourceCulture);
            }
        }
        
        public static string GriddingOptions_BackGroundConversionValue_Description {
            get {
                return ResourceManager.GetString("GriddingOptions_BackGroundConversionValue_Description", resourceCulture);
            }
        }
        
        public static string GriddingOptions_BandpassApply {
            get {
                return ResourceManager.GetString("GriddingOptions_BandpassApply", resourceCulture);
            }
        }
        
        public static string GriddingOptions_BandpassMax {
            get {
                return ResourceManager.GetString("GriddingOptions_BandpassMax", resourceCulture);
            }
        }
        
        public static string GriddingOptions_BandpassMin {
            get {
                return ResourceManager.GetString("GriddingOptions_BandpassMin", resourceCulture);
            }
        }
        
        public static string GriddingOptions_Category_SelectedBands {
            get {
                return ResourceManager.GetString("GriddingOptions_Category_SelectedBands", resourceCulture);
            }
        }
        
        public static string GriddingOptions_ClassNumbersList {
            get {
                return ResourceManager.GetString("GriddingOptions_ClassNumbersList", resourceCulture);
            }
        }
        
        public static string GriddingOptions_ClassNumbersList_Description {
            get {
                return ResourceManager.GetString("GriddingOptions_ClassNumbersList_Description", resourceCulture);
            }
        }
        
        public static string GriddingOptions_Clipping {
            get {
                return ResourceManager.GetString("GriddingOptions_Clipping", resourceCulture);
            }
        }
    }
}
