/*
 * Hides or shows rasterize properties for two kinds of selected object: the RasterizeViewModel
 * itself and its nested RasterizeOption. For the view model, the overlay value type decides which
 * of the overlay value, class field, cell value assignment and columns rows appear. For the option
 * object, a classified grid type hides the background option, and ClipDataOption controls the clip
 * bound row. Rows not hidden below keep BaseFilter's result.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    internal class RasterizeOptionsFilter : BaseFilter
    {
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            args.IsHidden = false;

            base.Filter(selectedObject, item, args);

            if (selectedObject is RasterizeViewModel)
            {
                var viewModel = selectedObject as RasterizeViewModel;

                // The four ids are exclusive, so at most one of these branches runs per item.
                if (item.PropertyId.Equals("ID_Rasterize_OverlayValue"))
                {
                    if (viewModel.OverlayValueType == RasterizeForegroundValueType.Column || viewModel.OverlayValueType == RasterizeForegroundValueType.None)
                    {
                        args.IsHidden = true;
                    }
                }
                else if (item.PropertyId.Equals("ID_Rasterize_ClassField"))
                {
                    if (viewModel.OverlayValueType == RasterizeForegroundValueType.OverlayField || viewModel.OverlayValueType == RasterizeForegroundValueType.None)
                    {
                        args.IsHidden = true;
                    }
                }
                else if (item.PropertyId.Equals("ID_Rasterize_CellValueAssignment"))
                {
                    // Classified output is detected by comparing the selected key with the
                    // localized "Rasterize_Classified" string, so this check relies on the
                    // ItemSource keys coming from the same resources.
                    if (viewModel.OverlayValueType == RasterizeForegroundValueType.OverlayField || viewModel.OverlayValueType == RasterizeForegroundValueType.None || viewModel.MoreRasterizeOptions.OutputGridTypeOption.SelectedValue.Key == Resources.Strings.ResourceManager.GetString("Rasterize_Classified"))
                    {
                        args.IsHidden = true;
                    }
                }
                else if (item.PropertyId.Equals("ID_Rasterize_Columns"))
                {
                    // The columns row is the only one here that is also forced visible, which
                    // overrides a hide from BaseFilter.
                    if (viewModel.OverlayValueType == RasterizeForegroundValueType.Column)
                    {
                        args.IsHidden = false;
                    }
                    else
                    {
                        args.IsHidden = true;
                    }
                }
            }

            // The two checks below apply when the grid filters the nested RasterizeOption object
            // rather than the view model.
            if (item.PropertyId.Equals("ID_Rasterize_BackgroundOption") && selectedObject is RasterizeViewModel.RasterizeOption)
            {
                if ((selectedObject as RasterizeViewModel.RasterizeOption).OutputGridTypeOption.SelectedValue.Key == Resources.Strings.ResourceManager.GetString("Rasterize_Classified"))
                {
                    args.IsHidden = true;
                }
            }

            if (item.PropertyId.Equals("ID_ClipDataBound") && selectedObject is RasterizeViewModel.RasterizeOption)
            {
                var settings = selectedObject as RasterizeViewModel.RasterizeOption;

                // Hidden by default and shown only while ClipDataOption is true; Rasterize redraws
                // the grid on "ClipDataBound" notifications.
                args.IsHidden = true;

                if (settings.ClipDataOption)
                {
                    args.IsHidden = false;
                }
            }
        }
    }
}
