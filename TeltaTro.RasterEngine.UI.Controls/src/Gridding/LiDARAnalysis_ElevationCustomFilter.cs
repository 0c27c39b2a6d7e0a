/*
 * Hides property grid rows for the elevation-only LiDAR analysis grid. It follows the same type
 * branches as LiDARAnalysisCustomFilter, but it has no canopy parameter branch and no
 * standard-surface or clip bound rows. It always hides the heatmap methods row. The clipping rows
 * here only ever set IsHidden to true, so a row the base filter hid stays hidden even when its
 * clipping method matches.
 */
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls.Gridding
{
	public class LiDARAnalysis_ElevationCustomFilter : BaseFilter
	{
		public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
		{
		    args.IsHidden = false;
            base.Filter(selectedObject, item, args);
			if (selectedObject is LiDARAnalysisViewModel)
			{
				LiDARAnalysisViewModel vm = selectedObject as LiDARAnalysisViewModel;
				if (item.PropertyId.Equals("LiDARCanopyOptions"))
				{
					args.IsHidden = !(vm.LidarAnalysisMethods.SelectedValue.Value == ViewModels.Gridding.LiDARAnalysisViewModel.LiDARDirectionMethods.Canopy);
				}

				// The heatmap methods row is hidden for every analysis method. The exception is a
				// row that also falls in the grid geometry category, where the next check assigns
				// IsHidden again from the method.
				if (item.PropertyId.Equals("ID_Gridding_HeatmapMethods"))
				{
					args.IsHidden = true;
				}
				// With the Canopy method, grid geometry rows are shown; with any other method they
				// are hidden.
				if (item.PropertyCategory.Equals(Strings.Category_Gridding_GridGeometry))
				{
					args.IsHidden = !(vm.LidarAnalysisMethods.SelectedValue.Value == ViewModels.Gridding.LiDARAnalysisViewModel.LiDARDirectionMethods.Canopy);
				}
			}
			else if (selectedObject is LiDARElevationMethodOptionsVM)
			{
				var vm = selectedObject as LiDARElevationMethodOptionsVM;
				// Example: clipping ClipLikeIDW leaves Near and Far visible and hides the polygon
				// region and clip action rows, while Off hides all four.
				if (item.PropertyId.Equals("GriddingTriangulation_Near"))
				{
				    if (vm.Clipping.SelectedValue.Value == LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod.Off ||
				        vm.Clipping.SelectedValue.Value == LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod.ClipByPolygons)
				    {
				        args.IsHidden = true;
				    }
				}
			    if (item.PropertyId.Equals("GriddingTriangulation_Far"))
			    {
			        if (vm.Clipping.SelectedValue.Value != LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod.ClipLikeIDW )
			        {
			            args.IsHidden = true;
			        }
			    }
			    if (item.PropertyId.Equals("GriddingTriangulation_ClipPolygonRegion") || item.PropertyId.Equals("GriddingIDW_Clip_Action"))
			    {
			        if (vm.Clipping.SelectedValue.Value != LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod.ClipByPolygons)
			        {
			            args.IsHidden = true;
			        }
			    }
            }
            else if (selectedObject is CompressionViewModel)
            {
                var vm = selectedObject as CompressionViewModel;
                if (item.PropertyId.Equals("ID_CompressionLevel"))
                {
                    // The compression level row is shown exactly when the view model reports the
                    // level as supported.
                    args.IsHidden = !vm.IsCompressionLevelSupported;
                }
            }
	    
		    else if (selectedObject is OutputSetting)
		    {
		        // All rows of an OutputSetting are hidden.
		        args.IsHidden = true;
            }
        }
	}
}
