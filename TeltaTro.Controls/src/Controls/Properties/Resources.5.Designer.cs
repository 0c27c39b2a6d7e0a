namespace TeltaTro.Controls.Properties {
    public partial class Resources {
        
        public static string Command_GridlineLabelAlignmentAbove_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentAbove_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentAbove_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentAbove_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentBelow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentBelow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentBelow_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentBelow_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentBelow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentBelow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentHorizontalCenter_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentHorizontalCenter_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentHorizontalCenter_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentHorizontalCenter_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentHorizontalCenter_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentHorizontalCenter_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentLeft_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentLeft_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentLeft_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentLeft_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentLeft_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentLeft_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentRight_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentRight_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentRight_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentRight_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentRight_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentRight_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentVerticalCenter_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentVerticalCenter_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentVerticalCenter_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentVerticalCenter_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelAlignmentVerticalCenter_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelAlignmentVerticalCenter_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelDirectionHorizontal_Label {
            get {
                return ResourceManager.GetString("Command_GridlineLabelDirectionHorizontal_Label", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelDirectionHorizontal_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelDirectionHorizontal_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelDirectionHorizontal_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelDirectionHorizontal_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelDirectionHorizontal_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelDirectionHorizontal_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelDirectionVertical_Label {
            get {
                return ResourceManager.GetString("Command_GridlineLabelDirectionVertical_Label", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelDirectionVertical_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelDirectionVertical_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelDirectionVertical_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelDirectionVertical_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelDirectionVertical_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelDirectionVertical_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelMapEdgeOffset_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelMapEdgeOffset_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelMapEdgeOffset_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelMapEdgeOffset_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelMapEdgeOffset_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelMapEdgeOffset_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelOffset_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlineLabelOffset_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelOffset_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlineLabelOffset_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlineLabelOffset_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlineLabelOffset_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_GridlinePropertiesDialog_Label {
            get {
                return ResourceManager.GetString("Command_GridlinePropertiesDialog_Label", resourceCulture);
            }
        }
        
        public static string Command_GridlinePropertiesDialog_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_GridlinePropertiesDialog_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_GridlinePropertiesDialog_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_GridlinePropertiesDialog_ToolTip_DisabledText", resourceCulture);
            }
        }
        
        public static string Command_GridlinePropertiesDialog_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_GridlinePropertiesDialog_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_HelpContents_Label {
            get {
                return ResourceManager.GetString("Command_HelpContents_Label", resourceCulture);
            }
        }
        
        public static string Command_HelpContents_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_HelpContents_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_HelpContents_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_HelpContents_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_HelpSearch_Label {
            get {
                return ResourceManager.GetString("Command_HelpSearch_Label", resourceCulture);
            }
        }
        
        public static string Command_HelpSearch_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_HelpSearch_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_HelpSearch_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_HelpSearch_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_HideSelectedWindow_Label {
            get {
                return ResourceManager.GetString("Command_HideSelectedWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_HideSelectedWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_HideSelectedWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_HideSelectedWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_HideSelectedWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_HideWindow_Label {
            get {
                return ResourceManager.GetString("Command_HideWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_HideWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_HideWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_HideWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_HideWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_HotLink_Label {
            get {
                return ResourceManager.GetString("Command_HotLink_Label", resourceCulture);
            }
        }
        
        public static string Command_HotLink_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_HotLink_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_HotLink_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_HotLink_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_HotlinkOptions_Label {
            get {
                return ResourceManager.GetString("Command_HotlinkOptions_Label", resourceCulture);
            }
        }
        
        public static string Command_HotLinkOptions_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_HotLinkOptions_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_HotLinkOptions_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_HotLinkOptions_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_Import_Label {
            get {
                return ResourceManager.GetString("Command_Import_Label", resourceCulture);
            }
        }
        
        public static string Command_Import_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_Import_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_Import_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_Import_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InfoWindow_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InfoWindow_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InfoWindow_Label {
            get {
                return ResourceManager.GetString("Command_InfoWindow_Label", resourceCulture);
            }
        }
        
        public static string Command_InfoWindow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InfoWindow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InfoWindow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InfoWindow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InsertArc_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InsertArc_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InsertArc_Label {
            get {
                return ResourceManager.GetString("Command_InsertArc_Label", resourceCulture);
            }
        }
        
        public static string Command_InsertArc_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InsertArc_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InsertArc_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InsertArc_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InsertEllipse_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InsertEllipse_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InsertEllipse_Label {
            get {
                return ResourceManager.GetString("Command_InsertEllipse_Label", resourceCulture);
            }
        }
        
        public static string Command_InsertEllipse_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InsertEllipse_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InsertEllipse_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InsertEllipse_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InsertLine_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InsertLine_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InsertLine_Label {
            get {
                return ResourceManager.GetString("Command_InsertLine_Label", resourceCulture);
            }
        }
        
        public static string Command_InsertLine_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InsertLine_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InsertLine_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InsertLine_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InsertPoint_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InsertPoint_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InsertPoint_Label {
            get {
                return ResourceManager.GetString("Command_InsertPoint_Label", resourceCulture);
            }
        }
        
        public static string Command_InsertPoint_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InsertPoint_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InsertPoint_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InsertPoint_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InsertPolygon_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InsertPolygon_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InsertPolygon_Label {
            get {
                return ResourceManager.GetString("Command_InsertPolygon_Label", resourceCulture);
            }
        }
        
        public static string Command_InsertPolygon_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InsertPolygon_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InsertPolygon_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InsertPolygon_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InsertPolyline_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InsertPolyline_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InsertPolyline_Label {
            get {
                return ResourceManager.GetString("Command_InsertPolyline_Label", resourceCulture);
            }
        }
        
        public static string Command_InsertPolyline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InsertPolyline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InsertPolyline_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InsertPolyline_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InsertRectangle_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InsertRectangle_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InsertRectangle_Label {
            get {
                return ResourceManager.GetString("Command_InsertRectangle_Label", resourceCulture);
            }
        }
        
        public static string Command_InsertRectangle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InsertRectangle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InsertRectangle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InsertRectangle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InsertRoundRectangle_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InsertRoundRectangle_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InsertRoundRectangle_Label {
            get {
                return ResourceManager.GetString("Command_InsertRoundRectangle_Label", resourceCulture);
            }
        }
        
        public static string Command_InsertRoundRectangle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InsertRoundRectangle_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InsertRoundRectangle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InsertRoundRectangle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InsertText_KeyGesture {
            get {
                return ResourceManager.GetString("Command_InsertText_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_InsertText_Label {
            get {
                return ResourceManager.GetString("Command_InsertText_Label", resourceCulture);
            }
        }
        
        public static string Command_InsertText_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InsertText_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InsertText_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InsertText_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_InvertSelection_Label {
            get {
                return ResourceManager.GetString("Command_InvertSelection_Label", resourceCulture);
            }
        }
        
        public static string Command_InvertSelection_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_InvertSelection_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_InvertSelection_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_InvertSelection_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelDisplayProps_Label {
            get {
                return ResourceManager.GetString("Command_LabelDisplayProps_Label", resourceCulture);
            }
        }
        
        public static string Command_LabelDisplayProps_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LabelDisplayProps_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LabelDisplayProps_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LabelDisplayProps_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelLineStyle_Label {
            get {
                return ResourceManager.GetString("Command_LabelLineStyle_Label", resourceCulture);
            }
        }
        
        public static string Command_LabelLineStyle_ToolTip_Decription {
            get {
                return ResourceManager.GetString("Command_LabelLineStyle_ToolTip_Decription", resourceCulture);
            }
        }
        
        public static string Command_LabelLineStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LabelLineStyle_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelPartialObject_Text {
            get {
                return ResourceManager.GetString("Command_LabelPartialObject_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelPartialObject_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LabelPartialObject_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LabelPartialObject_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LabelPartialObject_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelPosition_Text {
            get {
                return ResourceManager.GetString("Command_LabelPosition_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelPosition_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LabelPosition_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LabelPosition_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LabelPosition_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelPreviewOnOff_Label {
            get {
                return ResourceManager.GetString("Command_LabelPreviewOnOff_Label", resourceCulture);
            }
        }
        
        public static string Command_LabelPreviewOnOff_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LabelPreviewOnOff_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LabelPreviewOnOff_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LabelPreviewOnOff_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelPriority_Label {
            get {
                return ResourceManager.GetString("Command_LabelPriority_Label", resourceCulture);
            }
        }
        
        public static string Command_LabelPriority_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LabelPriority_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LabelPriority_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LabelPriority_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelRulesProps_Label {
            get {
                return ResourceManager.GetString("Command_LabelRulesProps_Label", resourceCulture);
            }
        }
        
        public static string Command_LabelRulesProps_ToolTip_Decription {
            get {
                return ResourceManager.GetString("Command_LabelRulesProps_ToolTip_Decription", resourceCulture);
            }
        }
        
        public static string Command_LabelRulesProps_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LabelRulesProps_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LabelTool_Label {
            get {
                return ResourceManager.GetString("Command_LabelTool_Label", resourceCulture);
            }
        }
        
        public static string Command_LabelTool_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LabelTool_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LabelTool_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LabelTool_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerControl_KeyGesture {
            get {
                return ResourceManager.GetString("Command_LayerControl_KeyGesture", resourceCulture);
            }
        }
        
        public static string Command_LayerControl_Label {
            get {
                return ResourceManager.GetString("Command_LayerControl_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerControl_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerControl_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerControl_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerControl_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerControlOptions_Label {
            get {
                return ResourceManager.GetString("Command_LayerControlOptions_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerControlOptions_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerControlOptions_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerControlOptions_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerControlOptions_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerEditableOff_Label {
            get {
                return ResourceManager.GetString("Command_LayerEditableOff_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerEditableOff_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerEditableOff_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerEditableOff_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerEditableOff_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerEditableOn_Label {
            get {
                return ResourceManager.GetString("Command_LayerEditableOn_Label", resourceCulture);
            }
        }
        
        public static string Command_LayerEditableOn_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerEditableOn_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerEditableOn_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerEditableOn_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelAbbreviationsUsing_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelAbbreviationsUsing_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelAbbreviationsUsing_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelAbbreviationsUsing_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelAllCaps_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelAllCaps_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelAllCaps_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelAllCaps_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelBackgroundColor_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelBackgroundColor_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelBackgroundColor_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelBackgroundColor_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelBold_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelBold_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelBold_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelBold_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelDecreaseFontSize_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelDecreaseFontSize_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelDecreaseFontSize_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelDecreaseFontSize_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelExpanded_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelExpanded_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelExpanded_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelExpanded_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelFontColor_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelFontColor_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelFontColor_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelFontColor_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelFontFamily_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelFontFamily_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelFontFamily_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelFontFamily_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelFontSize_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelFontSize_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelFontSize_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelFontSize_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelHalo_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelHalo_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelHalo_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelHalo_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelHighlight_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelHighlight_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelHighlight_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelHighlight_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelIncreaseFontSize_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelIncreaseFontSize_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelIncreaseFontSize_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelIncreaseFontSize_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelItalic_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelItalic_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelItalic_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelItalic_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelLabelUsing_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelLabelUsing_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelLabelUsing_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelLabelUsing_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelShadow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelShadow_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelShadow_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelShadow_ToolTip_Text", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelUnderline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_LayerLabelUnderline_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string Command_LayerLabelUnderline_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_LayerLabelUnderline_ToolTip_Text", resourceCulture);
            }
        }
    }
}
