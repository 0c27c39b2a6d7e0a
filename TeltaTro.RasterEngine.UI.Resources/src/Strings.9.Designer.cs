namespace TeltaTro.RasterEngine.UI.Resources {
    using System;
    
    
    public partial class Strings {
        
        /// <summary>
        ///   Looks up a localized string similar to Number Of Sample Points.
        /// </summary>
        public static string Line_Inspect_NumberOfSample {
            get {
                return ResourceManager.GetString("Line_Inspect_NumberOfSample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Inspect Options.
        /// </summary>
        public static string Line_Inspect_Options {
            get {
                return ResourceManager.GetString("Line_Inspect_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of sample points along the selected line..
        /// </summary>
        public static string Line_Inspect_Sample_Description {
            get {
                return ResourceManager.GetString("Line_Inspect_Sample_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Input Line.
        /// </summary>
        public static string Line_Inspect_Selectline {
            get {
                return ResourceManager.GetString("Line_Inspect_Selectline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The line used to locate sample points.
        /// </summary>
        public static string Line_Inspect_Selectline_Description {
            get {
                return ResourceManager.GetString("Line_Inspect_Selectline_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attributes.
        /// </summary>
        public static string Line_Inspection_Attributes {
            get {
                return ResourceManager.GetString("Line_Inspection_Attributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Value.
        /// </summary>
        public static string Line_Inspection_EndValue {
            get {
                return ResourceManager.GetString("Line_Inspection_EndValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Value.
        /// </summary>
        public static string Line_Inspection_MaxValue {
            get {
                return ResourceManager.GetString("Line_Inspection_MaxValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean Value.
        /// </summary>
        public static string Line_Inspection_MeanValue {
            get {
                return ResourceManager.GetString("Line_Inspection_MeanValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle Value.
        /// </summary>
        public static string Line_Inspection_MiddleValue {
            get {
                return ResourceManager.GetString("Line_Inspection_MiddleValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Value.
        /// </summary>
        public static string Line_Inspection_MinValue {
            get {
                return ResourceManager.GetString("Line_Inspection_MinValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Profile Output.
        /// </summary>
        public static string Line_Inspection_PolyFile_Open {
            get {
                return ResourceManager.GetString("Line_Inspection_PolyFile_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range.
        /// </summary>
        public static string Line_Inspection_RangeValue {
            get {
                return ResourceManager.GetString("Line_Inspection_RangeValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Value.
        /// </summary>
        public static string Line_Inspection_StartValue {
            get {
                return ResourceManager.GetString("Line_Inspection_StartValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Profile.
        /// </summary>
        public static string Line_Inspection_Title {
            get {
                return ResourceManager.GetString("Line_Inspection_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Of Sight Options.
        /// </summary>
        public static string Line_Of_Sight_Options {
            get {
                return ResourceManager.GetString("Line_Of_Sight_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linear.
        /// </summary>
        public static string Linear {
            get {
                return ResourceManager.GetString("Linear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Line.
        /// </summary>
        public static string LineInspect_Input {
            get {
                return ResourceManager.GetString("LineInspect_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The line used for profiling.
        /// </summary>
        public static string LineInspect_Input_Description {
            get {
                return ResourceManager.GetString("LineInspect_Input_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name and location of the tab file to be created which contains the profile lines.
        /// </summary>
        public static string LineInspect_Output_Description {
            get {
                return ResourceManager.GetString("LineInspect_Output_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output File.
        /// </summary>
        public static string LineInspection_Output {
            get {
                return ResourceManager.GetString("LineInspection_Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Profile tool.
        /// </summary>
        public static string LineInspection_Title {
            get {
                return ResourceManager.GetString("LineInspection_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URLs.
        /// </summary>
        public static string Links {
            get {
                return ResourceManager.GetString("Links", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to log.
        /// </summary>
        public static string Log {
            get {
                return ResourceManager.GetString("Log", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Earth Curvature Correction Model.
        /// </summary>
        public static string LOS_EarthCurvatureModel {
            get {
                return ResourceManager.GetString("LOS_EarthCurvatureModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the Earth Curvature Correction Model to apply. The correction will be: None for no correction; Normal for Standard Refraction; Optimum Max for Optimum Maximum Refraction; and Optimum Min for Optimum Minimum Refraction..
        /// </summary>
        public static string LOS_EarthCurvatureModel_Description {
            get {
                return ResourceManager.GetString("LOS_EarthCurvatureModel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Los_ErrorLabel {
            get {
                return ResourceManager.GetString("Los_ErrorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile.
        /// </summary>
        public static string Los_LabelText_Profile {
            get {
                return ResourceManager.GetString("Los_LabelText_Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LoS Parameter Units.
        /// </summary>
        public static string LOS_ParameterUnits {
            get {
                return ResourceManager.GetString("LOS_ParameterUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the Vertical Units to be used with the analysis. These units will be applied to all the input parameters as well the rasters .
        /// </summary>
        public static string LOS_ParameterUnits_Description {
            get {
                return ResourceManager.GetString("LOS_ParameterUnits_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select an active plan chart window.
        /// </summary>
        public static string LoS_PlanSelectionError {
            get {
                return ResourceManager.GetString("LoS_PlanSelectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Raster Vertical Units.
        /// </summary>
        public static string LOS_RasterVerticalUnits {
            get {
                return ResourceManager.GetString("LOS_RasterVerticalUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the input raster Vertical Units..
        /// </summary>
        public static string LOS_RasterVerticalUnits_Description {
            get {
                return ResourceManager.GetString("LOS_RasterVerticalUnits_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target is not visible..
        /// </summary>
        public static string Los_ResultFailureDesc {
            get {
                return ResourceManager.GetString("Los_ResultFailureDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Result.
        /// </summary>
        public static string Los_ResultLabel {
            get {
                return ResourceManager.GetString("Los_ResultLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target can be seen from the observer..
        /// </summary>
        public static string Los_ResultSuccessDesc {
            get {
                return ResourceManager.GetString("Los_ResultSuccessDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low.
        /// </summary>
        public static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lowest.
        /// </summary>
        public static string Lowest {
            get {
                return ResourceManager.GetString("Lowest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The radio button is disabled, since the class is not in Low level Vegetation class..
        /// </summary>
        public static string LowVegetation_desc {
            get {
                return ResourceManager.GetString("LowVegetation_desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LZ4.
        /// </summary>
        public static string LZ4 {
            get {
                return ResourceManager.GetString("LZ4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LZMA.
        /// </summary>
        public static string LZMA {
            get {
                return ResourceManager.GetString("LZMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Majority.
        /// </summary>
        public static string Majority {
            get {
                return ResourceManager.GetString("Majority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map Extent.
        /// </summary>
        public static string MapExtent {
            get {
                return ResourceManager.GetString("MapExtent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heatmap.
        /// </summary>
        public static string Teltatro_ContextMenu_Heatmap_caption {
            get {
                return ResourceManager.GetString("Teltatro_ContextMenu_Heatmap_caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visualize selected raster in heatmap mode.
        /// </summary>
        public static string Teltatro_ContextMenu_Heatmap_tooltip {
            get {
                return ResourceManager.GetString("Teltatro_ContextMenu_Heatmap_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Raster dataset.
        /// </summary>
        public static string TeltaTro_Raster_Title {
            get {
                return ResourceManager.GetString("TeltaTro_Raster_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error parsing expression.
        /// </summary>
        public static string MathConverter_Error_ParsingExpression_Position {
            get {
                return ResourceManager.GetString("MathConverter_Error_ParsingExpression_Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter is out of range.
        /// </summary>
        public static string MathConverter_Parameter_Out_of_range {
            get {
                return ResourceManager.GetString("MathConverter_Parameter_Out_of_range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsupported target type.
        /// </summary>
        public static string MathConverter_UnsupportedTargetType {
            get {
                return ResourceManager.GetString("MathConverter_UnsupportedTargetType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max.
        /// </summary>
        public static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum.
        /// </summary>
        public static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MB.
        /// </summary>
        public static string MB_1 {
            get {
                return ResourceManager.GetString("MB_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MBytes.
        /// </summary>
        public static string MB_2 {
            get {
                return ResourceManager.GetString("MB_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MBytes/ Km&lt;sup&gt;2&lt;/sup&gt;.
        /// </summary>
        public static string MB_3 {
            get {
                return ResourceManager.GetString("MB_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MB\Km2.
        /// </summary>
        public static string MB_4 {
            get {
                return ResourceManager.GetString("MB_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mbits/Km2.
        /// </summary>
        public static string MBitsKm2 {
            get {
                return ResourceManager.GetString("MBitsKm2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mbps.
        /// </summary>
        public static string Mbps {
            get {
                return ResourceManager.GetString("Mbps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean Break 2.
        /// </summary>
        public static string MeanBreak2 {
            get {
                return ResourceManager.GetString("MeanBreak2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean Break 4.
        /// </summary>
        public static string MeanBreak4 {
            get {
                return ResourceManager.GetString("MeanBreak4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean Break ...
        /// </summary>
        public static string MeanBreakN {
            get {
                return ResourceManager.GetString("MeanBreakN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Median.
        /// </summary>
        public static string Median {
            get {
                return ResourceManager.GetString("Median", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medium.
        /// </summary>
        public static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The radio button is disabled, since the class is not in Medium level Vegetation class..
        /// </summary>
        public static string MediumVegetation_desc {
            get {
                return ResourceManager.GetString("MediumVegetation_desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Cache Size.
        /// </summary>
        public static string MemoryAndPerfPreferences_DisplayCacheSize {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_DisplayCacheSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The display cache is used to cache tiles for image pyramids. Larger cache sizes increase the amount of data that can be stored and typically increases pan and zoom speed..
        /// </summary>
        public static string MemoryAndPerfPreferences_DisplayCacheSize_Description {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_DisplayCacheSize_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gridding Cache Size.
        /// </summary>
        public static string MemoryAndPerfPreferences_GriddingMemoryCacheSize {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_GriddingMemoryCacheSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gridding uses the cache size setting for storing cache tiles. Larger cache sizes increase the amount of data that can be stored and typically increases gridding speed..
        /// </summary>
        public static string MemoryAndPerfPreferences_GriddingMemoryCacheSize_Description {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_GriddingMemoryCacheSize_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Select Cache Size for Gridding.
        /// </summary>
        public static string MemoryAndPerfPreferences_GriddingUseAutoCacheSize {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_GriddingUseAutoCacheSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gridding automatically determines and sets the cache size based on available system memory when gridding is run. Deselecting this option and manually setting a cache size could improve gridding performance..
        /// </summary>
        public static string MemoryAndPerfPreferences_GriddingUseAutoCacheSize_Description {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_GriddingUseAutoCacheSize_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Memory Cache Size.
        /// </summary>
        public static string MemoryAndPerfPreferences_MemoryCacheSize {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The memory cache is used to cache tiles from raster tables, seamless roots, ECW/MrSID/JPEG2000 files and other rasters that do not have pyramids. Larger cache sizes increase the amount of data that can be stored and typically increases pan/zoom speed..
        /// </summary>
        public static string MemoryAndPerfPreferences_MemoryCacheSize_Description {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Memory Cache Burn Limit.
        /// </summary>
        public static string MemoryAndPerfPreferences_MemoryCacheSize_High {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize_High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 32.
        /// </summary>
        public static string MemoryAndPerfPreferences_MemoryCacheSize_Low {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Memory.
        /// </summary>
        public static string MemoryAndPerfPreferences_MemoryCacheSize_Maximum {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize_Maximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string MemoryAndPerfPreferences_MemoryCacheSize_Normal {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize_Normal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Separate Memory Cache for Display.
        /// </summary>
        public static string MemoryAndPerfPreferences_SeparateDisplayCache {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_SeparateDisplayCache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Separate memory and display caches.
        /// </summary>
        public static string MemoryAndPerfPreferences_SeparateDisplayCache_Description {
            get {
                return ResourceManager.GetString("MemoryAndPerfPreferences_SeparateDisplayCache_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Sources.
        /// </summary>
        public static string Merge_Add {
            get {
                return ResourceManager.GetString("Merge_Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Grid.
        /// </summary>
        public static string Merge_AddGrid {
            get {
                return ResourceManager.GetString("Merge_AddGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Source(s).
        /// </summary>
        public static string Merge_Delete {
            get {
                return ResourceManager.GetString("Merge_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Primary Grid.
        /// </summary>
        public static string Merge_EditPrimaryRaster {
            get {
                return ResourceManager.GetString("Merge_EditPrimaryRaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An edit operation will be performed on the primary grid and the changes will be permanent..
        /// </summary>
        public static string Merge_EditPrimaryRaster_Description {
            get {
                return ResourceManager.GetString("Merge_EditPrimaryRaster_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse Files..
        /// </summary>
        public static string Merge_FileBrowser_Title {
            get {
                return ResourceManager.GetString("Merge_FileBrowser_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Grids.
        /// </summary>
        public static string Merge_InputGrids {
            get {
                return ResourceManager.GetString("Merge_InputGrids", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Grid.
        /// </summary>
        public static string Merge_Output {
            get {
                return ResourceManager.GetString("Merge_Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The grid to which the final output will be written..
        /// </summary>
        public static string Merge_Output_Description {
            get {
                return ResourceManager.GetString("Merge_Output_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Warning.
        /// </summary>
        public static string Merge_PrimaryEdit_Warning {
            get {
                return ResourceManager.GetString("Merge_PrimaryEdit_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove All Source(s).
        /// </summary>
        public static string Merge_RemoveAll {
            get {
                return ResourceManager.GetString("Merge_RemoveAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Grids.
        /// </summary>
        public static string Merge_SelectGrids {
            get {
                return ResourceManager.GetString("Merge_SelectGrids", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge.
        /// </summary>
        public static string Merge_Title {
            get {
                return ResourceManager.GetString("Merge_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge Method.
        /// </summary>
        public static string MergeOperators_Method {
            get {
                return ResourceManager.GetString("MergeOperators_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the merging type..
        /// </summary>
        public static string MergeOperators_Method_Description {
            get {
                return ResourceManager.GetString("MergeOperators_Method_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resampling Method.
        /// </summary>
        public static string MergeType_Method {
            get {
                return ResourceManager.GetString("MergeType_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resampling method used in output raster..
        /// </summary>
        public static string MergeType_Method_Description {
            get {
                return ResourceManager.GetString("MergeType_Method_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meters.
        /// </summary>
        public static string Meters {
            get {
                return ResourceManager.GetString("Meters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microseconds.
        /// </summary>
        public static string Microseconds {
            get {
                return ResourceManager.GetString("Microseconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle Center.
        /// </summary>
        public static string MiddleCenter {
            get {
                return ResourceManager.GetString("MiddleCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle Left.
        /// </summary>
        public static string MiddleLeft {
            get {
                return ResourceManager.GetString("MiddleLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle Right.
        /// </summary>
        public static string MiddleRight {
            get {
                return ResourceManager.GetString("MiddleRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miles.
        /// </summary>
        public static string Miles {
            get {
                return ResourceManager.GetString("Miles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Milli Arc Second.
        /// </summary>
        public static string MilliArcSecond {
            get {
                return ResourceManager.GetString("MilliArcSecond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Millimeters.
        /// </summary>
        public static string Millimeters {
            get {
                return ResourceManager.GetString("Millimeters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Milliseconds.
        /// </summary>
        public static string Milliseconds {
            get {
                return ResourceManager.GetString("Milliseconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to convert table {0} to tab table type..
        /// </summary>
        public static string MIMapBasicUtility_ConvertToTabError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_ConvertToTabError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data formatting error for table {0}.
        /// </summary>
        public static string MIMapBasicUtility_DataFormatError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_DataFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while attempting to evaluate the MapBasic Command..
        /// </summary>
        public static string MIMapBasicUtility_EvalMapBasicCommandError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_EvalMapBasicCommandError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the tab file.
        /// </summary>
        public static string MIMapBasicUtility_FileNameError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_FileNameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve tab file information..
        /// </summary>
        public static string MIMapBasicUtility_MappableInfoError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_MappableInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No front window..
        /// </summary>
        public static string MIMapBasicUtility_NoFrontWindow {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_NoFrontWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to open the table {0}..
        /// </summary>
        public static string MIMapBasicUtility_OpenMapError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_OpenMapError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MrSID/ECW/JPEG2000 dataset for tabfile {0} is not open..
        /// </summary>
        public static string MIMapBasicUtility_RasterDataSetNotOpenError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_RasterDataSetNotOpenError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve the read-only flag for table {0}..
        /// </summary>
        public static string MIMapBasicUtility_ReadOnlyInfoError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_ReadOnlyInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to retrieve the seamless root information..
        /// </summary>
        public static string MIMapBasicUtility_SeamlessInfoError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_SeamlessInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table is too high to be appended into an existing tab table.
        /// </summary>
        public static string MIMapBasicUtility_TableHeightError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_TableHeightError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The TeltaTro table ID {0} is not valid..
        /// </summary>
        public static string MIMapBasicUtility_TableIdError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_TableIdError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seamless table type cannot be converted into a TAB table type..
        /// </summary>
        public static string MIMapBasicUtility_TableTypeError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_TableTypeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to save temporary information..
        /// </summary>
        public static string MIMapBasicUtility_TempraryInfoError {
            get {
                return ResourceManager.GetString("MIMapBasicUtility_TempraryInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min.
        /// </summary>
        public static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum.
        /// </summary>
        public static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Curvature.
        /// </summary>
        public static string MinimumCurvature {
            get {
                return ResourceManager.GetString("MinimumCurvature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minutes.
        /// </summary>
        public static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MRT Stamp.
        /// </summary>
        public static string MIR_MRTStamp {
            get {
                return ResourceManager.GetString("MIR_MRTStamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Road and Building.
        /// </summary>
        public static string MIR_RoadNBuilding {
            get {
                return ResourceManager.GetString("MIR_RoadNBuilding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The raster layer theme is invalid because more than 50% of the raster data is invalid..
        /// </summary>
        public static string MoreThanFiftyPercentInvalid {
            get {
                return ResourceManager.GetString("MoreThanFiftyPercentInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MRR.
        /// </summary>
        public static string MRR {
            get {
                return ResourceManager.GetString("MRR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Msgs/ Km&lt;sup&gt;2&lt;/sup&gt;/ Hr.
        /// </summary>
        public static string MsgsHrKm2 {
            get {
                return ResourceManager.GetString("MsgsHrKm2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}- Column {1}.
        /// </summary>
        public static string MultiFile_ColumnWithIndex {
            get {
                return ResourceManager.GetString("MultiFile_ColumnWithIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select FileFormat Type.
        /// </summary>
        public static string MultiFile_SelectFileFormatType {
            get {
                return ResourceManager.GetString("MultiFile_SelectFileFormatType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the X Field.
        /// </summary>
        public static string MultiFile_SelectXFieldIndex {
            get {
                return ResourceManager.GetString("MultiFile_SelectXFieldIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the Y Field.
        /// </summary>
        public static string MultiFile_SelectYFieldIndex {
            get {
                return ResourceManager.GetString("MultiFile_SelectYFieldIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No files selected.
        /// </summary>
        public static string MultiFileGridding_DefaultFileRemoveValidation {
            get {
                return ResourceManager.GetString("MultiFileGridding_DefaultFileRemoveValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file type {0} selected in this session in not a valid file type for Multifile Gridding, or the file type is not recognized by the application..
        /// </summary>
        public static string MultiFileGridding_FileNotVector {
            get {
                return ResourceManager.GetString("MultiFileGridding_FileNotVector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} file(s) selected.
        /// </summary>
        public static string MultiFileGridding_FilesSelected {
            get {
                return ResourceManager.GetString("MultiFileGridding_FilesSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum and Maximum value search values cannot be empty.
        /// </summary>
        public static string MultifileGridding_GriddingFields_Error {
            get {
                return ResourceManager.GetString("MultifileGridding_GriddingFields_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Files of the selected type cannot be loaded..
        /// </summary>
        public static string MultiFileGridding_LoadFilesRelatedToAType {
            get {
                return ResourceManager.GetString("MultiFileGridding_LoadFilesRelatedToAType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No {0} file(s) selected..
        /// </summary>
        public static string MultiFileGridding_NoFilesOfType {
            get {
                return ResourceManager.GetString("MultiFileGridding_NoFilesOfType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The SRS of the selected files do not match the SRS selected in the dialog..
        /// </summary>
        public static string MultifileGridding_ProjectionError {
            get {
                return ResourceManager.GetString("MultifileGridding_ProjectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} selected..
        /// </summary>
        public static string MultiFileGridding_SelectedFiles {
            get {
                return ResourceManager.GetString("MultiFileGridding_SelectedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Files(s).
        /// </summary>
        public static string MultiFileGridding_SelectFiles {
            get {
                return ResourceManager.GetString("MultiFileGridding_SelectFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file selection is not a supported option until a previous file has been selected..
        /// </summary>
        public static string MultiFileGridding_SelectFilesTooltip {
            get {
                return ResourceManager.GetString("MultiFileGridding_SelectFilesTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X field and Y Field cannot be same values.
        /// </summary>
        public static string MultifileGridding_XYColumnsSame_Error {
            get {
                return ResourceManager.GetString("MultifileGridding_XYColumnsSame_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Varying Resolution Method.
        /// </summary>
        public static string MultiResolutionMode_Method {
            get {
                return ResourceManager.GetString("MultiResolutionMode_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the Value that should be output into the final raster when multiple raster resolution are encountered during the operation..
        /// </summary>
        public static string MultiResolutionMode_Method_Description {
            get {
                return ResourceManager.GetString("MultiResolutionMode_Method_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ALL.
        /// </summary>
        public static string MultiSelectCombo_All {
            get {
                return ResourceManager.GetString("MultiSelectCombo_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Grid.
        /// </summary>
        public static string MultiSelectCombo_SelectGrid {
            get {
                return ResourceManager.GetString("MultiSelectCombo_SelectGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the available Opend Workspace Grids..
        /// </summary>
        public static string MultiSelectCombo_SelectGrid_Description {
            get {
                return ResourceManager.GetString("MultiSelectCombo_SelectGrid_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Natural Break 2.
        /// </summary>
        public static string NaturalBreak2 {
            get {
                return ResourceManager.GetString("NaturalBreak2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Natural Break 4.
        /// </summary>
        public static string NaturalBreak4 {
            get {
                return ResourceManager.GetString("NaturalBreak4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Natural Break ...
        /// </summary>
        public static string NaturalBreakN {
            get {
                return ResourceManager.GetString("NaturalBreakN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Natural Neighbor.
        /// </summary>
        public static string NaturalNeighbor {
            get {
                return ResourceManager.GetString("NaturalNeighbor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nautical Miles.
        /// </summary>
        public static string NauticalMiles {
            get {
                return ResourceManager.GetString("NauticalMiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Near.
        /// </summary>
        public static string Near {
            get {
                return ResourceManager.GetString("Near", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nearest.
        /// </summary>
        public static string Nearest {
            get {
                return ResourceManager.GetString("Nearest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nearest Neighbor.
        /// </summary>
        public static string NearestNeighbor {
            get {
                return ResourceManager.GetString("NearestNeighbor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Near Far.
        /// </summary>
        public static string NearFar {
            get {
                return ResourceManager.GetString("NearFar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Display.
        /// </summary>
        public static string No_Display {
            get {
                return ResourceManager.GetString("No_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The formula file does not contain SmoothingMethod tag.
        /// </summary>
        public static string No_Raster_Smoothness {
            get {
                return ResourceManager.GetString("No_Raster_Smoothness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Curvature.
        /// </summary>
        public static string NoEarthCorrection {
            get {
                return ResourceManager.GetString("NoEarthCorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The radio button is disabled, since the class is not in None level Vegetation class..
        /// </summary>
        public static string None_desc {
            get {
                return ResourceManager.GetString("None_desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file {0} is not a mappable table. Only Mappable tables ( Raster/Vector) can be merged..
        /// </summary>
        public static string NonMappableTabFileNotSupported {
            get {
                return ResourceManager.GetString("NonMappableTabFileNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Refraction.
        /// </summary>
        public static string NormalEarthCorrection {
            get {
                return ResourceManager.GetString("NormalEarthCorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Ground.
        /// </summary>
        public static string NotGround {
            get {
                return ResourceManager.GetString("NotGround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The radio button is disabled, since the class is not in Not Ground level Vegetation class..
        /// </summary>
        public static string NotGround_desc {
            get {
                return ResourceManager.GetString("NotGround_desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Vegetation.
        /// </summary>
        public static string NotVegetation {
            get {
                return ResourceManager.GetString("NotVegetation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The class is not vegetation class. Gridding will not proceed further..
        /// </summary>
        public static string NotVegetation_desc {
            get {
                return ResourceManager.GetString("NotVegetation_desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Null.
        /// </summary>
        public static string Null {
            get {
                return ResourceManager.GetString("Null", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Intervals.
        /// </summary>
        public static string NumberofIntervals {
            get {
                return ResourceManager.GetString("NumberofIntervals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified index is not valid for a theme..
        /// </summary>
        public static string NumberParser_Is_Not_Valid_index {
            get {
                return ResourceManager.GetString("NumberParser_Is_Not_Valid_index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified number format is not valid..
        /// </summary>
        public static string NumberParser_Is_Not_Valid_Number {
            get {
                return ResourceManager.GetString("NumberParser_Is_Not_Valid_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Numeric.
        /// </summary>
        public static string Numeric {
            get {
                return ResourceManager.GetString("Numeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a valid number..
        /// </summary>
        public static string NumericTextBox_Enter_Valid_Number {
            get {
                return ResourceManager.GetString("NumericTextBox_Enter_Valid_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        public static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off Grid.
        /// </summary>
        public static string OffGrid {
            get {
                return ResourceManager.GetString("OffGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        public static string Offset {
            get {
                return ResourceManager.GetString("Offset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        public static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the tables to be used for Merge. The options listed here are for the Grids currently Open in a Workspace..
        /// </summary>
        public static string Opened_Grids_Description {
            get {
                return ResourceManager.GetString("Opened_Grids_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimum Maximum.
        /// </summary>
        public static string OptimumMaximum {
            get {
                return ResourceManager.GetString("OptimumMaximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimum Minimum.
        /// </summary>
        public static string OptimumMinimum {
            get {
                return ResourceManager.GetString("OptimumMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A file {0} already exists.  You’ll overwrite the file if You proceed..
        /// </summary>
        public static string Out_File_Override_Msg {
            get {
                return ResourceManager.GetString("Out_File_Override_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A file {0} already exists.  You’ll replace the file if You proceed..
        /// </summary>
        public static string Out_File_Replace_Msg {
            get {
                return ResourceManager.GetString("Out_File_Replace_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clip Extent.
        /// </summary>
        public static string Output_ClipExtent {
            get {
                return ResourceManager.GetString("Output_ClipExtent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resize the Output raster to the intersection area of all raster/vector extents..
        /// </summary>
        public static string Output_ClipExtent_Description {
            get {
                return ResourceManager.GetString("Output_ClipExtent_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compression.
        /// </summary>
        public static string Output_CompressionOption {
            get {
                return ResourceManager.GetString("Output_CompressionOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compress band data while writing into table..
        /// </summary>
        public static string Output_CompressionOption_Description {
            get {
                return ResourceManager.GetString("Output_CompressionOption_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filename should not contain invalid characters..
        /// </summary>
        public static string Output_Invalid_Character_Error {
            get {
                return ResourceManager.GetString("Output_Invalid_Character_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Compression Settings.
        /// </summary>
        public static string Output_OutputCompressionSettings {
            get {
                return ResourceManager.GetString("Output_OutputCompressionSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More&gt;&gt;.
        /// </summary>
        public static string Output_OutputCompressionSettings_Advanced {
            get {
                return ResourceManager.GetString("Output_OutputCompressionSettings_Advanced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To configure output compression settings..
        /// </summary>
        public static string Output_OutputCompressionSettings_Description {
            get {
                return ResourceManager.GetString("Output_OutputCompressionSettings_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band.
        /// </summary>
        public static string OutputSettingAdv_Band {
            get {
                return ResourceManager.GetString("OutputSettingAdv_Band", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pixel Type.
        /// </summary>
        public static string OutputSettingAdv_BandDataType {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pixel type of the Output Raster Band..
        /// </summary>
        public static string OutputSettingAdv_BandDataTypeDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandDataTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decimal Precision.
        /// </summary>
        public static string OutputSettingAdv_BandDecimalPrecision {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandDecimalPrecision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decimal Precision to maintain in the output band. Lower value gives better compression..
        /// </summary>
        public static string OutputSettingAdv_BandDecimalPrecisionDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandDecimalPrecisionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band List.
        /// </summary>
        public static string OutputSettingAdv_BandList {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of Raster Bands in Output Raster..
        /// </summary>
        public static string OutputSettingAdv_BandListDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandListDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band Name.
        /// </summary>
        public static string OutputSettingAdv_BandName {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name of the Raster band in Output Raster..
        /// </summary>
        public static string OutputSettingAdv_BandNameDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandNameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NoData Pixel value.
        /// </summary>
        public static string OutputSettingAdv_BandNullDataType {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandNullDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NODATA Pixel type of the Output Raster Band.
        ///Select none here to not to set NODATA value of the Output Band..
        /// </summary>
        public static string OutputSettingAdv_BandNullDataTypeDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandNullDataTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NoData Value.
        /// </summary>
        public static string OutputSettingAdv_BandNullDataValue {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandNullDataValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NODATA Value of the Output Raster Band. The Value should be in the range of the Pixel Value of Output raster..
        /// </summary>
        public static string OutputSettingAdv_BandNullDataValueDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandNullDataValueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit Code.
        /// </summary>
        public static string OutputSettingAdv_BandUnitCode {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandUnitCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit Code of the Output Raster Band..
        /// </summary>
        public static string OutputSettingAdv_BandUnitCodeDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_BandUnitCodeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field.
        /// </summary>
        public static string OutputSettingAdv_Field {
            get {
                return ResourceManager.GetString("OutputSettingAdv_Field", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Metadata Fields.
        /// </summary>
        public static string OutputSettingAdv_FieldList {
            get {
                return ResourceManager.GetString("OutputSettingAdv_FieldList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of Custom Fields as Output Raster Metadata..
        /// </summary>
        public static string OutputSettingAdv_FieldListDescription {
            get {
                return ResourceManager.GetString("OutputSettingAdv_FieldListDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field Name.
        /// </summary>
        public static string OutputSettingAdv_FieldName {
            get {
                return ResourceManager.GetString("OutputSettingAdv_FieldName", resourceCulture);
            }
        }
    }
}
