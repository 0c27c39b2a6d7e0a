namespace TeltaTro.RasterEngine.UI.Resources {
    using System;
    
    
    public partial class Strings {
        
        /// <summary>
        ///   Looks up a localized string similar to Display region &amp; border.
        /// </summary>
        public static string Contour_DisplayRegionBorder {
            get {
                return ResourceManager.GetString("Contour_DisplayRegionBorder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display region &amp; border.
        /// </summary>
        public static string Contour_DisplayRegionBorder_Description {
            get {
                return ResourceManager.GetString("Contour_DisplayRegionBorder_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed Interval.
        /// </summary>
        public static string Contour_FixedIntervalMethod {
            get {
                return ResourceManager.GetString("Contour_FixedIntervalMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed Interval Method.
        /// </summary>
        public static string Contour_FixedIntervalMethod_Description {
            get {
                return ResourceManager.GetString("Contour_FixedIntervalMethod_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include class table attributes.
        /// </summary>
        public static string Contour_IncludeClassTableAttributes {
            get {
                return ResourceManager.GetString("Contour_IncludeClassTableAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include class table attributes.
        /// </summary>
        public static string Contour_IncludeClassTableAttributes_Description {
            get {
                return ResourceManager.GetString("Contour_IncludeClassTableAttributes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data min should not be greater than max value.
        /// </summary>
        public static string Contour_Inerval_GreaterValue_validation {
            get {
                return ResourceManager.GetString("Contour_Inerval_GreaterValue_validation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Max should not be less than min value.
        /// </summary>
        public static string Contour_Inerval_LesserValue_validation {
            get {
                return ResourceManager.GetString("Contour_Inerval_LesserValue_validation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum.
        /// </summary>
        public static string Contour_InputDataRange_Maximum {
            get {
                return ResourceManager.GetString("Contour_InputDataRange_Maximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum input data range.
        /// </summary>
        public static string Contour_InputDataRange_Maximum_Description {
            get {
                return ResourceManager.GetString("Contour_InputDataRange_Maximum_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum.
        /// </summary>
        public static string Contour_InputDataRange_Minimum {
            get {
                return ResourceManager.GetString("Contour_InputDataRange_Minimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum input data range.
        /// </summary>
        public static string Contour_InputDataRange_Minimum_Description {
            get {
                return ResourceManager.GetString("Contour_InputDataRange_Minimum_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interpolation.
        /// </summary>
        public static string Contour_Interpolation {
            get {
                return ResourceManager.GetString("Contour_Interpolation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interpolation.
        /// </summary>
        public static string Contour_Interpolation_Description {
            get {
                return ResourceManager.GetString("Contour_Interpolation_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval.
        /// </summary>
        public static string Contour_Interval {
            get {
                return ResourceManager.GetString("Contour_Interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Contour_interval_Cancel {
            get {
                return ResourceManager.GetString("Contour_interval_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        public static string Contour_Interval_Count {
            get {
                return ResourceManager.GetString("Contour_Interval_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of intervals to create..
        /// </summary>
        public static string Contour_Interval_Description {
            get {
                return ResourceManager.GetString("Contour_Interval_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Contour_interval_OK {
            get {
                return ResourceManager.GetString("Contour_interval_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval Style.
        /// </summary>
        public static string Contour_Interval_Style {
            get {
                return ResourceManager.GetString("Contour_Interval_Style", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string Contour_Interval_Value {
            get {
                return ResourceManager.GetString("Contour_Interval_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value GT.
        /// </summary>
        public static string Contour_Interval_Value_GT {
            get {
                return ResourceManager.GetString("Contour_Interval_Value_GT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value LTE.
        /// </summary>
        public static string Contour_Interval_Value_LTE {
            get {
                return ResourceManager.GetString("Contour_Interval_Value_LTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List.
        /// </summary>
        public static string Contour_IntervalList {
            get {
                return ResourceManager.GetString("Contour_IntervalList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of Intervals to create .
        ///
        ///Eg: 10,20 where 10 is interval value and 20 is the interval lable..
        /// </summary>
        public static string Contour_IntervalList_Description {
            get {
                return ResourceManager.GetString("Contour_IntervalList_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval method.
        /// </summary>
        public static string Contour_IntervalMethod {
            get {
                return ResourceManager.GetString("Contour_IntervalMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval method.
        /// </summary>
        public static string Contour_IntervalMethod_Description {
            get {
                return ResourceManager.GetString("Contour_IntervalMethod_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval.
        /// </summary>
        public static string Contour_Intervals {
            get {
                return ResourceManager.GetString("Contour_Intervals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style.
        /// </summary>
        public static string Contour_IntervalStyle {
            get {
                return ResourceManager.GetString("Contour_IntervalStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval Style.
        /// </summary>
        public static string Contour_IntervalStyle_Description {
            get {
                return ResourceManager.GetString("Contour_IntervalStyle_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Width.
        /// </summary>
        public static string Contour_LineWidth {
            get {
                return ResourceManager.GetString("Contour_LineWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Major Interval Style.
        /// </summary>
        public static string Contour_MajorIntervalStyle {
            get {
                return ResourceManager.GetString("Contour_MajorIntervalStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Major Interval Style.
        /// </summary>
        public static string Contour_MajorIntervalStyle_Description {
            get {
                return ResourceManager.GetString("Contour_MajorIntervalStyle_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Methods.
        /// </summary>
        public static string Contour_Method {
            get {
                return ResourceManager.GetString("Contour_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        public static string Contour_Method_Description {
            get {
                return ResourceManager.GetString("Contour_Method_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Methods.
        /// </summary>
        public static string Contour_Methods {
            get {
                return ResourceManager.GetString("Contour_Methods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Area.
        /// </summary>
        public static string Contour_MinArea {
            get {
                return ResourceManager.GetString("Contour_MinArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Area of polygon.
        /// </summary>
        public static string Contour_MinArea_Description {
            get {
                return ResourceManager.GetString("Contour_MinArea_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header.
        /// </summary>
        public static string Contour_Rect_Header {
            get {
                return ResourceManager.GetString("Contour_Rect_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select rectangular split region.
        /// </summary>
        public static string Contour_Rect_Header_Description {
            get {
                return ResourceManager.GetString("Contour_Rect_Header_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max X.
        /// </summary>
        public static string Contour_Rect_MaxX {
            get {
                return ResourceManager.GetString("Contour_Rect_MaxX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right bottom X value.
        /// </summary>
        public static string Contour_Rect_MaxX_Description {
            get {
                return ResourceManager.GetString("Contour_Rect_MaxX_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Y.
        /// </summary>
        public static string Contour_Rect_MaxY {
            get {
                return ResourceManager.GetString("Contour_Rect_MaxY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right bottom Y value.
        /// </summary>
        public static string Contour_Rect_MaxY_Description {
            get {
                return ResourceManager.GetString("Contour_Rect_MaxY_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min X.
        /// </summary>
        public static string Contour_Rect_MinX {
            get {
                return ResourceManager.GetString("Contour_Rect_MinX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left top X value.
        /// </summary>
        public static string Contour_Rect_MinX_Description {
            get {
                return ResourceManager.GetString("Contour_Rect_MinX_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Y.
        /// </summary>
        public static string Contour_Rect_MinY {
            get {
                return ResourceManager.GetString("Contour_Rect_MinY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left top Y value.
        /// </summary>
        public static string Contour_Rect_MinY_Description {
            get {
                return ResourceManager.GetString("Contour_Rect_MinY_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the region for the contour.
        /// </summary>
        public static string Contour_Region_Description {
            get {
                return ResourceManager.GetString("Contour_Region_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Region area.
        /// </summary>
        public static string Contour_regionArea {
            get {
                return ResourceManager.GetString("Contour_regionArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area coordinates.
        /// </summary>
        public static string Contour_regionArea_Description {
            get {
                return ResourceManager.GetString("Contour_regionArea_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolution.
        /// </summary>
        public static string Contour_resolution {
            get {
                return ResourceManager.GetString("Contour_resolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid resolution. Specifies the size of grid cells..
        /// </summary>
        public static string Contour_resolution_Description {
            get {
                return ResourceManager.GetString("Contour_resolution_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rows.
        /// </summary>
        public static string Contour_rows {
            get {
                return ResourceManager.GetString("Contour_rows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contour map output grid row count..
        /// </summary>
        public static string Contour_rows_Description {
            get {
                return ResourceManager.GetString("Contour_rows_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seamless output.
        /// </summary>
        public static string Contour_SeamlessOutput {
            get {
                return ResourceManager.GetString("Contour_SeamlessOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seamless output.
        /// </summary>
        public static string Contour_SeamlessOutput_Description {
            get {
                return ResourceManager.GetString("Contour_SeamlessOutput_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show border in subregion only.
        /// </summary>
        public static string Contour_ShowBorderInRegion {
            get {
                return ResourceManager.GetString("Contour_ShowBorderInRegion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show border in subregion only.
        /// </summary>
        public static string Contour_ShowBorderInRegion_Description {
            get {
                return ResourceManager.GetString("Contour_ShowBorderInRegion_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spacing.
        /// </summary>
        public static string Contour_Spacing {
            get {
                return ResourceManager.GetString("Contour_Spacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval creation spacing method.
        ///No of intervals to create will be based on this method..
        /// </summary>
        public static string Contour_Spacing_Description {
            get {
                return ResourceManager.GetString("Contour_Spacing_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify styles used to draw contours and gradient.
        /// </summary>
        public static string Contour_Styles_Description {
            get {
                return ResourceManager.GetString("Contour_Styles_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sub Region.
        /// </summary>
        public static string Contour_SubRegion {
            get {
                return ResourceManager.GetString("Contour_SubRegion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contour Type.
        /// </summary>
        public static string Contour_Type {
            get {
                return ResourceManager.GetString("Contour_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type of contour shape to generate..
        /// </summary>
        public static string Contour_Type_Description {
            get {
                return ResourceManager.GetString("Contour_Type_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use style of input grid.
        /// </summary>
        public static string Contour_UseClrFromSrcGrid {
            get {
                return ResourceManager.GetString("Contour_UseClrFromSrcGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use style of input grid.
        /// </summary>
        public static string Contour_UseClrFromSrcGrid_Description {
            get {
                return ResourceManager.GetString("Contour_UseClrFromSrcGrid_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Min Area.
        /// </summary>
        public static string Contour_UseMinArea {
            get {
                return ResourceManager.GetString("Contour_UseMinArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use minimum area for polygons.
        /// </summary>
        public static string Contour_UseMinArea_Description {
            get {
                return ResourceManager.GetString("Contour_UseMinArea_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid data max.
        /// </summary>
        public static string ContourInterval_DataMax {
            get {
                return ResourceManager.GetString("ContourInterval_DataMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid data min.
        /// </summary>
        public static string ContourInterval_DataMin {
            get {
                return ResourceManager.GetString("ContourInterval_DataMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input.
        /// </summary>
        public static string Contours_Input {
            get {
                return ResourceManager.GetString("Contours_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input grid.
        /// </summary>
        public static string Contours_Input_Description {
            get {
                return ResourceManager.GetString("Contours_Input_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string Contours_Output {
            get {
                return ResourceManager.GetString("Contours_Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output TAB name.
        /// </summary>
        public static string Contours_Output_Description {
            get {
                return ResourceManager.GetString("Contours_Output_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Contours.
        /// </summary>
        public static string Contours_Title {
            get {
                return ResourceManager.GetString("Contours_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        public static string Convert_Apply {
            get {
                return ResourceManager.GetString("Convert_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export row origin from.
        /// </summary>
        public static string Convert_AsciiExportFromOption {
            get {
                return ResourceManager.GetString("Convert_AsciiExportFromOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export row origin from.
        /// </summary>
        public static string Convert_AsciiExportFromOption_Description {
            get {
                return ResourceManager.GetString("Convert_AsciiExportFromOption_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Null value.
        /// </summary>
        public static string Convert_AsciiNullValue {
            get {
                return ResourceManager.GetString("Convert_AsciiNullValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Null value.
        /// </summary>
        public static string Convert_AsciiNullValue_Description {
            get {
                return ResourceManager.GetString("Convert_AsciiNullValue_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Convert_Cancel {
            get {
                return ResourceManager.GetString("Convert_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cell origin at.
        /// </summary>
        public static string Convert_CellOriginAt {
            get {
                return ResourceManager.GetString("Convert_CellOriginAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cell origin at.
        /// </summary>
        public static string Convert_CellOriginAt_Description {
            get {
                return ResourceManager.GetString("Convert_CellOriginAt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cells per pixel.
        /// </summary>
        public static string Convert_CellsPerPixel {
            get {
                return ResourceManager.GetString("Convert_CellsPerPixel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert To.
        /// </summary>
        public static string Convert_Convert_To {
            get {
                return ResourceManager.GetString("Convert_Convert_To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decimation factor.
        /// </summary>
        public static string Convert_DecimitionFactor {
            get {
                return ResourceManager.GetString("Convert_DecimitionFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decimation step..
        /// </summary>
        public static string Convert_DecimitionFactor_Description {
            get {
                return ResourceManager.GetString("Convert_DecimitionFactor_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delimiter.
        /// </summary>
        public static string Convert_Delimiter {
            get {
                return ResourceManager.GetString("Convert_Delimiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value separater character between grid values or neighboring grid cells in exported file..
        /// </summary>
        public static string Convert_Delimiter_Description {
            get {
                return ResourceManager.GetString("Convert_Delimiter_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display output.
        /// </summary>
        public static string Convert_DisplayOutput {
            get {
                return ResourceManager.GetString("Convert_DisplayOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display output.
        /// </summary>
        public static string Convert_DisplayOutput_Description {
            get {
                return ResourceManager.GetString("Convert_DisplayOutput_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export tabl as.
        /// </summary>
        public static string Convert_ExportTabAs {
            get {
                return ResourceManager.GetString("Convert_ExportTabAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export tabl as.
        /// </summary>
        public static string Convert_ExportTabAs_Description {
            get {
                return ResourceManager.GetString("Convert_ExportTabAs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input.
        /// </summary>
        public static string Convert_Input {
            get {
                return ResourceManager.GetString("Convert_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input raster table..
        /// </summary>
        public static string Convert_Input_Description {
            get {
                return ResourceManager.GetString("Convert_Input_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Output.
        /// </summary>
        public static string Convert_OpenOutput {
            get {
                return ResourceManager.GetString("Convert_OpenOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string Convert_Options_Description {
            get {
                return ResourceManager.GetString("Convert_Options_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string Convert_Output {
            get {
                return ResourceManager.GetString("Convert_Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string Convert_Output_Description {
            get {
                return ResourceManager.GetString("Convert_Output_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output field type.
        /// </summary>
        public static string Convert_OutputFieldType {
            get {
                return ResourceManager.GetString("Convert_OutputFieldType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output field type.
        /// </summary>
        public static string Convert_OutputFieldType_Description {
            get {
                return ResourceManager.GetString("Convert_OutputFieldType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pixels per cell.
        /// </summary>
        public static string Convert_PixelsPerCell {
            get {
                return ResourceManager.GetString("Convert_PixelsPerCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Precision.
        /// </summary>
        public static string Convert_precision {
            get {
                return ResourceManager.GetString("Convert_precision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid resolution..
        /// </summary>
        public static string Convert_precision_Description {
            get {
                return ResourceManager.GetString("Convert_precision_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolution.
        /// </summary>
        public static string Convert_Resolution {
            get {
                return ResourceManager.GetString("Convert_Resolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolution.
        /// </summary>
        public static string Convert_Resolution_Description {
            get {
                return ResourceManager.GetString("Convert_Resolution_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert Raster.
        /// </summary>
        public static string Convert_Title {
            get {
                return ResourceManager.GetString("Convert_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select parameters for Raster to ASCII conversion.
        /// </summary>
        public static string Convert_To_Description {
            get {
                return ResourceManager.GetString("Convert_To_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string Convert_ToGroupBoxHeader {
            get {
                return ResourceManager.GetString("Convert_ToGroupBoxHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate X.
        /// </summary>
        public static string CoordinateX {
            get {
                return ResourceManager.GetString("CoordinateX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X coordinate.
        /// </summary>
        public static string CoordinateX_Desc {
            get {
                return ResourceManager.GetString("CoordinateX_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate Y.
        /// </summary>
        public static string CoordinateY {
            get {
                return ResourceManager.GetString("CoordinateY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y coordinate.
        /// </summary>
        public static string CoordinateY_Desc {
            get {
                return ResourceManager.GetString("CoordinateY_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CopyRaster_Cancel {
            get {
                return ResourceManager.GetString("CopyRaster_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Appender.
        /// </summary>
        public static string CopyRaster_CopyAppender {
            get {
                return ResourceManager.GetString("CopyRaster_CopyAppender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display.
        /// </summary>
        public static string CopyRaster_Display {
            get {
                return ResourceManager.GetString("CopyRaster_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string CopyRaster_HeaderName {
            get {
                return ResourceManager.GetString("CopyRaster_HeaderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path.
        /// </summary>
        public static string CopyRaster_HeaderPath {
            get {
                return ResourceManager.GetString("CopyRaster_HeaderPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string CopyRaster_Save {
            get {
                return ResourceManager.GetString("CopyRaster_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save As.
        /// </summary>
        public static string CopyRaster_SaveAs {
            get {
                return ResourceManager.GetString("CopyRaster_SaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Corner.
        /// </summary>
        public static string Corner {
            get {
                return ResourceManager.GetString("Corner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cosinus.
        /// </summary>
        public static string Cosinus {
            get {
                return ResourceManager.GetString("Cosinus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        public static string Count {
            get {
                return ResourceManager.GetString("Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aspect grid.
        /// </summary>
        public static string Create_AspectGrid {
            get {
                return ResourceManager.GetString("Create_AspectGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generates a grid representing compass direction in degrees in clockwise..
        /// </summary>
        public static string Create_AspectGrid_Description {
            get {
                return ResourceManager.GetString("Create_AspectGrid_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Grid.
        /// </summary>
        public static string Create_Grid {
            get {
                return ResourceManager.GetString("Create_Grid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope grid.
        /// </summary>
        public static string Create_slopeGrid {
            get {
                return ResourceManager.GetString("Create_slopeGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generates a grid representing slope in Degrees..
        /// </summary>
        public static string Create_slopeGrid_Description {
            get {
                return ResourceManager.GetString("Create_slopeGrid_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output
        /// </summary>
        public static string CreateOutputTAB {
            get {
                return ResourceManager.GetString("CreateOutputTAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        public static string CreateRasterMenu_Advanced {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Advanced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User defined algorithms.
        /// </summary>
        public static string CreateRasterMenu_Advanced_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Advanced_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Density.
        /// </summary>
        public static string CreateRasterMenu_DataDensity {
            get {
                return ResourceManager.GetString("CreateRasterMenu_DataDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Point Separation.
        /// </summary>
        public static string CreateRasterMenu_DataPointSeparation {
            get {
                return ResourceManager.GetString("CreateRasterMenu_DataPointSeparation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The distance between data points in the input file.
        /// </summary>
        public static string CreateRasterMenu_DataPointSeparation_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_DataPointSeparation_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elevation Model.
        /// </summary>
        public static string CreateRasterMenu_ElevationModel {
            get {
                return ResourceManager.GetString("CreateRasterMenu_ElevationModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elevation Model.
        /// </summary>
        public static string CreateRasterMenu_ElevationModel_MapTab {
            get {
                return ResourceManager.GetString("CreateRasterMenu_ElevationModel_MapTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimate Contour.
        /// </summary>
        public static string CreateRasterMenu_Estimate {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Estimate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generates a contour shape by estimation.
        /// </summary>
        public static string CreateRasterMenu_Estimate_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Estimate_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assignment.
        /// </summary>
        public static string CreateRasterMenu_Group_Assignment {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Group_Assignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heat Map.
        /// </summary>
        public static string CreateRasterMenu_Group_Heatmap {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Group_Heatmap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interpolation.
        /// </summary>
        public static string CreateRasterMenu_Group_Interpolation {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Group_Interpolation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LIDAR Analysis.
        /// </summary>
        public static string CreateRasterMenu_Group_LIDARAnalysis {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Group_LIDARAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interpolation.
        /// </summary>
        public static string CreateRasterMenu_Interpolation {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Interpolation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inverse Distance Weighting.
        /// </summary>
        public static string CreateRasterMenu_InverseDistanceWeighting {
            get {
                return ResourceManager.GetString("CreateRasterMenu_InverseDistanceWeighting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distributes sample values among empty cells..
        /// </summary>
        public static string CreateRasterMenu_InverseDistanceWeighting_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_InverseDistanceWeighting_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Curvature.
        /// </summary>
        public static string CreateRasterMenu_MinimunCurvature {
            get {
                return ResourceManager.GetString("CreateRasterMenu_MinimunCurvature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distributes sample values among empty cells..
        /// </summary>
        public static string CreateRasterMenu_MinimunCurvature_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_MinimunCurvature_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multifile Interpolation.
        /// </summary>
        public static string CreateRasterMenu_MultifileInterpolation {
            get {
                return ResourceManager.GetString("CreateRasterMenu_MultifileInterpolation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Natural Neighbor.
        /// </summary>
        public static string CreateRasterMenu_NaturalNeighbor {
            get {
                return ResourceManager.GetString("CreateRasterMenu_NaturalNeighbor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distributes sample values among empty cells..
        /// </summary>
        public static string CreateRasterMenu_NaturalNeighbor_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_NaturalNeighbor_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nearest Neighbor.
        /// </summary>
        public static string CreateRasterMenu_NearestNeighbor {
            get {
                return ResourceManager.GetString("CreateRasterMenu_NearestNeighbor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Each empty cell takes on the value of the sample nearest it.
        /// </summary>
        public static string CreateRasterMenu_NearestNeighbor_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_NearestNeighbor_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample Count.
        /// </summary>
        public static string CreateRasterMenu_SampleCount {
            get {
                return ResourceManager.GetString("CreateRasterMenu_SampleCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of data points in the input file used to calculate a surface estimate.
        /// </summary>
        public static string CreateRasterMenu_SampleCount_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_SampleCount_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample Density.
        /// </summary>
        public static string CreateRasterMenu_SampleDensity {
            get {
                return ResourceManager.GetString("CreateRasterMenu_SampleDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The average number of data points per cell in the input file used to calculate a surface estimate.
        /// </summary>
        public static string CreateRasterMenu_SampleDensity_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_SampleDensity_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spatial Modelling.
        /// </summary>
        public static string CreateRasterMenu_SpatialModelling {
            get {
                return ResourceManager.GetString("CreateRasterMenu_SpatialModelling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stamp.
        /// </summary>
        public static string CreateRasterMenu_Stamp {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Stamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distributes sample values among empty cells..
        /// </summary>
        public static string CreateRasterMenu_Stamp_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Stamp_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tree Canopy Analysis.
        /// </summary>
        public static string CreateRasterMenu_TreeCanopyAnalysis {
            get {
                return ResourceManager.GetString("CreateRasterMenu_TreeCanopyAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triangulation.
        /// </summary>
        public static string CreateRasterMenu_Triangulation {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Triangulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighs the areas around a point and calculates their values using a triangle-based algorithm.
        /// </summary>
        public static string CreateRasterMenu_Triangulation_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_Triangulation_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighted Estimate.
        /// </summary>
        public static string CreateRasterMenu_WeightedEstimate {
            get {
                return ResourceManager.GetString("CreateRasterMenu_WeightedEstimate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generates a grid using the values of points within each cell..
        /// </summary>
        public static string CreateRasterMenu_WeightedEstimate_Desc {
            get {
                return ResourceManager.GetString("CreateRasterMenu_WeightedEstimate_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aspect.
        /// </summary>
        public static string Cross_Section_Aspect {
            get {
                return ResourceManager.GetString("Cross_Section_Aspect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto.
        /// </summary>
        public static string Cross_Section_Auto {
            get {
                return ResourceManager.GetString("Cross_Section_Auto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis Options.
        /// </summary>
        public static string Cross_Section_AxisOptions {
            get {
                return ResourceManager.GetString("Cross_Section_AxisOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid Options.
        /// </summary>
        public static string Cross_Section_GridOptions {
            get {
                return ResourceManager.GetString("Cross_Section_GridOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Profiles.
        /// </summary>
        public static string Cross_Section_Lock_Profiles {
            get {
                return ResourceManager.GetString("Cross_Section_Lock_Profiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock two profile lines.
        /// </summary>
        public static string Cross_Section_Lock_Profiles_Desc {
            get {
                return ResourceManager.GetString("Cross_Section_Lock_Profiles_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string Cross_Section_Options {
            get {
                return ResourceManager.GetString("Cross_Section_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save as CSV.
        /// </summary>
        public static string Cross_Section_Save_Grid_Data {
            get {
                return ResourceManager.GetString("Cross_Section_Save_Grid_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cross Section.
        /// </summary>
        public static string Cross_Section_SelectTool {
            get {
                return ResourceManager.GetString("Cross_Section_SelectTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Highlight a part of the connected raster..
        /// </summary>
        public static string Cross_Section_SelectTool_Desc {
            get {
                return ResourceManager.GetString("Cross_Section_SelectTool_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock Profiles.
        /// </summary>
        public static string Cross_Section_Unlock_Profiles {
            get {
                return ResourceManager.GetString("Cross_Section_Unlock_Profiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock two profile lines.
        /// </summary>
        public static string Cross_Section_Unlock_Profiles_Desc {
            get {
                return ResourceManager.GetString("Cross_Section_Unlock_Profiles_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crosshair.
        /// </summary>
        public static string CrossHair {
            get {
                return ResourceManager.GetString("CrossHair", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum.
        /// </summary>
        public static string CrossSection_ChartAxis_Max {
            get {
                return ResourceManager.GetString("CrossSection_ChartAxis_Max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum.
        /// </summary>
        public static string CrossSection_ChartAxis_Min {
            get {
                return ResourceManager.GetString("CrossSection_ChartAxis_Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spacing.
        /// </summary>
        public static string CrossSection_ChartAxis_Spacing {
            get {
                return ResourceManager.GetString("CrossSection_ChartAxis_Spacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Axis.
        /// </summary>
        public static string CrossSection_ChartAxis_XAxis {
            get {
                return ResourceManager.GetString("CrossSection_ChartAxis_XAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Axis.
        /// </summary>
        public static string CrossSection_ChartAxis_YAxis {
            get {
                return ResourceManager.GetString("CrossSection_ChartAxis_YAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chart Axis .
        /// </summary>
        public static string CrossSection_ChartAxisProperties {
            get {
                return ResourceManager.GetString("CrossSection_ChartAxisProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance.
        /// </summary>
        public static string CrossSection_ColHdr_Distance {
            get {
                return ResourceManager.GetString("CrossSection_ColHdr_Distance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Visible.
        /// </summary>
        public static string CrossSection_ColHdr_IsVisible {
            get {
                return ResourceManager.GetString("CrossSection_ColHdr_IsVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset Required.
        /// </summary>
        public static string CrossSection_ColHdr_OffsetRequired {
            get {
                return ResourceManager.GetString("CrossSection_ColHdr_OffsetRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string CrossSection_ColHdr_Value {
            get {
                return ResourceManager.GetString("CrossSection_ColHdr_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Loction.
        /// </summary>
        public static string CrossSection_ColHdr_XLoc {
            get {
                return ResourceManager.GetString("CrossSection_ColHdr_XLoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Loction.
        /// </summary>
        public static string CrossSection_ColHdr_YLoc {
            get {
                return ResourceManager.GetString("CrossSection_ColHdr_YLoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point.
        /// </summary>
        public static string CrossSection_DataSerise_Label {
            get {
                return ResourceManager.GetString("CrossSection_DataSerise_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please correct this field and click on the Refresh button..
        /// </summary>
        public static string CrossSection_ErrorIndicatorTooltip {
            get {
                return ResourceManager.GetString("CrossSection_ErrorIndicatorTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string CrossSection_Export {
            get {
                return ResourceManager.GetString("CrossSection_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export the Cross Section chart as a .png file..
        /// </summary>
        public static string CrossSection_ExportChart {
            get {
                return ResourceManager.GetString("CrossSection_ExportChart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aspect Ratio value should be greater than zero and less than or equal to 1000..
        /// </summary>
        public static string CrossSection_Invalid_Aspect_Ratio {
            get {
                return ResourceManager.GetString("CrossSection_Invalid_Aspect_Ratio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Marker Size entered. The Marker size will be a value in pixels. Please enter an integer value..
        /// </summary>
        public static string CrossSection_Invalid_Marker_Size {
            get {
                return ResourceManager.GetString("CrossSection_Invalid_Marker_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid value entered for Profile Thickness. Please enter an integer value..
        /// </summary>
        public static string CrossSection_Invalid_Profile_Thickness {
            get {
                return ResourceManager.GetString("CrossSection_Invalid_Profile_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample Count value should be greater than zero and less than or equal to 10000..
        /// </summary>
        public static string CrossSection_Invalid_Sample_Count {
            get {
                return ResourceManager.GetString("CrossSection_Invalid_Sample_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid value selected for the Unit Code.Please select any one valid Unit Code..
        /// </summary>
        public static string CrossSection_Invalid_Unit_Code {
            get {
                return ResourceManager.GetString("CrossSection_Invalid_Unit_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Viewpoint must be a value between 0 and 90..
        /// </summary>
        public static string CrossSection_Invalid_Viewpoint {
            get {
                return ResourceManager.GetString("CrossSection_Invalid_Viewpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Null object validation error.
        /// </summary>
        public static string CrossSection_Null_Object_Validation {
            get {
                return ResourceManager.GetString("CrossSection_Null_Object_Validation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CrossSection_Options_Cancel {
            get {
                return ResourceManager.GetString("CrossSection_Options_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        public static string CrossSection_Options_OK {
            get {
                return ResourceManager.GetString("CrossSection_Options_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plan.
        /// </summary>
        public static string CrossSection_Plan {
            get {
                return ResourceManager.GetString("CrossSection_Plan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Viewpoint of user, measured in degrees from horizontal. Required for 3D view only..
        /// </summary>
        public static string CrossSection_Plan_Description {
            get {
                return ResourceManager.GetString("CrossSection_Plan_Description", resourceCulture);
            }
        }
    }
}
