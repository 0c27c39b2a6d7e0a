namespace TeltaTro.Controls.Properties {
    public partial class Resources {
        
        public static string GartaTixFileFilterTab {
            get {
                return ResourceManager.GetString("GartaTixFileFilterTab", resourceCulture);
            }
        }
        
        public static string GartaTixFileFilterWor {
            get {
                return ResourceManager.GetString("GartaTixFileFilterWor", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_AllCaps_ToolTip_Description {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_AllCaps_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_AllCaps_ToolTip_Text {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_AllCaps_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_Bold_ToolTip_Description {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_Bold_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_Bold_ToolTip_Text {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_Bold_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_FontColor_ToolTip_Description {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_FontColor_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_FontColor_ToolTip_Text {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_FontColor_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_FontFace_ToolTip_Description {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_FontFace_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_FontFace_ToolTip_Text {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_FontFace_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_FontSize_ToolTip_Description {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_FontSize_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_FontSize_ToolTip_Text {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_FontSize_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_Halo_ToolTip_Description {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_Halo_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_Halo_ToolTip_Text {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_Halo_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_Italics_ToolTip_Description {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_Italics_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_Italics_ToolTip_Text {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_Italics_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_Underline_ToolTip_Description {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_Underline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string MapperMiniToolBar_Underline_ToolTip_Text {
            get {
                return ResourceManager.GetString("MapperMiniToolBar_Underline_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_EndExclusive_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_EndExclusive_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_EndExclusive_ToolTip {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_EndExclusive_ToolTip", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_EndIncludeCheckbox_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_EndIncludeCheckbox_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_EndIncludeCheckbox_ToolTip {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_EndIncludeCheckbox_ToolTip", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_EndInclusive_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_EndInclusive_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_EndInclusive_ToolTip {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_EndInclusive_ToolTip", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_Header {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_Header", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_StartExclusive_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_StartExclusive_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_StartExclusive_ToolTip {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_StartExclusive_ToolTip", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_StartIncludeCheckbox_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_StartIncludeCheckbox_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_StartIncludeCheckbox_ToolTip {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_StartIncludeCheckbox_ToolTip", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_StartInclusive_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_StartInclusive_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_QueryOptionsGroup_StartInclusive_ToolTip {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_QueryOptionsGroup_StartInclusive_ToolTip", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimeFormattingGroup_ComboBoxTimeFormat_ToolTip {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimeFormattingGroup_ComboBoxTimeFormat_ToolTip", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimeFormattingGroup_Header {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimeFormattingGroup_Header", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimeFormattingGroup_TimeFormatSampleLabel_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimeFormattingGroup_TimeFormatSampleLabel_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimeFormattingGroup_TimeFormatStringLabel_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimeFormattingGroup_TimeFormatStringLabel_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimeFormattingGroup_TimeFormatTypeLabel_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimeFormattingGroup_TimeFormatTypeLabel_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimeFormattingGroup_TimeFormatTypeLabel_ToolTip {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimeFormattingGroup_TimeFormatTypeLabel_ToolTip", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimePlaybackGroup_Header {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimePlaybackGroup_Header", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimePlaybackGroup_TimePlaybackSpeedLabel_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimePlaybackGroup_TimePlaybackSpeedLabel_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimePlaybackGroup_TimePlaybackSpeedUpDown_ToolTip {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimePlaybackGroup_TimePlaybackSpeedUpDown_ToolTip", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_TimePlaybackGroup_TimePlaybackSpeedUpDown_Unit_Label {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_TimePlaybackGroup_TimePlaybackSpeedUpDown_Unit_Label", resourceCulture);
            }
        }
        
        public static string MapTime_OptionsDialog_Title {
            get {
                return ResourceManager.GetString("MapTime_OptionsDialog_Title", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_AddCustomization_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_AddCustomization_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_AddIn_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_AddIn_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_Alphanumeric_Error {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_Alphanumeric_Error", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_ButtonAdd_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_ButtonAdd_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_ButtonRemove_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_ButtonRemove_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_CommandTextBlock_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_CommandTextBlock_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_CustomControls_Header {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_CustomControls_Header", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_CustomizationExists_Error {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_CustomizationExists_Error", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_CustomizationName_Que {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_CustomizationName_Que", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_CustomizationTextBlock_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_CustomizationTextBlock_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_DefaultCustomization_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_DefaultCustomization_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_Delete_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_Delete_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_Delete_Warning {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_Delete_Warning", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_FirstListMenuHeader {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_FirstListMenuHeader", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_FirstRow_Header {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_FirstRow_Header", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_FirstRowMenuHeader {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_FirstRowMenuHeader", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_ItemExists_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_ItemExists_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_MaxLength_Error {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_MaxLength_Error", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_NoName_Error {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_NoName_Error", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_NoSelection_Error {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_NoSelection_Error", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_RemoveButton_ToolTip {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_RemoveButton_ToolTip", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_SecondListMenuHeader {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_SecondListMenuHeader", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_SecondRow_Header {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_SecondRow_Header", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_SecondRowMenuHeader {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_SecondRowMenuHeader", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_SelectedLabel_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_SelectedLabel_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_SelectionDropdown_Header {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_SelectionDropdown_Header", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_SelectRow_Error {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_SelectRow_Error", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_SelectRow_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_SelectRow_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_Unnamed {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_Unnamed", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_UpdateCustomization_Label {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_UpdateCustomization_Label", resourceCulture);
            }
        }
        
        public static string MinitoolbarCustomization_WindowTitle {
            get {
                return ResourceManager.GetString("MinitoolbarCustomization_WindowTitle", resourceCulture);
            }
        }
        
        public static string SolvoVio_OptInButton {
            get {
                return ResourceManager.GetString("SolvoVio_OptInButton", resourceCulture);
            }
        }
        
        public static string SolvoVio_OptOutButton {
            get {
                return ResourceManager.GetString("SolvoVio_OptOutButton", resourceCulture);
            }
        }
        
        public static string SolvoVio_WelcomeScreen_EnableDisableCheckbox {
            get {
                return ResourceManager.GetString("SolvoVio_WelcomeScreen_EnableDisableCheckbox", resourceCulture);
            }
        }
        
        public static string SolvoVio_WelcomeScreen_EvalText {
            get {
                return ResourceManager.GetString("SolvoVio_WelcomeScreen_EvalText", resourceCulture);
            }
        }
        
        public static string SolvoVio_WelcomeScreen_Header {
            get {
                return ResourceManager.GetString("SolvoVio_WelcomeScreen_Header", resourceCulture);
            }
        }
        
        public static string SolvoVio_WelcomeScreen_LearnMoreLinkText {
            get {
                return ResourceManager.GetString("SolvoVio_WelcomeScreen_LearnMoreLinkText", resourceCulture);
            }
        }
        
        public static string SolvoVio_WelcomeScreen_Paragraph1 {
            get {
                return ResourceManager.GetString("SolvoVio_WelcomeScreen_Paragraph1", resourceCulture);
            }
        }
        
        public static string SolvoVio_WelcomeScreen_Title {
            get {
                return ResourceManager.GetString("SolvoVio_WelcomeScreen_Title", resourceCulture);
            }
        }
        
        public static string Missing_MapBasic_Error_message {
            get {
                return ResourceManager.GetString("Missing_MapBasic_Error_message", resourceCulture);
            }
        }
        
        public static string Missing_Title_Error_message {
            get {
                return ResourceManager.GetString("Missing_Title_Error_message", resourceCulture);
            }
        }
        
        public static string Mru_Edit_ToolTip {
            get {
                return ResourceManager.GetString("Mru_Edit_ToolTip", resourceCulture);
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
        
        public static string Mru_PreferredView_NoView_ToolTip {
            get {
                return ResourceManager.GetString("Mru_PreferredView_NoView_ToolTip", resourceCulture);
            }
        }
        
        public static string Mru_PreferredView_Run_ToolTip {
            get {
                return ResourceManager.GetString("Mru_PreferredView_Run_ToolTip", resourceCulture);
            }
        }
        
        public static string Notifications_Clear_ToolTip {
            get {
                return ResourceManager.GetString("Notifications_Clear_ToolTip", resourceCulture);
            }
        }
        
        public static string Notifications_ClearAll_Label {
            get {
                return ResourceManager.GetString("Notifications_ClearAll_Label", resourceCulture);
            }
        }
        
        public static string Notifications_DayOfWeek_Label {
            get {
                return ResourceManager.GetString("Notifications_DayOfWeek_Label", resourceCulture);
            }
        }
        
        public static string Notifications_Expander_Label {
            get {
                return ResourceManager.GetString("Notifications_Expander_Label", resourceCulture);
            }
        }
        
        public static string Notifications_ShortDateTime_Format {
            get {
                return ResourceManager.GetString("Notifications_ShortDateTime_Format", resourceCulture);
            }
        }
        
        public static string Notifications_Today_Label {
            get {
                return ResourceManager.GetString("Notifications_Today_Label", resourceCulture);
            }
        }
        
        public static string Notifications_Yesterday_Label {
            get {
                return ResourceManager.GetString("Notifications_Yesterday_Label", resourceCulture);
            }
        }
        
        public static string OK_Text {
            get {
                return ResourceManager.GetString("OK_Text", resourceCulture);
            }
        }
        
        public static string OpenLiApiDialogCommand_ErrorLoggingIn {
            get {
                return ResourceManager.GetString("OpenLiApiDialogCommand_ErrorLoggingIn", resourceCulture);
            }
        }
        
        public static string OpenLiApiDialogCommand_NoSubscription {
            get {
                return ResourceManager.GetString("OpenLiApiDialogCommand_NoSubscription", resourceCulture);
            }
        }
        
        public static string Path_Text {
            get {
                return ResourceManager.GetString("Path_Text", resourceCulture);
            }
        }
        
        public static string Pattern_Validation {
            get {
                return ResourceManager.GetString("Pattern_Validation", resourceCulture);
            }
        }
        
        public static string PieSize_DialogHeader_Text {
            get {
                return ResourceManager.GetString("PieSize_DialogHeader_Text", resourceCulture);
            }
        }
        
        public static string Placement_Label {
            get {
                return ResourceManager.GetString("Placement_Label", resourceCulture);
            }
        }
        
        public static string PopupBox_Expression_Fetch_Tooltip {
            get {
                return ResourceManager.GetString("PopupBox_Expression_Fetch_Tooltip", resourceCulture);
            }
        }
        
        public static string PopupBox_ExpressionWatermark_Text {
            get {
                return ResourceManager.GetString("PopupBox_ExpressionWatermark_Text", resourceCulture);
            }
        }
        
        public static string PopupBox_Watermark_Text {
            get {
                return ResourceManager.GetString("PopupBox_Watermark_Text", resourceCulture);
            }
        }
        
        public static string PreferredViewWindow_BrowserOption {
            get {
                return ResourceManager.GetString("PreferredViewWindow_BrowserOption", resourceCulture);
            }
        }
        
        public static string PreferredViewWindow_CurrentMapperOption {
            get {
                return ResourceManager.GetString("PreferredViewWindow_CurrentMapperOption", resourceCulture);
            }
        }
        
        public static string PreferredViewWindow_Header {
            get {
                return ResourceManager.GetString("PreferredViewWindow_Header", resourceCulture);
            }
        }
        
        public static string PreferredViewWindow_Label {
            get {
                return ResourceManager.GetString("PreferredViewWindow_Label", resourceCulture);
            }
        }
        
        public static string PreferredViewWindow_NewMapperOption {
            get {
                return ResourceManager.GetString("PreferredViewWindow_NewMapperOption", resourceCulture);
            }
        }
        
        public static string PreferredViewWindow_NoViewOption {
            get {
                return ResourceManager.GetString("PreferredViewWindow_NoViewOption", resourceCulture);
            }
        }
        
        public static string ProjectionDialog_Category_Favorites {
            get {
                return ResourceManager.GetString("ProjectionDialog_Category_Favorites", resourceCulture);
            }
        }
        
        public static string ProjectionDialog_Category_Recents {
            get {
                return ResourceManager.GetString("ProjectionDialog_Category_Recents", resourceCulture);
            }
        }
        
        public static string ProjectionDialog_CoordSys_GroupBox_Header {
            get {
                return ResourceManager.GetString("ProjectionDialog_CoordSys_GroupBox_Header", resourceCulture);
            }
        }
        
        public static string ProjectionDialog_CustomProjection {
            get {
                return ResourceManager.GetString("ProjectionDialog_CustomProjection", resourceCulture);
            }
        }
        
        public static string ProjectionDialog_Default_Title {
            get {
                return ResourceManager.GetString("ProjectionDialog_Default_Title", resourceCulture);
            }
        }
        
        public static string ProjectionDialog_SearchBox_Label {
            get {
                return ResourceManager.GetString("ProjectionDialog_SearchBox_Label", resourceCulture);
            }
        }
        
        public static string PythonConsole_Button_ToolTip_Disabled_Text {
            get {
                return ResourceManager.GetString("PythonConsole_Button_ToolTip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string PythonConsole_Button_ToolTip_Text {
            get {
                return ResourceManager.GetString("PythonConsole_Button_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string PythonConsole_CopyCommand_Menu_Header {
            get {
                return ResourceManager.GetString("PythonConsole_CopyCommand_Menu_Header", resourceCulture);
            }
        }
        
        public static string PythonConsole_CutCommand_Menu_Header {
            get {
                return ResourceManager.GetString("PythonConsole_CutCommand_Menu_Header", resourceCulture);
            }
        }
        
        public static string PythonConsole_PasteCommand_Menu_Header {
            get {
                return ResourceManager.GetString("PythonConsole_PasteCommand_Menu_Header", resourceCulture);
            }
        }
        
        public static string PythonConsole_RedoCommand_Menu_Header {
            get {
                return ResourceManager.GetString("PythonConsole_RedoCommand_Menu_Header", resourceCulture);
            }
        }
        
        public static string PythonConsole_RunCommand_Menu_Header {
            get {
                return ResourceManager.GetString("PythonConsole_RunCommand_Menu_Header", resourceCulture);
            }
        }
        
        public static string PythonConsole_SaveAs_Dialog_Title {
            get {
                return ResourceManager.GetString("PythonConsole_SaveAs_Dialog_Title", resourceCulture);
            }
        }
        
        public static string PythonConsole_SaveAsCommand_Menu_Header {
            get {
                return ResourceManager.GetString("PythonConsole_SaveAsCommand_Menu_Header", resourceCulture);
            }
        }
        
        public static string PythonConsole_SearchCommand_Menu_Header {
            get {
                return ResourceManager.GetString("PythonConsole_SearchCommand_Menu_Header", resourceCulture);
            }
        }
        
        public static string PythonConsole_SelectAllCommand_Menu_Header {
            get {
                return ResourceManager.GetString("PythonConsole_SelectAllCommand_Menu_Header", resourceCulture);
            }
        }
        
        public static string PythonConsole_ToolTip {
            get {
                return ResourceManager.GetString("PythonConsole_ToolTip", resourceCulture);
            }
        }
        
        public static string PythonConsole_UndoCommand_Menu_Header {
            get {
                return ResourceManager.GetString("PythonConsole_UndoCommand_Menu_Header", resourceCulture);
            }
        }
        
        public static string PythonConsole_Window_Group {
            get {
                return ResourceManager.GetString("PythonConsole_Window_Group", resourceCulture);
            }
        }
        
        public static string PythonConsole_Window_Title {
            get {
                return ResourceManager.GetString("PythonConsole_Window_Title", resourceCulture);
            }
        }
        
        public static string QueryBuilder_AddToRecent_MenuItem_Header {
            get {
                return ResourceManager.GetString("QueryBuilder_AddToRecent_MenuItem_Header", resourceCulture);
            }
        }
        
        public static string QueryBuilder_AddToRecent_MenuItem_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_AddToRecent_MenuItem_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_AggregatesDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_AggregatesDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_AggregatesDropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_AggregatesDropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_AppendRows_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_AppendRows_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_AutoLabel_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_AutoLabel_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_AutoSyntaxCheck_MenuItem_Header {
            get {
                return ResourceManager.GetString("QueryBuilder_AutoSyntaxCheck_MenuItem_Header", resourceCulture);
            }
        }
        
        public static string QueryBuilder_AutoSyntaxCheck_MenuItem_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_AutoSyntaxCheck_MenuItem_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Browse_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_Browse_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Builder_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_Builder_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_CheckSyntax_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_CheckSyntax_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ColorOverride_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_ColorOverride_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Column_Intellisense_Description_Format {
            get {
                return ResourceManager.GetString("QueryBuilder_Column_Intellisense_Description_Format", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ColumnsDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_ColumnsDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ColumnsDropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_ColumnsDropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Connection_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_Connection_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ConnectionsDropDown_AddNewText {
            get {
                return ResourceManager.GetString("QueryBuilder_ConnectionsDropDown_AddNewText", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ConnectionsDropDown_AddNewToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_ConnectionsDropDown_AddNewToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ConnectionsDropdown_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_ConnectionsDropdown_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_ConnectionsDropDown_ToolTip_Text {
            get {
                return ResourceManager.GetString("QueryBuilder_ConnectionsDropDown_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Dbms_Fetching_Columns {
            get {
                return ResourceManager.GetString("QueryBuilder_Dbms_Fetching_Columns", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Dbms_Fetching_Schemas {
            get {
                return ResourceManager.GetString("QueryBuilder_Dbms_Fetching_Schemas", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Dbms_Fetching_Tables {
            get {
                return ResourceManager.GetString("QueryBuilder_Dbms_Fetching_Tables", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Execute_Label {
            get {
                return ResourceManager.GetString("QueryBuilder_Execute_Label", resourceCulture);
            }
        }
        
        public static string QueryBuilder_Execute_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_Execute_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_FilterSelectedTableRows {
            get {
                return ResourceManager.GetString("QueryBuilder_FilterSelectedTableRows", resourceCulture);
            }
        }
        
        public static string QueryBuilder_FilterTableRows {
            get {
                return ResourceManager.GetString("QueryBuilder_FilterTableRows", resourceCulture);
            }
        }
        
        public static string QueryBuilder_FindSelection_ToolTip {
            get {
                return ResourceManager.GetString("QueryBuilder_FindSelection_ToolTip", resourceCulture);
            }
        }
        
        public static string QueryBuilder_FormatDocument_MenuItem_Header {
            get {
                return ResourceManager.GetString("QueryBuilder_FormatDocument_MenuItem_Header", resourceCulture);
            }
        }
    }
}
