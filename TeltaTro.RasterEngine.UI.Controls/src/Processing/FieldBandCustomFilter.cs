/*
 * Property-grid filter used by the resample panel. For a ReSampleViewModel it ties the field-band
 * entry to the single selector's visibility and hides the resample method row whenever IsMVROutput
 * is true. Other objects and items keep the result from BaseFilter.
 */
using TeltaTro.RasterEngine.UI.ViewModels.Processing;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    public class FieldBandCustomFilter : BaseFilter
    {
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            args.IsHidden = false;

            base.Filter(selectedObject, item, args);

            if (selectedObject is ReSampleViewModel)
            {
                var vm = selectedObject as ReSampleViewModel;

                if (item.PropertyName.Equals("RecentFieldBandDetails") || item.PropertyId.Equals("ID_FieldBandSelect"))
                {
                    if (vm.SinglefieldBandSelector.IsVisible)
                    {
                        args.IsHidden = false;
                    }
                    else
                    {
                        args.IsHidden = true;
                    }
                }

                if (item.PropertyId.Equals("ID_Resample_Method") )
                {
                   // Same as assigning IsMVROutput directly: true hides the row, false shows it.
                   args.IsHidden = vm.IsMVROutput ? true : false;
                }
            }
        }
    }
}
