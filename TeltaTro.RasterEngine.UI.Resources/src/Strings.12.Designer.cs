namespace TeltaTro.RasterEngine.UI.Resources {
    public partial class Strings {
        
        public static string Ribbon_GalleryGroup_Operations_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_GalleryGroup_Operations_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryGroup_Operations_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_GalleryGroup_Operations_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_GridCreation_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_GridCreation_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_GridCreation_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_GridCreation_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Gridding {
            get {
                return ResourceManager.GetString("Ribbon_Gridding", resourceCulture);
            }
        }
        
        public static string Ribbon_Gridding_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Gridding_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Gridding_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Gridding_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_All {
            get {
                return ResourceManager.GetString("Ribbon_Group_All", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Analysis {
            get {
                return ResourceManager.GetString("Ribbon_Group_Analysis", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Analysis_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Group_Analysis_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Analysis_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Group_Analysis_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_File {
            get {
                return ResourceManager.GetString("Ribbon_Group_File", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_File_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Group_File_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_File_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Group_File_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_GridCreation {
            get {
                return ResourceManager.GetString("Ribbon_Group_GridCreation", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Help {
            get {
                return ResourceManager.GetString("Ribbon_Group_Help", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Help_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Group_Help_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Help_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Group_Help_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Operations {
            get {
                return ResourceManager.GetString("Ribbon_Group_Operations", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Processing {
            get {
                return ResourceManager.GetString("Ribbon_Group_Processing", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Processing_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Group_Processing_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Processing_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Group_Processing_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Properties {
            get {
                return ResourceManager.GetString("Ribbon_Group_Properties", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Properties_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Group_Properties_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Properties_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Group_Properties_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Rendering {
            get {
                return ResourceManager.GetString("Ribbon_Group_Rendering", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Rendering_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Group_Rendering_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Rendering_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Group_Rendering_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Utility {
            get {
                return ResourceManager.GetString("Ribbon_Group_Utility", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Utility_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Group_Utility_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Group_Utility_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Group_Utility_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Help {
            get {
                return ResourceManager.GetString("Ribbon_Help", resourceCulture);
            }
        }
        
        public static string Ribbon_Help_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Help_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Help_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Help_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_HelpGroup_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_HelpGroup_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_HelpGroup_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_HelpGroup_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_HillShade {
            get {
                return ResourceManager.GetString("Ribbon_HillShade", resourceCulture);
            }
        }
        
        public static string Ribbon_HillShade_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_HillShade_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_HillShade_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_HillShade_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Import {
            get {
                return ResourceManager.GetString("Ribbon_Import", resourceCulture);
            }
        }
        
        public static string Ribbon_Import_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Import_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Import_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Import_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Info {
            get {
                return ResourceManager.GetString("Ribbon_Info", resourceCulture);
            }
        }
        
        public static string Ribbon_Info_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Info_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Info_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Info_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_InsertWorkSpace {
            get {
                return ResourceManager.GetString("Ribbon_InsertWorkSpace", resourceCulture);
            }
        }
        
        public static string Ribbon_InsertWorkSpace_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_InsertWorkSpace_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_InsertWorkSpace_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_InsertWorkSpace_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_InteractiveCrossSection {
            get {
                return ResourceManager.GetString("Ribbon_InteractiveCrossSection", resourceCulture);
            }
        }
        
        public static string Ribbon_InteractiveCrossSection_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_InteractiveCrossSection_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_InteractiveCrossSection_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_InteractiveCrossSection_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_InteractiveLineOfSight {
            get {
                return ResourceManager.GetString("Ribbon_InteractiveLineOfSight", resourceCulture);
            }
        }
        
        public static string Ribbon_InteractiveTools {
            get {
                return ResourceManager.GetString("Ribbon_InteractiveTools", resourceCulture);
            }
        }
        
        public static string Ribbon_InteractiveTools_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_InteractiveTools_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_InteractiveTools_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_InteractiveTools_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_InteractiveTools_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_InteractiveTools_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Interactivity {
            get {
                return ResourceManager.GetString("Ribbon_Interactivity", resourceCulture);
            }
        }
        
        public static string Ribbon_LiDARTools {
            get {
                return ResourceManager.GetString("Ribbon_LiDARTools", resourceCulture);
            }
        }
        
        public static string Ribbon_LiDARTools_Description {
            get {
                return ResourceManager.GetString("Ribbon_LiDARTools_Description", resourceCulture);
            }
        }
        
        public static string Ribbon_LineInspection {
            get {
                return ResourceManager.GetString("Ribbon_LineInspection", resourceCulture);
            }
        }
        
        public static string Ribbon_LineInspection_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_LineInspection_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_LineInspection_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_LineInspection_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_LineOfSight {
            get {
                return ResourceManager.GetString("Ribbon_LineOfSight", resourceCulture);
            }
        }
        
        public static string Ribbon_LineOfSight_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_LineOfSight_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_LineOfSight_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_LineOfSight_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_LineOfSight_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_LineOfSight_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_LoadDisplaySettings_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_LoadDisplaySettings_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_LoadDisplaySettings_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_LoadDisplaySettings_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ManageTemplate {
            get {
                return ResourceManager.GetString("Ribbon_ManageTemplate", resourceCulture);
            }
        }
        
        public static string Ribbon_ManageTemplate_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_ManageTemplate_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_ManageTemplates_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_ManageTemplates_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Merge {
            get {
                return ResourceManager.GetString("Ribbon_Merge", resourceCulture);
            }
        }
        
        public static string Ribbon_Merge_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Merge_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Merge_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Merge_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_MultifileGridding_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_MultifileGridding_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_MultifileGridding_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_MultifileGridding_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_OpenTable {
            get {
                return ResourceManager.GetString("Ribbon_OpenTable", resourceCulture);
            }
        }
        
        public static string Ribbon_OpenTable_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_OpenTable_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_OpenTable_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_OpenTable_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_OpenWorkSpace {
            get {
                return ResourceManager.GetString("Ribbon_OpenWorkSpace", resourceCulture);
            }
        }
        
        public static string Ribbon_OpenWorkSpace_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_OpenWorkSpace_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_OpenWorkSpace_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_OpenWorkSpace_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_OperationsGroup_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_OperationsGroup_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_OperationsGroup_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_OperationsGroup_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_PointInspection {
            get {
                return ResourceManager.GetString("Ribbon_PointInspection", resourceCulture);
            }
        }
        
        public static string Ribbon_PointInspection_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_PointInspection_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_PointInspection_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_PointInspection_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Polygonise {
            get {
                return ResourceManager.GetString("Ribbon_Polygonise", resourceCulture);
            }
        }
        
        public static string Ribbon_Polygonise_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Polygonise_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Polygonise_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Polygonise_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ProcessingGroup_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_ProcessingGroup_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ProcessingGroup_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_ProcessingGroup_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_PropertiesGroup_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_PropertiesGroup_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_PropertiesGroup_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_PropertiesGroup_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterControlPoint {
            get {
                return ResourceManager.GetString("Ribbon_RasterControlPoint", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterControlPoint_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_RasterControlPoint_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterControlPoint_TooltipTextDescription {
            get {
                return ResourceManager.GetString("Ribbon_RasterControlPoint_TooltipTextDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Rasterize {
            get {
                return ResourceManager.GetString("Ribbon_Rasterize", resourceCulture);
            }
        }
        
        public static string Ribbon_Rasterize_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Rasterize_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Rasterize_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Rasterize_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterProcessor {
            get {
                return ResourceManager.GetString("Ribbon_RasterProcessor", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterProcessor_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_RasterProcessor_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterProcessor_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_RasterProcessor_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterProcessor_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_RasterProcessor_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterTab {
            get {
                return ResourceManager.GetString("Ribbon_RasterTab", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterTab_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_RasterTab_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_RasterTab_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_RasterTab_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_RegionInspection {
            get {
                return ResourceManager.GetString("Ribbon_RegionInspection", resourceCulture);
            }
        }
        
        public static string Ribbon_RegionInspection_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_RegionInspection_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_RegionInspection_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_RegionInspection_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Rename {
            get {
                return ResourceManager.GetString("Ribbon_Rename", resourceCulture);
            }
        }
        
        public static string Ribbon_Rename_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Rename_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Rename_TooltipDisabledDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Rename_TooltipDisabledDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Rename_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Rename_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Rendering_RibbonButtonWidth {
            get {
                return ResourceManager.GetString("Ribbon_Rendering_RibbonButtonWidth", resourceCulture);
            }
        }
        
        public static string Ribbon_RenderingGroup_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_RenderingGroup_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_RenderingGroup_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_RenderingGroup_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_RenderToFile {
            get {
                return ResourceManager.GetString("Ribbon_RenderToFile", resourceCulture);
            }
        }
        
        public static string Ribbon_RenderToFile_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_RenderToFile_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_RenderToFile_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_RenderToFile_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Reproject {
            get {
                return ResourceManager.GetString("Ribbon_Reproject", resourceCulture);
            }
        }
        
        public static string Ribbon_Reproject_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Reproject_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Reproject_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Reproject_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Resample {
            get {
                return ResourceManager.GetString("Ribbon_Resample", resourceCulture);
            }
        }
        
        public static string Ribbon_Resample_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Resample_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Resample_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Resample_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_SaveDisplaySettings {
            get {
                return ResourceManager.GetString("Ribbon_SaveDisplaySettings", resourceCulture);
            }
        }
        
        public static string Ribbon_SaveDisplaySettings_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_SaveDisplaySettings_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_SaveDisplaySettings_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_SaveDisplaySettings_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_SlopeAspect {
            get {
                return ResourceManager.GetString("Ribbon_SlopeAspect", resourceCulture);
            }
        }
        
        public static string Ribbon_SlopeAspect_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_SlopeAspect_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_SlopeAspect_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_SlopeAspect_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Smoothness {
            get {
                return ResourceManager.GetString("Ribbon_Smoothness", resourceCulture);
            }
        }
        
        public static string Ribbon_Smoothness_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Smoothness_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Smoothness_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_Smoothness_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Smoothness_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Smoothness_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Statistics {
            get {
                return ResourceManager.GetString("Ribbon_Statistics", resourceCulture);
            }
        }
        
        public static string Ribbon_Statistics_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Statistics_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Statistics_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Statistics_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_TemporalRender {
            get {
                return ResourceManager.GetString("Ribbon_TemporalRender", resourceCulture);
            }
        }
        
        public static string Ribbon_TemporalRender_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_TemporalRender_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_TemporalRender_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_TemporalRender_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Underview_InterpolationMethods {
            get {
                return ResourceManager.GetString("Ribbon_Underview_InterpolationMethods", resourceCulture);
            }
        }
        
        public static string Ribbon_Underview_InterpolationMethods_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Underview_InterpolationMethods_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Underview_InterpolationMethods_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_Underview_InterpolationMethods_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Underview_InterpolationMethods_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Underview_InterpolationMethods_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ViewShed {
            get {
                return ResourceManager.GetString("Ribbon_ViewShed", resourceCulture);
            }
        }
        
        public static string Ribbon_ViewShed_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_ViewShed_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_ViewShed_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_ViewShed_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Volume {
            get {
                return ResourceManager.GetString("Ribbon_Volume", resourceCulture);
            }
        }
        
        public static string Ribbon_Volume_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Volume_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Volume_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Volume_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_VRT {
            get {
                return ResourceManager.GetString("Ribbon_VRT", resourceCulture);
            }
        }
        
        public static string Ribbon_VRT_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_VRT_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_VRT_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_VRT_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_WarpImage {
            get {
                return ResourceManager.GetString("Ribbon_WarpImage", resourceCulture);
            }
        }
        
        public static string Ribbon_WarpImage_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_WarpImage_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_WarpImage_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_WarpImage_TooltipText", resourceCulture);
            }
        }
        
        public static string Road {
            get {
                return ResourceManager.GetString("Road", resourceCulture);
            }
        }
        
        public static string Roads_desc {
            get {
                return ResourceManager.GetString("Roads_desc", resourceCulture);
            }
        }
        
        public static string Rods {
            get {
                return ResourceManager.GetString("Rods", resourceCulture);
            }
        }
        
        public static string SameValueCells {
            get {
                return ResourceManager.GetString("SameValueCells", resourceCulture);
            }
        }
        
        public static string Seconds {
            get {
                return ResourceManager.GetString("Seconds", resourceCulture);
            }
        }
        
        public static string SemiColon {
            get {
                return ResourceManager.GetString("SemiColon", resourceCulture);
            }
        }
        
        public static string SetPrimaryGrid_ToolTip {
            get {
                return ResourceManager.GetString("SetPrimaryGrid_ToolTip", resourceCulture);
            }
        }
        
        public static string SharpenedGaussian {
            get {
                return ResourceManager.GetString("SharpenedGaussian", resourceCulture);
            }
        }
        
        public static string SignedInt16 {
            get {
                return ResourceManager.GetString("SignedInt16", resourceCulture);
            }
        }
        
        public static string SignedInt32 {
            get {
                return ResourceManager.GetString("SignedInt32", resourceCulture);
            }
        }
        
        public static string SignedInt64 {
            get {
                return ResourceManager.GetString("SignedInt64", resourceCulture);
            }
        }
        
        public static string SignedInt8 {
            get {
                return ResourceManager.GetString("SignedInt8", resourceCulture);
            }
        }
        
        public static string SimCallsKm2 {
            get {
                return ResourceManager.GetString("SimCallsKm2", resourceCulture);
            }
        }
        
        public static string Slope {
            get {
                return ResourceManager.GetString("Slope", resourceCulture);
            }
        }
        
        public static string Slope_Aspect_Degrees {
            get {
                return ResourceManager.GetString("Slope_Aspect_Degrees", resourceCulture);
            }
        }
        
        public static string Slope_Aspect_Percentage {
            get {
                return ResourceManager.GetString("Slope_Aspect_Percentage", resourceCulture);
            }
        }
        
        public static string Slope_Output {
            get {
                return ResourceManager.GetString("Slope_Output", resourceCulture);
            }
        }
        
        public static string SlopeAspect_Input {
            get {
                return ResourceManager.GetString("SlopeAspect_Input", resourceCulture);
            }
        }
        
        public static string SlopeAspect_Input_Description {
            get {
                return ResourceManager.GetString("SlopeAspect_Input_Description", resourceCulture);
            }
        }
        
        public static string SlopeAspect_Output_Description {
            get {
                return ResourceManager.GetString("SlopeAspect_Output_Description", resourceCulture);
            }
        }
        
        public static string SlopeAspect_Title {
            get {
                return ResourceManager.GetString("SlopeAspect_Title", resourceCulture);
            }
        }
        
        public static string SlopeUnit {
            get {
                return ResourceManager.GetString("SlopeUnit", resourceCulture);
            }
        }
        
        public static string SlopeUnit_Description {
            get {
                return ResourceManager.GetString("SlopeUnit_Description", resourceCulture);
            }
        }
        
        public static string Smoothing {
            get {
                return ResourceManager.GetString("Smoothing", resourceCulture);
            }
        }
        
        public static string Source_Viewpoint_Offset {
            get {
                return ResourceManager.GetString("Source_Viewpoint_Offset", resourceCulture);
            }
        }
        
        public static string Source_Viewpoint_X {
            get {
                return ResourceManager.GetString("Source_Viewpoint_X", resourceCulture);
            }
        }
        
        public static string Source_Viewpoint_Y {
            get {
                return ResourceManager.GetString("Source_Viewpoint_Y", resourceCulture);
            }
        }
        
        public static string Space {
            get {
                return ResourceManager.GetString("Space", resourceCulture);
            }
        }
        
        public static string Spherical {
            get {
                return ResourceManager.GetString("Spherical", resourceCulture);
            }
        }
        
        public static string Stamp {
            get {
                return ResourceManager.GetString("Stamp", resourceCulture);
            }
        }
        
        public static string Standard {
            get {
                return ResourceManager.GetString("Standard", resourceCulture);
            }
        }
        
        public static string Statisctics_SaveRasterStatistics {
            get {
                return ResourceManager.GetString("Statisctics_SaveRasterStatistics", resourceCulture);
            }
        }
        
        public static string Statistics_Action {
            get {
                return ResourceManager.GetString("Statistics_Action", resourceCulture);
            }
        }
        
        public static string Statistics_Action_Description {
            get {
                return ResourceManager.GetString("Statistics_Action_Description", resourceCulture);
            }
        }
    }
}
