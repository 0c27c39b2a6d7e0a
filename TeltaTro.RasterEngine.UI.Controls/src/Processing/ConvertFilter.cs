/*
 * Controls which convert-tool properties the grid shows for a ConvertViewModel. The field-band
 * entry follows the single selector's visibility, and the output field type row follows
 * IsConvertFieldTypeOptionVisible. Neither branch returns early, and all other items keep
 * BaseFilter's result.
 */
using TeltaTro.RasterEngine.UI.ViewModels.Processing;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    public class ConvertFilter : BaseFilter
    {
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            args.IsHidden = false;

            base.Filter(selectedObject, item, args);

            if (selectedObject is ConvertViewModel)
            {
                var convert_Vm = selectedObject as ConvertViewModel;

                if (item.PropertyName.Equals("RecentFieldBandDetails") || item.PropertyId.Equals("ID_FieldBandSelect"))
                {
                    if (convert_Vm.SinglefieldBandSelector.IsVisible)
                    {
                        args.IsHidden = false;
                    }
                    else
                    {
                        args.IsHidden = true;
                    }
                }

                // Convert answers an IsConvertFieldTypeOptionVisible notification with a grid
                // invalidate, which reruns this check.
                if(item.PropertyId.Equals("ID_Convert_OutputFieldType"))
                {
                    if(!convert_Vm.IsConvertFieldTypeOptionVisible)
                    {
                        args.IsHidden = true;
                    }
                    else
                    {
                        args.IsHidden = false;
                    }
                }
            }
        }
    }
}
