namespace TeltaTro.Controls.Properties {
    
    
    public partial class Resources {
        
        public static string Command_LayerLineLabelCurvedDefaultCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelCurvedDefaultCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelCurvedDefaultCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelCurvedDefaultCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelCurvedDefaultCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelCurvedDefaultCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelCurvedWithFallbackCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelCurvedWithFallbackCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelCurvedWithFallbackCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelCurvedWithFallbackCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelCurvedWithFallbackCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelCurvedWithFallbackCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelHorizontalCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelHorizontalCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelHorizontalCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelHorizontalCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelHorizontalCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelHorizontalCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelRotatedCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelRotatedCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelRotatedCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelRotatedCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLineLabelRotatedCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineLabelRotatedCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLineStyle_Label {
            get {
                return ResourceManager.GetString("Command_LayerLineStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerLineStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLineStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLineStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLineStyleStacked_Label {
            get {
                return ResourceManager.GetString("Command_LayerLineStyleStacked_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerLineStyleStacked_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLineStyleStacked_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLineStyleStacked_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLineStyleStacked_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerPointsLabelDefaultCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerPointsLabelDefaultCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerPointsLabelDefaultCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerPointsLabelDefaultCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerPointsLabelDefaultCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerPointsLabelDefaultCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoPosCalloutCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoPosCalloutCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoPosCalloutCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoPosCalloutCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoPosCalloutCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoPosCalloutCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoPosCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoPosCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoPosCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoPosCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoPosCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoPosCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoPosOverflowCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoPosOverflowCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoPosOverflowCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoPosOverflowCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoPosOverflowCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoPosOverflowCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoRule_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoRule_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoRule_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoRule_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelAutoRule_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelAutoRule_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelCalloutCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelCalloutCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelCalloutCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelCalloutCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelCalloutCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelCalloutCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelCentroidCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelCentroidCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelCentroidCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelCentroidCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelCentroidCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelCentroidCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelOverflowCommand_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelOverflowCommand_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelOverflowCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelOverflowCommand_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionLabelOverflowCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionLabelOverflowCommand_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionStyle_Label {
            get {
                return ResourceManager.GetString("Command_LayerRegionStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerRegionStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerRegionStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerRegionStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerShowCentroids_Label {
            get {
                return ResourceManager.GetString("Command_LayerShowCentroids_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerShowCentroids_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerShowCentroids_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerShowCentroids_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerShowCentroids_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerShowLineDirection_Label {
            get {
                return ResourceManager.GetString("Command_LayerShowLineDirection_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerShowLineDirection_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerShowLineDirection_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerShowLineDirection_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerShowLineDirection_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerShowNodes_Label {
            get {
                return ResourceManager.GetString("Command_LayerShowNodes_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerShowNodes_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerShowNodes_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerShowNodes_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerShowNodes_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerSymbolStyle_Label {
            get {
                return ResourceManager.GetString("Command_LayerSymbolStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerSymbolStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerSymbolStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerSymbolStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerSymbolStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerSymbolStyleStacked_Label {
            get {
                return ResourceManager.GetString("Command_LayerSymbolStyleStacked_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerSymbolStyleStacked_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerSymbolStyleStacked_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerSymbolStyleStacked_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerSymbolStyleStacked_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerTextStyle_Label {
            get {
                return ResourceManager.GetString("Command_LayerTextStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerTextStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerTextStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerTextStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerTextStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertEllipse_Label {
            get {
                return ResourceManager.GetString("Command_LayoutInsertEllipse_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertEllipse_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutInsertEllipse_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertEllipse_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutInsertEllipse_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertImage_Label {
            get {
                return ResourceManager.GetString("Command_LayoutInsertImage_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertImage_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutInsertImage_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertImage_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutInsertImage_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertLine_Label {
            get {
                return ResourceManager.GetString("Command_LayoutInsertLine_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertLine_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutInsertLine_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertLine_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutInsertLine_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertPolygon_Label {
            get {
                return ResourceManager.GetString("Command_LayoutInsertPolygon_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertPolygon_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutInsertPolygon_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertPolygon_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutInsertPolygon_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertPolyline_Label {
            get {
                return ResourceManager.GetString("Command_LayoutInsertPolyline_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertPolyline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutInsertPolyline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertPolyline_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutInsertPolyline_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertRectangle_Label {
            get {
                return ResourceManager.GetString("Command_LayoutInsertRectangle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertRectangle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutInsertRectangle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertRectangle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutInsertRectangle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertRoundedRectangle_Label {
            get {
                return ResourceManager.GetString("Command_LayoutInsertRoundedRectangle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertRoundedRectangle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutInsertRoundedRectangle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertRoundedRectangle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutInsertRoundedRectangle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertSymbol_Label {
            get {
                return ResourceManager.GetString("Command_LayoutInsertSymbol_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertSymbol_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutInsertSymbol_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutInsertSymbol_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutInsertSymbol_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutLineStyle_Label {
            get {
                return ResourceManager.GetString("Command_LayoutLineStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutLineStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutLineStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutLineStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutLineStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutOptions_Label {
            get {
                return ResourceManager.GetString("Command_LayoutOptions_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutOptions_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutOptions_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutOptions_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutOptions_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutPageSetup_Label {
            get {
                return ResourceManager.GetString("Command_LayoutPageSetup_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutPageSetup_MenuItemText {
            get {
                return ResourceManager.GetString("Command_LayoutPageSetup_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_LayoutPageSetup_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutPageSetup_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutPageSetup_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutPageSetup_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutPan_Label {
            get {
                return ResourceManager.GetString("Command_LayoutPan_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutPan_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutPan_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutPan_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutPan_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutPreferences_Label {
            get {
                return ResourceManager.GetString("Command_LayoutPreferences_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutPreferences_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutPreferences_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutPreferences_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutPreferences_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutRegionStyle_Label {
            get {
                return ResourceManager.GetString("Command_LayoutRegionStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutRegionStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutRegionStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutRegionStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutRegionStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutSelect_Label {
            get {
                return ResourceManager.GetString("Command_LayoutSelect_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutSelect_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutSelect_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutSelect_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutSelect_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutSymbolStyle_Label {
            get {
                return ResourceManager.GetString("Command_LayoutSymbolStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutSymbolStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutSymbolStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutSymbolStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutSymbolStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutTextStyle_Label {
            get {
                return ResourceManager.GetString("Command_LayoutTextStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutTextStyle_MenuItemText {
            get {
                return ResourceManager.GetString("Command_LayoutTextStyle_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_LayoutTextStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutTextStyle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutTextStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutTextStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutZoomIn_Label {
            get {
                return ResourceManager.GetString("Command_LayoutZoomIn_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutZoomIn_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutZoomIn_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutZoomIn_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutZoomIn_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayoutZoomOut_Label {
            get {
                return ResourceManager.GetString("Command_LayoutZoomOut_Label", resourceCulture);
            }
        }
        
        public static string Command_LayoutZoomOut_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayoutZoomOut_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayoutZoomOut_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayoutZoomOut_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcAddDisplayOverride_Label {
            get {
                return ResourceManager.GetString("Command_LcAddDisplayOverride_Label", resourceCulture);
            }
        }
        
        public static string Command_LcAddDisplayOverride_MenuItemText {
            get {
                return ResourceManager.GetString("Command_LcAddDisplayOverride_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_LcAddDisplayOverride_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcAddDisplayOverride_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcAddDisplayOverride_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcAddDisplayOverride_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcAddGroup_Label {
            get {
                return ResourceManager.GetString("Command_LcAddGroup_Label", resourceCulture);
            }
        }
        
        public static string Command_LcAddGroup_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcAddGroup_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcAddGroup_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcAddGroup_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcAddLabelOverride_Label {
            get {
                return ResourceManager.GetString("Command_LcAddLabelOverride_Label", resourceCulture);
            }
        }
        
        public static string Command_LcAddLabelOverride_MenuItemText {
            get {
                return ResourceManager.GetString("Command_LcAddLabelOverride_MenuItemText", resourceCulture);
            }
        }
        
        public static string Command_LcAddLabelOverride_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcAddLabelOverride_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcAddLabelOverride_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcAddLabelOverride_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcBrowseTable_Label {
            get {
                return ResourceManager.GetString("Command_LcBrowseTable_Label", resourceCulture);
            }
        }
        
        public static string Command_LcBrowseTable_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcBrowseTable_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcBrowseTable_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcBrowseTable_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcClearCustomLabels_Label {
            get {
                return ResourceManager.GetString("Command_LcClearCustomLabels_Label", resourceCulture);
            }
        }
        
        public static string Command_LcClearCustomLabels_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcClearCustomLabels_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcClearCustomLabels_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcClearCustomLabels_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcDisplayOverrideProperties_Label {
            get {
                return ResourceManager.GetString("Command_LcDisplayOverrideProperties_Label", resourceCulture);
            }
        }
        
        public static string Command_LcDisplayOverrideProperties_MenuText {
            get {
                return ResourceManager.GetString("Command_LcDisplayOverrideProperties_MenuText", resourceCulture);
            }
        }
        
        public static string Command_LcDisplayOverrideProperties_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcDisplayOverrideProperties_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcDisplayOverrideProperties_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcDisplayOverrideProperties_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcLabelFont_Label {
            get {
                return ResourceManager.GetString("Command_LcLabelFont_Label", resourceCulture);
            }
        }
        
        public static string Command_LcLabelFont_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcLabelFont_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcLabelFont_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcLabelFont_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcLabelOverrideProperties_Label {
            get {
                return ResourceManager.GetString("Command_LcLabelOverrideProperties_Label", resourceCulture);
            }
        }
        
        public static string Command_LcLabelOverrideProperties_MenuText {
            get {
                return ResourceManager.GetString("Command_LcLabelOverrideProperties_MenuText", resourceCulture);
            }
        }
        
        public static string Command_LcLabelOverrideProperties_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcLabelOverrideProperties_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcLabelOverrideProperties_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcLabelOverrideProperties_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcLayerProperties_Label {
            get {
                return ResourceManager.GetString("Command_LcLayerProperties_Label", resourceCulture);
            }
        }
        
        public static string Command_LcLayerProperties_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcLayerProperties_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcLayerProperties_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcLayerProperties_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcLayerTimeProperties_Label {
            get {
                return ResourceManager.GetString("Command_LcLayerTimeProperties_Label", resourceCulture);
            }
        }
        
        public static string Command_LcLayerTimeProperties_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcLayerTimeProperties_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcLayerTimeProperties_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcLayerTimeProperties_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcMapOptions_Label {
            get {
                return ResourceManager.GetString("Command_LcMapOptions_Label", resourceCulture);
            }
        }
        
        public static string Command_LcMapOptions_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcMapOptions_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcMapOptions_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcMapOptions_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcOtherNoSelect_Label {
            get {
                return ResourceManager.GetString("Command_LcOtherNoSelect_Label", resourceCulture);
            }
        }
        
        public static string Command_LcOtherNoSelect_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LcOtherNoSelect_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LcOtherNoSelect_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LcOtherNoSelect_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LcRemoveOverride_Label {
            get {
                return ResourceManager.GetString("Command_LcRemoveOverride_Label", resourceCulture);
            }
        }
    }
}
