namespace TeltaTro.Controls.Properties {
    public partial class Resources {
        public static string QueryBuilder_FormatDocument_MenuItem_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_FormatDocument_MenuItem_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_FunctionsDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_FunctionsDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_FunctionsDropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_FunctionsDropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_GetColumns_Message_Format {
            get {
                return ResourceManager.GetString("QueryBuilder_GetColumns_Message_Format", resourceCulture);
            }
        }
        
        public static string QueryBuilder_GetTables_Message_Format {
            get {
                return ResourceManager.GetString("QueryBuilder_GetTables_Message_Format", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Help_ExtensibilityReference_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_Help_ExtensibilityReference_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Help_ExtensibilityReference_Tooltip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_Help_ExtensibilityReference_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Help_MapBasicReference_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_Help_MapBasicReference_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Help_MapBasicReference_Tooltip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_Help_MapBasicReference_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Help_MapBasicUserGuide_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_Help_MapBasicUserGuide_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Help_MapBasicUserGuide_Tooltip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_Help_MapBasicUserGuide_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Help_SqlWindow_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_Help_SqlWindow_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Help_SqlWindow_Tooltip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_Help_SqlWindow_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_HelpDropDown_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_HelpDropDown_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_JoinsDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_JoinsDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_JoinsDropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_JoinsDropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_LimitToMap_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_LimitToMap_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_LimitToSelection_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_LimitToSelection_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_LinkedTable_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_LinkedTable_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_LiveTable_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_LiveTable_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Map_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_Map_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_NativeTable_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_NativeTable_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_OperatorsDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_OperatorsDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_OperatorsDropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_OperatorsDropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_OutputOptions_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_OutputOptions_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_OutputTableName_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_OutputTableName_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentItemsExpander_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentItemsExpander_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_AddFavButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_AddFavButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_Browse_File_Filter {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_Browse_File_Filter", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_BrowseButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_BrowseButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_BrowseSave_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_BrowseSave_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_DeleteButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_DeleteButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_DeleteScript_Msg {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_DeleteScript_Msg", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_DeleteScriptButton_Label_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_DeleteScriptButton_Label_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_InsertScriptButton_Label_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_InsertScriptButton_Label_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_InvalidScriptName_Warning_Msg {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_InvalidScriptName_Warning_Msg", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_OtherScriptButton_Label_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_OtherScriptButton_Label_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_PythonScriptButton_Label_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_PythonScriptButton_Label_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_RDBScriptButton_Label_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_RDBScriptButton_Label_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_ReloadButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_ReloadButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_RemoveFavButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_RemoveFavButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_RenameButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_RenameButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_SaveButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_SaveButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_SelectScriptButton_Label_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_SelectScriptButton_Label_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueries_UpdateScriptButton_Label_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueries_UpdateScriptButton_Label_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentQueriesExpander_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentQueriesExpander_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentScripts_NewDeleteScript_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentScripts_NewDeleteScript_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentScripts_NewInsertScript_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentScripts_NewInsertScript_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentScripts_NewMapBasicScript_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentScripts_NewMapBasicScript_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentScripts_NewPythonScript_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentScripts_NewPythonScript_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentScripts_NewRDBScript_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentScripts_NewRDBScript_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentScripts_NewScript_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentScripts_NewScript_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentScripts_NewSelectScript_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentScripts_NewSelectScript_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RecentScripts_NewUpdateScript_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_RecentScripts_NewUpdateScript_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Refresh_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_Refresh_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_RegisterTable_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_RegisterTable_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Schema_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_Schema_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_SchemasDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_SchemasDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_SchemasDropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_SchemasDropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ScriptExecuted_Message_Format_Plural {
            get {
                return ResourceManager.GetString("QueryBuilder_ScriptExecuted_Message_Format_Plural", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ScriptExecuted_Message_Format_Singular {
            get {
                return ResourceManager.GetString("QueryBuilder_ScriptExecuted_Message_Format_Singular", resourceCulture);
            }
        }
        
        public static string QueryBuilder_SQL_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_SQL_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Srid_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_Srid_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_SyntaxCheck_KeywordsNotAllowed_Message {
            get {
                return ResourceManager.GetString("QueryBuilder_SyntaxCheck_KeywordsNotAllowed_Message", resourceCulture);
            }
        }
        
        public static string QueryBuilder_SyntaxCheck_LimitNotAllowed_Message {
            get {
                return ResourceManager.GetString("QueryBuilder_SyntaxCheck_LimitNotAllowed_Message", resourceCulture);
            }
        }
        
        public static string QueryBuilder_SyntaxCheck_Valid_Message {
            get {
                return ResourceManager.GetString("QueryBuilder_SyntaxCheck_Valid_Message", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Table_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_Table_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TablesDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_TablesDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TablesDropdown_ReadOnlyToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_TablesDropdown_ReadOnlyToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TablesPopup_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_TablesPopup_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TextBoxAdvanced_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_TextBoxAdvanced_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TextBoxAdvanced_WatermarkText {
            get {
                return ResourceManager.GetString("QueryBuilder_TextBoxAdvanced_WatermarkText", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TokenPanel_ContextMenu_ClearAllMenuItem_Header {
            get {
                return ResourceManager.GetString("QueryBuilder_TokenPanel_ContextMenu_ClearAllMenuItem_Header", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TokenPanel_ContextMenu_ClearAllMenuItem_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_TokenPanel_ContextMenu_ClearAllMenuItem_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TokenPanel_ContextMenu_HideMenuItem_Header {
            get {
                return ResourceManager.GetString("QueryBuilder_TokenPanel_ContextMenu_HideMenuItem_Header", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TokenPanel_ContextMenu_HideMenuItem_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_TokenPanel_ContextMenu_HideMenuItem_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TokenPanel_ContextMenu_RestoreDefMenuItem_Header {
            get {
                return ResourceManager.GetString("QueryBuilder_TokenPanel_ContextMenu_RestoreDefMenuItem_Header", resourceCulture);
            }
        }
        
        public static string QueryBuilder_TokenPanel_ContextMenu_RestoreDefMenuItem_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_TokenPanel_ContextMenu_RestoreDefMenuItem_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Unnamed_Script {
            get {
                return ResourceManager.GetString("QueryBuilder_Unnamed_Script", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Unsaved_Edits_Question_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_Unsaved_Edits_Question_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ValuesDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_ValuesDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ValuesDropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_ValuesDropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ValuesExpander_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_ValuesExpander_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_VariablesDropDown_AddNewText {
            get {
                return ResourceManager.GetString("QueryBuilder_VariablesDropDown_AddNewText", resourceCulture);
            }
        }
        
        public static string QueryBuilder_VariablesDropDown_AddNewToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_VariablesDropDown_AddNewToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_VariablesDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_VariablesDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_VariablesDropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_VariablesDropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Range_Validation {
            get {
                return ResourceManager.GetString("Range_Validation", resourceCulture);
            }
        }
        
        public static string RangeThemeColorBrewer_Diverging_Height {
            get {
                return ResourceManager.GetString("RangeThemeColorBrewer_Diverging_Height", resourceCulture);
            }
        }
        
        public static string RangeThemeColorBrewer_Sequential_Height {
            get {
                return ResourceManager.GetString("RangeThemeColorBrewer_Sequential_Height", resourceCulture);
            }
        }
        
        public static string RangeThemeColorBrewer_Width {
            get {
                return ResourceManager.GetString("RangeThemeColorBrewer_Width", resourceCulture);
            }
        }
        
        public static string RemoveRecentItemButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("RemoveRecentItemButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string RenameWindow_Name {
            get {
                return ResourceManager.GetString("RenameWindow_Name", resourceCulture);
            }
        }
        
        public static string RenameWindow_Title {
            get {
                return ResourceManager.GetString("RenameWindow_Title", resourceCulture);
            }
        }
        
        public static string Ribbon_Backstage_LiApi_Upgrade_Url {
            get {
                return ResourceManager.GetString("Ribbon_Backstage_LiApi_Upgrade_Url", resourceCulture);
            }
        }
        
        public static string Ribbon_Backstage_LiApi_UpgradeAccount_Button_Label {
            get {
                return ResourceManager.GetString("Ribbon_Backstage_LiApi_UpgradeAccount_Button_Label", resourceCulture);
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
        
        public static string Ribbon_BackStageTab_LiApi_AlreadyHaveAccount_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_AlreadyHaveAccount_Label", resourceCulture);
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
        
        public static string Ribbon_BackStageTab_LiApi_ForgotPassword_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_ForgotPassword_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_Header {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_Header", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_KeyTip", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_LearnMoreText {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_LearnMoreText", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_LogoutButtonText {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_LogoutButtonText", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_LogoutButtonToolTip {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_LogoutButtonToolTip", resourceCulture);
            }
        }
        
        public static string Ribbon_BackstageTab_LiApi_MonthlyMin_NA_Text {
            get {
                return ResourceManager.GetString("Ribbon_BackstageTab_LiApi_MonthlyMin_NA_Text", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_Next_Quota_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_Next_Quota_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_PlanType_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_PlanType_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_SignUp_Button_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_SignUp_Button_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_SwitchUserButtonText {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_SwitchUserButtonText", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_Title {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_Title", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_UpgradePlanButtonLink {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_UpgradePlanButtonLink", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_User_Name_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_User_Name_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_UserInfo_Update_Message {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_UserInfo_Update_Message", resourceCulture);
            }
        }
        
        public static string Ribbon_BackStageTab_LiApi_ViewTutorialText {
            get {
                return ResourceManager.GetString("Ribbon_BackStageTab_LiApi_ViewTutorialText", resourceCulture);
            }
        }
        
        public static string Ribbon_BackstageTab_MonthlyMax_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackstageTab_MonthlyMax_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackstageTab_MonthlyMin_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackstageTab_MonthlyMin_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackstageTab_SubscriptionEndDate_Label {
            get {
                return ResourceManager.GetString("Ribbon_BackstageTab_SubscriptionEndDate_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_BackstageTab_UpdateAccountError_Text {
            get {
                return ResourceManager.GetString("Ribbon_BackstageTab_UpdateAccountError_Text", resourceCulture);
            }
        }
        
        public static string Ribbon_Labeling_BackgroundColor_Label {
            get {
                return ResourceManager.GetString("Ribbon_Labeling_BackgroundColor_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_Labeling_FontColor_Label {
            get {
                return ResourceManager.GetString("Ribbon_Labeling_FontColor_Label", resourceCulture);
            }
        }
        
        public static string Ribbon_Labeling_LineSpacing_Label {
            get {
                return ResourceManager.GetString("Ribbon_Labeling_LineSpacing_Label", resourceCulture);
            }
        }
        
        public static string ScreenTip_Width {
            get {
                return ResourceManager.GetString("ScreenTip_Width", resourceCulture);
            }
        }
        
        public static string Select_By_Location_Cartesian_Tooltip {
            get {
                return ResourceManager.GetString("Select_By_Location_Cartesian_Tooltip", resourceCulture);
            }
        }
        
        public static string Select_By_Location_Spherical_Tooltip {
            get {
                return ResourceManager.GetString("Select_By_Location_Spherical_Tooltip", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Add_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_Add_Label", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Add_ToolTip {
            get {
                return ResourceManager.GetString("SelectByAttribute_Add_ToolTip", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_AddNew_Column_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_AddNew_Column_Label", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_AddNew_Column_Tooltip {
            get {
                return ResourceManager.GetString("SelectByAttribute_AddNew_Column_Tooltip", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_AddNew_Title {
            get {
                return ResourceManager.GetString("SelectByAttribute_AddNew_Title", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_AddNew_ToolTip_Text {
            get {
                return ResourceManager.GetString("SelectByAttribute_AddNew_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_AddNewText {
            get {
                return ResourceManager.GetString("SelectByAttribute_AddNewText", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_AddNewTextToolTip_Text {
            get {
                return ResourceManager.GetString("SelectByAttribute_AddNewTextToolTip_Text", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_All_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_All_Label", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_All_ToolTip {
            get {
                return ResourceManager.GetString("SelectByAttribute_All_ToolTip", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Any_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_Any_Label", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Any_ToolTip {
            get {
                return ResourceManager.GetString("SelectByAttribute_Any_ToolTip", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_ColumnFunction_ToolTip_Text {
            get {
                return ResourceManager.GetString("SelectByAttribute_ColumnFunction_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Columns_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_Columns_Label", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Conditions_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_Conditions_Label", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_DefaultTitle {
            get {
                return ResourceManager.GetString("SelectByAttribute_DefaultTitle", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Dialog_Title {
            get {
                return ResourceManager.GetString("SelectByAttribute_Dialog_Title", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Error_Running {
            get {
                return ResourceManager.GetString("SelectByAttribute_Error_Running", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_ErrorExecuting_Message {
            get {
                return ResourceManager.GetString("SelectByAttribute_ErrorExecuting_Message", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Executing_Message {
            get {
                return ResourceManager.GetString("SelectByAttribute_Executing_Message", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_GroupColumn_Format {
            get {
                return ResourceManager.GetString("SelectByAttribute_GroupColumn_Format", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_HideEmpty_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_HideEmpty_Label", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_HideEmpty_ToolTip {
            get {
                return ResourceManager.GetString("SelectByAttribute_HideEmpty_ToolTip", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Indexed_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_Indexed_Label", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Indexed_ToolTip {
            get {
                return ResourceManager.GetString("SelectByAttribute_Indexed_ToolTip", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Joins_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_Joins_Label", resourceCulture);
            }
        }
        
        public static string SelectByAttribute_Run_Label {
            get {
                return ResourceManager.GetString("SelectByAttribute_Run_Label", resourceCulture);
            }
        }
    }
}
