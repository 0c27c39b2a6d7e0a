namespace TeltaTro.Controls.Properties {
    public partial class Resources {

        public static string Command_ThmSymbolSetSymbolSize_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetSymbolSize_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ThmSymbolSetValueAtMax_Label {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetValueAtMax_Label", resourceCulture);
            }
        }
        
        public static string Command_ThmSymbolSetValueAtMax_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetValueAtMax_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ThmSymbolSetValueAtMax_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetValueAtMax_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ThmSymbolShowNegativeValueSymbol_Label {
            get {
                return ResourceManager.GetString("Command_ThmSymbolShowNegativeValueSymbol_Label", resourceCulture);
            }
        }
        
        public static string Command_ThmSymbolShowNegativeValueSymbol_LabelWidth {
            get {
                return ResourceManager.GetString("Command_ThmSymbolShowNegativeValueSymbol_LabelWidth", resourceCulture);
            }
        }
        
        public static string Command_ThmSymbolShowNegativeValueSymbol_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSymbolShowNegativeValueSymbol_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ThmSymbolShowNegativeValueSymbol_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmSymbolShowNegativeValueSymbol_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_ThmSymbolShowNegativeValueSymbol_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSymbolShowNegativeValueSymbol_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ThreeDWindow_Label {
            get {
                return ResourceManager.GetString("Command_ThreeDWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_ThreeDWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThreeDWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ThreeDWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThreeDWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TimeSeries_Disabled_NeedActiveMap_NotPlaying {
            get {
                return ResourceManager.GetString("Command_TimeSeries_Disabled_NeedActiveMap_NotPlaying", resourceCulture);
            }
        }
        
        public static string Command_TimeSeries_Disabled_NeedActiveMapWithTemporalData_NotPlaying {
            get {
                return ResourceManager.GetString("Command_TimeSeries_Disabled_NeedActiveMapWithTemporalData_NotPlaying", resourceCulture);
            }
        }
        
        public static string Command_TimeSeries_Export_ControlDisabled_NeedActiveMapWithTimeLayer_NotPlaying {
            get {
                return ResourceManager.GetString("Command_TimeSeries_Export_ControlDisabled_NeedActiveMapWithTimeLayer_NotPlaying", resourceCulture);
            }
        }
        
        public static string Command_TimeSeries_Export_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TimeSeries_Export_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TimeSeries_Export_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TimeSeries_Export_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TimeSeries_Label {
            get {
                return ResourceManager.GetString("Command_TimeSeries_Label", resourceCulture);
            }
        }
        
        public static string Command_TimeSeries_MenuText {
            get {
                return ResourceManager.GetString("Command_TimeSeries_MenuText", resourceCulture);
            }
        }
        
        public static string Command_TimeSeries_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TimeSeries_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TimeSeries_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TimeSeries_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvAddToLibrary_Label {
            get {
                return ResourceManager.GetString("Command_TlvAddToLibrary_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvAddToLibrary_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvAddToLibrary_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvAddToLibrary_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvAddToLibrary_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvBrowseTable_Label {
            get {
                return ResourceManager.GetString("Command_TlvBrowseTable_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvBrowseTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvBrowseTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvBrowseTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvBrowseTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvCloseTable_Label {
            get {
                return ResourceManager.GetString("Command_TlvCloseTable_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvCloseTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvCloseTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvCloseTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvCloseTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvCompareStructure_Label {
            get {
                return ResourceManager.GetString("Command_TlvCompareStructure_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvCompareStructure_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvCompareStructure_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvCompareStructure_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvCompareStructure_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvCopyPath_Label {
            get {
                return ResourceManager.GetString("Command_TlvCopyPath_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvCopyPath_ToolTip_Desciption {
            get {
                return ResourceManager.GetString("Command_TlvCopyPath_ToolTip_Desciption", resourceCulture);
            }
        }
        
        public static string Command_TlvCopyPath_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvCopyPath_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvCopySql_Label {
            get {
                return ResourceManager.GetString("Command_TlvCopySql_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvCopySql_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvCopySql_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvCopySql_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvCopySql_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvCreatePoints_Label {
            get {
                return ResourceManager.GetString("Command_TlvCreatePoints_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvCreatePoints_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvCreatePoints_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvCreatePoints_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvCreatePoints_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvExportTable_Label {
            get {
                return ResourceManager.GetString("Command_TlvExportTable_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvExportTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvExportTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvExportTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvExportTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvOpenInFolder_Label {
            get {
                return ResourceManager.GetString("Command_TlvOpenInFolder_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvOpenInFolder_ToolTip_Desciption {
            get {
                return ResourceManager.GetString("Command_TlvOpenInFolder_ToolTip_Desciption", resourceCulture);
            }
        }
        
        public static string Command_TlvOpenInFolder_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvOpenInFolder_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvOpenNewMap_Label {
            get {
                return ResourceManager.GetString("Command_TlvOpenNewMap_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvOpenNewMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvOpenNewMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvOpenNewMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvOpenNewMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvRefreshTable_Label {
            get {
                return ResourceManager.GetString("Command_TlvRefreshTable_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvRefreshTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvRefreshTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvRefreshTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvRefreshTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvRenameTable_Label {
            get {
                return ResourceManager.GetString("Command_TlvRenameTable_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvRenameTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvRenameTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvRenameTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvRenameTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvSaveAs_Label {
            get {
                return ResourceManager.GetString("Command_TlvSaveAs_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvSaveAs_ToolTip_Desciption {
            get {
                return ResourceManager.GetString("Command_TlvSaveAs_ToolTip_Desciption", resourceCulture);
            }
        }
        
        public static string Command_TlvSaveAs_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvSaveAs_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvSelectAllFromTable_Label {
            get {
                return ResourceManager.GetString("Command_TlvSelectAllFromTable_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvSelectAllFromTable_MenuItemText {
            get {
                return ResourceManager.GetString("Command_TlvSelectAllFromTable_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_TlvSelectAllFromTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvSelectAllFromTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvSelectAllFromTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvSelectAllFromTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvTableStructure_Label {
            get {
                return ResourceManager.GetString("Command_TlvTableStructure_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvTableStructure_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvTableStructure_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvTableStructure_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvTableStructure_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvUpdateColumn_Label {
            get {
                return ResourceManager.GetString("Command_TlvUpdateColumn_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvUpdateColumn_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvUpdateColumn_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvUpdateColumn_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvUpdateColumn_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_TlvViewMetaData_Label {
            get {
                return ResourceManager.GetString("Command_TlvViewMetaData_Label", resourceCulture);
            }
        }
        
        public static string Command_TlvViewMetaData_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TlvViewMetaData_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TlvViewMetaData_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TlvViewMetaData_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ToggleGrayScale_Label {
            get {
                return ResourceManager.GetString("Command_ToggleGrayScale_Label", resourceCulture);
            }
        }
        
        public static string Command_ToggleGrayScale_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ToggleGrayScale_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ToggleGrayScale_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ToggleGrayScale_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ToggleGridLines_Label {
            get {
                return ResourceManager.GetString("Command_ToggleGridLines_Label", resourceCulture);
            }
        }
        
        public static string Command_ToggleGridLines_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ToggleGridLines_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ToggleGridLines_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ToggleGridLines_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ToggleSmartGuides_Label {
            get {
                return ResourceManager.GetString("Command_ToggleSmartGuides_Label", resourceCulture);
            }
        }
        
        public static string Command_ToggleSmartGuides_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ToggleSmartGuides_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_ToggleSmartGuides_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ToggleSmartGuides_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ToggleSmartGuides_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ToggleSmartGuides_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ToggleSort_Label {
            get {
                return ResourceManager.GetString("Command_ToggleSort_Label", resourceCulture);
            }
        }
        
        public static string Command_ToggleSort_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ToggleSort_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ToggleSort_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ToggleSort_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ToggleStackedStyle_Label {
            get {
                return ResourceManager.GetString("Command_ToggleStackedStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_ToggleStackedStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ToggleStackedStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ToggleStackedStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ToggleStackedStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ToggleStyleOverride_Label {
            get {
                return ResourceManager.GetString("Command_ToggleStyleOverride_Label", resourceCulture);
            }
        }
        
        public static string Command_ToggleStyleOverride_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ToggleStyleOverride_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ToggleStyleOverride_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ToggleStyleOverride_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ToggleTransparency_Label {
            get {
                return ResourceManager.GetString("Command_ToggleTransparency_Label", resourceCulture);
            }
        }
        
        public static string Command_ToggleTransparency_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ToggleTransparency_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ToggleTransparency_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ToggleTransparency_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ToolManager_KeyGesture {
            get {
                return ResourceManager.GetString("Command_ToolManager_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_ToolManager_Label {
            get {
                return ResourceManager.GetString("Command_ToolManager_Label", resourceCulture);
            }
        }
        
        public static string Command_ToolManager_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ToolManager_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ToolManager_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ToolManager_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ToolTip_HelpText {
            get {
                return ResourceManager.GetString("Command_ToolTip_HelpText", resourceCulture);
            }
        }
        
        public static string Command_TransferLicense_Label {
            get {
                return ResourceManager.GetString("Command_TransferLicense_Label", resourceCulture);
            }
        }
        
        public static string Command_TransferLicense_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_TransferLicense_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_TransferLicense_Tooltip_Disabled_Text {
            get {
                return ResourceManager.GetString("Command_TransferLicense_Tooltip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string Command_TransferLicense_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_TransferLicense_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Undo_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Undo_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Undo_Label {
            get {
                return ResourceManager.GetString("Command_Undo_Label", resourceCulture);
            }
        }
        
        public static string Command_Undo_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Undo_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Undo_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Undo_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_UniversalDataRefresh_Label {
            get {
                return ResourceManager.GetString("Command_UniversalDataRefresh_Label", resourceCulture);
            }
        }
        
        public static string Command_UniversalDataRefresh_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_UniversalDataRefresh_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_UniversalDataRefresh_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_UniversalDataRefresh_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Unlink_Label {
            get {
                return ResourceManager.GetString("Command_Unlink_Label", resourceCulture);
            }
        }
        
        public static string Command_Unlink_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Unlink_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Unlink_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Unlink_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_UnloadAllTools_Label {
            get {
                return ResourceManager.GetString("Command_UnloadAllTools_Label", resourceCulture);
            }
        }
        
        public static string Command_UnloadAllTools_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_UnloadAllTools_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_UnloadAllTools_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_UnloadAllTools_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_UnSelect_KeyGesture {
            get {
                return ResourceManager.GetString("Command_UnSelect_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_UnSelect_Label {
            get {
                return ResourceManager.GetString("Command_UnSelect_Label", resourceCulture);
            }
        }
        
        public static string Command_UnSelect_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_UnSelect_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_UnSelect_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_UnSelect_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_UnselectAll_KeyGesture {
            get {
                return ResourceManager.GetString("Command_UnselectAll_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_UnselectAll_Label {
            get {
                return ResourceManager.GetString("Command_UnselectAll_Label", resourceCulture);
            }
        }
        
        public static string Command_UnselectAll_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_UnselectAll_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_UnselectAll_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_UnselectAll_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Unsmooth_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Unsmooth_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Unsmooth_Label {
            get {
                return ResourceManager.GetString("Command_Unsmooth_Label", resourceCulture);
            }
        }
        
        public static string Command_Unsmooth_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Unsmooth_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Unsmooth_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Unsmooth_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_UpdateColumn_Label {
            get {
                return ResourceManager.GetString("Command_UpdateColumn_Label", resourceCulture);
            }
        }
        
        public static string Command_UpdateColumn_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_UpdateColumn_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_UpdateColumn_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_UpdateColumn_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_UserBingKey_Label {
            get {
                return ResourceManager.GetString("Command_UserBingKey_Label", resourceCulture);
            }
        }
        
        public static string Command_UserBingKey_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_UserBingKey_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_UserBingKey_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_UserBingKey_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ViewEditMetadata_Label {
            get {
                return ResourceManager.GetString("Command_ViewEditMetadata_Label", resourceCulture);
            }
        }
        
        public static string Command_ViewEditMetadata_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ViewEditMetadata_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ViewEditMetadata_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ViewEditMetadata_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireGrid_3DMap_Label {
            get {
                return ResourceManager.GetString("Command_ViewEntireGrid_3DMap_Label", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireGrid_3DMap_MenuText {
            get {
                return ResourceManager.GetString("Command_ViewEntireGrid_3DMap_MenuText", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireGrid_3DMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ViewEntireGrid_3DMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireGrid_3DMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ViewEntireGrid_3DMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireLayer_Label {
            get {
                return ResourceManager.GetString("Command_ViewEntireLayer_Label", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireLayer_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ViewEntireLayer_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireLayer_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ViewEntireLayer_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireLayer_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ViewEntireLayer_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireMap_Label {
            get {
                return ResourceManager.GetString("Command_ViewEntireMap_Label", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireMap_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ViewEntireMap_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ViewEntireMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ViewEntireMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireSelectionLayer_Label {
            get {
                return ResourceManager.GetString("Command_ViewEntireSelectionLayer_Label", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireSelectionLayer_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ViewEntireSelectionLayer_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireSelectionLayer_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ViewEntireSelectionLayer_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ViewEntireSelectionLayer_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ViewEntireSelectionLayer_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ViewNearestTileServerLevel_Label {
            get {
                return ResourceManager.GetString("Command_ViewNearestTileServerLevel_Label", resourceCulture);
            }
        }
        
        public static string Command_ViewNearestTileServerLevel_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ViewNearestTileServerLevel_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ViewNearestTileServerLevel_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ViewNearestTileServerLevel_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ViewpointControl_3DMap_Label {
            get {
                return ResourceManager.GetString("Command_ViewpointControl_3DMap_Label", resourceCulture);
            }
        }
        
        public static string Command_ViewpointControl_3DMap_MenuText {
            get {
                return ResourceManager.GetString("Command_ViewpointControl_3DMap_MenuText", resourceCulture);
            }
        }
        
        public static string Command_ViewpointControl_3DMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ViewpointControl_3DMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ViewpointControl_3DMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ViewpointControl_3DMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ViewSelectedObjects_Label {
            get {
                return ResourceManager.GetString("Command_ViewSelectedObjects_Label", resourceCulture);
            }
        }
        
        public static string Command_ViewSelectedObjects_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ViewSelectedObjects_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ViewSelectedObjects_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ViewSelectedObjects_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Voronoi_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Voronoi_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Voronoi_Label {
            get {
                return ResourceManager.GetString("Command_Voronoi_Label", resourceCulture);
            }
        }
        
        public static string Command_Voronoi_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Voronoi_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Voronoi_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Voronoi_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_VoronoiTable_Label {
            get {
                return ResourceManager.GetString("Command_VoronoiTable_Label", resourceCulture);
            }
        }
        
        public static string Command_VoronoiTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_VoronoiTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_VoronoiTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_VoronoiTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_WebGeocode_Label {
            get {
                return ResourceManager.GetString("Command_WebGeocode_Label", resourceCulture);
            }
        }
    }
}
