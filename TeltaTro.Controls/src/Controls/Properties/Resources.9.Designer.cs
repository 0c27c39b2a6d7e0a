namespace TeltaTro.Controls.Properties {
    public partial class Resources {
        
        public static string Command_SetClipRegion_Label {
            get {
                return ResourceManager.GetString("Command_SetClipRegion_Label", resourceCulture);
            }
        }
        
        public static string Command_SetClipRegion_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SetClipRegion_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SetClipRegion_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SetClipRegion_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayCartographic_Label {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayCartographic_Label", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayCartographic_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayCartographic_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayCartographic_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayCartographic_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayPosition_Label {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayPosition_Label", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayPosition_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayPosition_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayPosition_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayPosition_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayScale_Label {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayScale_Label", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayScale_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayScale_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayScale_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayScale_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayZoom_Label {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayZoom_Label", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayZoom_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayZoom_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SetMapDisplayZoom_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SetMapDisplayZoom_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SetTarget_KeyGesture {
            get {
                return ResourceManager.GetString("Command_SetTarget_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_SetTarget_Label {
            get {
                return ResourceManager.GetString("Command_SetTarget_Label", resourceCulture);
            }
        }
        
        public static string Command_SetTarget_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SetTarget_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SetTarget_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SetTarget_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SetupDigitizer_Label {
            get {
                return ResourceManager.GetString("Command_SetupDigitizer_Label", resourceCulture);
            }
        }
        
        public static string Command_SetupDigitizer_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SetupDigitizer_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SetupDigitizer_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SetupDigitizer_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ShowGridLines_Label {
            get {
                return ResourceManager.GetString("Command_ShowGridLines_Label", resourceCulture);
            }
        }
        
        public static string Command_ShowGridLines_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ShowGridLines_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ShowGridLines_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ShowGridLines_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SimpleSelect_KeyGesture {
            get {
                return ResourceManager.GetString("Command_SimpleSelect_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_SmartTextAdornment_Label {
            get {
                return ResourceManager.GetString("Command_SmartTextAdornment_Label", resourceCulture);
            }
        }
        
        public static string Command_SmartTextAdornment_MenuText {
            get {
                return ResourceManager.GetString("Command_SmartTextAdornment_MenuText", resourceCulture);
            }
        }
        
        public static string Command_SmartTextAdornment_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SmartTextAdornment_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SmartTextAdornment_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SmartTextAdornment_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SmartUpdate_Label {
            get {
                return ResourceManager.GetString("Command_SmartUpdate_Label", resourceCulture);
            }
        }
        
        public static string Command_SmartUpdate_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SmartUpdate_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SmartUpdate_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SmartUpdate_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Smooth_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Smooth_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Smooth_Label {
            get {
                return ResourceManager.GetString("Command_Smooth_Label", resourceCulture);
            }
        }
        
        public static string Command_Smooth_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Smooth_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Smooth_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Smooth_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Snap_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Snap_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Snap_Label {
            get {
                return ResourceManager.GetString("Command_Snap_Label", resourceCulture);
            }
        }
        
        public static string Command_Snap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Snap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Snap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Snap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SnapToBottom_Label {
            get {
                return ResourceManager.GetString("Command_SnapToBottom_Label", resourceCulture);
            }
        }
        
        public static string Command_SnapToBottom_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SnapToBottom_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SnapToBottom_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SnapToBottom_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SnapToGrid_Label {
            get {
                return ResourceManager.GetString("Command_SnapToGrid_Label", resourceCulture);
            }
        }
        
        public static string Command_SnapToGrid_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SnapToGrid_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SnapToGrid_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SnapToGrid_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SnapToLeft_Label {
            get {
                return ResourceManager.GetString("Command_SnapToLeft_Label", resourceCulture);
            }
        }
        
        public static string Command_SnapToLeft_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SnapToLeft_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SnapToLeft_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SnapToLeft_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SnapToNode_KeyGesture {
            get {
                return ResourceManager.GetString("Command_SnapToNode_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_SnapToNode_Label {
            get {
                return ResourceManager.GetString("Command_SnapToNode_Label", resourceCulture);
            }
        }
        
        public static string Command_SnapToNode_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SnapToNode_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SnapToNode_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SnapToNode_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SnapToRight_Label {
            get {
                return ResourceManager.GetString("Command_SnapToRight_Label", resourceCulture);
            }
        }
        
        public static string Command_SnapToRight_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SnapToRight_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SnapToRight_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SnapToRight_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SnapToTop_Label {
            get {
                return ResourceManager.GetString("Command_SnapToTop_Label", resourceCulture);
            }
        }
        
        public static string Command_SnapToTop_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SnapToTop_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SnapToTop_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SnapToTop_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Sort_Label {
            get {
                return ResourceManager.GetString("Command_Sort_Label", resourceCulture);
            }
        }
        
        public static string Command_Sort_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Sort_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Sort_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Sort_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SortAscending_Label {
            get {
                return ResourceManager.GetString("Command_SortAscending_Label", resourceCulture);
            }
        }
        
        public static string Command_SortAscending_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SortAscending_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SortAscending_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SortAscending_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SortDescending_Label {
            get {
                return ResourceManager.GetString("Command_SortDescending_Label", resourceCulture);
            }
        }
        
        public static string Command_SortDescending_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SortDescending_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SortDescending_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SortDescending_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SpatialInsertText_Label {
            get {
                return ResourceManager.GetString("Command_SpatialInsertText_Label", resourceCulture);
            }
        }
        
        public static string Command_SpatialInsertText_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SpatialInsertText_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SpatialInsertText_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SpatialInsertText_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SplitTarget_Label {
            get {
                return ResourceManager.GetString("Command_SplitTarget_Label", resourceCulture);
            }
        }
        
        public static string Command_SplitTarget_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SplitTarget_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SplitTarget_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SplitTarget_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SqlQuery_KeyGesture {
            get {
                return ResourceManager.GetString("Command_SqlQuery_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_SqlQuery_Label {
            get {
                return ResourceManager.GetString("Command_SqlQuery_Label", resourceCulture);
            }
        }
        
        public static string Command_SqlQuery_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SqlQuery_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SqlQuery_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SqlQuery_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SqlWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_SqlWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_SqlWindow_Label {
            get {
                return ResourceManager.GetString("Command_SqlWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_SqlWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SqlWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SqlWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SqlWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StackedRegionStyle_Label {
            get {
                return ResourceManager.GetString("Command_StackedRegionStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_StackedRegionStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StackedRegionStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StackedRegionStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StackedRegionStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StackRedo_KeyGesture {
            get {
                return ResourceManager.GetString("Command_StackRedo_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_StackRedo_Label {
            get {
                return ResourceManager.GetString("Command_StackRedo_Label", resourceCulture);
            }
        }
        
        public static string Command_StackRedo_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StackRedo_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StackRedo_ToolTip_Disabled_Text {
            get {
                return ResourceManager.GetString("Command_StackRedo_ToolTip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string Command_StackRedo_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StackRedo_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StackUndo_KeyGesture {
            get {
                return ResourceManager.GetString("Command_StackUndo_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_StackUndo_Label {
            get {
                return ResourceManager.GetString("Command_StackUndo_Label", resourceCulture);
            }
        }
        
        public static string Command_StackUndo_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StackUndo_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StackUndo_ToolTip_Disabled_Text {
            get {
                return ResourceManager.GetString("Command_StackUndo_ToolTip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string Command_StackUndo_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StackUndo_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StartAdvancedEvaluation_Label {
            get {
                return ResourceManager.GetString("Command_StartAdvancedEvaluation_Label", resourceCulture);
            }
        }
        
        public static string Command_StartAdvancedEvaluation_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StartAdvancedEvaluation_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StartAdvancedEvaluation_Tooltip_Disabled_Text {
            get {
                return ResourceManager.GetString("Command_StartAdvancedEvaluation_Tooltip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string Command_StartAdvancedEvaluation_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StartAdvancedEvaluation_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StartUpPreferences_Label {
            get {
                return ResourceManager.GetString("Command_StartUpPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_StartUpPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StartUpPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StartUpPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StartUpPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StatisticsWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_StatisticsWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_StatisticsWindow_Label {
            get {
                return ResourceManager.GetString("Command_StatisticsWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_StatisticsWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StatisticsWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StatisticsWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StatisticsWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StatisticsWindowCopy_KeyGesture {
            get {
                return ResourceManager.GetString("Command_StatisticsWindowCopy_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_StatisticsWindowCopy_Label {
            get {
                return ResourceManager.GetString("Command_StatisticsWindowCopy_Label", resourceCulture);
            }
        }
        
        public static string Command_StatisticsWindowCopy_MenuText {
            get {
                return ResourceManager.GetString("Command_StatisticsWindowCopy_MenuText", resourceCulture);
            }
        }
        
        public static string Command_StatisticsWindowCopy_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StatisticsWindowCopy_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StatisticsWindowCopy_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StatisticsWindowCopy_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StatsWindow_Label {
            get {
                return ResourceManager.GetString("Command_StatsWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_StatsWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StatsWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StatsWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StatsWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StatusBarWindow_Label {
            get {
                return ResourceManager.GetString("Command_StatusBarWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_StatusBarWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StatusBarWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StatusBarWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StatusBarWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_StylesPreferences_Label {
            get {
                return ResourceManager.GetString("Command_StylesPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_StylesPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_StylesPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_StylesPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_StylesPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_System_Info_Error_message {
            get {
                return ResourceManager.GetString("Command_System_Info_Error_message", resourceCulture);
            }
        }
        
        public static string Command_SystemInfo_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SystemInfo_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SystemInfo_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SystemInfo_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_SystemPreferences_Label {
            get {
                return ResourceManager.GetString("Command_SystemPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_SystemPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_SystemPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_SystemPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_SystemPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TableDelete_Label {
            get {
                return ResourceManager.GetString("Command_TableDelete_Label", resourceCulture);
            }
        }
        
        public static string Command_TableDelete_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TableDelete_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TableDelete_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TableDelete_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TableList_KeyGesture {
            get {
                return ResourceManager.GetString("Command_TableList_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_TableList_Label {
            get {
                return ResourceManager.GetString("Command_TableList_Label", resourceCulture);
            }
        }
        
        public static string Command_TableList_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TableList_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TableList_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TableList_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TableModifyStructure_Label {
            get {
                return ResourceManager.GetString("Command_TableModifyStructure_Label", resourceCulture);
            }
        }
        
        public static string Command_TableModifyStructure_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TableModifyStructure_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TableModifyStructure_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TableModifyStructure_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TablePack_Label {
            get {
                return ResourceManager.GetString("Command_TablePack_Label", resourceCulture);
            }
        }
        
        public static string Command_TablePack_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TablePack_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TablePack_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TablePack_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TableRename_Disabled_Text {
            get {
                return ResourceManager.GetString("Command_TableRename_Disabled_Text", resourceCulture);
            }
        }
        
        public static string Command_TableRename_Label {
            get {
                return ResourceManager.GetString("Command_TableRename_Label", resourceCulture);
            }
        }
        
        public static string Command_TableRename_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TableRename_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TableRename_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TableRename_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Target_Label {
            get {
                return ResourceManager.GetString("Command_Target_Label", resourceCulture);
            }
        }
        
        public static string Command_Target_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Target_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Target_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Target_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TaskManager_KeyGesture {
            get {
                return ResourceManager.GetString("Command_TaskManager_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_TaskManager_Label {
            get {
                return ResourceManager.GetString("Command_TaskManager_Label", resourceCulture);
            }
        }
        
        public static string Command_TaskManager_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TaskManager_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TaskManager_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TaskManager_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TaskManagerPreferences_Label {
            get {
                return ResourceManager.GetString("Command_TaskManagerPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_TaskManagerPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TaskManagerPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TaskManagerPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TaskManagerPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TechSupport_Label {
            get {
                return ResourceManager.GetString("Command_TechSupport_Label", resourceCulture);
            }
        }
        
        public static string Command_TechSupport_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TechSupport_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TechSupport_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TechSupport_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TextJustifyCenter_Label {
            get {
                return ResourceManager.GetString("Command_TextJustifyCenter_Label", resourceCulture);
            }
        }
        
        public static string Command_TextJustifyCenter_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TextJustifyCenter_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TextJustifyCenter_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TextJustifyCenter_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TextJustifyLeft_Label {
            get {
                return ResourceManager.GetString("Command_TextJustifyLeft_Label", resourceCulture);
            }
        }
        
        public static string Command_TextJustifyLeft_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TextJustifyLeft_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TextJustifyLeft_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TextJustifyLeft_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TextJustifyRight_Label {
            get {
                return ResourceManager.GetString("Command_TextJustifyRight_Label", resourceCulture);
            }
        }
        
        public static string Command_TextJustifyRight_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TextJustifyRight_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TextJustifyRight_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TextJustifyRight_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TextStyle_KeyGesture {
            get {
                return ResourceManager.GetString("Command_TextStyle_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_TextStyle_Label {
            get {
                return ResourceManager.GetString("Command_TextStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_TextStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TextStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TextStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TextStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ThemeIndividualValueColorPalette_Caption {
            get {
                return ResourceManager.GetString("Command_ThemeIndividualValueColorPalette_Caption", resourceCulture);
            }
        }
        
        public static string Command_ThemeIndividualValueColorPalette_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThemeIndividualValueColorPalette_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ThemeIndividualValueColorPalette_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThemeIndividualValueColorPalette_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ThemeRangedColorPalette_Caption {
            get {
                return ResourceManager.GetString("Command_ThemeRangedColorPalette_Caption", resourceCulture);
            }
        }
        
        public static string Command_ThemeRangedColorPalette_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThemeRangedColorPalette_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ThemeRangedColorPalette_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThemeRangedColorPalette_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ThemeStyle_Bar_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Bar_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ThemeStyle_Bar_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Bar_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ThemeStyle_DotDensity_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_DotDensity_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ThemeStyle_DotDensity_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_DotDensity_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ThemeStyle_Graduated_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Graduated_ToolTip_Description", resourceCulture);
            }
        }
    }
}
