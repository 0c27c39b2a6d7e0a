namespace GartaTix.Properties {
    public partial class Resources {
        
        public static string Spatial_Edit_FixClean_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_FixClean_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_FixClean_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_FixClean_Label", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_FixClean_ToolTip_Description {
            get {
                return ResourceManager.GetString("Spatial_Edit_FixClean_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_FixClean_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Edit_FixClean_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_Label", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Nodes_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Nodes_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Nodes_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_Nodes_Label", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Nodes_ToolTip_Description {
            get {
                return ResourceManager.GetString("Spatial_Edit_Nodes_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Nodes_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Edit_Nodes_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_OffsetObject_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_OffsetObject_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_OverlayNode_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_OverlayNode_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_PolylineSplit_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_PolylineSplit_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_PolylineSplitAtNode_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_PolylineSplitAtNode_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Reshape_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Reshape_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_RotateObject_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_RotateObject_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_SetClipRegion_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_SetClipRegion_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_SetTarget_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_SetTarget_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Smooth_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Smooth_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Snap_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Snap_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_SnapToNode_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_SnapToNode_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Split_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Split_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Split_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_Split_Label", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Split_ToolTip_Description {
            get {
                return ResourceManager.GetString("Spatial_Edit_Split_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Split_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Edit_Split_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_SplitTarget_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_SplitTarget_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Transform_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Transform_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Transform_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_Transform_Label", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Transform_ToolTip_Description {
            get {
                return ResourceManager.GetString("Spatial_Edit_Transform_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Transform_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Edit_Transform_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Spatial_Edit_Unsmooth_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Unsmooth_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Selection_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Selection_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Selection_Label {
            get {
                return ResourceManager.GetString("Spatial_Selection_Label", resourceCulture);
            }
        }
        
        public static string Spatial_SelectQuery_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_SelectQuery_KeyTip", resourceCulture);
            }
        }
        
        public static string Spatial_Tab_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Tab_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string SqlSelectSplitButton_btnRenameQuery_HelpText {
            get {
                return ResourceManager.GetString("SqlSelectSplitButton_btnRenameQuery_HelpText", resourceCulture);
            }
        }
        
        public static string SqlSelectSplitButton_btnSaveQuery_HelpText {
            get {
                return ResourceManager.GetString("SqlSelectSplitButton_btnSaveQuery_HelpText", resourceCulture);
            }
        }
        
        public static string SqlSelectSplitButton_RenameScriptDialog_Description {
            get {
                return ResourceManager.GetString("SqlSelectSplitButton_RenameScriptDialog_Description", resourceCulture);
            }
        }
        
        public static string SqlSelectSplitButton_RenameScriptDialog_SelectFile_HelpText {
            get {
                return ResourceManager.GetString("SqlSelectSplitButton_RenameScriptDialog_SelectFile_HelpText", resourceCulture);
            }
        }
        
        public static string SqlSelectSplitButton_RenameScriptDialog_SelectFile_Label {
            get {
                return ResourceManager.GetString("SqlSelectSplitButton_RenameScriptDialog_SelectFile_Label", resourceCulture);
            }
        }
        
        public static string SqlSelectSplitButton_RenameScriptDialog_Title {
            get {
                return ResourceManager.GetString("SqlSelectSplitButton_RenameScriptDialog_Title", resourceCulture);
            }
        }
        
        public static string Status_Field_Num_RunningTasks {
            get {
                return ResourceManager.GetString("Status_Field_Num_RunningTasks", resourceCulture);
            }
        }
        
        public static string StatusBar_AutoNode_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_AutoNode_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_AutoTrace_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_AutoTrace_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_Background_Task_Count_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_Background_Task_Count_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_Current_Workspace_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_Current_Workspace_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_Mapper_Layer_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_Mapper_Layer_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_Mapper_Projection_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_Mapper_Projection_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_Mapper_Selected_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_Mapper_Selected_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_Mapper_View_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_Mapper_View_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_MiniToolbar_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_MiniToolbar_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_Notifications_Count_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_Notifications_Count_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_Ribbon_UserMode_Toggle_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_Ribbon_UserMode_Toggle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string StatusBar_Snap_ToolTip_Text {
            get {
                return ResourceManager.GetString("StatusBar_Snap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Tab_System_Generated_Caption {
            get {
                return ResourceManager.GetString("Tab_System_Generated_Caption", resourceCulture);
            }
        }
        
        public static string Table_AddEdit_AddNewRow_KeyTip {
            get {
                return ResourceManager.GetString("Table_AddEdit_AddNewRow_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_AddEdit_AppendRow_KeyTip {
            get {
                return ResourceManager.GetString("Table_AddEdit_AppendRow_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_AddEdit_HotLink_KeyTip {
            get {
                return ResourceManager.GetString("Table_AddEdit_HotLink_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_AddEdit_KeyTip {
            get {
                return ResourceManager.GetString("Table_AddEdit_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_AddEdit_Label {
            get {
                return ResourceManager.GetString("Table_AddEdit_Label", resourceCulture);
            }
        }
        
        public static string Table_AddEdit_Undo_KeyTip {
            get {
                return ResourceManager.GetString("Table_AddEdit_Undo_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_AddEdit_UpdateColumn_KeyTip {
            get {
                return ResourceManager.GetString("Table_AddEdit_UpdateColumn_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_BrowserTools_Header {
            get {
                return ResourceManager.GetString("Table_BrowserTools_Header", resourceCulture);
            }
        }
        
        public static string Table_BrowserTools_KeyTip {
            get {
                return ResourceManager.GetString("Table_BrowserTools_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_BrowserTools_Select_KeyTip {
            get {
                return ResourceManager.GetString("Table_BrowserTools_Select_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Calculate_KeyTip {
            get {
                return ResourceManager.GetString("Table_Calculate_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Calculate_Label {
            get {
                return ResourceManager.GetString("Table_Calculate_Label", resourceCulture);
            }
        }
        
        public static string Table_Clear_Map_Objects_KeyTip {
            get {
                return ResourceManager.GetString("Table_Clear_Map_Objects_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Clipboard_KeyTip {
            get {
                return ResourceManager.GetString("Table_Clipboard_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Content_Label {
            get {
                return ResourceManager.GetString("Table_Content_Label", resourceCulture);
            }
        }
        
        public static string Table_Create_Buffer_KeyTip {
            get {
                return ResourceManager.GetString("Table_Create_Buffer_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Data_KeyTip {
            get {
                return ResourceManager.GetString("Table_Data_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Data_Save_KeyTip {
            get {
                return ResourceManager.GetString("Table_Data_Save_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Data_Save_ToolTip_Text {
            get {
                return ResourceManager.GetString("Table_Data_Save_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Table_Data_SaveCopyAs_KeyTip {
            get {
                return ResourceManager.GetString("Table_Data_SaveCopyAs_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Database_Maintenance_ChangeSymbol_KeyTip {
            get {
                return ResourceManager.GetString("Table_Database_Maintenance_ChangeSymbol_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Database_Maintenance_DatabaseDropDown_Label {
            get {
                return ResourceManager.GetString("Table_Database_Maintenance_DatabaseDropDown_Label", resourceCulture);
            }
        }
        
        public static string Table_Database_Maintenance_KeyTip {
            get {
                return ResourceManager.GetString("Table_Database_Maintenance_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Database_Maintenance_LibraryDropDown_Label {
            get {
                return ResourceManager.GetString("Table_Database_Maintenance_LibraryDropDown_Label", resourceCulture);
            }
        }
        
        public static string Table_Database_Maintenance_MakeMappable_KeyTip {
            get {
                return ResourceManager.GetString("Table_Database_Maintenance_MakeMappable_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Database_Maintenance_RefreshDBMS_KeyTip {
            get {
                return ResourceManager.GetString("Table_Database_Maintenance_RefreshDBMS_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Database_Maintenance_TableDropDown_Label {
            get {
                return ResourceManager.GetString("Table_Database_Maintenance_TableDropDown_Label", resourceCulture);
            }
        }
        
        public static string Table_Database_Maintenance_Unlink_KeyTip {
            get {
                return ResourceManager.GetString("Table_Database_Maintenance_Unlink_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_File_Export_KeyTip {
            get {
                return ResourceManager.GetString("Table_File_Export_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_File_New_Table_KeyTip {
            get {
                return ResourceManager.GetString("Table_File_New_Table_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_File_RevertTable_KeyTip {
            get {
                return ResourceManager.GetString("Table_File_RevertTable_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_File_SaveQuery_KeyTip {
            get {
                return ResourceManager.GetString("Table_File_SaveQuery_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Geocode_CreatePoints_KeyTip {
            get {
                return ResourceManager.GetString("Table_Geocode_CreatePoints_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Geocode_Geocode_KeyTip {
            get {
                return ResourceManager.GetString("Table_Geocode_Geocode_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Geocode_KeyTip {
            get {
                return ResourceManager.GetString("Table_Geocode_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Geocode_Label {
            get {
                return ResourceManager.GetString("Table_Geocode_Label", resourceCulture);
            }
        }
        
        public static string Table_Geocode_ToolTip_Text {
            get {
                return ResourceManager.GetString("Table_Geocode_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Table_GeocodeGroup_KeyTip {
            get {
                return ResourceManager.GetString("Table_GeocodeGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_GeocodeUsingServer_KeyTip {
            get {
                return ResourceManager.GetString("Table_GeocodeUsingServer_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_HotLink_Options_KeyTip {
            get {
                return ResourceManager.GetString("Table_HotLink_Options_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Library_AddTo_KeyTip {
            get {
                return ResourceManager.GetString("Table_Library_AddTo_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Library_KeyTip {
            get {
                return ResourceManager.GetString("Table_Library_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Library_Label {
            get {
                return ResourceManager.GetString("Table_Library_Label", resourceCulture);
            }
        }
        
        public static string Table_Library_ViewEditMetadata_KeyTip {
            get {
                return ResourceManager.GetString("Table_Library_ViewEditMetadata_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_Delete_KeyTip {
            get {
                return ResourceManager.GetString("Table_Maintenance_Delete_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_KeyTip {
            get {
                return ResourceManager.GetString("Table_Maintenance_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_Label {
            get {
                return ResourceManager.GetString("Table_Maintenance_Label", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_Library_KeyTip {
            get {
                return ResourceManager.GetString("Table_Maintenance_Library_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_ModifyStructure_KeyTip {
            get {
                return ResourceManager.GetString("Table_Maintenance_ModifyStructure_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_Pack_KeyTip {
            get {
                return ResourceManager.GetString("Table_Maintenance_Pack_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_Rename_KeyTip {
            get {
                return ResourceManager.GetString("Table_Maintenance_Rename_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_Table_KeyTip {
            get {
                return ResourceManager.GetString("Table_Maintenance_Table_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_ToolTip_Description {
            get {
                return ResourceManager.GetString("Table_Maintenance_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_ToolTip_Text {
            get {
                return ResourceManager.GetString("Table_Maintenance_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Table_Maintenance_UniversalDataRef_KeyTip {
            get {
                return ResourceManager.GetString("Table_Maintenance_UniversalDataRef_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_NewBrowser_KeyTip {
            get {
                return ResourceManager.GetString("Table_NewBrowser_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Options_BrowserFont_KeyTip {
            get {
                return ResourceManager.GetString("Table_Options_BrowserFont_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Options_KeyTip {
            get {
                return ResourceManager.GetString("Table_Options_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Options_Label {
            get {
                return ResourceManager.GetString("Table_Options_Label", resourceCulture);
            }
        }
        
        public static string Table_Raster_AddControlPoints_KeyTip {
            get {
                return ResourceManager.GetString("Table_Raster_AddControlPoints_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Raster_ImageStyle_KeyTip {
            get {
                return ResourceManager.GetString("Table_Raster_ImageStyle_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Raster_RasterReg_KeyTip {
            get {
                return ResourceManager.GetString("Table_Raster_RasterReg_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_RasterTable_Maintenance_DropDown_KeyTip {
            get {
                return ResourceManager.GetString("Table_RasterTable_Maintenance_DropDown_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_RasterTable_Maintenance_DropDown_Label {
            get {
                return ResourceManager.GetString("Table_RasterTable_Maintenance_DropDown_Label", resourceCulture);
            }
        }
        
        public static string Table_RasterTable_Maintenance_DropDown_ToolTip_Description {
            get {
                return ResourceManager.GetString("Table_RasterTable_Maintenance_DropDown_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Table_RasterTable_Maintenance_DropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("Table_RasterTable_Maintenance_DropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Table_SaveTable_KeyTip {
            get {
                return ResourceManager.GetString("Table_SaveTable_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Selection_Find_FindSelection_KeyTip {
            get {
                return ResourceManager.GetString("Table_Selection_Find_FindSelection_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Selection_KeyTip {
            get {
                return ResourceManager.GetString("Table_Selection_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Selection_SqlSelect_KeyTip {
            get {
                return ResourceManager.GetString("Table_Selection_SqlSelect_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SelectionLauncher_KeyTip {
            get {
                return ResourceManager.GetString("Table_SelectionLauncher_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_AddToMap_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_AddToMap_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Filter_ClearAll_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Filter_ClearAll_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Filter_ClearFilter_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Filter_ClearFilter_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Filter_Filter_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Filter_Filter_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Filter_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Filter_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Filter_Label {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Filter_Label", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Filter_ToolTip_Description {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Filter_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Filter_ToolTip_Text {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Filter_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_ReSort_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_ReSort_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Sort_Asc_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Sort_Asc_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Sort_Clear_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Sort_Clear_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Sort_ClearAll_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Sort_ClearAll_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Sort_Desc_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Sort_Desc_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Sort_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Sort_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Sort_Label {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Sort_Label", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Sort_MultiCol_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Sort_MultiCol_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Sort_ToolTip_Description {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Sort_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_Sort_ToolTip_Text {
            get {
                return ResourceManager.GetString("Table_SortandFilter_Sort_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Table_SortandFilter_ToggleSort_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortandFilter_ToggleSort_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortFilter_KeyTip {
            get {
                return ResourceManager.GetString("Table_SortFilter_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_SortFilter_Label {
            get {
                return ResourceManager.GetString("Table_SortFilter_Label", resourceCulture);
            }
        }
        
        public static string Table_TableOptions_PickFields_KeyTip {
            get {
                return ResourceManager.GetString("Table_TableOptions_PickFields_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_TableOptions_ShowGridLine_KeyTip {
            get {
                return ResourceManager.GetString("Table_TableOptions_ShowGridLine_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_WebServices_Maintenance_DropDown_KeyTip {
            get {
                return ResourceManager.GetString("Table_WebServices_Maintenance_DropDown_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_WebServices_Maintenance_DropDown_Label {
            get {
                return ResourceManager.GetString("Table_WebServices_Maintenance_DropDown_Label", resourceCulture);
            }
        }
        
        public static string Table_WebServices_Maintenance_DropDown_ToolTip_Desctiption {
            get {
                return ResourceManager.GetString("Table_WebServices_Maintenance_DropDown_ToolTip_Desctiption", resourceCulture);
            }
        }
        
        public static string Table_WebServices_Maintenance_DropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("Table_WebServices_Maintenance_DropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Table_Wfs_Properties_KeyTip {
            get {
                return ResourceManager.GetString("Table_Wfs_Properties_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Wfs_Refresh_KeyTip {
            get {
                return ResourceManager.GetString("Table_Wfs_Refresh_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Wms_Properties_KeyTip {
            get {
                return ResourceManager.GetString("Table_Wms_Properties_KeyTip", resourceCulture);
            }
        }
        
        public static string Table_Wmts_Properties_KeyTip {
            get {
                return ResourceManager.GetString("Table_Wmts_Properties_KeyTip", resourceCulture);
            }
        }
        
        public static string Tables_Tab_ToolTip_Text {
            get {
                return ResourceManager.GetString("Tables_Tab_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_Adornment_MapExtents_Format {
            get {
                return ResourceManager.GetString("TabMapTime_Adornment_MapExtents_Format", resourceCulture);
            }
        }
        
        public static string TabMapTime_Adornment_PeriodNumber_Format {
            get {
                return ResourceManager.GetString("TabMapTime_Adornment_PeriodNumber_Format", resourceCulture);
            }
        }
        
        public static string TabMapTime_Adornment_RecordCount_Format {
            get {
                return ResourceManager.GetString("TabMapTime_Adornment_RecordCount_Format", resourceCulture);
            }
        }
        
        public static string TabMapTime_ControlDisabled_NeedActiveMapWithTimeLayer {
            get {
                return ResourceManager.GetString("TabMapTime_ControlDisabled_NeedActiveMapWithTimeLayer", resourceCulture);
            }
        }
        
        public static string TabMapTime_ControlDisabled_NeedActiveMapWithTimeLayer_NotPlaying {
            get {
                return ResourceManager.GetString("TabMapTime_ControlDisabled_NeedActiveMapWithTimeLayer_NotPlaying", resourceCulture);
            }
        }
        
        public static string TabMapTime_ControlDisabled_NeedActiveMapWithVectorTimeLayer_NotPlaying {
            get {
                return ResourceManager.GetString("TabMapTime_ControlDisabled_NeedActiveMapWithVectorTimeLayer_NotPlaying", resourceCulture);
            }
        }
        
        public static string TabMapTime_Custom_TimePeriod_Label {
            get {
                return ResourceManager.GetString("TabMapTime_Custom_TimePeriod_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_Custom_TimePeriod_Text {
            get {
                return ResourceManager.GetString("TabMapTime_Custom_TimePeriod_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_Font_Prompt_Label {
            get {
                return ResourceManager.GetString("TabMapTime_Font_Prompt_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_Layer_Prompt_Label {
            get {
                return ResourceManager.GetString("TabMapTime_Layer_Prompt_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_ExtentEndTime_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_ExtentEndTime_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_ExtentStartTime_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_ExtentStartTime_Label", resourceCulture);
            }
        }
    }
}
