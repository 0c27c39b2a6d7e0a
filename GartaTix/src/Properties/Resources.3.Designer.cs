namespace GartaTix.Properties {
    using global::System;
    
    
    public partial class Resources {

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
        
        public static string LayerLabels_Tab_ToolTip_Text {
            get {
                return ResourceManager.GetString("LayerLabels_Tab_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LayerOptionsButton_Label {
            get {
                return ResourceManager.GetString("LayerOptionsButton_Label", resourceCulture);
            }
        }
        
        public static string LayerStyle_Display_Header {
            get {
                return ResourceManager.GetString("LayerStyle_Display_Header", resourceCulture);
            }
        }
        
        public static string LayerStyle_Display_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Display_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Display_ShowCentroids_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Display_ShowCentroids_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Display_ShowLineDirection_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Display_ShowLineDirection_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Display_ShowNodes_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Display_ShowNodes_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_ImageStyle_GrayScale_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_ImageStyle_GrayScale_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_ImageStyle_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_ImageStyle_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_ImageStyles_Header {
            get {
                return ResourceManager.GetString("LayerStyle_ImageStyles_Header", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_Header {
            get {
                return ResourceManager.GetString("LayerStyle_Style_Header", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_LineStyle_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_LineStyle_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_LineStyle_Label {
            get {
                return ResourceManager.GetString("LayerStyle_Style_LineStyle_Label", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_RegionStyle_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_RegionStyle_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_RegionStyle_Label {
            get {
                return ResourceManager.GetString("LayerStyle_Style_RegionStyle_Label", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_StackedLineStyle_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_StackedLineStyle_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_StackedRegionStyle_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_StackedRegionStyle_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_SymbolRotation_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_SymbolRotation_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_SymbolRotation_Label {
            get {
                return ResourceManager.GetString("LayerStyle_Style_SymbolRotation_Label", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_SymbolStyle_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_SymbolStyle_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_SymbolStyle_Label {
            get {
                return ResourceManager.GetString("LayerStyle_Style_SymbolStyle_Label", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_SymbolStyleStacked_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_SymbolStyleStacked_KeyTip", resourceCulture);
            }
        }
        
        public static string LayerStyle_Style_TextStyle_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_TextStyle_KeyTip", resourceCulture);
            }
        }

        public static string LayerStyle_Style_ToggleStackedStyle_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_ToggleStackedStyle_KeyTip", resourceCulture);
            }
        }

        public static string LayerStyle_Style_ToggleStyleOverride_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Style_ToggleStyleOverride_KeyTip", resourceCulture);
            }
        }

        public static string LayerStyle_Tab_ToolTip_Text {
            get {
                return ResourceManager.GetString("LayerStyle_Tab_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LayerStyle_Transluceny_Header {
            get {
                return ResourceManager.GetString("LayerStyle_Transluceny_Header", resourceCulture);
            }
        }

        public static string LayerStyle_Transluceny_KeyTip {
            get {
                return ResourceManager.GetString("LayerStyle_Transluceny_KeyTip", resourceCulture);
            }
        }

        public static string LayerStyle_Transparency_Header {
            get {
                return ResourceManager.GetString("LayerStyle_Transparency_Header", resourceCulture);
            }
        }

        public static string LayerSymbolRotation_DisabledToolTip_Text {
            get {
                return ResourceManager.GetString("LayerSymbolRotation_DisabledToolTip_Text", resourceCulture);
            }
        }
        
        public static string LayerSymbolRotation_ToolTip_Description {
            get {
                return ResourceManager.GetString("LayerSymbolRotation_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string LayerSymbolRotation_ToolTip_Text {
            get {
                return ResourceManager.GetString("LayerSymbolRotation_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string LayerTranslucency_Description {
            get {
                return ResourceManager.GetString("LayerTranslucency_Description", resourceCulture);
            }
        }
        
        public static string LayerTranslucency_Label {
            get {
                return ResourceManager.GetString("LayerTranslucency_Label", resourceCulture);
            }
        }
        
        public static string LayerTranslucency_ToolTip_Description {
            get {
                return ResourceManager.GetString("LayerTranslucency_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string LayerTranslucency_ToolTip_Disabled_Text {
            get {
                return ResourceManager.GetString("LayerTranslucency_ToolTip_Disabled_Text", resourceCulture);
            }
        }
        
        public static string LayerTranslucency_ToolTip_Text {
            get {
                return ResourceManager.GetString("LayerTranslucency_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Layout_Align_AlignmentPanel_Text {
            get {
                return ResourceManager.GetString("Layout_Align_AlignmentPanel_Text", resourceCulture);
            }
        }
        
        public static string Layout_Align_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Align_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Align_Label {
            get {
                return ResourceManager.GetString("Layout_Align_Label", resourceCulture);
            }
        }

        public static string Layout_Arrange_BringToFront_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Arrange_BringToFront_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Arrange_Reorder_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Arrange_Reorder_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Arrange_Reorder_ToolTip_Description {
            get {
                return ResourceManager.GetString("Layout_Arrange_Reorder_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Layout_Arrange_Reorder_ToolTip_Text {
            get {
                return ResourceManager.GetString("Layout_Arrange_Reorder_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Layout_Arrange_ReorderDropDown_Label {
            get {
                return ResourceManager.GetString("Layout_Arrange_ReorderDropDown_Label", resourceCulture);
            }
        }
        
        public static string Layout_Arrange_SendToBack_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Arrange_SendToBack_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Clipboard_Header {
            get {
                return ResourceManager.GetString("Layout_Clipboard_Header", resourceCulture);
            }
        }

        public static string Layout_Clipboard_Redo_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Clipboard_Redo_KeyTip", resourceCulture);
            }
        }

        public static string Layout_Clipboard_Undo_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Clipboard_Undo_KeyTip", resourceCulture);
            }
        }

        public static string Layout_ClipboardGroup_KeyTip {
            get {
                return ResourceManager.GetString("Layout_ClipboardGroup_KeyTip", resourceCulture);
            }
        }

        public static string Layout_Edit_Arrangement_Header {
            get {
                return ResourceManager.GetString("Layout_Edit_Arrangement_Header", resourceCulture);
            }
        }

        public static string Layout_Edit_Header {
            get {
                return ResourceManager.GetString("Layout_Edit_Header", resourceCulture);
            }
        }

        public static string Layout_EditGroup_KeyTip {
            get {
                return ResourceManager.GetString("Layout_EditGroup_KeyTip", resourceCulture);
            }
        }

        public static string Layout_FrameRotation_ToolTip_Description {
            get {
                return ResourceManager.GetString("Layout_FrameRotation_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Layout_FrameRotation_ToolTip_Text {
            get {
                return ResourceManager.GetString("Layout_FrameRotation_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Layout_Frames_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Frames_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Frames_Label {
            get {
                return ResourceManager.GetString("Layout_Frames_Label", resourceCulture);
            }
        }
        
        public static string Layout_Frames_ToolTip_Description {
            get {
                return ResourceManager.GetString("Layout_Frames_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Layout_Frames_ToolTip_Text {
            get {
                return ResourceManager.GetString("Layout_Frames_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Layout_Grid_Header {
            get {
                return ResourceManager.GetString("Layout_Grid_Header", resourceCulture);
            }
        }
        
        public static string Layout_Grid_Keytip {
            get {
                return ResourceManager.GetString("Layout_Grid_Keytip", resourceCulture);
            }
        }

        public static string Layout_Guide_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Guide_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Guide_Label {
            get {
                return ResourceManager.GetString("Layout_Guide_Label", resourceCulture);
            }
        }
        
        public static string Layout_Guide_ToolTip_Description {
            get {
                return ResourceManager.GetString("Layout_Guide_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Layout_Guide_ToolTip_Text {
            get {
                return ResourceManager.GetString("Layout_Guide_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Layout_Insert_Header {
            get {
                return ResourceManager.GetString("Layout_Insert_Header", resourceCulture);
            }
        }

        public static string Layout_InsertGroup_KeyTip {
            get {
                return ResourceManager.GetString("Layout_InsertGroup_KeyTip", resourceCulture);
            }
        }

        public static string Layout_LayoutOptions_KeyTip {
            get {
                return ResourceManager.GetString("Layout_LayoutOptions_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_ModifyStyle_KeyTip {
            get {
                return ResourceManager.GetString("Layout_ModifyStyle_KeyTip", resourceCulture);
            }
        }

        public static string Layout_NewBrowser_Keytip {
            get {
                return ResourceManager.GetString("Layout_NewBrowser_Keytip", resourceCulture);
            }
        }

        public static string Layout_NewMap_Keytip {
            get {
                return ResourceManager.GetString("Layout_NewMap_Keytip", resourceCulture);
            }
        }

        public static string Layout_Options_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Options_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Options_Label {
            get {
                return ResourceManager.GetString("Layout_Options_Label", resourceCulture);
            }
        }

        public static string Layout_OutputGroup_KeyTip {
            get {
                return ResourceManager.GetString("Layout_OutputGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Page_GridLines_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Page_GridLines_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Page_GridSize_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Page_GridSize_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Page_GridSize_Label {
            get {
                return ResourceManager.GetString("Layout_Page_GridSize_Label", resourceCulture);
            }
        }
        
        public static string Layout_Page_GridSize_ToolTip_Description {
            get {
                return ResourceManager.GetString("Layout_Page_GridSize_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Layout_Page_GridSize_ToolTip_Text {
            get {
                return ResourceManager.GetString("Layout_Page_GridSize_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Layout_Page_Header {
            get {
                return ResourceManager.GetString("Layout_Page_Header", resourceCulture);
            }
        }

        public static string Layout_Page_PageSetup_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Page_PageSetup_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_PageGroup_KeyTip {
            get {
                return ResourceManager.GetString("Layout_PageGroup_KeyTip", resourceCulture);
            }
        }

        public static string Layout_RotateFrame_KeyTip {
            get {
                return ResourceManager.GetString("Layout_RotateFrame_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_RotateFrame_Label {
            get {
                return ResourceManager.GetString("Layout_RotateFrame_Label", resourceCulture);
            }
        }
        
        public static string Layout_RotateFrame_Label_Description {
            get {
                return ResourceManager.GetString("Layout_RotateFrame_Label_Description", resourceCulture);
            }
        }
        
        public static string Layout_RotateSymbol_KeyTip {
            get {
                return ResourceManager.GetString("Layout_RotateSymbol_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_RotateSymbol_Label {
            get {
                return ResourceManager.GetString("Layout_RotateSymbol_Label", resourceCulture);
            }
        }
        
        public static string Layout_RotateSymbol_Label_Description {
            get {
                return ResourceManager.GetString("Layout_RotateSymbol_Label_Description", resourceCulture);
            }
        }

        public static string Layout_Selection_Header {
            get {
                return ResourceManager.GetString("Layout_Selection_Header", resourceCulture);
            }
        }
        
        public static string Layout_Style_FrameStyle_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Style_FrameStyle_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_Style_Header {
            get {
                return ResourceManager.GetString("Layout_Style_Header", resourceCulture);
            }
        }

        public static string Layout_Style_LineStyle_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Style_LineStyle_KeyTip", resourceCulture);
            }
        }

        public static string Layout_Style_RegionStyle_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Style_RegionStyle_KeyTip", resourceCulture);
            }
        }

        public static string Layout_Style_SymbolStyle_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Style_SymbolStyle_KeyTip", resourceCulture);
            }
        }

        public static string Layout_Style_TextStyle_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Style_TextStyle_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_StyleGroup_KeyTip {
            get {
                return ResourceManager.GetString("Layout_StyleGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_SymbolRotation_ToolTip_Description {
            get {
                return ResourceManager.GetString("Layout_SymbolRotation_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Layout_SymbolRotation_ToolTip_Text {
            get {
                return ResourceManager.GetString("Layout_SymbolRotation_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Layout_SymbolStyles_KeyTip {
            get {
                return ResourceManager.GetString("Layout_SymbolStyles_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_SymbolStyles_Label {
            get {
                return ResourceManager.GetString("Layout_SymbolStyles_Label", resourceCulture);
            }
        }
        
        public static string Layout_SymbolStyles_ToolTip_Description {
            get {
                return ResourceManager.GetString("Layout_SymbolStyles_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Layout_SymbolStyles_ToolTip_Text {
            get {
                return ResourceManager.GetString("Layout_SymbolStyles_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Layout_Tab_AlignObjectsGroup_Label {
            get {
                return ResourceManager.GetString("Layout_Tab_AlignObjectsGroup_Label", resourceCulture);
            }
        }
        
        public static string Layout_Tab_GridGroup_Label {
            get {
                return ResourceManager.GetString("Layout_Tab_GridGroup_Label", resourceCulture);
            }
        }
        
        public static string Layout_Tab_GuidesGroup_Label {
            get {
                return ResourceManager.GetString("Layout_Tab_GuidesGroup_Label", resourceCulture);
            }
        }
        
        public static string Layout_Tab_NewLayout_Caption {
            get {
                return ResourceManager.GetString("Layout_Tab_NewLayout_Caption", resourceCulture);
            }
        }
        
        public static string Layout_Tab_ToolTip_Text {
            get {
                return ResourceManager.GetString("Layout_Tab_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Layout_Thumbnail_Label {
            get {
                return ResourceManager.GetString("Layout_Thumbnail_Label", resourceCulture);
            }
        }
        
        public static string Layout_Thumbnail_Label_ToolTip_Description {
            get {
                return ResourceManager.GetString("Layout_Thumbnail_Label_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Layout_Thumbnail_Label_ToolTip_Text {
            get {
                return ResourceManager.GetString("Layout_Thumbnail_Label_ToolTip_Text", resourceCulture);
            }
        }

        public static string Layout_Toolbar_TabHeader {
            get {
                return ResourceManager.GetString("Layout_Toolbar_TabHeader", resourceCulture);
            }
        }

        public static string Layout_Tools_Header {
            get {
                return ResourceManager.GetString("Layout_Tools_Header", resourceCulture);
            }
        }

        public static string Layout_Tools_Pan_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Tools_Pan_KeyTip", resourceCulture);
            }
        }

        public static string Layout_Tools_Select_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Tools_Select_KeyTip", resourceCulture);
            }
        }

        public static string Layout_Tools_ZoomIn_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Tools_ZoomIn_KeyTip", resourceCulture);
            }
        }

        public static string Layout_Tools_ZoomOut_KeyTip {
            get {
                return ResourceManager.GetString("Layout_Tools_ZoomOut_KeyTip", resourceCulture);
            }
        }
        
        public static string Layout_ToolsGroup_KeyTip {
            get {
                return ResourceManager.GetString("Layout_ToolsGroup_KeyTip", resourceCulture);
            }
        }
        
        public static string Legend_Alignment_KeyTip {
            get {
                return ResourceManager.GetString("Legend_Alignment_KeyTip", resourceCulture);
            }
        }
        
        public static string Legend_Content_Header {
            get {
                return ResourceManager.GetString("Legend_Content_Header", resourceCulture);
            }
        }
        
        public static string Legend_Content_KeyTip {
            get {
                return ResourceManager.GetString("Legend_Content_KeyTip", resourceCulture);
            }
        }
        
        public static string Legend_Content_ModifyLegend_KeyTip {
            get {
                return ResourceManager.GetString("Legend_Content_ModifyLegend_KeyTip", resourceCulture);
            }
        }
        
        public static string Legend_Content_ModifyTheme_KeyTip {
            get {
                return ResourceManager.GetString("Legend_Content_ModifyTheme_KeyTip", resourceCulture);
            }
        }
        
        public static string Legend_Content_QuickRefresh_KeyTip {
            get {
                return ResourceManager.GetString("Legend_Content_QuickRefresh_KeyTip", resourceCulture);
            }
        }
        
        public static string Legend_Content_Refresh_KeyTip {
            get {
                return ResourceManager.GetString("Legend_Content_Refresh_KeyTip", resourceCulture);
            }
        }
        
        public static string Legend_Content_RefreshAll_KeyTip {
            get {
                return ResourceManager.GetString("Legend_Content_RefreshAll_KeyTip", resourceCulture);
            }
        }
        
        public static string Legend_Guide_KeyTip {
            get {
                return ResourceManager.GetString("Legend_Guide_KeyTip", resourceCulture);
            }
        }
        
        public static string Legend_Guide_ToolTip_Description {
            get {
                return ResourceManager.GetString("Legend_Guide_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Legend_Guide_ToolTip_Text {
            get {
                return ResourceManager.GetString("Legend_Guide_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Library_Maintenance_ToolTip_Description {
            get {
                return ResourceManager.GetString("Library_Maintenance_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Library_Maintenance_ToolTip_Text {
            get {
                return ResourceManager.GetString("Library_Maintenance_ToolTip_Text", resourceCulture);
            }
        }

        public static string License_ActivateAdvancedLicense_Body_Text {
            get {
                return ResourceManager.GetString("License_ActivateAdvancedLicense_Body_Text", resourceCulture);
            }
        }
        
        public static string License_ActivateAdvancedLicense_Title_Text {
            get {
                return ResourceManager.GetString("License_ActivateAdvancedLicense_Title_Text", resourceCulture);
            }
        }

        public static string License_ActivateFlexeraLicenseForSubscriptionLicensedUser_Body_Text {
            get {
                return ResourceManager.GetString("License_ActivateFlexeraLicenseForSubscriptionLicensedUser_Body_Text", resourceCulture);
            }
        }
        
        public static string License_ActivateFlexeraLicenseForSubscriptionLicensedUser_Title_Text {
            get {
                return ResourceManager.GetString("License_ActivateFlexeraLicenseForSubscriptionLicensedUser_Title_Text", resourceCulture);
            }
        }
        
        public static string License_AdvancedVersion_Body_Text {
            get {
                return ResourceManager.GetString("License_AdvancedVersion_Body_Text", resourceCulture);
            }
        }

        public static string License_BingKey_KeyTip {
            get {
                return ResourceManager.GetString("License_BingKey_KeyTip", resourceCulture);
            }
        }

        public static string License_BorrowLicense_Body_Text {
            get {
                return ResourceManager.GetString("License_BorrowLicense_Body_Text", resourceCulture);
            }
        }

        public static string License_BorrowLicense_KeyTip {
            get {
                return ResourceManager.GetString("License_BorrowLicense_KeyTip", resourceCulture);
            }
        }

        public static string License_BorrowLicense_Title_Text {
            get {
                return ResourceManager.GetString("License_BorrowLicense_Title_Text", resourceCulture);
            }
        }

        public static string License_ReturnLicense_Body_Text {
            get {
                return ResourceManager.GetString("License_ReturnLicense_Body_Text", resourceCulture);
            }
        }

        public static string License_ReturnLicense_KeyTip {
            get {
                return ResourceManager.GetString("License_ReturnLicense_KeyTip", resourceCulture);
            }
        }

        public static string License_ReturnLicense_Title_Text {
            get {
                return ResourceManager.GetString("License_ReturnLicense_Title_Text", resourceCulture);
            }
        }

        public static string License_StartAdvancedEvaluation_KeyTip {
            get {
                return ResourceManager.GetString("License_StartAdvancedEvaluation_KeyTip", resourceCulture);
            }
        }
        
        public static string License_StartAdvancedEvaluation_Title_Text {
            get {
                return ResourceManager.GetString("License_StartAdvancedEvaluation_Title_Text", resourceCulture);
            }
        }
        
        public static string License_TransferLicense_Body_Text {
            get {
                return ResourceManager.GetString("License_TransferLicense_Body_Text", resourceCulture);
            }
        }

        public static string License_TransferLicense_KeyTip {
            get {
                return ResourceManager.GetString("License_TransferLicense_KeyTip", resourceCulture);
            }
        }

        public static string License_TransferLicense_Title_Text {
            get {
                return ResourceManager.GetString("License_TransferLicense_Title_Text", resourceCulture);
            }
        }
        
        public static string License_UserBingKey_Body_Text {
            get {
                return ResourceManager.GetString("License_UserBingKey_Body_Text", resourceCulture);
            }
        }
        
        public static string License_UserBingKey_Title_Text {
            get {
                return ResourceManager.GetString("License_UserBingKey_Title_Text", resourceCulture);
            }
        }
        
        public static string Map_AddToMap_KeyTip {
            get {
                return ResourceManager.GetString("Map_AddToMap_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_AddToMap_Label {
            get {
                return ResourceManager.GetString("Map_AddToMap_Label", resourceCulture);
            }
        }

        public static string Map_Align_ToolTip_Description {
            get {
                return ResourceManager.GetString("Map_Align_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Map_Align_ToolTip_Text {
            get {
                return ResourceManager.GetString("Map_Align_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Map_Analyze_AddDistrict_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_AddDistrict_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_AssignDistrict_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_AssignDistrict_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_DeleteDistrict_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_DeleteDistrict_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_HotLink_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_HotLink_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_InfoTool_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_InfoTool_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_Label {
            get {
                return ResourceManager.GetString("Map_Analyze_Label", resourceCulture);
            }
        }
        
        public static string Map_Analyze_Measure_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_Measure_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_Redistricter_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_Redistricter_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_Redistricter_Label {
            get {
                return ResourceManager.GetString("Map_Analyze_Redistricter_Label", resourceCulture);
            }
        }
        
        public static string Map_Analyze_Redistricter_ToolTip_Description {
            get {
                return ResourceManager.GetString("Map_Analyze_Redistricter_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Map_Analyze_Redistricter_ToolTip_Text {
            get {
                return ResourceManager.GetString("Map_Analyze_Redistricter_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Map_Analyze_RedistricterOptions_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_RedistricterOptions_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_RedistricterWindow_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_RedistricterWindow_KeyTip", resourceCulture);
            }
        }
        
        public static string Map_Analyze_RedistricterWindow_Label {
            get {
                return ResourceManager.GetString("Map_Analyze_RedistricterWindow_Label", resourceCulture);
            }
        }

        public static string Map_Analyze_SetTarget_KeyTip {
            get {
                return ResourceManager.GetString("Map_Analyze_SetTarget_KeyTip", resourceCulture);
            }
        }
    }
}
