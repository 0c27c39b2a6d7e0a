/*
 * Property-grid filter for the reproject tool. For a ReprojectViewmodel, the field-band entry
 * follows the single selector's visibility. For the nested ReprojectOption, the interpolation row
 * hides when the owning view model reports IsMVROutput. Anything else keeps BaseFilter's result.
 */
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using System;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    public class ReprojectFilter : BaseFilter
    {
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            args.IsHidden = false;

            base.Filter(selectedObject, item, args);

            if (selectedObject is ReprojectViewmodel)
            {
                var reProjectVm = selectedObject as ReprojectViewmodel;

                if (item.PropertyName.Equals("RecentFieldBandDetails") || item.PropertyId.Equals("ID_FieldBandSelect"))
                {
                    if (reProjectVm.SinglefieldBandSelector.IsVisible)
                    {
                        args.IsHidden = false;
                    }
                    else
                    {
                        args.IsHidden = true;
                    }
                    return;
                }
            }

            if (selectedObject is ReprojectViewmodel.ReprojectOption && item.PropertyId.Equals("ID_Reproject_Interpolation"))
            {
                // The owning view model is reached through the parent grid item's instance chain.
                // If any link is missing or of another type, the result is null and the row stays
                // visible.
                var itemInternal = item.ParentItem as PropertyDescriptorGridItem;
                var isMultivariateRasterOutput = ((itemInternal?.Instance as PropertyGridItem)?.Instance as ReprojectViewmodel)?.IsMVROutput;
                    args.IsHidden = isMultivariateRasterOutput ?? false;
            }
        }
    }
}
