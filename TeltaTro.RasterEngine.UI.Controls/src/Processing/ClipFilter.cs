/*
 * Decides which clip-tool properties the property grid shows for a ClipViewModel by setting
 * args.IsHidden for each property item it is asked about. Each call first marks the item visible
 * and lets BaseFilter apply its own rules. It then overrides that result for five specific
 * property ids or names, based on the selected region type and on whether the band selectors are
 * visible. Items that match none of these keep whatever BaseFilter decided.
 */
using System;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    public class ClipFilter : BaseFilter
    {
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            // Every item starts as visible; BaseFilter and the checks below may then hide it.
            args.IsHidden = false;

            base.Filter(selectedObject, item, args);

            if (selectedObject is ViewModels.Processing.ClipViewModel)
            {
                var clip_Vm = selectedObject as ViewModels.Processing.ClipViewModel;
                // Rectangle region fields show for both the "Clip_Rect" and "Clip_MapExtent"
                // region keys and hide for any other key. Each matched branch returns, so no later
                // check can override it.
                if (item.PropertyId.Equals("ID_ClipRectangleRegion"))
                {
                    if (clip_Vm.ClipRegionTypesVm.SelectedValue.Key == "Clip_Rect" || clip_Vm.ClipRegionTypesVm.SelectedValue.Key == "Clip_MapExtent")
                    {
                        args.IsHidden = false;
                    }                
                    else
                    {
                        args.IsHidden = true;
                    }
                    return;
                }
                if (item.PropertyId.Equals("ID_ClipPolygonRegion"))
                {
                    if (clip_Vm.ClipRegionTypesVm.SelectedValue.Key == "Clip_Regn")
                    {
                        args.IsHidden = false;
                    }
                    else
                    {
                        args.IsHidden = true;
                    }
                    return;
                }
                // Matched by either name or id, so both forms of the field-band entry follow the
                // single selector's visibility.
                if (item.PropertyName.Equals("RecentFieldBandDetails") || item.PropertyId.Equals("ID_FieldBandSelect"))
                {
                    if (clip_Vm.SinglefieldBandSelector.IsVisible)
                    {
                        args.IsHidden = false;
                    }
                    else
                    {
                        args.IsHidden = true;
                    }
                    return;
                }
                if (item.PropertyId.Equals("ID_Clip_FieldBandSelectSecondaryGrid"))
                {
                    // This row needs two conditions to show: the region type at index 3 is
                    // selected and its own selector is visible. Any other index hides it, whatever
                    // the selector says.
                    if (clip_Vm.ClipRegionTypesVm.SelectedIndex == 3)
                    {
                        if (clip_Vm.SinglefieldBandSelectorSecondaryGrid.IsVisible)
                        {
                            args.IsHidden = false;
                        }
                        else
                        {
                            args.IsHidden = true;
                        }
                    }
                    else
                    {
                        args.IsHidden = true;
                    }
                    return;
                }                
                if (item.PropertyId.Equals("ID_Clip_SecondaryGrid"))
                {
                    if (clip_Vm.ClipRegionTypesVm.SelectedIndex == 3)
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
        }
    }
}
