namespace TeltaTro.Controls.Properties
{
    public partial class Resources
    {
        public static string TaskManagerPreferences_Groupbox_Label
        {
            get
            {
                return ResourceManager.GetString("TaskManagerPreferences_Groupbox_Label", resourceCulture);
            }
        }

        public static string TaskManagerPreferences_ShowNotification_Label
        {
            get
            {
                return ResourceManager.GetString("TaskManagerPreferences_ShowNotification_Label", resourceCulture);
            }
        }

        public static string TaskManagerPreferences_ShowNotification_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TaskManagerPreferences_ShowNotification_Tooltip", resourceCulture);
            }
        }

        public static string TaskManagerPreferences_ShowTaskId_Label
        {
            get
            {
                return ResourceManager.GetString("TaskManagerPreferences_ShowTaskId_Label", resourceCulture);
            }
        }

        public static string TaskManagerPreferences_ShowTaskId_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TaskManagerPreferences_ShowTaskId_Tooltip", resourceCulture);
            }
        }

        public static string TaskManagerPreferences_ShowTaskWindow_Label
        {
            get
            {
                return ResourceManager.GetString("TaskManagerPreferences_ShowTaskWindow_Label", resourceCulture);
            }
        }

        public static string TaskManagerPreferences_ShowTaskWindow_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TaskManagerPreferences_ShowTaskWindow_Tooltip", resourceCulture);
            }
        }

        public static string TaskManagerPreferences_Title
        {
            get
            {
                return ResourceManager.GetString("TaskManagerPreferences_Title", resourceCulture);
            }
        }

        public static string TextEditor_Search_ErrorText
        {
            get
            {
                return ResourceManager.GetString("TextEditor_Search_ErrorText", resourceCulture);
            }
        }

        public static string TextEditor_Search_FindNextText
        {
            get
            {
                return ResourceManager.GetString("TextEditor_Search_FindNextText", resourceCulture);
            }
        }

        public static string TextEditor_Search_FindPreviousText
        {
            get
            {
                return ResourceManager.GetString("TextEditor_Search_FindPreviousText", resourceCulture);
            }
        }

        public static string TextEditor_Search_MatchCaseText
        {
            get
            {
                return ResourceManager.GetString("TextEditor_Search_MatchCaseText", resourceCulture);
            }
        }

        public static string TextEditor_Search_MatchWholeWordsText
        {
            get
            {
                return ResourceManager.GetString("TextEditor_Search_MatchWholeWordsText", resourceCulture);
            }
        }

        public static string TextEditor_Search_NoMatchFoundText
        {
            get
            {
                return ResourceManager.GetString("TextEditor_Search_NoMatchFoundText", resourceCulture);
            }
        }

        public static string TextEditor_Search_UseRegexText
        {
            get
            {
                return ResourceManager.GetString("TextEditor_Search_UseRegexText", resourceCulture);
            }
        }

        public static string Theme_BarAtSize_Label
        {
            get
            {
                return ResourceManager.GetString("Theme_BarAtSize_Label", resourceCulture);
            }
        }

        public static string Theme_BarHeight_Label
        {
            get
            {
                return ResourceManager.GetString("Theme_BarHeight_Label", resourceCulture);
            }
        }

        public static string Theme_BarWidth_Label
        {
            get
            {
                return ResourceManager.GetString("Theme_BarWidth_Label", resourceCulture);
            }
        }

        public static string Theme_EditBarDimension_Header
        {
            get
            {
                return ResourceManager.GetString("Theme_EditBarDimension_Header", resourceCulture);
            }
        }

        public static string Theme_Pie_Size_Label
        {
            get
            {
                return ResourceManager.GetString("Theme_Pie_Size_Label", resourceCulture);
            }
        }

        public static string Theme_Pie_Value_Label
        {
            get
            {
                return ResourceManager.GetString("Theme_Pie_Value_Label", resourceCulture);
            }
        }

        public static string TimeSeries_AddAdornment_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_AddAdornment_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Column_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Column_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Column_Label2
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Column_Label2", resourceCulture);
            }
        }

        public static string TimeSeries_Configuration_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Configuration_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Configuration_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Configuration_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Dialog_Title
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Dialog_Title", resourceCulture);
            }
        }

        public static string TimeSeries_DurationUnit_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_DurationUnit_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_EndColumn_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_EndColumn_Label", resourceCulture);
            }
        }

        public static string TimeSeries_EndColumn_Label2
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_EndColumn_Label2", resourceCulture);
            }
        }

        public static string TimeSeries_Executing_Message
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Executing_Message", resourceCulture);
            }
        }

        public static string TimeSeries_Export_AnimationGroup_GroupBox_Disabled_ToolTip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_AnimationGroup_GroupBox_Disabled_ToolTip", resourceCulture);
            }
        }

        public static string TimeSeries_Export_AnimationGroup_GroupBox_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_AnimationGroup_GroupBox_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ContentGroup_GroupBox_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ContentGroup_GroupBox_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_DelayExport_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_DelayExport_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_DelayExport_ToolTip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_DelayExport_ToolTip", resourceCulture);
            }
        }

        public static string TimeSeries_Export_DelayExportUnit_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_DelayExportUnit_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_Delete_Files_Text
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_Delete_Files_Text", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ExportAnimatedGIF_Checkbox_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ExportAnimatedGIF_Checkbox_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ExportLayout_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ExportLayout_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ExportLayout_ToolTip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ExportLayout_ToolTip", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ExportMap_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ExportMap_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ExportMap_ToolTip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ExportMap_ToolTip", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ExportMapTimeSlider_Checkbox_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ExportMapTimeSlider_Checkbox_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ExportMapTimeSlider_Checkbox_ToolTip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ExportMapTimeSlider_Checkbox_ToolTip", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ExportVideo_Checkbox_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ExportVideo_Checkbox_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_ExportVideoFormat_Combo_ToolTip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_ExportVideoFormat_Combo_ToolTip", resourceCulture);
            }
        }

        public static string TimeSeries_Export_Format_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_Format_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_Location_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_Location_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_Mapper_Not_Time_Enabled
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_Mapper_Not_Time_Enabled", resourceCulture);
            }
        }

        public static string TimeSeries_Export_Name_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_Name_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_Open_Folder_Location
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_Open_Folder_Location", resourceCulture);
            }
        }

        public static string TimeSeries_Export_Options_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_Options_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Export_Suffix_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Export_Suffix_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Extents_From_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Extents_From_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Extents_FromDate_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Extents_FromDate_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Extents_FromTime_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Extents_FromTime_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Extents_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Extents_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Extents_To_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Extents_To_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Extents_ToDate_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Extents_ToDate_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Extents_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Extents_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Extents_ToTime_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Extents_ToTime_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_IgnoreNulls_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_IgnoreNulls_Label", resourceCulture);
            }
        }

        public static string TimeSeries_IgnoreNulls_ToolTip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_IgnoreNulls_ToolTip", resourceCulture);
            }
        }

        public static string TimeSeries_Interval_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Interval_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Interval_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Interval_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_IntervalUnit_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_IntervalUnit_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Layer_ConfigTypeLayer
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Layer_ConfigTypeLayer", resourceCulture);
            }
        }

        public static string TimeSeries_Layer_ConfigTypeLayer_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Layer_ConfigTypeLayer_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Layer_ConfigTypeRow
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Layer_ConfigTypeRow", resourceCulture);
            }
        }

        public static string TimeSeries_Layer_ConfigTypeRow_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Layer_ConfigTypeRow_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Layer_ConfigTypeWms
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Layer_ConfigTypeWms", resourceCulture);
            }
        }

        public static string TimeSeries_Layer_ConfigTypeWms_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Layer_ConfigTypeWms_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Layer_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Layer_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Layers_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Layers_Label", resourceCulture);
            }
        }

        public static string TimeSeries_MapSettings_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_MapSettings_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Snap_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Snap_Label", resourceCulture);
            }
        }

        public static string TimeSeries_Statistics_Tooltip
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Statistics_Tooltip", resourceCulture);
            }
        }

        public static string TimeSeries_Step_Label
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_Step_Label", resourceCulture);
            }
        }

        public static string TimeSeries_SubmitDisabled_Configuration
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_SubmitDisabled_Configuration", resourceCulture);
            }
        }

        public static string TimeSeries_SubmitDisabled_Enabled
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_SubmitDisabled_Enabled", resourceCulture);
            }
        }

        public static string TimeSeries_SubmitDisabled_Extents
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_SubmitDisabled_Extents", resourceCulture);
            }
        }

        public static string TimeSeries_SubmitDisabled_Interval
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_SubmitDisabled_Interval", resourceCulture);
            }
        }

        public static string TimeSeries_SubmitDisabled_NoLayer
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_SubmitDisabled_NoLayer", resourceCulture);
            }
        }

        public static string TimeSeries_SubmitDisabled_WMSLayerNotTimeSupported
        {
            get
            {
                return ResourceManager.GetString("TimeSeries_SubmitDisabled_WMSLayerNotTimeSupported", resourceCulture);
            }
        }

        public static string TimeUnit_Days
        {
            get
            {
                return ResourceManager.GetString("TimeUnit_Days", resourceCulture);
            }
        }

        public static string TimeUnit_Hours
        {
            get
            {
                return ResourceManager.GetString("TimeUnit_Hours", resourceCulture);
            }
        }

        public static string TimeUnit_Milliseconds
        {
            get
            {
                return ResourceManager.GetString("TimeUnit_Milliseconds", resourceCulture);
            }
        }

        public static string TimeUnit_Minutes
        {
            get
            {
                return ResourceManager.GetString("TimeUnit_Minutes", resourceCulture);
            }
        }

        public static string TimeUnit_Second
        {
            get
            {
                return ResourceManager.GetString("TimeUnit_Second", resourceCulture);
            }
        }

        public static string TimeUnit_Seconds
        {
            get
            {
                return ResourceManager.GetString("TimeUnit_Seconds", resourceCulture);
            }
        }

        public static string Title_Text
        {
            get
            {
                return ResourceManager.GetString("Title_Text", resourceCulture);
            }
        }

        public static string ToolManager_ContextMenuBtn_Tooltip_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_ContextMenuBtn_Tooltip_Text", resourceCulture);
            }
        }

        public static string ToolManager_DefaultCommand_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_DefaultCommand_Text", resourceCulture);
            }
        }

        public static string ToolManager_DefaultCommand_ToolTip_Description
        {
            get
            {
                return ResourceManager.GetString("ToolManager_DefaultCommand_ToolTip_Description", resourceCulture);
            }
        }

        public static string ToolManager_DefaultCommand_ToolTip_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_DefaultCommand_ToolTip_Text", resourceCulture);
            }
        }

        public static string ToolManager_EditBtn_Tooltip_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_EditBtn_Tooltip_Text", resourceCulture);
            }
        }

        public static string ToolManager_EditTool_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_EditTool_Text", resourceCulture);
            }
        }

        public static string ToolManager_HelpBtn_Tooltip_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_HelpBtn_Tooltip_Text", resourceCulture);
            }
        }

        public static string ToolManager_Image_FormatSupport
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Image_FormatSupport", resourceCulture);
            }
        }

        public static string ToolManager_LoadBtn_Tooltip_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_LoadBtn_Tooltip_Text", resourceCulture);
            }
        }

        public static string ToolManager_MB_FormatSupport
        {
            get
            {
                return ResourceManager.GetString("ToolManager_MB_FormatSupport", resourceCulture);
            }
        }

        public static string ToolManager_Popup_DefaultHeight
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Popup_DefaultHeight", resourceCulture);
            }
        }

        public static string ToolManager_Popup_TabDescription_Width
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Popup_TabDescription_Width", resourceCulture);
            }
        }

        public static string ToolManager_Popup_TabTooltip_Width
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Popup_TabTooltip_Width", resourceCulture);
            }
        }

        public static string ToolManager_Recent_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Recent_Text", resourceCulture);
            }
        }

        public static string ToolManager_Register_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Register_Text", resourceCulture);
            }
        }

        public static string ToolManager_Registered_AutoLoad_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Registered_AutoLoad_Text", resourceCulture);
            }
        }

        public static string ToolManager_Registered_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Registered_Text", resourceCulture);
            }
        }

        public static string ToolManager_Running_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Running_Text", resourceCulture);
            }
        }

        public static string ToolManager_UnloadBtn_Tooltip_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_UnloadBtn_Tooltip_Text", resourceCulture);
            }
        }

        public static string ToolManager_Unregister_Prompt_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Unregister_Prompt_Text", resourceCulture);
            }
        }

        public static string ToolManager_Unregister_Text
        {
            get
            {
                return ResourceManager.GetString("ToolManager_Unregister_Text", resourceCulture);
            }
        }

        public static string ToolTip_DisabledText_Licensing
        {
            get
            {
                return ResourceManager.GetString("ToolTip_DisabledText_Licensing", resourceCulture);
            }
        }

        public static string Utility_WindowGroup_Label
        {
            get
            {
                return ResourceManager.GetString("Utility_WindowGroup_Label", resourceCulture);
            }
        }

        public static string Variable_EditVariable_Text
        {
            get
            {
                return ResourceManager.GetString("Variable_EditVariable_Text", resourceCulture);
            }
        }

        public static string VariableProperty_AllowNoSelection_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_AllowNoSelection_Description", resourceCulture);
            }
        }

        public static string VariableProperty_AllowNoSelection_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_AllowNoSelection_Title", resourceCulture);
            }
        }

        public static string VariableProperty_AllowNoSelection_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_AllowNoSelection_Value", resourceCulture);
            }
        }

        public static string VariableProperty_Currency_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Currency_Description", resourceCulture);
            }
        }

        public static string VariableProperty_Currency_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Currency_Title", resourceCulture);
            }
        }

        public static string VariableProperty_Currency_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Currency_Value", resourceCulture);
            }
        }

        public static string VariableProperty_DateRange_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_DateRange_Description", resourceCulture);
            }
        }

        public static string VariableProperty_DateRange_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_DateRange_Title", resourceCulture);
            }
        }

        public static string VariableProperty_DateRange_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_DateRange_Value", resourceCulture);
            }
        }

        public static string VariableProperty_Editable_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Editable_Description", resourceCulture);
            }
        }

        public static string VariableProperty_Editable_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Editable_Title", resourceCulture);
            }
        }

        public static string VariableProperty_Editable_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Editable_Value", resourceCulture);
            }
        }

        public static string VariableProperty_Foreground_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Foreground_Description", resourceCulture);
            }
        }

        public static string VariableProperty_Foreground_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Foreground_Title", resourceCulture);
            }
        }

        public static string VariableProperty_Foreground_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Foreground_Value", resourceCulture);
            }
        }

        public static string VariableProperty_LimitLength_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_LimitLength_Description", resourceCulture);
            }
        }

        public static string VariableProperty_LimitLength_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_LimitLength_Title", resourceCulture);
            }
        }

        public static string VariableProperty_LimitLength_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_LimitLength_Value", resourceCulture);
            }
        }

        public static string VariableProperty_MultiSelect_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_MultiSelect_Description", resourceCulture);
            }
        }

        public static string VariableProperty_MultiSelect_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_MultiSelect_Title", resourceCulture);
            }
        }

        public static string VariableProperty_MultiSelect_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_MultiSelect_Value", resourceCulture);
            }
        }

        public static string VariableProperty_NoEmpty_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_NoEmpty_Description", resourceCulture);
            }
        }

        public static string VariableProperty_NoEmpty_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_NoEmpty_Title", resourceCulture);
            }
        }

        public static string VariableProperty_NoEmpty_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_NoEmpty_Value", resourceCulture);
            }
        }

        public static string VariableProperty_NumericMinMax_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_NumericMinMax_Description", resourceCulture);
            }
        }

        public static string VariableProperty_NumericMinMax_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_NumericMinMax_Title", resourceCulture);
            }
        }

        public static string VariableProperty_NumericMinMax_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_NumericMinMax_Value", resourceCulture);
            }
        }

        public static string VariableProperty_NumericThousands_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_NumericThousands_Description", resourceCulture);
            }
        }

        public static string VariableProperty_NumericThousands_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_NumericThousands_Title", resourceCulture);
            }
        }

        public static string VariableProperty_NumericThousands_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_NumericThousands_Value", resourceCulture);
            }
        }

        public static string VariableProperty_Width_Description
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Width_Description", resourceCulture);
            }
        }

        public static string VariableProperty_Width_Title
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Width_Title", resourceCulture);
            }
        }

        public static string VariableProperty_Width_Value
        {
            get
            {
                return ResourceManager.GetString("VariableProperty_Width_Value", resourceCulture);
            }
        }

        public static string Variables_Properties_Watermark_Text
        {
            get
            {
                return ResourceManager.GetString("Variables_Properties_Watermark_Text", resourceCulture);
            }
        }

        public static string VariableType_Brush_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Brush_Description", resourceCulture);
            }
        }

        public static string VariableType_Brush_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Brush_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Color_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Color_Description", resourceCulture);
            }
        }

        public static string VariableType_Color_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Color_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Column_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Column_Description", resourceCulture);
            }
        }

        public static string VariableType_Column_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Column_Prompt", resourceCulture);
            }
        }

        public static string VariableType_CoordSys_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_CoordSys_Description", resourceCulture);
            }
        }

        public static string VariableType_CoordSys_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_CoordSys_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Date_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Date_Description", resourceCulture);
            }
        }

        public static string VariableType_Date_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Date_Prompt", resourceCulture);
            }
        }

        public static string VariableType_File_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_File_Description", resourceCulture);
            }
        }

        public static string VariableType_File_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_File_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Float_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Float_Description", resourceCulture);
            }
        }

        public static string VariableType_Float_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Float_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Folder_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Folder_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Font_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Font_Description", resourceCulture);
            }
        }

        public static string VariableType_Font_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Font_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Integer_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Integer_Description", resourceCulture);
            }
        }

        public static string VariableType_Integer_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Integer_Prompt", resourceCulture);
            }
        }

        public static string VariableType_LargeInt_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_LargeInt_Description", resourceCulture);
            }
        }

        public static string VariableType_Layer_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Layer_Description", resourceCulture);
            }
        }

        public static string VariableType_Layer_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Layer_Prompt", resourceCulture);
            }
        }

        public static string VariableType_List_DefaultList
        {
            get
            {
                return ResourceManager.GetString("VariableType_List_DefaultList", resourceCulture);
            }
        }

        public static string VariableType_List_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_List_Description", resourceCulture);
            }
        }

        public static string VariableType_List_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_List_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Logical_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Logical_Description", resourceCulture);
            }
        }

        public static string VariableType_Pen_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Pen_Description", resourceCulture);
            }
        }

        public static string VariableType_Pen_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Pen_Prompt", resourceCulture);
            }
        }

        public static string VariableType_ReadOnly_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_ReadOnly_Description", resourceCulture);
            }
        }

        public static string VariableType_SmallInt_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_SmallInt_Description", resourceCulture);
            }
        }

        public static string VariableType_String_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_String_Description", resourceCulture);
            }
        }

        public static string VariableType_String_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_String_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Symbol_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Symbol_Description", resourceCulture);
            }
        }

        public static string VariableType_Symbol_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Symbol_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Table_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Table_Description", resourceCulture);
            }
        }

        public static string VariableType_Table_Prompt
        {
            get
            {
                return ResourceManager.GetString("VariableType_Table_Prompt", resourceCulture);
            }
        }

        public static string VariableType_Values_Description
        {
            get
            {
                return ResourceManager.GetString("VariableType_Values_Description", resourceCulture);
            }
        }
    }
}
