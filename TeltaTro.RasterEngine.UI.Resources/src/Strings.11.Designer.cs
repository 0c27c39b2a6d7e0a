namespace TeltaTro.RasterEngine.UI.Resources {
    public partial class Strings {
        
        public static string Rename_FileAlreadyExist {
            get {
                return ResourceManager.GetString("Rename_FileAlreadyExist", resourceCulture);
            }
        }
        
        public static string RenameRaster_Cancel {
            get {
                return ResourceManager.GetString("RenameRaster_Cancel", resourceCulture);
            }
        }
        
        public static string RenameRaster_Display {
            get {
                return ResourceManager.GetString("RenameRaster_Display", resourceCulture);
            }
        }
        
        public static string RenameRaster_DuplicateFileNameExist {
            get {
                return ResourceManager.GetString("RenameRaster_DuplicateFileNameExist", resourceCulture);
            }
        }
        
        public static string RenameRaster_FileNameRequired {
            get {
                return ResourceManager.GetString("RenameRaster_FileNameRequired", resourceCulture);
            }
        }
        
        public static string RenameRaster_RenameAppender {
            get {
                return ResourceManager.GetString("RenameRaster_RenameAppender", resourceCulture);
            }
        }
        
        public static string RenameRaster_RenameAs {
            get {
                return ResourceManager.GetString("RenameRaster_RenameAs", resourceCulture);
            }
        }
        
        public static string RenameRaster_Title {
            get {
                return ResourceManager.GetString("RenameRaster_Title", resourceCulture);
            }
        }
        
        public static string RenameRaster_UnauthorizedRenameMessage {
            get {
                return ResourceManager.GetString("RenameRaster_UnauthorizedRenameMessage", resourceCulture);
            }
        }
        
        public static string RenderToFile_Title {
            get {
                return ResourceManager.GetString("RenderToFile_Title", resourceCulture);
            }
        }
        
        public static string Reproject_CurrentProjection {
            get {
                return ResourceManager.GetString("Reproject_CurrentProjection", resourceCulture);
            }
        }
        
        public static string Reproject_CurrentProjection_Description {
            get {
                return ResourceManager.GetString("Reproject_CurrentProjection_Description", resourceCulture);
            }
        }
        
        public static string Reproject_DisplayOutput {
            get {
                return ResourceManager.GetString("Reproject_DisplayOutput", resourceCulture);
            }
        }
        
        public static string Reproject_DisplayOutput_Description {
            get {
                return ResourceManager.GetString("Reproject_DisplayOutput_Description", resourceCulture);
            }
        }
        
        public static string Reproject_Interpolation {
            get {
                return ResourceManager.GetString("Reproject_Interpolation", resourceCulture);
            }
        }
        
        public static string Reproject_Interpolation_Description {
            get {
                return ResourceManager.GetString("Reproject_Interpolation_Description", resourceCulture);
            }
        }
        
        public static string Reproject_Mode {
            get {
                return ResourceManager.GetString("Reproject_Mode", resourceCulture);
            }
        }
        
        public static string Reproject_Mode_Description {
            get {
                return ResourceManager.GetString("Reproject_Mode_Description", resourceCulture);
            }
        }
        
        public static string Reproject_Mode_Description_Description {
            get {
                return ResourceManager.GetString("Reproject_Mode_Description_Description", resourceCulture);
            }
        }
        
        public static string Reproject_Mode_Description1 {
            get {
                return ResourceManager.GetString("Reproject_Mode_Description1", resourceCulture);
            }
        }
        
        public static string Reproject_ModeSubCategory {
            get {
                return ResourceManager.GetString("Reproject_ModeSubCategory", resourceCulture);
            }
        }
        
        public static string Reproject_ModeSubCategory_Description {
            get {
                return ResourceManager.GetString("Reproject_ModeSubCategory_Description", resourceCulture);
            }
        }
        
        public static string Reproject_NewCellSize {
            get {
                return ResourceManager.GetString("Reproject_NewCellSize", resourceCulture);
            }
        }
        
        public static string Reproject_NewCellSize_Description {
            get {
                return ResourceManager.GetString("Reproject_NewCellSize_Description", resourceCulture);
            }
        }
        
        public static string Reproject_NewProjection {
            get {
                return ResourceManager.GetString("Reproject_NewProjection", resourceCulture);
            }
        }
        
        public static string Reproject_NewProjection_Description {
            get {
                return ResourceManager.GetString("Reproject_NewProjection_Description", resourceCulture);
            }
        }
        
        public static string Reproject_SuggestedRange {
            get {
                return ResourceManager.GetString("Reproject_SuggestedRange", resourceCulture);
            }
        }
        
        public static string Reproject_SuggestedRange_Description {
            get {
                return ResourceManager.GetString("Reproject_SuggestedRange_Description", resourceCulture);
            }
        }
        
        public static string ReSample_Apply {
            get {
                return ResourceManager.GetString("ReSample_Apply", resourceCulture);
            }
        }
        
        public static string ReSample_Apply_Description {
            get {
                return ResourceManager.GetString("ReSample_Apply_Description", resourceCulture);
            }
        }
        
        public static string ReSample_Browse {
            get {
                return ResourceManager.GetString("ReSample_Browse", resourceCulture);
            }
        }
        
        public static string ReSample_Browse_Description {
            get {
                return ResourceManager.GetString("ReSample_Browse_Description", resourceCulture);
            }
        }
        
        public static string ReSample_Cancel {
            get {
                return ResourceManager.GetString("ReSample_Cancel", resourceCulture);
            }
        }
        
        public static string ReSample_Cancel_Description {
            get {
                return ResourceManager.GetString("ReSample_Cancel_Description", resourceCulture);
            }
        }
        
        public static string ReSample_CurrentCellSize {
            get {
                return ResourceManager.GetString("ReSample_CurrentCellSize", resourceCulture);
            }
        }
        
        public static string ReSample_CurrentCellSize_Description {
            get {
                return ResourceManager.GetString("ReSample_CurrentCellSize_Description", resourceCulture);
            }
        }
        
        public static string ReSample_Dimensions_Description {
            get {
                return ResourceManager.GetString("ReSample_Dimensions_Description", resourceCulture);
            }
        }
        
        public static string ReSample_FileSize {
            get {
                return ResourceManager.GetString("ReSample_FileSize", resourceCulture);
            }
        }
        
        public static string ReSample_FileSize_Description {
            get {
                return ResourceManager.GetString("ReSample_FileSize_Description", resourceCulture);
            }
        }
        
        public static string ReSample_Input {
            get {
                return ResourceManager.GetString("ReSample_Input", resourceCulture);
            }
        }
        
        public static string ReSample_Input_Description {
            get {
                return ResourceManager.GetString("ReSample_Input_Description", resourceCulture);
            }
        }
        
        public static string ReSample_Interpolation {
            get {
                return ResourceManager.GetString("ReSample_Interpolation", resourceCulture);
            }
        }
        
        public static string ReSample_Interpolation_Description {
            get {
                return ResourceManager.GetString("ReSample_Interpolation_Description", resourceCulture);
            }
        }
        
        public static string Resample_InvalidCellSize {
            get {
                return ResourceManager.GetString("Resample_InvalidCellSize", resourceCulture);
            }
        }
        
        public static string ReSample_LessOptions {
            get {
                return ResourceManager.GetString("ReSample_LessOptions", resourceCulture);
            }
        }
        
        public static string ReSample_LessOptions_Description {
            get {
                return ResourceManager.GetString("ReSample_LessOptions_Description", resourceCulture);
            }
        }
        
        public static string Resample_Method {
            get {
                return ResourceManager.GetString("Resample_Method", resourceCulture);
            }
        }
        
        public static string Resample_Method_Description {
            get {
                return ResourceManager.GetString("Resample_Method_Description", resourceCulture);
            }
        }
        
        public static string ReSample_MoreOptions {
            get {
                return ResourceManager.GetString("ReSample_MoreOptions", resourceCulture);
            }
        }
        
        public static string ReSample_MoreOptions_Description {
            get {
                return ResourceManager.GetString("ReSample_MoreOptions_Description", resourceCulture);
            }
        }
        
        public static string ReSample_New_Dimensions {
            get {
                return ResourceManager.GetString("ReSample_New_Dimensions", resourceCulture);
            }
        }
        
        public static string ReSample_NewCellSize {
            get {
                return ResourceManager.GetString("ReSample_NewCellSize", resourceCulture);
            }
        }
        
        public static string ReSample_NewCellSize_Description {
            get {
                return ResourceManager.GetString("ReSample_NewCellSize_Description", resourceCulture);
            }
        }
        
        public static string ReSample_NewCellSize_Error {
            get {
                return ResourceManager.GetString("ReSample_NewCellSize_Error", resourceCulture);
            }
        }
        
        public static string ReSample_Old_Dimensions {
            get {
                return ResourceManager.GetString("ReSample_Old_Dimensions", resourceCulture);
            }
        }
        
        public static string ReSample_OldDimensions_Description {
            get {
                return ResourceManager.GetString("ReSample_OldDimensions_Description", resourceCulture);
            }
        }
        
        public static string ReSample_OpenOutput {
            get {
                return ResourceManager.GetString("ReSample_OpenOutput", resourceCulture);
            }
        }
        
        public static string ReSample_OpenOutput_Description {
            get {
                return ResourceManager.GetString("ReSample_OpenOutput_Description", resourceCulture);
            }
        }
        
        public static string ReSample_Output {
            get {
                return ResourceManager.GetString("ReSample_Output", resourceCulture);
            }
        }
        
        public static string ReSample_Output_Description {
            get {
                return ResourceManager.GetString("ReSample_Output_Description", resourceCulture);
            }
        }
        
        public static string ReSample_Title {
            get {
                return ResourceManager.GetString("ReSample_Title", resourceCulture);
            }
        }
        
        public static string ReSample_Title_Description {
            get {
                return ResourceManager.GetString("ReSample_Title_Description", resourceCulture);
            }
        }
        
        public static string Reset_Tooltip {
            get {
                return ResourceManager.GetString("Reset_Tooltip", resourceCulture);
            }
        }
        
        public static string RGB {
            get {
                return ResourceManager.GetString("RGB", resourceCulture);
            }
        }
        
        public static string RGB_BlueChannel {
            get {
                return ResourceManager.GetString("RGB_BlueChannel", resourceCulture);
            }
        }
        
        public static string RGB_GreenChannel {
            get {
                return ResourceManager.GetString("RGB_GreenChannel", resourceCulture);
            }
        }
        
        public static string RGB_RedChannel {
            get {
                return ResourceManager.GetString("RGB_RedChannel", resourceCulture);
            }
        }
        
        public static string RGB_ToolTip_Legend {
            get {
                return ResourceManager.GetString("RGB_ToolTip_Legend", resourceCulture);
            }
        }
        
        public static string RGBIndividually {
            get {
                return ResourceManager.GetString("RGBIndividually", resourceCulture);
            }
        }
        
        public static string Ribbon_AdvancedColor {
            get {
                return ResourceManager.GetString("Ribbon_AdvancedColor", resourceCulture);
            }
        }
        
        public static string Ribbon_AdvancedColor_ToolTipDescription {
            get {
                return ResourceManager.GetString("Ribbon_AdvancedColor_ToolTipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_AdvancedColor_ToolTipText {
            get {
                return ResourceManager.GetString("Ribbon_AdvancedColor_ToolTipText", resourceCulture);
            }
        }
        
        public static string Ribbon_AdvancedHillShade_ToolTipDescription {
            get {
                return ResourceManager.GetString("Ribbon_AdvancedHillShade_ToolTipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_AdvancedHillShade_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_AdvancedHillShade_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Align {
            get {
                return ResourceManager.GetString("Ribbon_Align", resourceCulture);
            }
        }
        
        public static string Ribbon_Align_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Align_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Align_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Align_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_AnalysisGroup_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_AnalysisGroup_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_AnalysisGroup_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_AnalysisGroup_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_AutoClassification {
            get {
                return ResourceManager.GetString("Ribbon_AutoClassification", resourceCulture);
            }
        }
        
        public static string Ribbon_Button_ClassifiedDisplayMode {
            get {
                return ResourceManager.GetString("Ribbon_Button_ClassifiedDisplayMode", resourceCulture);
            }
        }
        
        public static string Ribbon_Button_ClassifiedDisplayMode_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Button_ClassifiedDisplayMode_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Button_ClassifiedDisplayMode_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Button_ClassifiedDisplayMode_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Button_PseudoDisplayMode {
            get {
                return ResourceManager.GetString("Ribbon_Button_PseudoDisplayMode", resourceCulture);
            }
        }
        
        public static string Ribbon_Button_PseudoDisplayMode_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Button_PseudoDisplayMode_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Button_PseudoDisplayMode_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Button_PseudoDisplayMode_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Button_RgbDisplayMode {
            get {
                return ResourceManager.GetString("Ribbon_Button_RgbDisplayMode", resourceCulture);
            }
        }
        
        public static string Ribbon_Button_RgbDisplayMode_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Button_RgbDisplayMode_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Button_RgbDisplayMode_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Button_RgbDisplayMode_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Calculator {
            get {
                return ResourceManager.GetString("Ribbon_Calculator", resourceCulture);
            }
        }
        
        public static string Ribbon_Calculator_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Calculator_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Calculator_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Calculator_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_CellValue {
            get {
                return ResourceManager.GetString("Ribbon_CellValue", resourceCulture);
            }
        }
        
        public static string Ribbon_CellValue_FullMode {
            get {
                return ResourceManager.GetString("Ribbon_CellValue_FullMode", resourceCulture);
            }
        }
        
        public static string Ribbon_CellValue_StatusbarMode {
            get {
                return ResourceManager.GetString("Ribbon_CellValue_StatusbarMode", resourceCulture);
            }
        }
        
        public static string Ribbon_CellValue_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_CellValue_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_CellValue_TooltipDisabledDescripton {
            get {
                return ResourceManager.GetString("Ribbon_CellValue_TooltipDisabledDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_CellValue_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_CellValue_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Classified {
            get {
                return ResourceManager.GetString("Ribbon_Classified", resourceCulture);
            }
        }
        
        public static string Ribbon_Classified_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Classified_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Classify {
            get {
                return ResourceManager.GetString("Ribbon_Classify", resourceCulture);
            }
        }
        
        public static string Ribbon_Classify_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Classify_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Classify_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Classify_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Clip {
            get {
                return ResourceManager.GetString("Ribbon_Clip", resourceCulture);
            }
        }
        
        public static string Ribbon_Clip_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Clip_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Clip_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Clip_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Color {
            get {
                return ResourceManager.GetString("Ribbon_Color", resourceCulture);
            }
        }
        
        public static string Ribbon_Color_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Color_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Color_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Color_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_AdvancedColor_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_AdvancedColor_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_BandMapping {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_BandMapping", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_BandMapping_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_BandMapping_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_BandMapping_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_BandMapping_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_BandMapping_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_BandMapping_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_ClassifiedDisplayMode_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_ClassifiedDisplayMode_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_ColorStretch_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_ColorStretch_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_ColorTables_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_ColorTables_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_DisplayMode {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_DisplayMode", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_DisplayMode_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_DisplayMode_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_DisplayMode_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_DisplayMode_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_DisplayMode_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_DisplayMode_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_FieldMapping {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_FieldMapping", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_FieldMapping_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_FieldMapping_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_FieldMapping_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_FieldMapping_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_FieldMapping_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_FieldMapping_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_HillShade_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_HillShade_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_PseudoDisplayMode_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_PseudoDisplayMode_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_RgbBandMapping {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_RgbBandMapping", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_RgbBandMapping_ToolTipDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_RgbBandMapping_ToolTipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_RgbBandMapping_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_RgbBandMapping_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_RgbBandMapping_ToolTipText {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_RgbBandMapping_ToolTipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorMenu_RgbDisplayMode_TooltipDisabledDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorMenu_RgbDisplayMode_TooltipDisabledDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorStretch_ToolTipDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorStretch_ToolTipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorStretch_ToolTipText {
            get {
                return ResourceManager.GetString("Ribbon_ColorStretch_ToolTipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorTables_ToolTipDescription {
            get {
                return ResourceManager.GetString("Ribbon_ColorTables_ToolTipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_ColorTables_ToolTipText {
            get {
                return ResourceManager.GetString("Ribbon_ColorTables_ToolTipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Combine {
            get {
                return ResourceManager.GetString("Ribbon_Combine", resourceCulture);
            }
        }
        
        public static string Ribbon_Combine_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Combine_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Combine_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Combine_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Contour {
            get {
                return ResourceManager.GetString("Ribbon_Contour", resourceCulture);
            }
        }
        
        public static string Ribbon_Contour_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Contour_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Contour_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Contour_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Convert {
            get {
                return ResourceManager.GetString("Ribbon_Convert", resourceCulture);
            }
        }
        
        public static string Ribbon_Convert_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Convert_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Convert_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Convert_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Copy {
            get {
                return ResourceManager.GetString("Ribbon_Copy", resourceCulture);
            }
        }
        
        public static string Ribbon_Copy_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Copy_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Copy_TooltipDisabledDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Copy_TooltipDisabledDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Copy_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Copy_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_CrossSection {
            get {
                return ResourceManager.GetString("Ribbon_CrossSection", resourceCulture);
            }
        }
        
        public static string Ribbon_CrossSection_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_CrossSection_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_CrossSection_TooltipDisabledDescripton {
            get {
                return ResourceManager.GetString("Ribbon_CrossSection_TooltipDisabledDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_CrossSection_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_CrossSection_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Delete {
            get {
                return ResourceManager.GetString("Ribbon_Delete", resourceCulture);
            }
        }
        
        public static string Ribbon_Delete_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Delete_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Delete_TooltipDisabledDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Delete_TooltipDisabledDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Delete_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Delete_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_DisplaySettings {
            get {
                return ResourceManager.GetString("Ribbon_DisplaySettings", resourceCulture);
            }
        }
        
        public static string Ribbon_Export {
            get {
                return ResourceManager.GetString("Ribbon_Export", resourceCulture);
            }
        }
        
        public static string Ribbon_Export_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_Export_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_Export_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Export_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_ExportToTab_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_ExportToTab_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_FileOpen {
            get {
                return ResourceManager.GetString("Ribbon_FileOpen", resourceCulture);
            }
        }
        
        public static string Ribbon_FileOpen_TooltipDescription {
            get {
                return ResourceManager.GetString("Ribbon_FileOpen_TooltipDescription", resourceCulture);
            }
        }
        
        public static string Ribbon_FileOpen_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_FileOpen_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_Filter {
            get {
                return ResourceManager.GetString("Ribbon_Filter", resourceCulture);
            }
        }
        
        public static string Ribbon_Filter_TooltipDescripton {
            get {
                return ResourceManager.GetString("Ribbon_Filter_TooltipDescripton", resourceCulture);
            }
        }
        
        public static string Ribbon_Filter_TooltipText {
            get {
                return ResourceManager.GetString("Ribbon_Filter_TooltipText", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_CreateRaster_ExpandHeight {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_CreateRaster_ExpandHeight", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_CreateRaster_Height {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_CreateRaster_Height", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_CreateRaster_ItemCount {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_CreateRaster_ItemCount", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_CreateRaster_ItemWidth {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_CreateRaster_ItemWidth", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_CreateRaster_Width {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_CreateRaster_Width", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_ExpandHeight {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_ExpandHeight", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_Height {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_Height", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_ItemCount {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_ItemCount", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_ItemWidth {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_ItemWidth", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_LiDARTools_ExpandHeight {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_LiDARTools_ExpandHeight", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_LiDARTools_Height {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_LiDARTools_Height", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_LiDARTools_ItemCount {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_LiDARTools_ItemCount", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_LiDARTools_ItemWidth {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_LiDARTools_ItemWidth", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_LiDARTools_Width {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_LiDARTools_Width", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryControl_Width {
            get {
                return ResourceManager.GetString("Ribbon_GalleryControl_Width", resourceCulture);
            }
        }
        
        public static string Ribbon_GalleryGroup_Operations {
            get {
                return ResourceManager.GetString("Ribbon_GalleryGroup_Operations", resourceCulture);
            }
        }
    }
}
