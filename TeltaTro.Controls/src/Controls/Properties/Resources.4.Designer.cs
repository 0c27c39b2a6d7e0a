#pragma warning disable 1591

namespace TeltaTro.Controls.Properties {
    
    
    public partial class Resources {
        
        public static string Command_Disabled_NeedClipRegion {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedClipRegion", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedContent {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedContent", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedCosmeticObject {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedCosmeticObject", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedDigitizerSetup {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedDigitizerSetup", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedEditableLayer {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedEditableLayer", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedEditedTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedEditedTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedEdits {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedEdits", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedFME {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedFME", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedFrontDocumentWindow {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedFrontDocumentWindow", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedInstalledPdfDriverAndFrontDocumentWindow {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedInstalledPdfDriverAndFrontDocumentWindow", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedLibraryServices {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedLibraryServices", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedLinkedTableNoPendingEdits {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedLinkedTableNoPendingEdits", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedManagedTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedManagedTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedMapSelection {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedMapSelection", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedMultipleSelection {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedMultipleSelection", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedNonReadOnlyOpenTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedNonReadOnlyOpenTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOneSelectedLayer {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOneSelectedLayer", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenBrowsable_Table {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenBrowsable_Table", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenDBMSConnection {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenDBMSConnection", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenMappable_Table {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenMappable_Table", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenMappable_Tables {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenMappable_Tables", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenOracleTables {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenOracleTables", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenOracleTablesWithPK {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenOracleTablesWithPK", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenOracleWorkspaces {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenOracleWorkspaces", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenQueryTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenQueryTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenRasterImageTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenRasterImageTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenTableNoZM {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenTableNoZM", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenTableOrDocumentWindow {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenTableOrDocumentWindow", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenTableOrLayoutWindow {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenTableOrLayoutWindow", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenTableWithNumericColumn {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenTableWithNumericColumn", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenUniversalDataTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenUniversalDataTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenUnnamedQuery {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenUnnamedQuery", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenWfsTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenWfsTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenWmsTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenWmsTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedOpenWmtsTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedOpenWmtsTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSelectedCommand {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSelectedCommand", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSelectedLabel {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSelectedLabel", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSelectedLayer {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSelectedLayer", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSelectedLayersWithLabelandLinesSupport {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSelectedLayersWithLabelandLinesSupport", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSelectedLayersWithLabelandPointsSupport {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSelectedLayersWithLabelandPointsSupport", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSelectedLayersWithLabelandRegionsSupport {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSelectedLayersWithLabelandRegionsSupport", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSelectedLayersWithLabelSupport {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSelectedLayersWithLabelSupport", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSelection {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSelection", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSetTarget {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSetTarget", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSetTargetSelect {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSetTargetSelect", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSetTargetSelectCut {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSetTargetSelectCut", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedSetTargetSelectNoZM {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedSetTargetSelectNoZM", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedStyleOverride {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedStyleOverride", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedThematic {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedThematic", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedTwoOrMoreLabellableLayers {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedTwoOrMoreLabellableLayers", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedTwoOrMoreOpenTable {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedTwoOrMoreOpenTable", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedValidBingPremiumLicense {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedValidBingPremiumLicense", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedVersionedOracleTables {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedVersionedOracleTables", resourceCulture);
            }
        }
        
        public static string Command_Disabled_NeedViewChange {
            get {
                return ResourceManager.GetString("Command_Disabled_NeedViewChange", resourceCulture);
            }
        }
        
        public static string Command_Disabled_OEMPlan {
            get {
                return ResourceManager.GetString("Command_Disabled_OEMPlan", resourceCulture);
            }
        }
        
        public static string Command_Disabled_OpenTable_SortFilter {
            get {
                return ResourceManager.GetString("Command_Disabled_OpenTable_SortFilter", resourceCulture);
            }
        }
        
        public static string Command_Disabled_PolylineSplitAtNode {
            get {
                return ResourceManager.GetString("Command_Disabled_PolylineSplitAtNode", resourceCulture);
            }
        }
        
        public static string Command_Disabled_PrismWindow {
            get {
                return ResourceManager.GetString("Command_Disabled_PrismWindow", resourceCulture);
            }
        }
        
        public static string Command_Disabled_Redistricter {
            get {
                return ResourceManager.GetString("Command_Disabled_Redistricter", resourceCulture);
            }
        }
        
        public static string Command_Disabled_SelectControlPointsFromMap {
            get {
                return ResourceManager.GetString("Command_Disabled_SelectControlPointsFromMap", resourceCulture);
            }
        }
        
        public static string Command_Disabled_StackedStyles {
            get {
                return ResourceManager.GetString("Command_Disabled_StackedStyles", resourceCulture);
            }
        }
        
        public static string Command_Disabled_ThreeDWindow {
            get {
                return ResourceManager.GetString("Command_Disabled_ThreeDWindow", resourceCulture);
            }
        }
        
        public static string Command_DisableGuidelines_Label {
            get {
                return ResourceManager.GetString("Command_DisableGuidelines_Label", resourceCulture);
            }
        }
        
        public static string Command_DisableGuidelines_MenuItemToggleText {
            get {
                return ResourceManager.GetString("Command_DisableGuidelines_MenuItemToggleText", resourceCulture);
            }
        }
        
        public static string Command_DisableGuidelines_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_DisableGuidelines_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_DisableGuidelines_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_DisableGuidelines_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_DisableOracleVersioning_Label {
            get {
                return ResourceManager.GetString("Command_DisableOracleVersioning_Label", resourceCulture);
            }
        }
        
        public static string Command_DisableOracleVersioning_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_DisableOracleVersioning_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_DisableOracleVersioning_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_DisableOracleVersioning_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Disaggregate_Label {
            get {
                return ResourceManager.GetString("Command_Disaggregate_Label", resourceCulture);
            }
        }
        
        public static string Command_Disaggregate_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Disaggregate_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Disaggregate_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Disaggregate_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_DiscardOverlapLabel_Text {
            get {
                return ResourceManager.GetString("Command_DiscardOverlapLabel_Text", resourceCulture);
            }
        }
        
        public static string Command_DiscardOverlapLabel_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_DiscardOverlapLabel_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_DiscardOverlapLabel_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_DiscardOverlapLabel_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_DistHorizontally_Label {
            get {
                return ResourceManager.GetString("Command_DistHorizontally_Label", resourceCulture);
            }
        }
        
        public static string Command_DistHorizontally_MenuItemText {
            get {
                return ResourceManager.GetString("Command_DistHorizontally_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_DistHorizontally_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_DistHorizontally_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_DistHorizontally_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_DistHorizontally_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_DistHorizontallyToPage_Label {
            get {
                return ResourceManager.GetString("Command_DistHorizontallyToPage_Label", resourceCulture);
            }
        }
        
        public static string Command_DistHorizontallyToPage_MenuItemText {
            get {
                return ResourceManager.GetString("Command_DistHorizontallyToPage_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_DistHorizontallyToPage_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_DistHorizontallyToPage_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_DistHorizontallyToPage_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_DistHorizontallyToPage_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_DistVertically_Label {
            get {
                return ResourceManager.GetString("Command_DistVertically_Label", resourceCulture);
            }
        }
        
        public static string Command_DistVertically_MenuItemText {
            get {
                return ResourceManager.GetString("Command_DistVertically_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_DistVertically_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_DistVertically_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_DistVertically_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_DistVertically_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_DistVerticallyToPage_Label {
            get {
                return ResourceManager.GetString("Command_DistVerticallyToPage_Label", resourceCulture);
            }
        }
        
        public static string Command_DistVerticallyToPage_MenuItemText {
            get {
                return ResourceManager.GetString("Command_DistVerticallyToPage_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_DistVerticallyToPage_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_DistVerticallyToPage_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_DistVerticallyToPage_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_DistVerticallyToPage_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_DragMap_KeyGesture {
            get {
                return ResourceManager.GetString("Command_DragMap_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_DragMap_Label {
            get {
                return ResourceManager.GetString("Command_DragMap_Label", resourceCulture);
            }
        }
        
        public static string Command_DragMap_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_DragMap_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_DragMap_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_DragMap_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_DriveRegionsTable_Label {
            get {
                return ResourceManager.GetString("Command_DriveRegionsTable_Label", resourceCulture);
            }
        }
        
        public static string Command_DriveRegionsTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_DriveRegionsTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_DriveRegionsTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_DriveRegionsTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_EmbedThemeLegend_Label {
            get {
                return ResourceManager.GetString("Command_EmbedThemeLegend_Label", resourceCulture);
            }
        }
        
        public static string Command_EmbedThemeLegend_MenuText {
            get {
                return ResourceManager.GetString("Command_EmbedThemeLegend_MenuText", resourceCulture);
            }
        }
        
        public static string Command_EmbedThemeLegend_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_EmbedThemeLegend_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_EmbedThemeLegend_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_EmbedThemeLegend_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_EnableOracleVersioning_Label {
            get {
                return ResourceManager.GetString("Command_EnableOracleVersioning_Label", resourceCulture);
            }
        }
        
        public static string Command_EnableOracleVersioning_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_EnableOracleVersioning_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_EnableOracleVersioning_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_EnableOracleVersioning_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Enclose_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Enclose_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Enclose_Label {
            get {
                return ResourceManager.GetString("Command_Enclose_Label", resourceCulture);
            }
        }
        
        public static string Command_Enclose_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Enclose_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Enclose_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Enclose_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_EraseOutsideTarget_Label {
            get {
                return ResourceManager.GetString("Command_EraseOutsideTarget_Label", resourceCulture);
            }
        }
        
        public static string Command_EraseOutsideTarget_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_EraseOutsideTarget_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_EraseOutsideTarget_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_EraseOutsideTarget_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_EraseTarget_Label {
            get {
                return ResourceManager.GetString("Command_EraseTarget_Label", resourceCulture);
            }
        }
        
        public static string Command_EraseTarget_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_EraseTarget_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_EraseTarget_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_EraseTarget_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Exit_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Exit_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Exit_Label {
            get {
                return ResourceManager.GetString("Command_Exit_Label", resourceCulture);
            }
        }
        
        public static string Command_Exit_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Exit_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Exit_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Exit_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ExitDisabled {
            get {
                return ResourceManager.GetString("Command_ExitDisabled", resourceCulture);
            }
        }
        
        public static string Command_ExplorerPreferences_Label {
            get {
                return ResourceManager.GetString("Command_ExplorerPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_ExplorerPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ExplorerPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_ExplorerPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ExplorerPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Export_Label {
            get {
                return ResourceManager.GetString("Command_Export_Label", resourceCulture);
            }
        }
        
        public static string Command_Export_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Export_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Export_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Export_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_ExportTimeSeries_Label {
            get {
                return ResourceManager.GetString("Command_ExportTimeSeries_Label", resourceCulture);
            }
        }
        
        public static string Command_Filter_Label {
            get {
                return ResourceManager.GetString("Command_Filter_Label", resourceCulture);
            }
        }
        
        public static string Command_Filter_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Filter_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Filter_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Filter_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Find_KeyGesture {
            get {
                return ResourceManager.GetString("Command_Find_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_Find_Label {
            get {
                return ResourceManager.GetString("Command_Find_Label", resourceCulture);
            }
        }
        
        public static string Command_Find_MenuItemText {
            get {
                return ResourceManager.GetString("Command_Find_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_Find_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Find_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Find_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Find_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_FindAddress_Label {
            get {
                return ResourceManager.GetString("Command_FindAddress_Label", resourceCulture);
            }
        }
        
        public static string Command_FindAddress_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_FindAddress_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_FindAddress_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_FindAddress_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_FindFrontSelection_KeyGesture {
            get {
                return ResourceManager.GetString("Command_FindFrontSelection_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_FindFrontSelection_Label {
            get {
                return ResourceManager.GetString("Command_FindFrontSelection_Label", resourceCulture);
            }
        }
        
        public static string Command_FindFrontSelection_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_FindFrontSelection_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_FindFrontSelection_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_FindFrontSelection_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_FindSelection_KeyGesture {
            get {
                return ResourceManager.GetString("Command_FindSelection_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_FindSelection_Label {
            get {
                return ResourceManager.GetString("Command_FindSelection_Label", resourceCulture);
            }
        }
        
        public static string Command_FindSelection_MenuItemText {
            get {
                return ResourceManager.GetString("Command_FindSelection_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_FindSelection_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_FindSelection_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_FindSelection_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_FindSelection_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_FitInWindow_Label {
            get {
                return ResourceManager.GetString("Command_FitInWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_FitInWindow_MenuItemText {
            get {
                return ResourceManager.GetString("Command_FitInWindow_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_FitInWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_FitInWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_FitInWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_FitInWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_FrameProperties_Label {
            get {
                return ResourceManager.GetString("Command_FrameProperties_Label", resourceCulture);
            }
        }
        
        public static string Command_FrameProperties_MenuItemText {
            get {
                return ResourceManager.GetString("Command_FrameProperties_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_FrameProperties_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_FrameProperties_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_FrameProperties_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_FrameProperties_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Geocode_Disabled {
            get {
                return ResourceManager.GetString("Command_Geocode_Disabled", resourceCulture);
            }
        }
        
        public static string Command_Geocode_Label {
            get {
                return ResourceManager.GetString("Command_Geocode_Label", resourceCulture);
            }
        }
        
        public static string Command_Geocode_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Geocode_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Geocode_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Geocode_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GetInfo_KeyGesture {
            get {
                return ResourceManager.GetString("Command_GetInfo_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_GetInfo_Label {
            get {
                return ResourceManager.GetString("Command_GetInfo_Label", resourceCulture);
            }
        }
        
        public static string Command_GetInfo_MenuText {
            get {
                return ResourceManager.GetString("Command_GetInfo_MenuText", resourceCulture);
            }
        }
        
        public static string Command_GetInfo_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GetInfo_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GetInfo_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GetInfo_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GetMapBasicUtilities_Label {
            get {
                return ResourceManager.GetString("Command_GetMapBasicUtilities_Label", resourceCulture);
            }
        }
        
        public static string Command_GetMapBasicUtilities_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GetMapBasicUtilities_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GetMapBasicUtilities_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GetMapBasicUtilities_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GraphWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_GraphWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_GraphWindow_Label {
            get {
                return ResourceManager.GetString("Command_GraphWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_GraphWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GraphWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GraphWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GraphWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineCreate_Label {
            get {
                return ResourceManager.GetString("Command_GridlineCreate_Label", resourceCulture);
            }
        }
        
        public static string Command_GridlineCreate_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineCreate_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineCreate_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineCreate_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineCreate_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineCreate_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignment_Label {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignment_Label", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentAbove_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentAbove_ToolTip_Description", resourceCulture);
            }
        }
    }
}
