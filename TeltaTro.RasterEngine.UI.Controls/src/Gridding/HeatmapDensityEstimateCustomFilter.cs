/*
 * Decides grid row visibility for the heatmap view model: each row starts visible, the base filter
 * runs, then two rows depend on selections in the view model.
 */
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;

namespace TeltaTro.RasterEngine.UI.Controls.Gridding
{
    public class HeatmapDensityEstimateCustomFilter : BaseFilter
    {
        #region Methods
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {

            // Resetting first keeps a hidden state from an earlier evaluation from carrying over.
            args.IsHidden = false;
            base.Filter(selectedObject, item, args);
            HeatmapDensityEstimateVm vm = selectedObject as HeatmapDensityEstimateVm;
            if (vm != null)
            {
                if (item.PropertyId == "ID_Gridding_SharpeningLevel")
                {
                    // Overrides the base result: the row shows only when the kernel value is 6, so
                    // 3 hides it.
                    args.IsHidden = !(vm.DataDensityKernels.SelectedValue.Value == 6);
                }

                if (item.PropertyId == "GriddingTriangulation_ClipPolygonRegion")
                {
                    // A Clipping value of 0 hides this row; any other value shows it.
                    args.IsHidden = (vm.Clipping.SelectedValue.Value == 0);
                }

            }

        }

        #endregion
    }
}
