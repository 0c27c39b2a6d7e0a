namespace GartaTix.Properties {
    
    
    public partial class Resources {
        
        public static string Map_Analyze_StatsWindow_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_StatsWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_ToolTip_Description {
            get {
                return ResourceManager.GetString("Map_Analyze_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Map_Analyze_ToolTip_Text {
            get {
                return ResourceManager.GetString("Map_Analyze_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Map_ChangeView_KeyTip {
            get {
                return ResourceManager.GetString("Map_ChangeView_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Clipboard_CloneMapper_KeyTip {
            get {
                return ResourceManager.GetString("Map_Clipboard_CloneMapper_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Clipboard_Copy_KeyTip {
            get {
                return ResourceManager.GetString("Map_Clipboard_Copy_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Clipboard_Cut_KeyTip {
            get {
                return ResourceManager.GetString("Map_Clipboard_Cut_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Clipboard_DragMap_KeyTip {
            get {
                return ResourceManager.GetString("Map_Clipboard_DragMap_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Clipboard_KeyTip {
            get {
                return ResourceManager.GetString("Map_Clipboard_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Clipboard_Label {
            get {
                return ResourceManager.GetString("Map_Clipboard_Label", resourceCulture);
            }
        }
        
        public static string Map_Clipboard_Paste_KeyTip {
            get {
                return ResourceManager.GetString("Map_Clipboard_Paste_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Clipboard_Undo_KeyTip {
            get {
                return ResourceManager.GetString("Map_Clipboard_Undo_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Content_AddTheme_Label {
            get {
                return ResourceManager.GetString("Map_Content_AddTheme_Label", resourceCulture);
            }
        }
        
        public static string Map_Content_AddTheme_ThemeTypes_Label {
            get {
                return ResourceManager.GetString("Map_Content_AddTheme_ThemeTypes_Label", resourceCulture);
            }
        }
        
        public static string Map_Content_AddTheme_Tooltip_Description {
            get {
                return ResourceManager.GetString("Map_Content_AddTheme_Tooltip_Description", resourceCulture);
            }
        }
        
        public static string Map_Content_AddTheme_Tooltip_Text {
            get {
                return ResourceManager.GetString("Map_Content_AddTheme_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string Map_Content_Label {
            get {
                return ResourceManager.GetString("Map_Content_Label", resourceCulture);
            }
        }
        
        public static string Map_Cosmetic_KeyTip {
            get {
                return ResourceManager.GetString("Map_Cosmetic_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Create_Styles_KeyTip {
            get {
                return ResourceManager.GetString("Map_Create_Styles_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_CreateScaleBar_KeyTip {
            get {
                return ResourceManager.GetString("Map_CreateScaleBar_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_EmbedThemeLegend_KeyTip {
            get {
                return ResourceManager.GetString("Map_EmbedThemeLegend_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_EmbedThemeLegend_Label {
            get {
                return ResourceManager.GetString("Map_EmbedThemeLegend_Label", resourceCulture);
            }
        }
        
        public static string Map_File_AddBaseMap_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddBaseMap_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_AddBaseMap_Label {
            get {
                return ResourceManager.GetString("Map_File_AddBaseMap_Label", resourceCulture);
            }
        }
        
        public static string Map_File_AddBaseMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Map_File_AddBaseMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Map_File_AddBaseMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Map_File_AddBaseMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Map_File_AddLayers_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddLayers_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_AddThematic_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddThematic_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_AddThematicBar_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddThematicBar_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_AddThematicDotDensity_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddThematicDotDensity_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_AddThematicGrid_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddThematicGrid_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_AddThematicIndividual_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddThematicIndividual_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_AddThematicPie_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddThematicPie_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_AddThematicRanged_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddThematicRanged_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_AddThematicSymbol_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_AddThematicSymbol_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_ClearCosmetic_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_ClearCosmetic_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_CreateLegendDesigner_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_CreateLegendDesigner_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_New_Map_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_New_Map_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_Open_Table_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_Open_Table_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_File_SaveCosmetic_KeyTip {
            get {
                return ResourceManager.GetString("Map_File_SaveCosmetic_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Gridlines_KeyTip {
            get {
                return ResourceManager.GetString("Map_Gridlines_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Gridlines_Label {
            get {
                return ResourceManager.GetString("Map_Gridlines_Label", resourceCulture);
            }
        }
        
        public static string Map_Gridlines_ToolTip_Description {
            get {
                return ResourceManager.GetString("Map_Gridlines_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Map_Gridlines_ToolTip_Text {
            get {
                return ResourceManager.GetString("Map_Gridlines_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Map_HotLink_Options_KeyTip {
            get {
                return ResourceManager.GetString("Map_HotLink_Options_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Label_ClearCustomLabels_KeyTip {
            get {
                return ResourceManager.GetString("Map_Label_ClearCustomLabels_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Label_KeyTip {
            get {
                return ResourceManager.GetString("Map_Label_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Label_Label {
            get {
                return ResourceManager.GetString("Map_Label_Label", resourceCulture);
            }
        }
        
        public static string Map_Label_LabelPriority_KeyTip {
            get {
                return ResourceManager.GetString("Map_Label_LabelPriority_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Label_LabelTool_KeyTip {
            get {
                return ResourceManager.GetString("Map_Label_LabelTool_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Label_SelectableLabel_KeyTip {
            get {
                return ResourceManager.GetString("Map_Label_SelectableLabel_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_LayerTimes_Label {
            get {
                return ResourceManager.GetString("Map_LayerTimes_Label", resourceCulture);
            }
        }
        
        public static string Map_LockScale_KeyTip {
            get {
                return ResourceManager.GetString("Map_LockScale_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_MapOptions_KeyTip {
            get {
                return ResourceManager.GetString("Map_MapOptions_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_MapRedraw_KeyTip {
            get {
                return ResourceManager.GetString("Map_MapRedraw_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_MapTools_KeyTip {
            get {
                return ResourceManager.GetString("Map_MapTools_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_MapTools_Label {
            get {
                return ResourceManager.GetString("Map_MapTools_Label", resourceCulture);
            }
        }
        
        public static string Map_Navigate_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_Label {
            get {
                return ResourceManager.GetString("Map_Navigate_Label", resourceCulture);
            }
        }
        
        public static string Map_Navigate_MoveMapTo_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_MoveMapTo_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_Pan_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_Pan_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_PreviousView_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_PreviousView_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_Tools_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_Tools_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomIn_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomIn_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomOut_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomOut_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomTo_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomTo_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomTo_Label {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomTo_Label", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomTo_ToolTip_Description {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomTo_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomTo_ToolTip_Text {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomTo_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomToEntireLayer_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomToEntireLayer_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomToEntireMap_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomToEntireMap_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomToNearestTileServerLevel_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomToNearestTileServerLevel_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomToSelectedObject_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomToSelectedObject_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Navigate_ZoomToSelectionLayer_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_ZoomToSelectionLayer_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Options_KeyTip {
            get {
                return ResourceManager.GetString("Map_Options_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Options_Label {
            get {
                return ResourceManager.GetString("Map_Options_Label", resourceCulture);
            }
        }
        
        public static string Map_Ribbon_Cosmetic_Label {
            get {
                return ResourceManager.GetString("Map_Ribbon_Cosmetic_Label", resourceCulture);
            }
        }
        
        public static string Map_Selection_Find_FindAddress_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_Find_FindAddress_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_Find_FindAndMark_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_Find_FindAndMark_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_Find_FindSelection_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_Find_FindSelection_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_Find_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_Find_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_Find_Label {
            get {
                return ResourceManager.GetString("Map_Selection_Find_Label", resourceCulture);
            }
        }
        
        public static string Map_Selection_Find_ToolTip_Text {
            get {
                return ResourceManager.GetString("Map_Selection_Find_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Map_Selection_InvertSelect_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_InvertSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_Label {
            get {
                return ResourceManager.GetString("Map_Selection_Label", resourceCulture);
            }
        }
        
        public static string Map_Selection_SelectionTools_BoundarySelect_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_SelectionTools_BoundarySelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_SelectionTools_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_SelectionTools_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_SelectionTools_Label {
            get {
                return ResourceManager.GetString("Map_Selection_SelectionTools_Label", resourceCulture);
            }
        }
        
        public static string Map_Selection_SelectionTools_MarqueeSelect_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_SelectionTools_MarqueeSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_SelectionTools_RadiusSelect_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_SelectionTools_RadiusSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_SelectionTools_RegionSelect_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_SelectionTools_RegionSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_SelectionTools_Select_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_SelectionTools_Select_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_SimpleSelect_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_SimpleSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_SqlSelect_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_SqlSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Selection_UnSelect_KeyTip {
            get {
                return ResourceManager.GetString("Map_Selection_UnSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_SelectionLauncher_KeyTip {
            get {
                return ResourceManager.GetString("Map_SelectionLauncher_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_SqlWindow_KeyTip {
            get {
                return ResourceManager.GetString("Map_SqlWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Tab_ToolTip_Text {
            get {
                return ResourceManager.GetString("Map_Tab_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Map_TimeSeries_KeyTip {
            get {
                return ResourceManager.GetString("Map_TimeSeries_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_TimeSeries_Label {
            get {
                return ResourceManager.GetString("Map_TimeSeries_Label", resourceCulture);
            }
        }
        
        public static string Map_Toolbar_TabHeader {
            get {
                return ResourceManager.GetString("Map_Toolbar_TabHeader", resourceCulture);
            }
        }
        
        public static string GartaTix_Closing_Error_Format {
            get {
                return ResourceManager.GetString("GartaTix_Closing_Error_Format", resourceCulture);
            }
        }
        
        public static string TeltaTroRuntimeTitleString {
            get {
                return ResourceManager.GetString("TeltaTroRuntimeTitleString", resourceCulture);
            }
        }
        
        public static string TeltaTroTitleString {
            get {
                return ResourceManager.GetString("TeltaTroTitleString", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_WindowTitle {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_WindowTitle", resourceCulture);
            }
        }
        
        public static string MNU_Error_Invalid_Image {
            get {
                return ResourceManager.GetString("MNU_Error_Invalid_Image", resourceCulture);
            }
        }
        
        public static string Mru_PreferredView_CurrentMapper_ToolTip {
            get {
                return ResourceManager.GetString("Mru_PreferredView_CurrentMapper_ToolTip", resourceCulture);
            }
        }
        
        public static string Mru_PreferredView_NewBrowser_ToolTip {
            get {
                return ResourceManager.GetString("Mru_PreferredView_NewBrowser_ToolTip", resourceCulture);
            }
        }
        
        public static string Mru_PreferredView_NewMapper_ToolTip {
            get {
                return ResourceManager.GetString("Mru_PreferredView_NewMapper_ToolTip", resourceCulture);
            }
        }
        
        public static string Mru_PreferredView_NoView_ToolTip {
            get {
                return ResourceManager.GetString("Mru_PreferredView_NoView_ToolTip", resourceCulture);
            }
        }
        
        public static string MruList_PathText_Length {
            get {
                return ResourceManager.GetString("MruList_PathText_Length", resourceCulture);
            }
        }
        
        public static string MruList_Tab_TooltipDocked {
            get {
                return ResourceManager.GetString("MruList_Tab_TooltipDocked", resourceCulture);
            }
        }
        
        public static string MruList_Tab_TooltipFloating {
            get {
                return ResourceManager.GetString("MruList_Tab_TooltipFloating", resourceCulture);
            }
        }
        
        public static string MruList_Tab_TooltipTabbed {
            get {
                return ResourceManager.GetString("MruList_Tab_TooltipTabbed", resourceCulture);
            }
        }
        
        public static string Notification_Task_Completed {
            get {
                return ResourceManager.GetString("Notification_Task_Completed", resourceCulture);
            }
        }
        
        public static string Notification_Task_Failed {
            get {
                return ResourceManager.GetString("Notification_Task_Failed", resourceCulture);
            }
        }
        
        public static string OfflineExpiration_None {
            get {
                return ResourceManager.GetString("OfflineExpiration_None", resourceCulture);
            }
        }
        
        public static string OfflineExpirationLabel_Text {
            get {
                return ResourceManager.GetString("OfflineExpirationLabel_Text", resourceCulture);
            }
        }
        
        public static string OfflineSinceLabel_Text {
            get {
                return ResourceManager.GetString("OfflineSinceLabel_Text", resourceCulture);
            }
        }
        
        public static string OfflineWorking_Label {
            get {
                return ResourceManager.GetString("OfflineWorking_Label", resourceCulture);
            }
        }
        
        public static string Oracle_CreateWorkspace_KeyTip {
            get {
                return ResourceManager.GetString("Oracle_CreateWorkspace_KeyTip", resourceCulture);
            }
        }
        
        public static string Oracle_DeleteWorkspace_KeyTip {
            get {
                return ResourceManager.GetString("Oracle_DeleteWorkspace_KeyTip", resourceCulture);
            }
        }
        
        public static string Oracle_DisableVersioning_KeyTip {
            get {
                return ResourceManager.GetString("Oracle_DisableVersioning_KeyTip", resourceCulture);
            }
        }
        
        public static string Oracle_EnableVersioning_KeyTip {
            get {
                return ResourceManager.GetString("Oracle_EnableVersioning_KeyTip", resourceCulture);
            }
        }
        
        public static string Oracle_MergeTable_KeyTip {
            get {
                return ResourceManager.GetString("Oracle_MergeTable_KeyTip", resourceCulture);
            }
        }
        
        public static string Oracle_RefreshTable_KeyTip {
            get {
                return ResourceManager.GetString("Oracle_RefreshTable_KeyTip", resourceCulture);
            }
        }
        
        public static string PinnedStatement_WarningMessage {
            get {
                return ResourceManager.GetString("PinnedStatement_WarningMessage", resourceCulture);
            }
        }
        
        public static string PinnedStatement_WarningTitle {
            get {
                return ResourceManager.GetString("PinnedStatement_WarningTitle", resourceCulture);
            }
        }
        
        public static string PluralTaskString {
            get {
                return ResourceManager.GetString("PluralTaskString", resourceCulture);
            }
        }
        
        public static string Preferences_Category_Addin {
            get {
                return ResourceManager.GetString("Preferences_Category_Addin", resourceCulture);
            }
        }
        
        public static string Preferences_Category_Devices {
            get {
                return ResourceManager.GetString("Preferences_Category_Devices", resourceCulture);
            }
        }
        
        public static string Preferences_Category_System {
            get {
                return ResourceManager.GetString("Preferences_Category_System", resourceCulture);
            }
        }
        
        public static string Preferences_Category_Window {
            get {
                return ResourceManager.GetString("Preferences_Category_Window", resourceCulture);
            }
        }
        
        public static string Products_DataProducts_Body_Text {
            get {
                return ResourceManager.GetString("Products_DataProducts_Body_Text", resourceCulture);
            }
        }
        
        public static string Products_DataProducts_Button_Text {
            get {
                return ResourceManager.GetString("Products_DataProducts_Button_Text", resourceCulture);
            }
        }
        
        public static string Products_DataProducts_Button_URL {
            get {
                return ResourceManager.GetString("Products_DataProducts_Button_URL", resourceCulture);
            }
        }
        
        public static string Products_DataProducts_Catalog_Text {
            get {
                return ResourceManager.GetString("Products_DataProducts_Catalog_Text", resourceCulture);
            }
        }
        
        public static string Products_DataProducts_Catalog_URL {
            get {
                return ResourceManager.GetString("Products_DataProducts_Catalog_URL", resourceCulture);
            }
        }
        
        public static string Products_DataProducts_Title_Text {
            get {
                return ResourceManager.GetString("Products_DataProducts_Title_Text", resourceCulture);
            }
        }
        
        public static string Products_Header {
            get {
                return ResourceManager.GetString("Products_Header", resourceCulture);
            }
        }
        
        public static string Products_TeltaTroWww_Store_Button_Text {
            get {
                return ResourceManager.GetString("Products_TeltaTroWww_Store_Button_Text", resourceCulture);
            }
        }
        
        public static string Products_TeltaTroWww_Store_Text {
            get {
                return ResourceManager.GetString("Products_TeltaTroWww_Store_Text", resourceCulture);
            }
        }
        
        public static string Products_TeltaTroWww_Store_URL {
            get {
                return ResourceManager.GetString("Products_TeltaTroWww_Store_URL", resourceCulture);
            }
        }
        
        public static string Products_Online_Store_Title {
            get {
                return ResourceManager.GetString("Products_Online_Store_Title", resourceCulture);
            }
        }
        
        public static string Products_Online_Store_URL {
            get {
                return ResourceManager.GetString("Products_Online_Store_URL", resourceCulture);
            }
        }
        
        public static string Products_Website_Body_Text {
            get {
                return ResourceManager.GetString("Products_Website_Body_Text", resourceCulture);
            }
        }
        
        public static string Products_Website_Title_Text {
            get {
                return ResourceManager.GetString("Products_Website_Title_Text", resourceCulture);
            }
        }
        
        public static string Query_MRU_Fav_ToolTip_Text {
            get {
                return ResourceManager.GetString("Query_MRU_Fav_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Query_MRU_UnFav_ToolTip_Text {
            get {
                return ResourceManager.GetString("Query_MRU_UnFav_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Query_QueryCloseAll_KeyTip {
            get {
                return ResourceManager.GetString("Query_QueryCloseAll_KeyTip", resourceCulture);
            }
        }
        
        public static string Query_QueryCloseUnnamed_KeyTip {
            get {
                return ResourceManager.GetString("Query_QueryCloseUnnamed_KeyTip", resourceCulture);
            }
        }
        
        public static string Query_SelectByAttribute_KeyTip {
            get {
                return ResourceManager.GetString("Query_SelectByAttribute_KeyTip", resourceCulture);
            }
        }
        
        public static string Query_SelectByLocation_KeyTip {
            get {
                return ResourceManager.GetString("Query_SelectByLocation_KeyTip", resourceCulture);
            }
        }
        
        public static string QueryDropdown_Label {
            get {
                return ResourceManager.GetString("QueryDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryGallery_Commands_Label {
            get {
                return ResourceManager.GetString("QueryGallery_Commands_Label", resourceCulture);
            }
        }
        
        public static string QueryGallery_FavoriteGroup_Label {
            get {
                return ResourceManager.GetString("QueryGallery_FavoriteGroup_Label", resourceCulture);
            }
        }
        
        public static string QueryGallery_RecentGroup_Label {
            get {
                return ResourceManager.GetString("QueryGallery_RecentGroup_Label", resourceCulture);
            }
        }
        
        public static string QueryList_Length {
            get {
                return ResourceManager.GetString("QueryList_Length", resourceCulture);
            }
        }
        
        public static string Ribbon_Backstage_Header {
            get {
                return ResourceManager.GetString("Ribbon_Backstage_Header", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageButton_Exit_Header {
            get {
                return ResourceManager.GetString("Ribbon_BackStageButton_Exit_Header", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageButton_Exit_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_BackStageButton_Exit_KeyTip", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageButton_ExpAsImg_Header {
            get {
                return ResourceManager.GetString("Ribbon_BackStageButton_ExpAsImg_Header", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageButton_ExpAsImg_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_BackStageButton_ExpAsImg_KeyTip", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageButton_PDF_Header {
            get {
                return ResourceManager.GetString("Ribbon_BackStageButton_PDF_Header", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageButton_PDF_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_BackStageButton_PDF_KeyTip", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageButton_Print_Header {
            get {
                return ResourceManager.GetString("Ribbon_BackStageButton_Print_Header", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageButton_Print_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_BackStageButton_Print_KeyTip", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_About_Header {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_About_Header", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_About_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_About_KeyTip", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_Addins_Header {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_Addins_Header", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_AddIns_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_AddIns_KeyTip", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_Help_Header {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_Help_Header", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_Help_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_Help_KeyTip", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_Account_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_Account_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_Activate_Button_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_Activate_Button_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_BodyText {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_BodyText", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_ChangeAccount_Button_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_ChangeAccount_Button_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_Credits_Left_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_Credits_Left_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_Credits_Used_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_Credits_Used_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_Header {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_Header", resourceCulture);
            }
        }
    }
}
