namespace TeltaTro.Controls.Properties {
    public partial class Resources {
        
        public static string Command_MultiSort_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MultiSort_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MultiSort_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MultiSort_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_NeedCloneableWindow {
            get {
                return ResourceManager.GetString("Command_NeedCloneableWindow", resourceCulture);
            }
        }
        
        public static string Command_NeedTileServerFiles {
            get {
                return ResourceManager.GetString("Command_NeedTileServerFiles", resourceCulture);
            }
        }
        
        public static string Command_NewBrowserWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_NewBrowserWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_NewBrowserWindow_Label {
            get {
                return ResourceManager.GetString("Command_NewBrowserWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_NewBrowserWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_NewBrowserWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_NewBrowserWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_NewBrowserWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_NewEmptyFrame_Label {
            get {
                return ResourceManager.GetString("Command_NewEmptyFrame_Label", resourceCulture);
            }
        }
        
        public static string Command_NewEmptyFrame_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_NewEmptyFrame_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_NewEmptyFrame_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_NewEmptyFrame_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_NewLayoutWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_NewLayoutWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_NewLayoutWindow_Label {
            get {
                return ResourceManager.GetString("Command_NewLayoutWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_NewLayoutWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_NewLayoutWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_NewLayoutWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_NewLayoutWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_NewMap_KeyGesture {
            get {
                return ResourceManager.GetString("Command_NewMap_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_NewMap_Label {
            get {
                return ResourceManager.GetString("Command_NewMap_Label", resourceCulture);
            }
        }
        
        public static string Command_NewMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_NewMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_NewMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_NewMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_NewMapWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_NewMapWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_NewMapWindow_Label {
            get {
                return ResourceManager.GetString("Command_NewMapWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_NewMapWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_NewMapWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_NewMapWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_NewMapWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_NewRow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_NewRow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_NewRow_Label {
            get {
                return ResourceManager.GetString("Command_NewRow_Label", resourceCulture);
            }
        }
        
        public static string Command_NewRow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_NewRow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_NewRow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_NewRow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_NewTable_KeyGesture {
            get {
                return ResourceManager.GetString("Command_NewTable_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_NewTable_Label {
            get {
                return ResourceManager.GetString("Command_NewTable_Label", resourceCulture);
            }
        }
        
        public static string Command_NewTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_NewTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_NewTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_NewTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Notifications_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Notifications_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_NotificationsPreferences_Label {
            get {
                return ResourceManager.GetString("Command_NotificationsPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_NotificationsPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_NotificationsPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_NotificationsPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_NotificationsPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_NotificationsWindow_Label {
            get {
                return ResourceManager.GetString("Command_NotificationsWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_NotificationsWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_NotificationsWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_NotificationsWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_NotificationsWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OffsetObject_Label {
            get {
                return ResourceManager.GetString("Command_OffsetObject_Label", resourceCulture);
            }
        }
        
        public static string Command_OffsetObject_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OffsetObject_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OffsetObject_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OffsetObject_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OpenDBMS_Label {
            get {
                return ResourceManager.GetString("Command_OpenDBMS_Label", resourceCulture);
            }
        }
        
        public static string Command_OpenDBMS_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OpenDBMS_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OpenDBMS_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OpenDBMS_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OpenDBMSTable_Label {
            get {
                return ResourceManager.GetString("Command_OpenDBMSTable_Label", resourceCulture);
            }
        }
        
        public static string Command_OpenDBMSTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OpenDBMSTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OpenDBMSTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OpenDBMSTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OpenTable_KeyGesture {
            get {
                return ResourceManager.GetString("Command_OpenTable_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_OpenTable_Label {
            get {
                return ResourceManager.GetString("Command_OpenTable_Label", resourceCulture);
            }
        }
        
        public static string Command_OpenTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OpenTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OpenTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OpenTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OpenUniversalData_Label {
            get {
                return ResourceManager.GetString("Command_OpenUniversalData_Label", resourceCulture);
            }
        }
        
        public static string Command_OpenUniversalData_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OpenUniversalData_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OpenUniversalData_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OpenUniversalData_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OpenUrl_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OpenUrl_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OpenUrl_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OpenUrl_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OpenWfs_Label {
            get {
                return ResourceManager.GetString("Command_OpenWfs_Label", resourceCulture);
            }
        }
        
        public static string Command_OpenWfs_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OpenWfs_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OpenWfs_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OpenWfs_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OpenWms_Label {
            get {
                return ResourceManager.GetString("Command_OpenWms_Label", resourceCulture);
            }
        }
        
        public static string Command_OpenWms_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OpenWms_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OpenWms_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OpenWms_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OpenWmts_Label {
            get {
                return ResourceManager.GetString("Command_OpenWmts_Label", resourceCulture);
            }
        }
        
        public static string Command_OpenWmts_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OpenWmts_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OpenWmts_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OpenWmts_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OpenWorkspace_KeyGesture {
            get {
                return ResourceManager.GetString("Command_OpenWorkspace_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_OpenWorkspace_Label {
            get {
                return ResourceManager.GetString("Command_OpenWorkspace_Label", resourceCulture);
            }
        }
        
        public static string Command_OpenWorkspace_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OpenWorkspace_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OpenWorkspace_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OpenWorkspace_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OutputPreferences_Label {
            get {
                return ResourceManager.GetString("Command_OutputPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_OutputPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OutputPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OutputPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OutputPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_OverlayNode_KeyGesture {
            get {
                return ResourceManager.GetString("Command_OverlayNode_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_OverlayNode_Label {
            get {
                return ResourceManager.GetString("Command_OverlayNode_Label", resourceCulture);
            }
        }
        
        public static string Command_OverlayNode_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_OverlayNode_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_OverlayNode_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_OverlayNode_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PageSetup_Label {
            get {
                return ResourceManager.GetString("Command_PageSetup_Label", resourceCulture);
            }
        }
        
        public static string Command_PageSetup_MenuItemText {
            get {
                return ResourceManager.GetString("Command_PageSetup_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_PageSetup_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PageSetup_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PageSetup_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PageSetup_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Pan_Label {
            get {
                return ResourceManager.GetString("Command_Pan_Label", resourceCulture);
            }
        }
        
        public static string Command_Pan_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Pan_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Pan_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Pan_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Paste_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Paste_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Paste_Label {
            get {
                return ResourceManager.GetString("Command_Paste_Label", resourceCulture);
            }
        }
        
        public static string Command_Paste_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Paste_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Paste_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Paste_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PathPreferences_Label {
            get {
                return ResourceManager.GetString("Command_PathPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_PathPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PathPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PathPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PathPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PerformancePreferences_Label {
            get {
                return ResourceManager.GetString("Command_PerformancePreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_PerformancePreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PerformancePreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PerformancePreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PerformancePreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PickFields_Label {
            get {
                return ResourceManager.GetString("Command_PickFields_Label", resourceCulture);
            }
        }
        
        public static string Command_PickFields_Tooltip_Description {
            get {
                return ResourceManager.GetString("Command_PickFields_Tooltip_Description", resourceCulture);
            }
        }
        
        public static string Command_PickFields_Tooltip_Text {
            get {
                return ResourceManager.GetString("Command_PickFields_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string Command_PieStyles_Label {
            get {
                return ResourceManager.GetString("Command_PieStyles_Label", resourceCulture);
            }
        }
        
        public static string Command_PieStyles_MenuItemText {
            get {
                return ResourceManager.GetString("Command_PieStyles_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_PieStyles_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PieStyles_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PieStyles_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PieStyles_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PlayTimeSeries_Label {
            get {
                return ResourceManager.GetString("Command_PlayTimeSeries_Label", resourceCulture);
            }
        }
        
        public static string Command_PointQuery_Label {
            get {
                return ResourceManager.GetString("Command_PointQuery_Label", resourceCulture);
            }
        }
        
        public static string Command_PointQuery_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PointQuery_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PointQuery_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PointQuery_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PointStyle_KeyGesture {
            get {
                return ResourceManager.GetString("Command_PointStyle_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_PointStyle_Label {
            get {
                return ResourceManager.GetString("Command_PointStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_PointStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PointStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PointStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PointStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PolylineSplit_Label {
            get {
                return ResourceManager.GetString("Command_PolylineSplit_Label", resourceCulture);
            }
        }
        
        public static string Command_PolylineSplit_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PolylineSplit_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PolylineSplit_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PolylineSplit_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PolylineSplitAtNode_Label {
            get {
                return ResourceManager.GetString("Command_PolylineSplitAtNode_Label", resourceCulture);
            }
        }
        
        public static string Command_PolylineSplitAtNode_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PolylineSplitAtNode_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PolylineSplitAtNode_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PolylineSplitAtNode_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PositionRetry_Text {
            get {
                return ResourceManager.GetString("Command_PositionRetry_Text", resourceCulture);
            }
        }
        
        public static string Command_PositionRetry_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PositionRetry_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PositionRetry_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PositionRetry_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Preferences_Label {
            get {
                return ResourceManager.GetString("Command_Preferences_Label", resourceCulture);
            }
        }
        
        public static string Command_Preferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Preferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Preferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Preferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PreviousView_3DMap_Label {
            get {
                return ResourceManager.GetString("Command_PreviousView_3DMap_Label", resourceCulture);
            }
        }
        
        public static string Command_PreviousView_3DMap_MenuText {
            get {
                return ResourceManager.GetString("Command_PreviousView_3DMap_MenuText", resourceCulture);
            }
        }
        
        public static string Command_PreviousView_3DMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PreviousView_3DMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PreviousView_3DMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PreviousView_3DMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PreviousView_KeyGesture {
            get {
                return ResourceManager.GetString("Command_PreviousView_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_PreviousView_Label {
            get {
                return ResourceManager.GetString("Command_PreviousView_Label", resourceCulture);
            }
        }
        
        public static string Command_PreviousView_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PreviousView_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PreviousView_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PreviousView_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Print_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Print_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Print_Label {
            get {
                return ResourceManager.GetString("Command_Print_Label", resourceCulture);
            }
        }
        
        public static string Command_Print_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Print_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Print_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Print_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PrinterPreferences_Label {
            get {
                return ResourceManager.GetString("Command_PrinterPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_PrinterPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PrinterPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PrinterPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PrinterPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PrintToPDF_Label {
            get {
                return ResourceManager.GetString("Command_PrintToPDF_Label", resourceCulture);
            }
        }
        
        public static string Command_PrintToPDF_MenuItemText {
            get {
                return ResourceManager.GetString("Command_PrintToPDF_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_PrintToPDF_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PrintToPDF_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PrintToPDF_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PrintToPDF_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PrismWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_PrismWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_PrismWindow_Label {
            get {
                return ResourceManager.GetString("Command_PrismWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_PrismWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PrismWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PrismWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PrismWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ProcImagePreferences_Label {
            get {
                return ResourceManager.GetString("Command_ProcImagePreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_ProcImagePreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ProcImagePreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ProcImagePreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ProcImagePreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ProductFeedback_Label {
            get {
                return ResourceManager.GetString("Command_ProductFeedback_Label", resourceCulture);
            }
        }
        
        public static string Command_ProductFeedback_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ProductFeedback_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ProductFeedback_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ProductFeedback_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Properties_3DMap_Label {
            get {
                return ResourceManager.GetString("Command_Properties_3DMap_Label", resourceCulture);
            }
        }
        
        public static string Command_Properties_3DMap_MenuText {
            get {
                return ResourceManager.GetString("Command_Properties_3DMap_MenuText", resourceCulture);
            }
        }
        
        public static string Command_Properties_3DMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Properties_3DMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Properties_3DMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Properties_3DMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_PythonWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_PythonWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_PythonWindow_Label {
            get {
                return ResourceManager.GetString("Command_PythonWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_PythonWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_PythonWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_PythonWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_PythonWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseAll_KeyGesture {
            get {
                return ResourceManager.GetString("Command_QueryCloseAll_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseAll_Label {
            get {
                return ResourceManager.GetString("Command_QueryCloseAll_Label", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseAll_MenuItemText {
            get {
                return ResourceManager.GetString("Command_QueryCloseAll_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseAll_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_QueryCloseAll_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseAll_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_QueryCloseAll_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseUnnamed_KeyGesture {
            get {
                return ResourceManager.GetString("Command_QueryCloseUnnamed_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseUnnamed_Label {
            get {
                return ResourceManager.GetString("Command_QueryCloseUnnamed_Label", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseUnnamed_MenuItemText {
            get {
                return ResourceManager.GetString("Command_QueryCloseUnnamed_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseUnnamed_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_QueryCloseUnnamed_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_QueryCloseUnnamed_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_QueryCloseUnnamed_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_QuerySelectByAttribute_KeyGesture {
            get {
                return ResourceManager.GetString("Command_QuerySelectByAttribute_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_QuerySelectByAttribute_Label {
            get {
                return ResourceManager.GetString("Command_QuerySelectByAttribute_Label", resourceCulture);
            }
        }
        
        public static string Command_QuerySelectByAttribute_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_QuerySelectByAttribute_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_QuerySelectByAttribute_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_QuerySelectByAttribute_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_QuerySelectByLocation_KeyGesture {
            get {
                return ResourceManager.GetString("Command_QuerySelectByLocation_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_QuerySelectByLocation_Label {
            get {
                return ResourceManager.GetString("Command_QuerySelectByLocation_Label", resourceCulture);
            }
        }
        
        public static string Command_QuerySelectByLocation_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_QuerySelectByLocation_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_QuerySelectByLocation_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_QuerySelectByLocation_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_RasterReg_Label {
            get {
                return ResourceManager.GetString("Command_RasterReg_Label", resourceCulture);
            }
        }
        
        public static string Command_RasterReg_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_RasterReg_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_RasterReg_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_RasterReg_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_RasterStyle_Label {
            get {
                return ResourceManager.GetString("Command_RasterStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_RasterStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_RasterStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_RasterStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_RasterStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ReapplySort_Label {
            get {
                return ResourceManager.GetString("Command_ReapplySort_Label", resourceCulture);
            }
        }
        
        public static string Command_ReapplySort_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ReapplySort_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ReapplySort_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ReapplySort_ToolTip_Text", resourceCulture);
            }
        }
    }
}
