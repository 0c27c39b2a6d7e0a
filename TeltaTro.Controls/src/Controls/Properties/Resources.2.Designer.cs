namespace TeltaTro.Controls.Properties {
    public partial class Resources {

        public static string Command_AddBasemapPreciselyBronze_Label {
            get {
                return ResourceManager.GetString("Command_AddBasemapPreciselyBronze_Label", resourceCulture);
            }
        }

        public static string Command_AddBasemapPreciselyBronze_MenuItemText {
            get {
                return ResourceManager.GetString("Command_AddBasemapPreciselyBronze_MenuItemText", resourceCulture);
            }
        }

        public static string Command_AddBasemapPreciselyBronze_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddBasemapPreciselyBronze_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddBasemapPreciselyIron_Label {
            get {
                return ResourceManager.GetString("Command_AddBasemapPreciselyIron_Label", resourceCulture);
            }
        }

        public static string Command_AddBasemapPreciselyIron_MenuItemText {
            get {
                return ResourceManager.GetString("Command_AddBasemapPreciselyIron_MenuItemText", resourceCulture);
            }
        }

        public static string Command_AddBasemapPreciselyIron_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddBasemapPreciselyIron_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddBasemapPreciselySteel_Label {
            get {
                return ResourceManager.GetString("Command_AddBasemapPreciselySteel_Label", resourceCulture);
            }
        }

        public static string Command_AddBasemapPreciselySteel_MenuItemText {
            get {
                return ResourceManager.GetString("Command_AddBasemapPreciselySteel_MenuItemText", resourceCulture);
            }
        }

        public static string Command_AddBasemapPreciselySteel_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddBasemapPreciselySteel_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddBasemapRoads_Label {
            get {
                return ResourceManager.GetString("Command_AddBasemapRoads_Label", resourceCulture);
            }
        }

        public static string Command_AddBasemapRoads_MenuItemText {
            get {
                return ResourceManager.GetString("Command_AddBasemapRoads_MenuItemText", resourceCulture);
            }
        }

        public static string Command_AddBasemapRoads_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddBasemapRoads_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddBrowserFrame_Label {
            get {
                return ResourceManager.GetString("Command_AddBrowserFrame_Label", resourceCulture);
            }
        }

        public static string Command_AddBrowserFrame_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddBrowserFrame_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddBrowserFrame_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddBrowserFrame_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddDotDensity_KeyGesture {
            get {
                return ResourceManager.GetString("Command_AddDotDensity_KeyGesture", resourceCulture);
            }
        }

        public static string Command_AddDotDensity_Label {
            get {
                return ResourceManager.GetString("Command_AddDotDensity_Label", resourceCulture);
            }
        }

        public static string Command_AddDotDensity_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddDotDensity_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddDotDensity_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddDotDensity_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddEmptyFrame_Label {
            get {
                return ResourceManager.GetString("Command_AddEmptyFrame_Label", resourceCulture);
            }
        }

        public static string Command_AddEmptyFrame_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddEmptyFrame_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddEmptyFrame_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddEmptyFrame_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddFrames_Label {
            get {
                return ResourceManager.GetString("Command_AddFrames_Label", resourceCulture);
            }
        }

        public static string Command_AddFrames_MenuItemText {
            get {
                return ResourceManager.GetString("Command_AddFrames_MenuItemText", resourceCulture);
            }
        }

        public static string Command_AddFrames_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddFrames_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddFrames_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddFrames_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddGeoMapBaseMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddGeoMapBaseMap_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddGrid_KeyGesture {
            get {
                return ResourceManager.GetString("Command_AddGrid_KeyGesture", resourceCulture);
            }
        }

        public static string Command_AddGrid_Label {
            get {
                return ResourceManager.GetString("Command_AddGrid_Label", resourceCulture);
            }
        }

        public static string Command_AddGrid_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddGrid_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddGrid_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddGrid_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddHorizontalGuideline_Label {
            get {
                return ResourceManager.GetString("Command_AddHorizontalGuideline_Label", resourceCulture);
            }
        }

        public static string Command_AddHorizontalGuideline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddHorizontalGuideline_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddHorizontalGuideline_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddHorizontalGuideline_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddIndividual_KeyGesture {
            get {
                return ResourceManager.GetString("Command_AddIndividual_KeyGesture", resourceCulture);
            }
        }

        public static string Command_AddIndividual_Label {
            get {
                return ResourceManager.GetString("Command_AddIndividual_Label", resourceCulture);
            }
        }

        public static string Command_AddIndividual_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddIndividual_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddIndividual_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddIndividual_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddLayers_Label {
            get {
                return ResourceManager.GetString("Command_AddLayers_Label", resourceCulture);
            }
        }

        public static string Command_AddLayers_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddLayers_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddLayers_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddLayers_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddLegends_Label {
            get {
                return ResourceManager.GetString("Command_AddLegends_Label", resourceCulture);
            }
        }

        public static string Command_AddLegends_MenuItemText {
            get {
                return ResourceManager.GetString("Command_AddLegends_MenuItemText", resourceCulture);
            }
        }

        public static string Command_AddLegends_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddLegends_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddLegends_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddLegends_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddMapFrame_Label {
            get {
                return ResourceManager.GetString("Command_AddMapFrame_Label", resourceCulture);
            }
        }

        public static string Command_AddMapFrame_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddMapFrame_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddMapFrame_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddMapFrame_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddNode_KeyGesture {
            get {
                return ResourceManager.GetString("Command_AddNode_KeyGesture", resourceCulture);
            }
        }

        public static string Command_AddNode_Label {
            get {
                return ResourceManager.GetString("Command_AddNode_Label", resourceCulture);
            }
        }

        public static string Command_AddNode_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddNode_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddNode_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddNode_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddPie_KeyGesture {
            get {
                return ResourceManager.GetString("Command_AddPie_KeyGesture", resourceCulture);
            }
        }

        public static string Command_AddPie_Label {
            get {
                return ResourceManager.GetString("Command_AddPie_Label", resourceCulture);
            }
        }

        public static string Command_AddPie_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddPie_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddPie_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddPie_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddPreciselyBaseMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddPreciselyBaseMap_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddRanged_KeyGesture {
            get {
                return ResourceManager.GetString("Command_AddRanged_KeyGesture", resourceCulture);
            }
        }

        public static string Command_AddRanged_Label {
            get {
                return ResourceManager.GetString("Command_AddRanged_Label", resourceCulture);
            }
        }

        public static string Command_AddRanged_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddRanged_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddRanged_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddRanged_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddSymbol_KeyGesture {
            get {
                return ResourceManager.GetString("Command_AddSymbol_KeyGesture", resourceCulture);
            }
        }

        public static string Command_AddSymbol_Label {
            get {
                return ResourceManager.GetString("Command_AddSymbol_Label", resourceCulture);
            }
        }

        public static string Command_AddSymbol_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddSymbol_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddSymbol_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddSymbol_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddTextFrame_Label {
            get {
                return ResourceManager.GetString("Command_AddTextFrame_Label", resourceCulture);
            }
        }

        public static string Command_AddTextFrame_MenuItemText {
            get {
                return ResourceManager.GetString("Command_AddTextFrame_MenuItemText", resourceCulture);
            }
        }

        public static string Command_AddTextFrame_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddTextFrame_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddTextFrame_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddTextFrame_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddThematic_KeyGesture {
            get {
                return ResourceManager.GetString("Command_AddThematic_KeyGesture", resourceCulture);
            }
        }

        public static string Command_AddThematic_Label {
            get {
                return ResourceManager.GetString("Command_AddThematic_Label", resourceCulture);
            }
        }

        public static string Command_AddThematic_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddThematic_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddThematic_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddThematic_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddToLibrary_Label {
            get {
                return ResourceManager.GetString("Command_AddToLibrary_Label", resourceCulture);
            }
        }

        public static string Command_AddToLibrary_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddToLibrary_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddToLibrary_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddToLibrary_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AddVerticalGuideline_Label {
            get {
                return ResourceManager.GetString("Command_AddVerticalGuideline_Label", resourceCulture);
            }
        }

        public static string Command_AddVerticalGuideline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddVerticalGuideline_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddVerticalGuideline_Tooltip_Text {
            get {
                return ResourceManager.GetString("Command_AddVerticalGuideline_Tooltip_Text", resourceCulture);
            }
        }

        public static string Command_AddWorkspace_KeyGesture {
            get {
                return ResourceManager.GetString("Command_AddWorkspace_KeyGesture", resourceCulture);
            }
        }

        public static string Command_AddWorkspace_Label {
            get {
                return ResourceManager.GetString("Command_AddWorkspace_Label", resourceCulture);
            }
        }

        public static string Command_AddWorkspace_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AddWorkspace_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AddWorkspace_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AddWorkspace_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AdornmentProperties_Label {
            get {
                return ResourceManager.GetString("Command_AdornmentProperties_Label", resourceCulture);
            }
        }

        public static string Command_AdornmentProperties_MenuText {
            get {
                return ResourceManager.GetString("Command_AdornmentProperties_MenuText", resourceCulture);
            }
        }

        public static string Command_AdornmentProperties_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AdornmentProperties_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AdornmentProperties_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AdornmentProperties_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AlignHorizontalCenter_Label {
            get {
                return ResourceManager.GetString("Command_AlignHorizontalCenter_Label", resourceCulture);
            }
        }

        public static string Command_AlignHorizontalCenter_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AlignHorizontalCenter_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AlignHorizontalCenter_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AlignHorizontalCenter_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AlignVerticalCenter_Label {
            get {
                return ResourceManager.GetString("Command_AlignVerticalCenter_Label", resourceCulture);
            }
        }

        public static string Command_AlignVerticalCenter_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AlignVerticalCenter_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AlignVerticalCenter_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AlignVerticalCenter_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AllowDuplicate_Text {
            get {
                return ResourceManager.GetString("Command_AllowDuplicate_Text", resourceCulture);
            }
        }

        public static string Command_AllowDuplicate_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AllowDuplicate_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AllowDuplicate_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AllowDuplicate_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AllowOverlapLabel_Text {
            get {
                return ResourceManager.GetString("Command_AllowOverlapLabel_Text", resourceCulture);
            }
        }

        public static string Command_AllowOverlapLabel_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_AllowOverlapLabel_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_AllowOverlapLabel_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_AllowOverlapLabel_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_AlwaysEnabled {
            get {
                return ResourceManager.GetString("Command_AlwaysEnabled", resourceCulture);
            }
        }

        public static string Command_Append_Label {
            get {
                return ResourceManager.GetString("Command_Append_Label", resourceCulture);
            }
        }

        public static string Command_Append_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Append_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_Append_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Append_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_Assign_Label {
            get {
                return ResourceManager.GetString("Command_Assign_Label", resourceCulture);
            }
        }

        public static string Command_Assign_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Assign_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_Assign_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Assign_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_BingTermsOfUse_Label {
            get {
                return ResourceManager.GetString("Command_BingTermsOfUse_Label", resourceCulture);
            }
        }

        public static string Command_BingTermsOfUse_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_BingTermsOfUse_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_BingTermsOfUse_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_BingTermsOfUse_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_BorrowLicense_Label {
            get {
                return ResourceManager.GetString("Command_BorrowLicense_Label", resourceCulture);
            }
        }

        public static string Command_BorrowLicense_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_BorrowLicense_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_BorrowLicense_Tooltip_Disabled_Text {
            get {
                return ResourceManager.GetString("Command_BorrowLicense_Tooltip_Disabled_Text", resourceCulture);
            }
        }

        public static string Command_BorrowLicense_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_BorrowLicense_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_BringToFront_Label {
            get {
                return ResourceManager.GetString("Command_BringToFront_Label", resourceCulture);
            }
        }

        public static string Command_BringToFront_MenuItemText {
            get {
                return ResourceManager.GetString("Command_BringToFront_MenuItemText", resourceCulture);
            }
        }

        public static string Command_BringToFront_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_BringToFront_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_BringToFront_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_BringToFront_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_BrowserFont_KeyGesture {
            get {
                return ResourceManager.GetString("Command_BrowserFont_KeyGesture", resourceCulture);
            }
        }

        public static string Command_BrowserFont_Label {
            get {
                return ResourceManager.GetString("Command_BrowserFont_Label", resourceCulture);
            }
        }

        public static string Command_BrowserFont_Tooltip_Description {
            get {
                return ResourceManager.GetString("Command_BrowserFont_Tooltip_Description", resourceCulture);
            }
        }

        public static string Command_BrowserFont_Tooltip_Text {
            get {
                return ResourceManager.GetString("Command_BrowserFont_Tooltip_Text", resourceCulture);
            }
        }

        public static string Command_BrowserPreferences_Label {
            get {
                return ResourceManager.GetString("Command_BrowserPreferences_Label", resourceCulture);
            }
        }

        public static string Command_BrowserPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_BrowserPreferences_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_BrowserPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_BrowserPreferences_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_Buffer_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Buffer_KeyGesture", resourceCulture);
            }
        }

        public static string Command_Buffer_Label {
            get {
                return ResourceManager.GetString("Command_Buffer_Label", resourceCulture);
            }
        }

        public static string Command_Buffer_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Buffer_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_Buffer_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Buffer_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_BufferTable_Label {
            get {
                return ResourceManager.GetString("Command_BufferTable_Label", resourceCulture);
            }
        }

        public static string Command_BufferTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_BufferTable_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_BufferTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_BufferTable_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_CalcColStats_Label {
            get {
                return ResourceManager.GetString("Command_CalcColStats_Label", resourceCulture);
            }
        }

        public static string Command_CalcColStats_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_CalcColStats_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_CalcColStats_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_CalcColStats_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_Category_ApplicationCommands {
            get {
                return ResourceManager.GetString("Command_Category_ApplicationCommands", resourceCulture);
            }
        }

        public static string Command_Category_BrowserCommands {
            get {
                return ResourceManager.GetString("Command_Category_BrowserCommands", resourceCulture);
            }
        }

        public static string Command_Category_EditCommands {
            get {
                return ResourceManager.GetString("Command_Category_EditCommands", resourceCulture);
            }
        }

        public static string Command_Category_GridlineCommands {
            get {
                return ResourceManager.GetString("Command_Category_GridlineCommands", resourceCulture);
            }
        }

        public static string Command_Category_HelpCommands {
            get {
                return ResourceManager.GetString("Command_Category_HelpCommands", resourceCulture);
            }
        }

        public static string Command_Category_LayerCommands {
            get {
                return ResourceManager.GetString("Command_Category_LayerCommands", resourceCulture);
            }
        }

        public static string Command_Category_LayerEditCommands {
            get {
                return ResourceManager.GetString("Command_Category_LayerEditCommands", resourceCulture);
            }
        }

        public static string Command_Category_LayerLabelCommands {
            get {
                return ResourceManager.GetString("Command_Category_LayerLabelCommands", resourceCulture);
            }
        }

        public static string Command_Category_LayoutDesignerCommands {
            get {
                return ResourceManager.GetString("Command_Category_LayoutDesignerCommands", resourceCulture);
            }
        }

        public static string Command_Category_LegendCommands {
            get {
                return ResourceManager.GetString("Command_Category_LegendCommands", resourceCulture);
            }
        }

        public static string Command_Category_MapCommands {
            get {
                return ResourceManager.GetString("Command_Category_MapCommands", resourceCulture);
            }
        }

        public static string Command_Category_MapDisplayCommands {
            get {
                return ResourceManager.GetString("Command_Category_MapDisplayCommands", resourceCulture);
            }
        }

        public static string Command_Category_OracleWorkspaceCommands {
            get {
                return ResourceManager.GetString("Command_Category_OracleWorkspaceCommands", resourceCulture);
            }
        }

        public static string Command_Category_PreferenceCommands {
            get {
                return ResourceManager.GetString("Command_Category_PreferenceCommands", resourceCulture);
            }
        }

        public static string Command_Category_QueryCommands {
            get {
                return ResourceManager.GetString("Command_Category_QueryCommands", resourceCulture);
            }
        }

        public static string Command_Category_RedistrictCommands {
            get {
                return ResourceManager.GetString("Command_Category_RedistrictCommands", resourceCulture);
            }
        }

        public static string Command_Category_SpatialCommands {
            get {
                return ResourceManager.GetString("Command_Category_SpatialCommands", resourceCulture);
            }
        }

        public static string Command_Category_TableCommands {
            get {
                return ResourceManager.GetString("Command_Category_TableCommands", resourceCulture);
            }
        }

        public static string Command_Category_TableListCommands {
            get {
                return ResourceManager.GetString("Command_Category_TableListCommands", resourceCulture);
            }
        }

        public static string Command_Category_ThemeCommands {
            get {
                return ResourceManager.GetString("Command_Category_ThemeCommands", resourceCulture);
            }
        }

        public static string Command_Category_ToolCommands {
            get {
                return ResourceManager.GetString("Command_Category_ToolCommands", resourceCulture);
            }
        }

        public static string Command_Category_WebServiceCommands {
            get {
                return ResourceManager.GetString("Command_Category_WebServiceCommands", resourceCulture);
            }
        }

        public static string Command_Category_WindowCommands {
            get {
                return ResourceManager.GetString("Command_Category_WindowCommands", resourceCulture);
            }
        }

        public static string Command_Category_WindowListCommands {
            get {
                return ResourceManager.GetString("Command_Category_WindowListCommands", resourceCulture);
            }
        }

        public static string Command_ChangeFrameStyle_Label {
            get {
                return ResourceManager.GetString("Command_ChangeFrameStyle_Label", resourceCulture);
            }
        }

        public static string Command_ChangeFrameStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ChangeFrameStyle_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ChangeFrameStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ChangeFrameStyle_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ChangeMapProjection_Label {
            get {
                return ResourceManager.GetString("Command_ChangeMapProjection_Label", resourceCulture);
            }
        }

        public static string Command_ChangeMapProjection_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ChangeMapProjection_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ChangeMapProjection_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ChangeMapProjection_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ChangeSymbol_Label {
            get {
                return ResourceManager.GetString("Command_ChangeSymbol_Label", resourceCulture);
            }
        }

        public static string Command_ChangeSymbol_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ChangeSymbol_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ChangeSymbol_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ChangeSymbol_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ChangeView_KeyGesture {
            get {
                return ResourceManager.GetString("Command_ChangeView_KeyGesture", resourceCulture);
            }
        }

        public static string Command_ChangeView_Label {
            get {
                return ResourceManager.GetString("Command_ChangeView_Label", resourceCulture);
            }
        }

        public static string Command_ChangeView_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ChangeView_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ChangeView_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ChangeView_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_CheckRegions_KeyGesture {
            get {
                return ResourceManager.GetString("Command_CheckRegions_KeyGesture", resourceCulture);
            }
        }

        public static string Command_CheckRegions_Label {
            get {
                return ResourceManager.GetString("Command_CheckRegions_Label", resourceCulture);
            }
        }

        public static string Command_CheckRegions_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_CheckRegions_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_CheckRegions_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_CheckRegions_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_Clean_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Clean_KeyGesture", resourceCulture);
            }
        }

        public static string Command_Clean_Label {
            get {
                return ResourceManager.GetString("Command_Clean_Label", resourceCulture);
            }
        }

        public static string Command_Clean_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Clean_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_Clean_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Clean_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ClearAll_Label {
            get {
                return ResourceManager.GetString("Command_ClearAll_Label", resourceCulture);
            }
        }

        public static string Command_ClearAll_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ClearAll_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ClearAll_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ClearAll_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ClearCosmetic_Label {
            get {
                return ResourceManager.GetString("Command_ClearCosmetic_Label", resourceCulture);
            }
        }

        public static string Command_ClearCosmetic_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ClearCosmetic_MenuItemText", resourceCulture);
            }
        }

        public static string Command_ClearCosmetic_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ClearCosmetic_ToolTip_Description", resourceCulture);
            }
        }
    }
}
