/*
 * Chooses which property grid rows are hidden for the LiDAR analysis view model and the option
 * objects it displays. After resetting IsHidden and calling the base filter, it branches on the
 * selected object's type. Most rules assign IsHidden directly from a selector value, so they
 * replace both the base filter's result and any earlier rule in the same call. The analysis method
 * chooses between canopy and standard-surface rows. The clipping method decides the near, far and
 * polygon rows, and the canopy method and integrate type decide the canopy tuning rows.
 */
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls.Gridding
{
	public class LiDARAnalysisCustomFilter : BaseFilter
	{
		public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
		{
            args.IsHidden = false;
            base.Filter(selectedObject, item, args);
            if (selectedObject is LiDARAnalysisViewModel)
			{
				LiDARAnalysisViewModel vm = selectedObject as LiDARAnalysisViewModel;
				// These checks run in order and each one assigns IsHidden. When a row matches more
				// than one check, the last match wins; a row in the grid geometry category, for
				// instance, ends up governed by the category check.
				if (item.PropertyId.Equals("LiDARCanopyOptions"))
				{
						args.IsHidden = !(vm.LidarAnalysisMethods.SelectedValue.Value == ViewModels.Gridding.LiDARAnalysisViewModel.LiDARDirectionMethods.Canopy);
				}
				// This row is matched by display name rather than id, so the match depends on the
				// localized Strings value.
				if (item.PropertyName.Equals(Strings.Gridding_StandardSurfaces))
				{
					args.IsHidden = !(vm.LidarAnalysisMethods.SelectedValue.Value == ViewModels.Gridding.LiDARAnalysisViewModel.LiDARDirectionMethods.StandardSurfaces);
				}
				if (item.PropertyId.Equals("LiDARElevationOptions"))
				{
					args.IsHidden = !(vm.LidarAnalysisMethods.SelectedValue.Value == ViewModels.Gridding.LiDARAnalysisViewModel.LiDARDirectionMethods.StandardSurfaces);
				}
				if (item.PropertyCategory.Equals(Strings.Category_Gridding_GridGeometry))
				{
					args.IsHidden = !(vm.LidarAnalysisMethods.SelectedValue.Value == ViewModels.Gridding.LiDARAnalysisViewModel.LiDARDirectionMethods.Canopy);
				}

				// Unlike the checks above, this one only ever sets IsHidden to true. With Canopy
				// selected and ClipDataOption on, the row keeps the value left by the earlier
				// steps. That value is visible unless the base filter or the category check hid
				// the row.
				if (item.PropertyId.Equals("ID_ClipDataBound"))
				{
					if (vm == null || vm.LidarAnalysisMethods.SelectedValue.Value != ViewModels.Gridding.LiDARAnalysisViewModel.LiDARDirectionMethods.Canopy || !vm.ClipDataOption)
					{
						args.IsHidden = true;
					}
				}
			}
			else if (selectedObject is LiDARElevationMethodOptionsVM)
			{
				var vm = selectedObject as LiDARElevationMethodOptionsVM;
				// Near is shown for clipping methods other than Off and ClipByPolygons, and Far
				// only for ClipLikeIDW. ClipLikeIDW therefore shows both. ClipByPolygons shows
				// neither and shows the polygon region and clip action rows instead.
				if (item.PropertyId.Equals("GriddingTriangulation_Near"))
				{
					args.IsHidden = vm.Clipping.SelectedValue.Value == LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod.Off || vm.Clipping.SelectedValue.Value == LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod.ClipByPolygons;
				}
				if (item.PropertyId.Equals("GriddingTriangulation_Far"))
				{
					args.IsHidden = !(vm.Clipping.SelectedValue.Value == LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod.ClipLikeIDW);
				}
				if ((item.PropertyId.Equals("GriddingTriangulation_ClipPolygonRegion") || item.PropertyId.Equals("GriddingIDW_Clip_Action")))
				{
					args.IsHidden = !(vm.Clipping.SelectedValue.Value == LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod.ClipByPolygons);
				}
			}
			else if (selectedObject is LiDAR_Canopy_Parameters)
			{
				var vm = selectedObject as LiDAR_Canopy_Parameters;

				// The class rule controls the two class rows: VegetationOnly hides the ground
				// class and GroundOnly hides the vegetation class. Any other rule shows both.
				if (item.PropertyId.Equals("GroundClass"))
				{
					args.IsHidden = vm.ClassRules.SelectedValue.Value == LiDAR_Canopy_Parameters.LiDARCanopyClassMethods.VegetationOnly;
				}

				if (item.PropertyId.Equals("VegetationClass"))
				{
					args.IsHidden = vm.ClassRules.SelectedValue.Value == LiDAR_Canopy_Parameters.LiDARCanopyClassMethods.GroundOnly;
				}

				if (item.PropertyId.Equals("PatchMultiplier"))
				{
					args.IsHidden = !(vm.CanopyMethods.SelectedValue.Value == LiDAR_Canopy_Parameters.LiDARCanopyMethods.Patch);
				}

				// Example: with canopy method Patch, PatchMultiplier is shown, and IntegrateType,
				// IntegrationRadius and SmoothKernel are hidden. With another method and integrate
				// type Cumulative, IntegrateType is shown, but the radius and kernel rows stay
				// hidden.
				if (item.PropertyId.Equals("IntegrateType"))
				{
					args.IsHidden = vm.CanopyMethods.SelectedValue.Value == LiDAR_Canopy_Parameters.LiDARCanopyMethods.Patch;
				}

				if (item.PropertyId.Equals("IntegrationRadius"))
				{
					args.IsHidden = (vm.CanopyMethods.SelectedValue.Value == LiDAR_Canopy_Parameters.LiDARCanopyMethods.Patch) ||
						(vm.IntegrateType.SelectedValue.Value == LiDAR_Canopy_Parameters.LiDARCanopyIntegrateTypeMethods.Cumulative);
				}

				if (item.PropertyId.Equals("SmoothKernel"))
				{
					args.IsHidden = (vm.CanopyMethods.SelectedValue.Value == LiDAR_Canopy_Parameters.LiDARCanopyMethods.Patch) ||
						(vm.IntegrateType.SelectedValue.Value == LiDAR_Canopy_Parameters.LiDARCanopyIntegrateTypeMethods.Cumulative);
				}

				// The canopy polygon region row is hidden only when the canopy clipping is Off.
				// The comparison uses the clipping enum from the elevation options.
				if (item.PropertyId == "GriddingTriangulation_ClipPolygonRegion")
				{
					args.IsHidden = (vm.Clipping.SelectedValue.Value == LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod.Off);
				}
			}
			else if (selectedObject is CompressionViewModel)
			{
			    var vm = selectedObject as CompressionViewModel;
				if (item.PropertyId.Equals("ID_CompressionLevel"))
				{
					args.IsHidden = !vm.IsCompressionLevelSupported;
				}
			}
			else if (selectedObject is OutputSetting)
			{
				// Every row of an OutputSetting is hidden in this grid.
				args.IsHidden = true;
			}
		}
	}
}
