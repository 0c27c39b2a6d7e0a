namespace TeltaTro.Controls.Properties {
    public partial class Resources {
        
        public static string Command_WebGeocode_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WebGeocode_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WebGeocode_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WebGeocode_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WebservicesPreferences_Label {
            get {
                return ResourceManager.GetString("Command_WebservicesPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_WebservicesPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WebservicesPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WebservicesPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WebservicesPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WfsProps_Label {
            get {
                return ResourceManager.GetString("Command_WfsProps_Label", resourceCulture);
            }
        }
        
        public static string Command_WfsProps_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WfsProps_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WfsProps_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WfsProps_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WfsRefresh_KeyGesture {
            get {
                return ResourceManager.GetString("Command_WfsRefresh_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_WfsRefresh_Label {
            get {
                return ResourceManager.GetString("Command_WfsRefresh_Label", resourceCulture);
            }
        }
        
        public static string Command_WfsRefresh_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WfsRefresh_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WfsRefresh_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WfsRefresh_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WindowList_KeyGesture {
            get {
                return ResourceManager.GetString("Command_WindowList_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_WindowList_Label {
            get {
                return ResourceManager.GetString("Command_WindowList_Label", resourceCulture);
            }
        }
        
        public static string Command_WindowList_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WindowList_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WindowList_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WindowList_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WindowListPreferences_Label {
            get {
                return ResourceManager.GetString("Command_WindowListPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_WindowListPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WindowListPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WindowListPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WindowListPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WindowStatePreferences_Label {
            get {
                return ResourceManager.GetString("Command_WindowStatePreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_WindowStatePreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WindowStatePreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WindowStatePreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WindowStatePreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Wireframe_3DMap_Label {
            get {
                return ResourceManager.GetString("Command_Wireframe_3DMap_Label", resourceCulture);
            }
        }
        
        public static string Command_Wireframe_3DMap_MenuText {
            get {
                return ResourceManager.GetString("Command_Wireframe_3DMap_MenuText", resourceCulture);
            }
        }
        
        public static string Command_Wireframe_3DMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Wireframe_3DMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Wireframe_3DMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Wireframe_3DMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WmsProps_Label {
            get {
                return ResourceManager.GetString("Command_WmsProps_Label", resourceCulture);
            }
        }
        
        public static string Command_WmsProps_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WmsProps_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WmsProps_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WmsProps_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WmtsProps_Label {
            get {
                return ResourceManager.GetString("Command_WmtsProps_Label", resourceCulture);
            }
        }
        
        public static string Command_WmtsProps_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WmtsProps_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WmtsProps_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WmtsProps_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WorkspaceExplorer_KeyGesture {
            get {
                return ResourceManager.GetString("Command_WorkspaceExplorer_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_WorkspaceExplorer_Label {
            get {
                return ResourceManager.GetString("Command_WorkspaceExplorer_Label", resourceCulture);
            }
        }
        
        public static string Command_WorkspaceExplorer_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WorkspaceExplorer_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WorkspaceExplorer_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WorkspaceExplorer_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WorkspacePreferences_Label {
            get {
                return ResourceManager.GetString("Command_WorkspacePreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_WorkspacePreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WorkspacePreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WorkspacePreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WorkspacePreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WwwTutorial_Label {
            get {
                return ResourceManager.GetString("Command_WwwTutorial_Label", resourceCulture);
            }
        }
        
        public static string Command_WwwTutorial_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_WwwTutorial_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_WwwTutorial_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_WwwTutorial_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ZoomIn_Label {
            get {
                return ResourceManager.GetString("Command_ZoomIn_Label", resourceCulture);
            }
        }
        
        public static string Command_ZoomIn_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ZoomIn_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ZoomIn_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ZoomIn_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ZoomOut_Label {
            get {
                return ResourceManager.GetString("Command_ZoomOut_Label", resourceCulture);
            }
        }

        public static string Command_ZoomOut_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ZoomOut_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ZoomOut_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ZoomOut_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ZoomToHundredPercent_Label {
            get {
                return ResourceManager.GetString("Command_ZoomToHundredPercent_Label", resourceCulture);
            }
        }

        public static string Command_ZoomToHundredPercent_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ZoomToHundredPercent_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_ZoomToHundredPercent_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ZoomToHundredPercent_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ZoomToHundredPercent_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ZoomToHundredPercent_ToolTip_Text", resourceCulture);
            }
        }

        public static string CommerceCloud_LoginCommand_BadCredentials_Text {
            get {
                return ResourceManager.GetString("CommerceCloud_LoginCommand_BadCredentials_Text", resourceCulture);
            }
        }

        public static string CommerceCloud_LoginCommand_GenericError_Text {
            get {
                return ResourceManager.GetString("CommerceCloud_LoginCommand_GenericError_Text", resourceCulture);
            }
        }

        public static string CommerceCloud_LoginCommand_SubscriptionCanceled_Text {
            get {
                return ResourceManager.GetString("CommerceCloud_LoginCommand_SubscriptionCanceled_Text", resourceCulture);
            }
        }
        
        public static string Connections_Menu_CloseTables {
            get {
                return ResourceManager.GetString("Connections_Menu_CloseTables", resourceCulture);
            }
        }

        public static string Connections_Menu_CloseTables_ToolTip {
            get {
                return ResourceManager.GetString("Connections_Menu_CloseTables_ToolTip", resourceCulture);
            }
        }

        public static string Connections_Menu_OpenTables {
            get {
                return ResourceManager.GetString("Connections_Menu_OpenTables", resourceCulture);
            }
        }

        public static string Connections_Menu_OpenTables_ToolTip {
            get {
                return ResourceManager.GetString("Connections_Menu_OpenTables_ToolTip", resourceCulture);
            }
        }

        public static string Control_WindowList_ToolTip {
            get {
                return ResourceManager.GetString("Control_WindowList_ToolTip", resourceCulture);
            }
        }

        public static string DBMS_OutputTable_Auto {
            get {
                return ResourceManager.GetString("DBMS_OutputTable_Auto", resourceCulture);
            }
        }
        
        public static string Default_WindowGroup_Label {
            get {
                return ResourceManager.GetString("Default_WindowGroup_Label", resourceCulture);
            }
        }
        
        public static string DefaultVariableName {
            get {
                return ResourceManager.GetString("DefaultVariableName", resourceCulture);
            }
        }
        
        public static string DefaultVariablePrompt {
            get {
                return ResourceManager.GetString("DefaultVariablePrompt", resourceCulture);
            }
        }

        public static string Description_Text {
            get {
                return ResourceManager.GetString("Description_Text", resourceCulture);
            }
        }
        
        public static string DirectoryExistRule_InvalidPath_Msg {
            get {
                return ResourceManager.GetString("DirectoryExistRule_InvalidPath_Msg", resourceCulture);
            }
        }
        
        public static string DirectoryExistRule_PathNotExist_Msg {
            get {
                return ResourceManager.GetString("DirectoryExistRule_PathNotExist_Msg", resourceCulture);
            }
        }

        public static string DominantObjType_Area_Text {
            get {
                return ResourceManager.GetString("DominantObjType_Area_Text", resourceCulture);
            }
        }

        public static string DominantObjType_Line_Text {
            get {
                return ResourceManager.GetString("DominantObjType_Line_Text", resourceCulture);
            }
        }

        public static string DominantObjType_Mixed_Text {
            get {
                return ResourceManager.GetString("DominantObjType_Mixed_Text", resourceCulture);
            }
        }

        public static string DominantObjType_Point_Text {
            get {
                return ResourceManager.GetString("DominantObjType_Point_Text", resourceCulture);
            }
        }
        
        public static string DominantObjType_Raster_Text {
            get {
                return ResourceManager.GetString("DominantObjType_Raster_Text", resourceCulture);
            }
        }
        
        public static string DominantObjType_Unknown_Text {
            get {
                return ResourceManager.GetString("DominantObjType_Unknown_Text", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_Add_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_Add_Text", resourceCulture);
            }
        }

        public static string EditVariableDialog_Add_ToolTip {
            get {
                return ResourceManager.GetString("EditVariableDialog_Add_ToolTip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_DefaultValueExpr_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_DefaultValueExpr_Text", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_DefaultValueExpr_Tooltip {
            get {
                return ResourceManager.GetString("EditVariableDialog_DefaultValueExpr_Tooltip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_Delete_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_Delete_Text", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_Delete_ToolTip {
            get {
                return ResourceManager.GetString("EditVariableDialog_Delete_ToolTip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_GroupBox_Header {
            get {
                return ResourceManager.GetString("EditVariableDialog_GroupBox_Header", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_HelpText_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_HelpText_Text", resourceCulture);
            }
        }

        public static string EditVariableDialog_HelpText_Tooltip {
            get {
                return ResourceManager.GetString("EditVariableDialog_HelpText_Tooltip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_MoveDown_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_MoveDown_Text", resourceCulture);
            }
        }

        public static string EditVariableDialog_MoveDown_ToolTip {
            get {
                return ResourceManager.GetString("EditVariableDialog_MoveDown_ToolTip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_MoveUp_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_MoveUp_Text", resourceCulture);
            }
        }

        public static string EditVariableDialog_MoveUp_ToolTip {
            get {
                return ResourceManager.GetString("EditVariableDialog_MoveUp_ToolTip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_Name_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_Name_Text", resourceCulture);
            }
        }

        public static string EditVariableDialog_Name_Tooltip {
            get {
                return ResourceManager.GetString("EditVariableDialog_Name_Tooltip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_Prompt_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_Prompt_Text", resourceCulture);
            }
        }

        public static string EditVariableDialog_Prompt_Tooltip {
            get {
                return ResourceManager.GetString("EditVariableDialog_Prompt_Tooltip", resourceCulture);
            }
        }

        public static string EditVariableDialog_Properties_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_Properties_Text", resourceCulture);
            }
        }

        public static string EditVariableDialog_Properties_Tooltip {
            get {
                return ResourceManager.GetString("EditVariableDialog_Properties_Tooltip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_Type_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_Type_Text", resourceCulture);
            }
        }

        public static string EditVariableDialog_Type_Tooltip {
            get {
                return ResourceManager.GetString("EditVariableDialog_Type_Tooltip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_ValuesExpr_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_ValuesExpr_Text", resourceCulture);
            }
        }

        public static string EditVariableDialog_ValuesExpr_Tooltip {
            get {
                return ResourceManager.GetString("EditVariableDialog_ValuesExpr_Tooltip", resourceCulture);
            }
        }
        
        public static string EditVariableDialog_Variables_Text {
            get {
                return ResourceManager.GetString("EditVariableDialog_Variables_Text", resourceCulture);
            }
        }

        public static string Explorer_Connections_Header {
            get {
                return ResourceManager.GetString("Explorer_Connections_Header", resourceCulture);
            }
        }

        public static string Explorer_Maps_Header {
            get {
                return ResourceManager.GetString("Explorer_Maps_Header", resourceCulture);
            }
        }

        public static string Explorer_SearchBox_Text {
            get {
                return ResourceManager.GetString("Explorer_SearchBox_Text", resourceCulture);
            }
        }

        public static string Explorer_Tables_Header {
            get {
                return ResourceManager.GetString("Explorer_Tables_Header", resourceCulture);
            }
        }

        public static string Explorer_Windows_Header {
            get {
                return ResourceManager.GetString("Explorer_Windows_Header", resourceCulture);
            }
        }
        
        public static string ExplorerPreferences_ResetHeights_Label {
            get {
                return ResourceManager.GetString("ExplorerPreferences_ResetHeights_Label", resourceCulture);
            }
        }
        
        public static string ExplorerPreferences_ResetHeights_Notification {
            get {
                return ResourceManager.GetString("ExplorerPreferences_ResetHeights_Notification", resourceCulture);
            }
        }
        
        public static string ExplorerPreferences_ResetHeights_Tooltip {
            get {
                return ResourceManager.GetString("ExplorerPreferences_ResetHeights_Tooltip", resourceCulture);
            }
        }
        public static string ExplorerPreferences_SectionHeight_Label {
            get {
                return ResourceManager.GetString("ExplorerPreferences_SectionHeight_Label", resourceCulture);
            }
        }

        public static string ExplorerPreferences_SectionHeight_Tooltip {
            get {
                return ResourceManager.GetString("ExplorerPreferences_SectionHeight_Tooltip", resourceCulture);
            }
        }

        public static string ExplorerPreferences_Sections_Label {
            get {
                return ResourceManager.GetString("ExplorerPreferences_Sections_Label", resourceCulture);
            }
        }

        public static string ExplorerPreferences_Sections_ShowConnections {
            get {
                return ResourceManager.GetString("ExplorerPreferences_Sections_ShowConnections", resourceCulture);
            }
        }
        
        public static string ExplorerPreferences_Sections_ShowMaps {
            get {
                return ResourceManager.GetString("ExplorerPreferences_Sections_ShowMaps", resourceCulture);
            }
        }
        
        public static string ExplorerPreferences_Sections_ShowTables {
            get {
                return ResourceManager.GetString("ExplorerPreferences_Sections_ShowTables", resourceCulture);
            }
        }
        
        public static string ExplorerPreferences_Sections_ShowWindows {
            get {
                return ResourceManager.GetString("ExplorerPreferences_Sections_ShowWindows", resourceCulture);
            }
        }
        
        public static string ExplorerPreferences_Title {
            get {
                return ResourceManager.GetString("ExplorerPreferences_Title", resourceCulture);
            }
        }
        
        public static string Export_TimeSeries_Dialog_Title {
            get {
                return ResourceManager.GetString("Export_TimeSeries_Dialog_Title", resourceCulture);
            }
        }
        
        public static string Float_Validation {
            get {
                return ResourceManager.GetString("Float_Validation", resourceCulture);
            }
        }
        
        public static string Folder_Permission_Error_Msg {
            get {
                return ResourceManager.GetString("Folder_Permission_Error_Msg", resourceCulture);
            }
        }
        
        public static string Grid_3D_WindowGroup_Label {
            get {
                return ResourceManager.GetString("Grid_3D_WindowGroup_Label", resourceCulture);
            }
        }

        public static string Help_Help_ProductManuals_Url {
            get {
                return ResourceManager.GetString("Help_Help_ProductManuals_Url", resourceCulture);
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

        public static string Help_Text {
            get {
                return ResourceManager.GetString("Help_Text", resourceCulture);
            }
        }

        public static string Image_Text {
            get {
                return ResourceManager.GetString("Image_Text", resourceCulture);
            }
        }
        
        public static string InputDialog_DefaultTitle {
            get {
                return ResourceManager.GetString("InputDialog_DefaultTitle", resourceCulture);
            }
        }
        
        public static string InputDialog_SelectFolder_Message {
            get {
                return ResourceManager.GetString("InputDialog_SelectFolder_Message", resourceCulture);
            }
        }
        
        public static string Integer_Validation {
            get {
                return ResourceManager.GetString("Integer_Validation", resourceCulture);
            }
        }

        public static string Invalid_DateTimeFormat_Error {
            get {
                return ResourceManager.GetString("Invalid_DateTimeFormat_Error", resourceCulture);
            }
        }
        
        public static string Invalid_ImageURI_Error_message {
            get {
                return ResourceManager.GetString("Invalid_ImageURI_Error_message", resourceCulture);
            }
        }
        
        public static string KeyGesture_Key_Delete {
            get {
                return ResourceManager.GetString("KeyGesture_Key_Delete", resourceCulture);
            }
        }
        
        public static string KeyGesture_Key_DownArrow {
            get {
                return ResourceManager.GetString("KeyGesture_Key_DownArrow", resourceCulture);
            }
        }
        
        public static string KeyGesture_Key_End {
            get {
                return ResourceManager.GetString("KeyGesture_Key_End", resourceCulture);
            }
        }
        
        public static string KeyGesture_Key_Enter {
            get {
                return ResourceManager.GetString("KeyGesture_Key_Enter", resourceCulture);
            }
        }
        
        public static string KeyGesture_Key_Home {
            get {
                return ResourceManager.GetString("KeyGesture_Key_Home", resourceCulture);
            }
        }
        
        public static string KeyGesture_Key_Insert {
            get {
                return ResourceManager.GetString("KeyGesture_Key_Insert", resourceCulture);
            }
        }
        
        public static string KeyGesture_Key_LeftArrow {
            get {
                return ResourceManager.GetString("KeyGesture_Key_LeftArrow", resourceCulture);
            }
        }
        
        public static string KeyGesture_Key_RightArrow {
            get {
                return ResourceManager.GetString("KeyGesture_Key_RightArrow", resourceCulture);
            }
        }
        
        public static string KeyGesture_Key_UpArrow {
            get {
                return ResourceManager.GetString("KeyGesture_Key_UpArrow", resourceCulture);
            }
        }
        
        public static string KeyGesture_Modifier_Alt {
            get {
                return ResourceManager.GetString("KeyGesture_Modifier_Alt", resourceCulture);
            }
        }
        
        public static string KeyGesture_Modifier_Ctrl {
            get {
                return ResourceManager.GetString("KeyGesture_Modifier_Ctrl", resourceCulture);
            }
        }
        
        public static string KeyGesture_Modifier_Shift {
            get {
                return ResourceManager.GetString("KeyGesture_Modifier_Shift", resourceCulture);
            }
        }

        public static string Label_Display_String_Expression {
            get {
                return ResourceManager.GetString("Label_Display_String_Expression", resourceCulture);
            }
        }

        public static string LayerLabel_Content_Expression_Ellipsis {
            get {
                return ResourceManager.GetString("LayerLabel_Content_Expression_Ellipsis", resourceCulture);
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
        
        public static string LayerLabel_Style_Highlight_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_Highlight_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_IncreaseFontSize_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_IncreaseFontSize_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_Italic_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_Italic_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_LabelAs_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_LabelAs_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_LabelLeader_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_LabelLeader_KeyTip", resourceCulture);
            }
        }

        public static string LayerLabel_Style_LabelLeader_Label {
            get {
                return ResourceManager.GetString("LayerLabel_Style_LabelLeader_Label", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_LabelLeader_ToolTip_Description {
            get {
                return ResourceManager.GetString("LayerLabel_Style_LabelLeader_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_LabelLeader_ToolTip_Text {
            get {
                return ResourceManager.GetString("LayerLabel_Style_LabelLeader_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_Shadow_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_Shadow_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerLabel_Style_Underline_KeyTip {
            get {
                return ResourceManager.GetString("LayerLabel_Style_Underline_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerTimeDialog_Expression {
            get {
                return ResourceManager.GetString("LayerTimeDialog_Expression", resourceCulture);
            }
        }
        
        public static string Layout_WindowGroup_Label {
            get {
                return ResourceManager.GetString("Layout_WindowGroup_Label", resourceCulture);
            }
        }
        
        public static string LayoutMinitoolbarCustomization_Alignment_Header {
            get {
                return ResourceManager.GetString("LayoutMinitoolbarCustomization_Alignment_Header", resourceCulture);
            }
        }
        
        public static string LayoutMinitoolbarCustomization_Header {
            get {
                return ResourceManager.GetString("LayoutMinitoolbarCustomization_Header", resourceCulture);
            }
        }
        
        public static string LayoutMinitoolbarCustomization_Insert_Header {
            get {
                return ResourceManager.GetString("LayoutMinitoolbarCustomization_Insert_Header", resourceCulture);
            }
        }
        
        public static string LayoutMinitoolbarCustomization_ModifyStyle_Header {
            get {
                return ResourceManager.GetString("LayoutMinitoolbarCustomization_ModifyStyle_Header", resourceCulture);
            }
        }
        
        public static string LayoutPreferences_EnableSingleClickDeactivation_Label {
            get {
                return ResourceManager.GetString("LayoutPreferences_EnableSingleClickDeactivation_Label", resourceCulture);
            }
        }

        public static string LayoutPreferences_EnableSingleClickDeactivation_Tooltip {
            get {
                return ResourceManager.GetString("LayoutPreferences_EnableSingleClickDeactivation_Tooltip", resourceCulture);
            }
        }
        
        public static string LayoutPreferences_Groupbox_Label {
            get {
                return ResourceManager.GetString("LayoutPreferences_Groupbox_Label", resourceCulture);
            }
        }
        
        public static string LayoutPreferences_Title {
            get {
                return ResourceManager.GetString("LayoutPreferences_Title", resourceCulture);
            }
        }
        
        public static string Legend_WindowGroup_Label {
            get {
                return ResourceManager.GetString("Legend_WindowGroup_Label", resourceCulture);
            }
        }

        public static string Map_Navigate_Pan_KeyTip {
            get {
                return ResourceManager.GetString("Map_Navigate_Pan_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_WindowGroup_Label {
            get {
                return ResourceManager.GetString("Map_WindowGroup_Label", resourceCulture);
            }
        }
        
        public static string MapBasicWindowPreferences_Enter_Label {
            get {
                return ResourceManager.GetString("MapBasicWindowPreferences_Enter_Label", resourceCulture);
            }
        }

        public static string MapBasicWindowPreferences_Enter_Tooltip {
            get {
                return ResourceManager.GetString("MapBasicWindowPreferences_Enter_Tooltip", resourceCulture);
            }
        }

        public static string MapBasicWindowPreferences_Groupbox_Label {
            get {
                return ResourceManager.GetString("MapBasicWindowPreferences_Groupbox_Label", resourceCulture);
            }
        }

        public static string MapBasicWindowPreferences_Highlight_Label {
            get {
                return ResourceManager.GetString("MapBasicWindowPreferences_Highlight_Label", resourceCulture);
            }
        }

        public static string MapBasicWindowPreferences_Highlight_Tooltip {
            get {
                return ResourceManager.GetString("MapBasicWindowPreferences_Highlight_Tooltip", resourceCulture);
            }
        }

        public static string MapBasicWindowPreferences_Title {
            get {
                return ResourceManager.GetString("MapBasicWindowPreferences_Title", resourceCulture);
            }
        }
        
        public static string GartaTixFileFilterAllFiles {
            get {
                return ResourceManager.GetString("GartaTixFileFilterAllFiles", resourceCulture);
            }
        }
        
        public static string GartaTixFileFilterMbx {
            get {
                return ResourceManager.GetString("GartaTixFileFilterMbx", resourceCulture);
            }
        }
    }
}
