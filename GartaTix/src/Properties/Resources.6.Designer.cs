namespace GartaTix.Properties {
    public partial class Resources {
        public static string Ribbon_Layout_Style_Expand_TooltTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Expand_TooltTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_FontColor_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_FontColor_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_FontColor_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_FontColor_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_FontColor_TooltTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_FontColor_TooltTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_FontFamily_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_FontFamily_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_FontFamily_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_FontFamily_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_FontFamily_TooTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_FontFamily_TooTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_FontSize_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_FontSize_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_FontSize_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_FontSize_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_FontSize_TooTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_FontSize_TooTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Halo_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Halo_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Halo_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Halo_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Halo_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Halo_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Halo_TooltTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Halo_TooltTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Highlight_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Highlight_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Highlight_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Highlight_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Highlight_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Highlight_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Highlight_TooltTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Highlight_TooltTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_IncreaseFont_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_IncreaseFont_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_IncreaseFontSize_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_IncreaseFontSize_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_IncreaseFontSize_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_IncreaseFontSize_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_IncreaseFontSize_TooltTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_IncreaseFontSize_TooltTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Italic_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Italic_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Italic_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Italic_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Italic_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Italic_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Italic_TooltTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Italic_TooltTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Shadow_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Shadow_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Shadow_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Shadow_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Shadow_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Shadow_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Shadow_TooltTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Shadow_TooltTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Underline_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Underline_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Underline_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Underline_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Underline_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Underline_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Style_Underline_TooltTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Style_Underline_TooltTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Tab_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Tab_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Layout_Tab_Label {
            get {
                return ResourceManager.GetString("Ribbon_Layout_Tab_Label", resourceCulture);
            }
        }
        public static string Ribbon_Legend_Refresh_Label {
            get {
                return ResourceManager.GetString("Ribbon_Legend_Refresh_Label", resourceCulture);
            }
        }
        public static string Ribbon_Legend_Refresh_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Legend_Refresh_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Legend_Tab_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Legend_Tab_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_LegendTools_ContextTab_Label {
            get {
                return ResourceManager.GetString("Ribbon_LegendTools_ContextTab_Label", resourceCulture);
            }
        }
        public static string Ribbon_LegendTools_Legend_Tab_Label {
            get {
                return ResourceManager.GetString("Ribbon_LegendTools_Legend_Tab_Label", resourceCulture);
            }
        }
        public static string Ribbon_Map_Cosmetic_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Map_Cosmetic_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Map_File_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Map_File_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Map_File_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Map_File_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Map_Select_Label {
            get {
                return ResourceManager.GetString("Ribbon_Map_Select_Label", resourceCulture);
            }
        }
        public static string Ribbon_Map_Select_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Map_Select_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Map_Tab_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Map_Tab_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Map_Tab_Label {
            get {
                return ResourceManager.GetString("Ribbon_Map_Tab_Label", resourceCulture);
            }
        }
        public static string Ribbon_Map_Tools_Label {
            get {
                return ResourceManager.GetString("Ribbon_Map_Tools_Label", resourceCulture);
            }
        }
        public static string Ribbon_Map_Tools_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Map_Tools_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Map_ToolsDropDown_ItemWidth {
            get {
                return ResourceManager.GetString("Ribbon_Map_ToolsDropDown_ItemWidth", resourceCulture);
            }
        }
        public static string Ribbon_Map_ToolsDropDown_Width {
            get {
                return ResourceManager.GetString("Ribbon_Map_ToolsDropDown_Width", resourceCulture);
            }
        }
        public static string Ribbon_MapTools_ContextTab_Label {
            get {
                return ResourceManager.GetString("Ribbon_MapTools_ContextTab_Label", resourceCulture);
            }
        }
        public static string Ribbon_MapTools_Time_Tab_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_MapTools_Time_Tab_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_MapTools_Time_Tab_Label {
            get {
                return ResourceManager.GetString("Ribbon_MapTools_Time_Tab_Label", resourceCulture);
            }
        }
        public static string Ribbon_QueryGallery_ButtonWidth {
            get {
                return ResourceManager.GetString("Ribbon_QueryGallery_ButtonWidth", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Buffer_Label {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Buffer_Label", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Buffer_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Buffer_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Create_InsertGallery_Filter_All {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Create_InsertGallery_Filter_All", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Create_InsertGallery_Filter_Lines {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Create_InsertGallery_Filter_Lines", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Create_InsertGallery_Filter_PointsandText {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Create_InsertGallery_Filter_PointsandText", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Create_InsertGallery_Filter_Regions {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Create_InsertGallery_Filter_Regions", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Create_InsertGallery_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Create_InsertGallery_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Create_InsertGallery_Label {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Create_InsertGallery_Label", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Create_InsertGallery_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Create_InsertGallery_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_CreateRegions_Label {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_CreateRegions_Label", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Geocode_Label {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Geocode_Label", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Regions_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Regions_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Select_Label {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Select_Label", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Select_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Select_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Style_Label {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Style_Label", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Style_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Style_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Tab_Keytip {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Tab_Keytip", resourceCulture);
            }
        }
        public static string Ribbon_Spatial_Tab_Label {
            get {
                return ResourceManager.GetString("Ribbon_Spatial_Tab_Label", resourceCulture);
            }
        }
        public static string Ribbon_Table_Clipboard_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Table_Clipboard_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Table_Library_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Table_Library_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Table_Library_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Table_Library_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Table_Options_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Table_Options_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Table_Options_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Table_Options_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Table_Save_Label {
            get {
                return ResourceManager.GetString("Ribbon_Table_Save_Label", resourceCulture);
            }
        }
        public static string Ribbon_Table_Save_Name {
            get {
                return ResourceManager.GetString("Ribbon_Table_Save_Name", resourceCulture);
            }
        }
        public static string Ribbon_Tables_Tab_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Tables_Tab_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Tables_Tab_Label {
            get {
                return ResourceManager.GetString("Ribbon_Tables_Tab_Label", resourceCulture);
            }
        }
        public static string Ribbon_Theme_DefaultTheme_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Theme_DefaultTheme_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Theme_DefaultTheme_Label {
            get {
                return ResourceManager.GetString("Ribbon_Theme_DefaultTheme_Label", resourceCulture);
            }
        }
        public static string Ribbon_Theme_DefaultTheme_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Theme_DefaultTheme_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Theme_DefaultTheme_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Theme_DefaultTheme_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Graduation_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Graduation_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Graduation_Label {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Graduation_Label", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Method_KeyTip {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Method_KeyTip", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Method_Label {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Method_Label", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Method_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Method_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Method_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Method_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Pie_ChartType_Label {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Pie_ChartType_Label", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Pie_ChartType_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Pie_ChartType_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Pie_ChartType_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Pie_ChartType_ToolTip_Text", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Pie_Method_Label {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Pie_Method_Label", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Pie_Method_ToolTip_Description {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Pie_Method_ToolTip_Description", resourceCulture);
            }
        }
        public static string Ribbon_Theme_Pie_Method_ToolTip_Text {
            get {
                return ResourceManager.GetString("Ribbon_Theme_Pie_Method_ToolTip_Text", resourceCulture);
            }
        }
        public static string RibbonState_Error_Message_Format {
            get {
                return ResourceManager.GetString("RibbonState_Error_Message_Format", resourceCulture);
            }
        }
        public static string RibbonState_Error_Message_Title {
            get {
                return ResourceManager.GetString("RibbonState_Error_Message_Title", resourceCulture);
            }
        }
        public static string RibbonState_LoadingError_Message_Format {
            get {
                return ResourceManager.GetString("RibbonState_LoadingError_Message_Format", resourceCulture);
            }
        }
        public static string Show_Status_Bar_Text {
            get {
                return ResourceManager.GetString("Show_Status_Bar_Text", resourceCulture);
            }
        }
        public static string SingularTaskString {
            get {
                return ResourceManager.GetString("SingularTaskString", resourceCulture);
            }
        }
        public static string Spatial_Clear_Map_Objects_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Clear_Map_Objects_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Clipboard_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Clipboard_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Clipboard_Label {
            get {
                return ResourceManager.GetString("Spatial_Clipboard_Label", resourceCulture);
            }
        }
        public static string Spatial_Create_Buffer_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_Buffer_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_BufferObjects_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_BufferObjects_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_ConvexHull_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_ConvexHull_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Arc_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Arc_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_ConvertToPolyline_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_ConvertToPolyline_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_ConvertToRegion_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_ConvertToRegion_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_CreateDriveRegions_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_CreateDriveRegions_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Ellipse_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Ellipse_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Enclose_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Enclose_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Line_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Line_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Polygon_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Polygon_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Polyline_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Polyline_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Rectangle_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Rectangle_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Rounded_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Rounded_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Symbol_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Symbol_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Text_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Text_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_Voronoi_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_Voronoi_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_InsertGallery_VoronoiTable_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_InsertGallery_VoronoiTable_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_Label {
            get {
                return ResourceManager.GetString("Spatial_Create_Label", resourceCulture);
            }
        }
        public static string Spatial_Create_LineStyle_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_LineStyle_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_RegionStyle_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_RegionStyle_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_SymbolStyle_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_SymbolStyle_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Create_TextStyle_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Create_TextStyle_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_DriveRegionsTable_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_DriveRegionsTable_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_AddNode_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_AddNode_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_CheckRegions_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_CheckRegions_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_Clean_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Clean_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_ClearTarget_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_ClearTarget_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_ClipRegion_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_ClipRegion_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_ClipRegion_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_ClipRegion_Label", resourceCulture);
            }
        }
        public static string Spatial_Edit_ClipRegion_ToolTip_Description {
            get {
                return ResourceManager.GetString("Spatial_Edit_ClipRegion_ToolTip_Description", resourceCulture);
            }
        }
        public static string Spatial_Edit_ClipRegion_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Edit_ClipRegion_ToolTip_Text", resourceCulture);
            }
        }
        public static string Spatial_Edit_ClipRegionToggle_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_ClipRegionToggle_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_Combine_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Combine_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_Combine_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_Combine_Label", resourceCulture);
            }
        }
        public static string Spatial_Edit_Combine_ToolTip_Description {
            get {
                return ResourceManager.GetString("Spatial_Edit_Combine_ToolTip_Description", resourceCulture);
            }
        }
        public static string Spatial_Edit_Combine_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Edit_Combine_ToolTip_Text", resourceCulture);
            }
        }
        public static string Spatial_Edit_CombineObjects_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_CombineObjects_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_CombineUsingCol_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_CombineUsingCol_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_Convert_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Convert_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_Convert_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_Convert_Label", resourceCulture);
            }
        }
        public static string Spatial_Edit_Convert_ToolTip_Description {
            get {
                return ResourceManager.GetString("Spatial_Edit_Convert_ToolTip_Description", resourceCulture);
            }
        }
        public static string Spatial_Edit_Convert_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Edit_Convert_ToolTip_Text", resourceCulture);
            }
        }
        public static string Spatial_Edit_DigitizerSetup_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_DigitizerSetup_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_Disaggregate_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Disaggregate_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_Disaggregate_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_Disaggregate_Label", resourceCulture);
            }
        }
        public static string Spatial_Edit_Disaggregate_ToolTip_Description {
            get {
                return ResourceManager.GetString("Spatial_Edit_Disaggregate_ToolTip_Description", resourceCulture);
            }
        }
        public static string Spatial_Edit_Disaggregate_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Edit_Disaggregate_ToolTip_Text", resourceCulture);
            }
        }
        public static string Spatial_Edit_Erase_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_Erase_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_Erase_Label {
            get {
                return ResourceManager.GetString("Spatial_Edit_Erase_Label", resourceCulture);
            }
        }
        public static string Spatial_Edit_Erase_ToolTip_Description {
            get {
                return ResourceManager.GetString("Spatial_Edit_Erase_ToolTip_Description", resourceCulture);
            }
        }
        public static string Spatial_Edit_Erase_ToolTip_Text {
            get {
                return ResourceManager.GetString("Spatial_Edit_Erase_ToolTip_Text", resourceCulture);
            }
        }
        public static string Spatial_Edit_EraseOutsideTarget_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_EraseOutsideTarget_KeyTip", resourceCulture);
            }
        }
        public static string Spatial_Edit_EraseTarget_KeyTip {
            get {
                return ResourceManager.GetString("Spatial_Edit_EraseTarget_KeyTip", resourceCulture);
            }
        }
    }
}
