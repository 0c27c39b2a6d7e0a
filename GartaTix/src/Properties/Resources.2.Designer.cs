namespace GartaTix.Properties {
    public partial class Resources {

        public static string Gridlines_Gridlines_LabelsOverMap_Label {
            get {
                return ResourceManager.GetString("Gridlines_Gridlines_LabelsOverMap_Label", resourceCulture);
            }
        }
        
        public static string Gridlines_Gridlines_MarkingsGroup_Label {
            get {
                return ResourceManager.GetString("Gridlines_Gridlines_MarkingsGroup_Label", resourceCulture);
            }
        }
        
        public static string Help_Help_ProductManuals_Text {
            get {
                return ResourceManager.GetString("Help_Help_ProductManuals_Text", resourceCulture);
            }
        }
        
        public static string Help_Help_ProductManuals_URL {
            get {
                return ResourceManager.GetString("Help_Help_ProductManuals_URL", resourceCulture);
            }
        }
        
        public static string Help_HelpTopics_Additional_Text {
            get {
                return ResourceManager.GetString("Help_HelpTopics_Additional_Text", resourceCulture);
            }
        }
        
        public static string Help_HelpTopics_Body_Text {
            get {
                return ResourceManager.GetString("Help_HelpTopics_Body_Text", resourceCulture);
            }
        }
        
        public static string Help_HelpTopics_Title_Text {
            get {
                return ResourceManager.GetString("Help_HelpTopics_Title_Text", resourceCulture);
            }
        }
        
        public static string Help_Support_Body1_Text {
            get {
                return ResourceManager.GetString("Help_Support_Body1_Text", resourceCulture);
            }
        }
        
        public static string Help_Support_Body2_Text {
            get {
                return ResourceManager.GetString("Help_Support_Body2_Text", resourceCulture);
            }
        }
        
        public static string Help_Support_SystemInfo_Body_Text {
            get {
                return ResourceManager.GetString("Help_Support_SystemInfo_Body_Text", resourceCulture);
            }
        }
        
        public static string Help_Support_SystemInfo_Title_Text {
            get {
                return ResourceManager.GetString("Help_Support_SystemInfo_Title_Text", resourceCulture);
            }
        }
        
        public static string Help_Support_Title_Text {
            get {
                return ResourceManager.GetString("Help_Support_Title_Text", resourceCulture);
            }
        }
        
        public static string Help_Tutorials_Body_Text {
            get {
                return ResourceManager.GetString("Help_Tutorials_Body_Text", resourceCulture);
            }
        }
        
        public static string Help_Tutorials_Title_Text {
            get {
                return ResourceManager.GetString("Help_Tutorials_Title_Text", resourceCulture);
            }
        }
        
        public static string Hide_Status_Bar_Text {
            get {
                return ResourceManager.GetString("Hide_Status_Bar_Text", resourceCulture);
            }
        }
        
        public static string Home_Clipboard_CloneWindow_KeyTip {
            get {
                return ResourceManager.GetString("Home_Clipboard_CloneWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_DocumentWindow_Gallery_KeyTip {
            get {
                return ResourceManager.GetString("Home_DocumentWindow_Gallery_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_DocumentWindow_KeyTip {
            get {
                return ResourceManager.GetString("Home_DocumentWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_DocumentWindows_Label {
            get {
                return ResourceManager.GetString("Home_DocumentWindows_Label", resourceCulture);
            }
        }
        
        public static string Home_File_AddWorkspace_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_AddWorkspace_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Aerial_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_Aerial_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_CloseAll_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_CloseAll_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_CloseConnection_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_CloseConnection_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_CloseTable_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_CloseTable_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Database_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_Database_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Hybrid_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_Hybrid_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Import_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_Import_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Label {
            get {
                return ResourceManager.GetString("Home_File_Label", resourceCulture);
            }
        }
        
        public static string Home_File_Open_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_Open_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Open_Label {
            get {
                return ResourceManager.GetString("Home_File_Open_Label", resourceCulture);
            }
        }
        
        public static string Home_File_Open_ToolTip_Text {
            get {
                return ResourceManager.GetString("Home_File_Open_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Home_File_OpenTable_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_OpenTable_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_OpenTable_Label {
            get {
                return ResourceManager.GetString("Home_File_OpenTable_Label", resourceCulture);
            }
        }
        
        public static string Home_File_OpenTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Home_File_OpenTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Home_File_OpenTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Home_File_OpenTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Home_File_OpenUnivesalData_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_OpenUnivesalData_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_OpenWorkspace_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_OpenWorkspace_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_PageSetup_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_PageSetup_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Roads_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_Roads_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_SaveCopyAs_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_SaveCopyAs_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_SaveTable_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_SaveTable_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_SaveWorkspace_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_SaveWorkspace_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_SaveWorkspaceAs_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_SaveWorkspaceAs_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Wfs_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_Wfs_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Wms_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_Wms_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_File_Wmts_KeyTip {
            get {
                return ResourceManager.GetString("Home_File_Wmts_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Map_SelectionTools_ToolTip_Text {
            get {
                return ResourceManager.GetString("Home_Map_SelectionTools_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_AddWorkspace_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_AddWorkspace_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_Aerial_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_Aerial_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_BaseMapsGroup_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_BaseMapsGroup_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_ConnectionKeyTipPrefix {
            get {
                return ResourceManager.GetString("Home_OpenGallery_ConnectionKeyTipPrefix", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_ConnectionsGroup_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_ConnectionsGroup_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_Database_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_Database_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_FileKeyTipPrefix {
            get {
                return ResourceManager.GetString("Home_OpenGallery_FileKeyTipPrefix", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_Hybrid_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_Hybrid_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_Import_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_Import_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_OpenWorkspace_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_OpenWorkspace_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_RecentFilesGroup_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_RecentFilesGroup_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_Roads_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_Roads_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_RunMapBasic_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_RunMapBasic_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_Table_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_Table_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_UniversalData_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_UniversalData_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_WebServicesGroup_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_WebServicesGroup_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_Wfs_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_Wfs_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_WindowCommandsGroup_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_WindowCommandsGroup_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_Wms_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_Wms_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_Wmts_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_Wmts_Label", resourceCulture);
            }
        }
        
        public static string Home_OpenGallery_WorkspaceTableGroup_Label {
            get {
                return ResourceManager.GetString("Home_OpenGallery_WorkspaceTableGroup_Label", resourceCulture);
            }
        }
        
        public static string Home_Output_KeyTip {
            get {
                return ResourceManager.GetString("Home_Output_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Output_Label {
            get {
                return ResourceManager.GetString("Home_Output_Label", resourceCulture);
            }
        }
        
        public static string Home_Output_Pdf_KeyTip {
            get {
                return ResourceManager.GetString("Home_Output_Pdf_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Output_Print_KeyTip {
            get {
                return ResourceManager.GetString("Home_Output_Print_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Output_SaveWindowAs_KeyTip {
            get {
                return ResourceManager.GetString("Home_Output_SaveWindowAs_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Selection_InvertSelect_KeyTip {
            get {
                return ResourceManager.GetString("Home_Selection_InvertSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Selection_KeyTip {
            get {
                return ResourceManager.GetString("Home_Selection_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Selection_Label {
            get {
                return ResourceManager.GetString("Home_Selection_Label", resourceCulture);
            }
        }
        
        public static string Home_Selection_SqlSelect_KeyTip {
            get {
                return ResourceManager.GetString("Home_Selection_SqlSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Selection_UnSelect_KeyTip {
            get {
                return ResourceManager.GetString("Home_Selection_UnSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_SelectionLauncher_KeyTip {
            get {
                return ResourceManager.GetString("Home_SelectionLauncher_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Tab_ToolTip_Text {
            get {
                return ResourceManager.GetString("Home_Tab_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Home_ToolManager_KeyTip {
            get {
                return ResourceManager.GetString("Home_ToolManager_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Tools_GetMapBasicTools_KeyTip {
            get {
                return ResourceManager.GetString("Home_Tools_GetMapBasicTools_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Tools_KeyTip {
            get {
                return ResourceManager.GetString("Home_Tools_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Tools_Label {
            get {
                return ResourceManager.GetString("Home_Tools_Label", resourceCulture);
            }
        }
        
        public static string Home_Tools_RunMapBasic_KeyTip {
            get {
                return ResourceManager.GetString("Home_Tools_RunMapBasic_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Tools_ToolManager_KeyTip {
            get {
                return ResourceManager.GetString("Home_Tools_ToolManager_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_ToolWindow_Gallery_KeyTip {
            get {
                return ResourceManager.GetString("Home_ToolWindow_Gallery_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_ToolWindow_KeyTip {
            get {
                return ResourceManager.GetString("Home_ToolWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_ToolWindows_Label {
            get {
                return ResourceManager.GetString("Home_ToolWindows_Label", resourceCulture);
            }
        }
        
        public static string Home_Window_3D_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_3D_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Browser_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Browser_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Connections_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Connections_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Explorer_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Explorer_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Info_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Info_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Label {
            get {
                return ResourceManager.GetString("Home_Window_Label", resourceCulture);
            }
        }
        
        public static string Home_Window_LayerControl_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_LayerControl_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Layout_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Layout_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Legend_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Legend_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Legend_Label {
            get {
                return ResourceManager.GetString("Home_Window_Legend_Label", resourceCulture);
            }
        }
        
        public static string Home_Window_LegendWindow_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_LegendWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_MapBasicWindow_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_MapBasicWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Message_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Message_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_MoveTo_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_MoveTo_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_NewMap_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_NewMap_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Notifications_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Notifications_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Prism_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Prism_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_PythonWindow_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_PythonWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_RecoverWindows_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_RecoverWindows_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Redistrict_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Redistrict_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_RedrawWindow_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_RedrawWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Ruler_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Ruler_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_SqlWindow_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_SqlWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_StatisticsWindow_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_StatisticsWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_TablesList_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_TablesList_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Tasks_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Tasks_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_ToggleStatusBar_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_ToggleStatusBar_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_Tools_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_Tools_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_WindowList_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_WindowList_KeyTip", resourceCulture);
            }
        }
        
        public static string Home_Window_WorkspaceExplorer_KeyTip {
            get {
                return ResourceManager.GetString("Home_Window_WorkspaceExplorer_KeyTip", resourceCulture);
            }
        }
        
        public static string Label_Abbreviations {
            get {
                return ResourceManager.GetString("Label_Abbreviations", resourceCulture);
            }
        }
        
        public static string Label_Content_Header {
            get {
                return ResourceManager.GetString("Label_Content_Header", resourceCulture);
            }
        }
        
        public static string Label_Content_KeyTip {
            get {
                return ResourceManager.GetString("Label_Content_KeyTip", resourceCulture);
            }
        }
        
        public static string Label_Display_String_Expression {
            get {
                return ResourceManager.GetString("Label_Display_String_Expression", resourceCulture);
            }
        }
        
        public static string Label_DisplayProps_KeyTip {
            get {
                return ResourceManager.GetString("Label_DisplayProps_KeyTip", resourceCulture);
            }
        }
        
        public static string Label_Placement_Header {
            get {
                return ResourceManager.GetString("Label_Placement_Header", resourceCulture);
            }
        }
        
        public static string Label_Placement_KeyTip {
            get {
                return ResourceManager.GetString("Label_Placement_KeyTip", resourceCulture);
            }
        }
        
        public static string Label_PlacementGroup_KeyTip {
            get {
                return ResourceManager.GetString("Label_PlacementGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string Label_Preview_Header {
            get {
                return ResourceManager.GetString("Label_Preview_Header", resourceCulture);
            }
        }
        
        public static string Label_Style_Header {
            get {
                return ResourceManager.GetString("Label_Style_Header", resourceCulture);
            }
        }
        
        public static string Label_Style_KeyTip {
            get {
                return ResourceManager.GetString("Label_Style_KeyTip", resourceCulture);
            }
        }
        
        public static string Label_StyleGroup_KeyTip {
            get {
                return ResourceManager.GetString("Label_StyleGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string LabelLeader_Arrow_KeyTip {
            get {
                return ResourceManager.GetString("LabelLeader_Arrow_KeyTip", resourceCulture);
            }
        }
        
        public static string LabelLeader_None_KeyTip {
            get {
                return ResourceManager.GetString("LabelLeader_None_KeyTip", resourceCulture);
            }
        }
        
        public static string LabelLeader_Simple_KeyTip {
            get {
                return ResourceManager.GetString("LabelLeader_Simple_KeyTip", resourceCulture);
            }
        }
        
        public static string LabellingTab_IllegalChars_Message_Format {
            get {
                return ResourceManager.GetString("LabellingTab_IllegalChars_Message_Format", resourceCulture);
            }
        }
        
        public static string LabellingTab_InvalidRange_Message_Format {
            get {
                return ResourceManager.GetString("LabellingTab_InvalidRange_Message_Format", resourceCulture);
            }
        }
        
        public static string LabellingTab_LabelUsing_Text {
            get {
                return ResourceManager.GetString("LabellingTab_LabelUsing_Text", resourceCulture);
            }
        }
        
        public static string LabellingTab_Offset_Text {
            get {
                return ResourceManager.GetString("LabellingTab_Offset_Text", resourceCulture);
            }
        }
        
        public static string LabelOff_ToolTip_Description {
            get {
                return ResourceManager.GetString("LabelOff_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string LabelOff_ToolTip_Text {
            get {
                return ResourceManager.GetString("LabelOff_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LabelOverHang_Label {
            get {
                return ResourceManager.GetString("LabelOverHang_Label", resourceCulture);
            }
        }
        
        public static string LabelOverHang_ToolTip_Description {
            get {
                return ResourceManager.GetString("LabelOverHang_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string LabelOverHang_ToolTip_Disabled_Text {
            get {
                return ResourceManager.GetString("LabelOverHang_ToolTip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string LabelOverHang_ToolTip_Text {
            get {
                return ResourceManager.GetString("LabelOverHang_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LabelOverlap_AllowOverlap_KeyTip {
            get {
                return ResourceManager.GetString("LabelOverlap_AllowOverlap_KeyTip", resourceCulture);
            }
        }
        
        public static string LabelOverlap_DiscardOverlap_KeyTip {
            get {
                return ResourceManager.GetString("LabelOverlap_DiscardOverlap_KeyTip", resourceCulture);
            }
        }
        
        public static string LabelOverlap_PositionRetry_KeyTip {
            get {
                return ResourceManager.GetString("LabelOverlap_PositionRetry_KeyTip", resourceCulture);
            }
        }
        
        public static string LabelTranslucency_Description {
            get {
                return ResourceManager.GetString("LabelTranslucency_Description", resourceCulture);
            }
        }
        
        public static string LabelTranslucency_Label {
            get {
                return ResourceManager.GetString("LabelTranslucency_Label", resourceCulture);
            }
        }
        
        public static string LabelTranslucency_ToolTip_Description {
            get {
                return ResourceManager.GetString("LabelTranslucency_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string LabelTranslucency_ToolTip_Disabled_Text {
            get {
                return ResourceManager.GetString("LabelTranslucency_ToolTip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string LabelTranslucency_ToolTip_Text {
            get {
                return ResourceManager.GetString("LabelTranslucency_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LayerBrightness_Description {
            get {
                return ResourceManager.GetString("LayerBrightness_Description", resourceCulture);
            }
        }
        
        public static string LayerBrightness_Label {
            get {
                return ResourceManager.GetString("LayerBrightness_Label", resourceCulture);
            }
        }
        
        public static string LayerBrightness_ToolTip_Disabled_Text {
            get {
                return ResourceManager.GetString("LayerBrightness_ToolTip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string LayerBrightness_ToolTip_Text {
            get {
                return ResourceManager.GetString("LayerBrightness_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LayerContrast_Description {
            get {
                return ResourceManager.GetString("LayerContrast_Description", resourceCulture);
            }
        }
        
        public static string LayerContrast_Label {
            get {
                return ResourceManager.GetString("LayerContrast_Label", resourceCulture);
            }
        }
        
        public static string LayerContrast_ToolTip_Disabled_Text {
            get {
                return ResourceManager.GetString("LayerContrast_ToolTip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string LayerContrast_ToolTip_Text {
            get {
                return ResourceManager.GetString("LayerContrast_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LayerLabel_AllowAbbreviations_ToolTip_Description {
            get {
                return ResourceManager.GetString("LayerLabel_AllowAbbreviations_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string LayerLabel_AllowAbbreviations_Tooltip_Text {
            get {
                return ResourceManager.GetString("LayerLabel_AllowAbbreviations_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string LayerLabel_AllowAbbrLabels_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_AllowAbbrLabels_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_LabelContent_LabelUsing_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_LabelContent_LabelUsing_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_LineStye_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_LineStye_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Placement_AllowDup_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Placement_AllowDup_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Placement_LabelOverlap_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Placement_LabelOverlap_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Placement_LabelOverlap_Label {
            get {
                return ResourceManager.GetString("LayerLabel_Placement_LabelOverlap_Label", resourceCulture);
            }
        }
        
        public static string LayerLabel_Placement_LabelOverlap_ToolTip_Description {
            get {
                return ResourceManager.GetString("LayerLabel_Placement_LabelOverlap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string LayerLabel_Placement_LabelOverlap_ToolTip_Text {
            get {
                return ResourceManager.GetString("LayerLabel_Placement_LabelOverlap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LayerLabel_Placement_LblPartialObj_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Placement_LblPartialObj_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Preview_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Preview_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_PreviewGroup_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_PreviewGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_AbbreviateWith_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_AbbreviateWith_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_AllCaps_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_AllCaps_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_BackgroundColor_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_BackgroundColor_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_Bold_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_Bold_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_DecreaseFontSize_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_DecreaseFontSize_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_Expanded_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_Expanded_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_FontColor_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_FontColor_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_FontFamily_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_FontFamily_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_FontSize_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_FontSize_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_Halo_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_Halo_KeyTip", resourceCulture);
            }
        }
    }
}
