namespace GartaTix.Properties {
    public partial class Resources {
        
        public static string TabMapTime_MapTimeCurrentGroup_Header {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_Header", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_PeriodEndTimeLabel_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_PeriodEndTimeLabel_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_PeriodStartTimeLabel_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_PeriodStartTimeLabel_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_PeriodTimeSpan_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_PeriodTimeSpan_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_SelectPeriodLabel_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_SelectPeriodLabel_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_PeriodRange_Format {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_PeriodRange_Format", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_PeriodRange_FormatSingle {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_PeriodRange_FormatSingle", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_SelectedText_Format {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_SelectedText_Format", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeExtent_Header {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeExtent_Header", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeExtentGroup_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeExtentGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFull_ExtentsEndDate_Tooltip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFull_ExtentsEndDate_Tooltip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFull_ExtentsEndDate_Tooltip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFull_ExtentsEndDate_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFull_ExtentsEndTime_Tooltip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFull_ExtentsEndTime_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFull_ExtentStartDate_Tooltip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFull_ExtentStartDate_Tooltip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFull_ExtentStartDate_Tooltip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFull_ExtentStartDate_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFull_ExtentStartTime_Tooltip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFull_ExtentStartTime_Tooltip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFullExtentGroup_All_Layers_Extents {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFullExtentGroup_All_Layers_Extents", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFullExtentGroup_Custom_Extents {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFullExtentGroup_Custom_Extents", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFullExtentGroup_ExtentEndtDate_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFullExtentGroup_ExtentEndtDate_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFullExtentGroup_ExtentStartDate_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFullExtentGroup_ExtentStartDate_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFullExtentGroup_TimeExtentComboBox_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFullExtentGroup_TimeExtentComboBox_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFullExtentGroup_TimeExtentComboBox_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFullExtentGroup_TimeExtentComboBox_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeFullExtentGroup_TimeExtentComboBox_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeFullExtentGroup_TimeExtentComboBox_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeOutput_Header {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeOutput_Header", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeOutputGroup_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeOutputGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_Header {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_Header", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_LauncherButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_LauncherButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_MapTimePlaybackSlider_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_MapTimePlaybackSlider_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_MapTimePlaybackSlider_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_MapTimePlaybackSlider_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_ToolTip_Description_Pause {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_ToolTip_Description_Pause", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_ToolTip_Description_Play {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_ToolTip_Description_Play", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_ToolTip_Description_Bk {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_ToolTip_Description_Bk", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_ToolTip_Description_Fwd {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_ToolTip_Description_Fwd", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesFaster_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesFaster_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesFaster_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesFaster_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesFaster_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesFaster_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesFaster_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesFaster_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesNext_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesNext_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesNext_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesNext_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesNext_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesNext_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesPrev_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesPrev_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesPrev_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesPrev_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesPrev_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesPrev_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesRepeat_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesRepeat_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesRepeat_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesRepeat_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesRepeat_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesRepeat_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesRepeat_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesRepeat_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesReverse_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesReverse_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesReverse_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesReverse_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesReverse_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesReverse_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesReverse_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesReverse_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesSlower_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesSlower_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesSlower_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesSlower_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesSlower_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesSlower_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesSlower_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesSlower_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_Header {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_Header", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodSnapCheckBox_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodSnapCheckBox_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodSnapUnitComboBox_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodSnapUnitComboBox_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodSpan_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodSpan_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodSpan_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodSpan_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodSpanLabel_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodSpanLabel_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodSpanUnitComboBox_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodSpanUnitComboBox_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodSpanUnitComboBox_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodSpanUnitComboBox_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodSpanUnitComboBox_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodSpanUnitComboBox_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodStep_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodStep_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodStep_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodStep_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodStepLabel_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodStepLabel_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodStepUnitComboBox_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodStepUnitComboBox_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodStepUnitComboBox_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodStepUnitComboBox_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_PeriodStepUnitComboBox_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_PeriodStepUnitComboBox_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_RemoveEmptyPeriodButton_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_RemoveEmptyPeriodButton_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_RemoveEmptyPeriodButton_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_RemoveEmptyPeriodButton_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_RemoveEmptyPeriodButton_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_RemoveEmptyPeriodButton_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_RemoveEmptyPeriodButton_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_RemoveEmptyPeriodButton_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpan_Disabled_ToolTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpan_Disabled_ToolTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpan_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpan_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpan_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpan_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpanButton_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpanButton_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpanButton_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQueryIntervalGroup_UseSliderSpanButton_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQuerySnapGroup_Header {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQuerySnapGroup_Header", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQuerySnapGroup_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQuerySnapGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQuerySnapGroup_PeriodSnapCheckBox_Header {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQuerySnapGroup_PeriodSnapCheckBox_Header", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQuerySnapGroup_PeriodSnapCheckBox_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQuerySnapGroup_PeriodSnapCheckBox_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQuerySnapGroup_PeriodSnapCheckBox_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQuerySnapGroup_PeriodSnapCheckBox_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQuerySnapGroup_PeriodSnapUnitComboBox_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQuerySnapGroup_PeriodSnapUnitComboBox_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQuerySnapGroup_PeriodSnapUnitComboBox_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQuerySnapGroup_PeriodSnapUnitComboBox_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeQuerySnapGroup_PeriodSnapUnitComboBox_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeQuerySnapGroup_PeriodSnapUnitComboBox_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_Header {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_Header", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddMapExtents_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddMapExtents_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddMapExtents_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddMapExtents_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddMapExtents_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddMapExtents_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddMapExtents_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddMapExtents_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddPeriodCount_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddPeriodCount_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddPeriodCount_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddPeriodCount_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddPeriodCount_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddPeriodCount_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddPeriodCount_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddPeriodCount_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddPeriodNumber_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddPeriodNumber_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddPeriodNumber_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddPeriodNumber_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddPeriodNumber_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddPeriodNumber_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddPeriodNumber_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddPeriodNumber_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddTimePeriod_KeyTip {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddTimePeriod_KeyTip", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddTimePeriod_Label {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddTimePeriod_Label", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddTimePeriod_ToolTip_Description {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddTimePeriod_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string TabMapTime_MapTimeViewGroup_MapTimeAddTimePeriod_ToolTip_Text {
            get {
                return ResourceManager.GetString("TabMapTime_MapTimeViewGroup_MapTimeAddTimePeriod_ToolTip_Text", resourceCulture);
            }
        }
    }
}
