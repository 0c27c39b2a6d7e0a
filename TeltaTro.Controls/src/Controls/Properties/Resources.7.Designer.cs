namespace TeltaTro.Controls.Properties {
    public partial class Resources {
        
        public static string Command_LcRemoveOverride_MenuText {
            get {
                return ResourceManager.GetString("Command_LcRemoveOverride_MenuText", resourceCulture);
            }
        }
        
        public static string Command_LcRemoveOverride_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcRemoveOverride_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcRemoveOverride_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcRemoveOverride_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcRenameGroup_Label {
            get {
                return ResourceManager.GetString("Command_LcRenameGroup_Label", resourceCulture);
            }
        }
        
        public static string Command_LcRenameGroup_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcRenameGroup_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcRenameGroup_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcRenameGroup_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcRenameMap_Label {
            get {
                return ResourceManager.GetString("Command_LcRenameMap_Label", resourceCulture);
            }
        }
        
        public static string Command_LcRenameMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcRenameMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcRenameMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcRenameMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcRenameToFriendlyName_Label {
            get {
                return ResourceManager.GetString("Command_LcRenameToFriendlyName_Label", resourceCulture);
            }
        }
        
        public static string Command_LcRenameToFriendlyName_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcRenameToFriendlyName_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcRenameToFriendlyName_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcRenameToFriendlyName_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcSelectAll_Label {
            get {
                return ResourceManager.GetString("Command_LcSelectAll_Label", resourceCulture);
            }
        }
        
        public static string Command_LcSelectAll_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcSelectAll_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcSelectAll_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcSelectAll_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcSetMapProjectionFromLayer_Label {
            get {
                return ResourceManager.GetString("Command_LcSetMapProjectionFromLayer_Label", resourceCulture);
            }
        }
        
        public static string Command_LcSetMapProjectionFromLayer_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcSetMapProjectionFromLayer_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcSetMapProjectionFromLayer_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcSetMapProjectionFromLayer_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcSplitOverride_Label {
            get {
                return ResourceManager.GetString("Command_LcSplitOverride_Label", resourceCulture);
            }
        }
        
        public static string Command_LcSplitOverride_MenuText {
            get {
                return ResourceManager.GetString("Command_LcSplitOverride_MenuText", resourceCulture);
            }
        }
        
        public static string Command_LcSplitOverride_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcSplitOverride_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcSplitOverride_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcSplitOverride_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcUnGroup_Label {
            get {
                return ResourceManager.GetString("Command_LcUnGroup_Label", resourceCulture);
            }
        }
        
        public static string Command_LcUnGroup_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcUnGroup_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcUnGroup_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcUnGroup_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcViewEntireLayer_Label {
            get {
                return ResourceManager.GetString("Command_LcViewEntireLayer_Label", resourceCulture);
            }
        }
        
        public static string Command_LcViewEntireLayer_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcViewEntireLayer_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcViewEntireLayer_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcViewEntireLayer_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcZoomToTileServer_Label {
            get {
                return ResourceManager.GetString("Command_LcZoomToTileServer_Label", resourceCulture);
            }
        }
        
        public static string Command_LcZoomToTileServer_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcZoomToTileServer_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcZoomToTileServer_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcZoomToTileServer_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendAddHorizontalGuideline_Label {
            get {
                return ResourceManager.GetString("Command_LegendAddHorizontalGuideline_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendAddHorizontalGuideline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendAddHorizontalGuideline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendAddHorizontalGuideline_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendAddHorizontalGuideline_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendAddTextFrame_Label {
            get {
                return ResourceManager.GetString("Command_LegendAddTextFrame_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendAddTextFrame_MenuItemText {
            get {
                return ResourceManager.GetString("Command_LegendAddTextFrame_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_LegendAddTextFrame_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendAddTextFrame_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendAddTextFrame_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendAddTextFrame_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendAddVerticalGuideline_Label {
            get {
                return ResourceManager.GetString("Command_LegendAddVerticalGuideline_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendAddVerticalGuideline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendAddVerticalGuideline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendAddVerticalGuideline_Tooltip_Text {
            get {
                return ResourceManager.GetString("Command_LegendAddVerticalGuideline_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendDisableGuidelines_Label {
            get {
                return ResourceManager.GetString("Command_LegendDisableGuidelines_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendDisableGuidelines_MenuItemToggleText {
            get {
                return ResourceManager.GetString("Command_LegendDisableGuidelines_MenuItemToggleText", resourceCulture);
            }
        }
        
        public static string Command_LegendDisableGuidelines_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendDisableGuidelines_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendDisableGuidelines_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendDisableGuidelines_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendFrameProperties_Label {
            get {
                return ResourceManager.GetString("Command_LegendFrameProperties_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendFrameProperties_MenuItemText {
            get {
                return ResourceManager.GetString("Command_LegendFrameProperties_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_LegendFrameProperties_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendFrameProperties_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendFrameProperties_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendFrameProperties_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendModifyTheme_Label {
            get {
                return ResourceManager.GetString("Command_LegendModifyTheme_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendModifyTheme_MenuItemText {
            get {
                return ResourceManager.GetString("Command_LegendModifyTheme_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_LegendModifyTheme_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendModifyTheme_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendModifyTheme_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendModifyTheme_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendPreferences_Label {
            get {
                return ResourceManager.GetString("Command_LegendPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendQuickRefresh_Label {
            get {
                return ResourceManager.GetString("Command_LegendQuickRefresh_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendQuickRefresh_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendQuickRefresh_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendQuickRefresh_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendQuickRefresh_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendRefreshAll_Label {
            get {
                return ResourceManager.GetString("Command_LegendRefreshAll_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendRefreshAll_MenuItemText {
            get {
                return ResourceManager.GetString("Command_LegendRefreshAll_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_LegendRefreshAll_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendRefreshAll_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendRefreshAll_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendRefreshAll_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendRemoveFrames_Label {
            get {
                return ResourceManager.GetString("Command_LegendRemoveFrames_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendRemoveFrames_MenuItemText {
            get {
                return ResourceManager.GetString("Command_LegendRemoveFrames_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_LegendRemoveFrames_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendRemoveFrames_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendRemoveFrames_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendRemoveFrames_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendRemoveGuidelines_Label {
            get {
                return ResourceManager.GetString("Command_LegendRemoveGuidelines_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendRemoveGuidelines_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendRemoveGuidelines_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendRemoveGuidelines_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendRemoveGuidelines_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToBottomGuideline_Label {
            get {
                return ResourceManager.GetString("Command_LegendSnapToBottomGuideline_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToBottomGuideline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendSnapToBottomGuideline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToBottomGuideline_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendSnapToBottomGuideline_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToGrid_Label {
            get {
                return ResourceManager.GetString("Command_LegendSnapToGrid_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToGrid_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendSnapToGrid_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToGrid_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendSnapToGrid_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToLeftGuideline_Label {
            get {
                return ResourceManager.GetString("Command_LegendSnapToLeftGuideline_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToLeftGuideline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendSnapToLeftGuideline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToLeftGuideline_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendSnapToLeftGuideline_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToRightGuideline_Label {
            get {
                return ResourceManager.GetString("Command_LegendSnapToRightGuideline_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToRightGuideline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendSnapToRightGuideline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToRightGuideline_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendSnapToRightGuideline_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToTopGuideline_Label {
            get {
                return ResourceManager.GetString("Command_LegendSnapToTopGuideline_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToTopGuideline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendSnapToTopGuideline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendSnapToTopGuideline_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendSnapToTopGuideline_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendToggleGridLines_Label {
            get {
                return ResourceManager.GetString("Command_LegendToggleGridLines_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendToggleGridLines_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendToggleGridLines_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendToggleGridLines_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendToggleGridLines_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LegendWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_LegendWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_LegendWindow_Label {
            get {
                return ResourceManager.GetString("Command_LegendWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_LegendWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LegendWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LegendWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LegendWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_License_Document_Error_message {
            get {
                return ResourceManager.GetString("Command_License_Document_Error_message", resourceCulture);
            }
        }
        
        public static string Command_Licensing_Document_Path {
            get {
                return ResourceManager.GetString("Command_Licensing_Document_Path", resourceCulture);
            }
        }
        
        public static string Command_LineLeaderArrow_Text {
            get {
                return ResourceManager.GetString("Command_LineLeaderArrow_Text", resourceCulture);
            }
        }
        
        public static string Command_LineLeaderArrow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LineLeaderArrow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LineLeaderArrow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LineLeaderArrow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LineLeaderNone_Text {
            get {
                return ResourceManager.GetString("Command_LineLeaderNone_Text", resourceCulture);
            }
        }
        
        public static string Command_LineLeaderNone_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LineLeaderNone_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LineLeaderNone_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LineLeaderNone_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LineLeaderSimple_Text {
            get {
                return ResourceManager.GetString("Command_LineLeaderSimple_Text", resourceCulture);
            }
        }
        
        public static string Command_LineLeaderSimple_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LineLeaderSimple_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LineLeaderSimple_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LineLeaderSimple_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LineSpacingDouble_Label {
            get {
                return ResourceManager.GetString("Command_LineSpacingDouble_Label", resourceCulture);
            }
        }
        
        public static string Command_LineSpacingDouble_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LineSpacingDouble_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LineSpacingDouble_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LineSpacingDouble_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LineSpacingOnePointFive_Label {
            get {
                return ResourceManager.GetString("Command_LineSpacingOnePointFive_Label", resourceCulture);
            }
        }
        
        public static string Command_LineSpacingOnePointFive_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LineSpacingOnePointFive_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LineSpacingOnePointFive_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LineSpacingOnePointFive_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LineSpacingSingle_Label {
            get {
                return ResourceManager.GetString("Command_LineSpacingSingle_Label", resourceCulture);
            }
        }
        
        public static string Command_LineSpacingSingle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LineSpacingSingle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LineSpacingSingle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LineSpacingSingle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LineStyle_KeyGesture {
            get {
                return ResourceManager.GetString("Command_LineStyle_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_LineStyle_Label {
            get {
                return ResourceManager.GetString("Command_LineStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LineStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LineStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LineStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LineStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LockScale_KeyGesture {
            get {
                return ResourceManager.GetString("Command_LockScale_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_LockScale_Label {
            get {
                return ResourceManager.GetString("Command_LockScale_Label", resourceCulture);
            }
        }
        
        public static string Command_LockScale_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LockScale_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LockScale_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LockScale_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MakeMappable_Label {
            get {
                return ResourceManager.GetString("Command_MakeMappable_Label", resourceCulture);
            }
        }
        
        public static string Command_MakeMappable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MakeMappable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MakeMappable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MakeMappable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MakeSelectionEditable_Label {
            get {
                return ResourceManager.GetString("Command_MakeSelectionEditable_Label", resourceCulture);
            }
        }
        
        public static string Command_MakeSelectionEditable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MakeSelectionEditable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MakeSelectionEditable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MakeSelectionEditable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MapBasicWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_MapBasicWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_MapBasicWindow_Label {
            get {
                return ResourceManager.GetString("Command_MapBasicWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_MapBasicWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MapBasicWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MapBasicWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MapBasicWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MapBasicWindowPreferences_Label {
            get {
                return ResourceManager.GetString("Command_MapBasicWindowPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_MapBasicWindowPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MapBasicWindowPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MapBasicWindowPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MapBasicWindowPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroCommand_CommandId_Error {
            get {
                return ResourceManager.GetString("Command_TeltaTroCommand_CommandId_Error", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroCommand_CustomHelpId_Error {
            get {
                return ResourceManager.GetString("Command_TeltaTroCommand_CustomHelpId_Error", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroCommand_MultipleKeyGesture_Error {
            get {
                return ResourceManager.GetString("Command_TeltaTroCommand_MultipleKeyGesture_Error", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroNewsfeed_Label {
            get {
                return ResourceManager.GetString("Command_TeltaTroNewsfeed_Label", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroNewsfeed_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TeltaTroNewsfeed_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroNewsfeed_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TeltaTroNewsfeed_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroWww_Label {
            get {
                return ResourceManager.GetString("Command_TeltaTroWww_Label", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroWww_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TeltaTroWww_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroWww_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TeltaTroWww_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroWwwEuroStore_Label {
            get {
                return ResourceManager.GetString("Command_TeltaTroWwwEuroStore_Label", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroWwwStore_Label {
            get {
                return ResourceManager.GetString("Command_TeltaTroWwwStore_Label", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroWwwStore_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TeltaTroWwwStore_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TeltaTroWwwStore_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TeltaTroWwwStore_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MapOptions_KeyGesture {
            get {
                return ResourceManager.GetString("Command_MapOptions_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_MapOptions_Label {
            get {
                return ResourceManager.GetString("Command_MapOptions_Label", resourceCulture);
            }
        }
        
        public static string Command_MapOptions_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MapOptions_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MapOptions_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MapOptions_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MapPreferences_Label {
            get {
                return ResourceManager.GetString("Command_MapPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_MapPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MapPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MapPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MapPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MapRedrawOnOff_Label {
            get {
                return ResourceManager.GetString("Command_MapRedrawOnOff_Label", resourceCulture);
            }
        }
        
        public static string Command_MapRedrawOnOff_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MapRedrawOnOff_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MapRedrawOnOff_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MapRedrawOnOff_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MergeTable_Label {
            get {
                return ResourceManager.GetString("Command_MergeTable_Label", resourceCulture);
            }
        }
        
        public static string Command_MergeTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MergeTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MergeTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MergeTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MergeUsingColumn_Label {
            get {
                return ResourceManager.GetString("Command_MergeUsingColumn_Label", resourceCulture);
            }
        }
        
        public static string Command_MergeUsingColumn_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MergeUsingColumn_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MergeUsingColumn_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MergeUsingColumn_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MessageWindow_Label {
            get {
                return ResourceManager.GetString("Command_MessageWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_MessageWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MessageWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MessageWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MessageWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ModifyThematic_Label {
            get {
                return ResourceManager.GetString("Command_ModifyThematic_Label", resourceCulture);
            }
        }
        
        public static string Command_ModifyThematic_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ModifyThematic_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ModifyThematic_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ModifyThematic_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MoveMapTo_Label {
            get {
                return ResourceManager.GetString("Command_MoveMapTo_Label", resourceCulture);
            }
        }
        
        public static string Command_MoveMapTo_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_MoveMapTo_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_MoveMapTo_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_MoveMapTo_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_MultiSort_Label {
            get {
                return ResourceManager.GetString("Command_MultiSort_Label", resourceCulture);
            }
        }
    }
}
