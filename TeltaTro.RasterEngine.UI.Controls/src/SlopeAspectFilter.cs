/*
 * Adds slope/aspect rules on top of the base property-grid filter, hiding unit and curvature rows
 * by grid type and tying band rows to the single-band selector's visibility.
 */
using TeltaTro.RasterEngine.UI.ViewModels.Analysis;
using System;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Property grid filter for slope/aspect tool. 
    /// </summary>
    public class SlopeAspectFilter : BaseFilter
    {
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            args.IsHidden = false;
            base.Filter(selectedObject, item, args);
            var slopeAspectVm = selectedObject as SlopeAspectViewModel;
            if (slopeAspectVm != null)
            {
                // Aspect hides both rows; Curvature hides only the slope unit; Slope hides only
                // the curvature type.
                if (item.PropertyId.Equals("ID_SlopeUnit") || item.PropertyId.Equals("ID_Curvature_Type"))
                {
                    if (slopeAspectVm.SelectedGridType == GridType.Aspect)
                    {
                        args.IsHidden = true;
                    }
                }

                if (item.PropertyId.Equals("ID_SlopeUnit") && (slopeAspectVm.SelectedGridType == GridType.Curvature))
                {
                    args.IsHidden = true;
                }

                if (item.PropertyId.Equals("ID_Curvature_Type") && (slopeAspectVm.SelectedGridType == GridType.Slope))
                {
                    args.IsHidden = true;
                }

                // This assignment replaces the base filter's decision for band rows, so a row the
                // base hid is shown again when the selector is visible.
                if (item.PropertyName.Equals("RecentFieldBandDetails") || item.PropertyId.Equals("ID_FieldBandSelect"))
                {
                    args.IsHidden = !slopeAspectVm.SinglefieldBandSelector.IsVisible;
                }
            }
        }
    }
}
