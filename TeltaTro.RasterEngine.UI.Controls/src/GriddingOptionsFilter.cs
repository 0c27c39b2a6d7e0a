/*
 * Decides, row by row, what a property grid shows for a gridding-options view model.
 * GriddingOptions installs this filter as the grid's custom filter. It invalidates the grid
 * whenever one of the flags, ApplyToAll or the clip region type changes, which reruns this check
 * for each row. What a row shows depends on whether data conditioning is visible, on the
 * per-option "specified" flags, on ApplyToAll and on the selected clip region key.
 */
namespace TeltaTro.RasterEngine.UI.Controls
{
    using TeltaTro.RasterEngine.UI.ViewModels;
    using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

    /// <summary>
    /// Provides filter implementations for different controls in the Data Conditioning panel.
    /// </summary>
    public class GriddingOptionsFilter : BaseFilter
    {
        /// <summary>
        /// Filters different options in the Data Conditioning panel.
        /// </summary>
        /// <param name="selectedObject">Bound view model</param>
        /// <param name="item">PropertyGridItem instance</param>
        /// <param name="args">DataFilterEventArgs instance</param>
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            // Each call starts visible and then lets the base filter decide; every later check
            // here only sets IsHidden to true, so a row the base filter hides stays hidden.
            args.IsHidden = false;
            base.Filter(selectedObject, item, args);
            if (selectedObject is GriddingOptionsVm)
            {
                var vm = selectedObject as GriddingOptionsVm;
                if (!vm.IsDataConditioningVisible)
                {
                    // With data conditioning off, two whole categories are hidden, matched by
                    // their resource-looked-up category names rather than by property id.
                    if (item.PropertyCategory.Equals(Strings.ResourceManager.GetString("GriddingOptions_Category_SelectedBands")) ||
                        item.PropertyCategory.Equals(Strings.ResourceManager.GetString("GriddingOptions_Options")))
                    {
                        args.IsHidden = true;
                    }
                }
                else
                {
                    // Each optional value row (invalid range, background, above cap, below cap)
                    // appears only while its matching "specified" flag is on.
                    if (item.PropertyId.Equals("GriddingOptions_InValidRange"))
                    {
                        if (!vm.IsInValidRangeSpecified)
                        {
                            args.IsHidden = true;
                        }
                    }

                    if (item.PropertyId.Equals("GriddingOptions_BackGroundConversionValue"))
                    {
                        if (!vm.IsBackGroundConversionSpecified)
                        {
                            args.IsHidden = true;
                        }
                    }

                    if (item.PropertyId.Equals("GriddingOptions_AboveCapValue"))
                    {
                        if (!vm.IsAboveCapValueSpecified)
                        {
                            args.IsHidden = true;
                        }
                    }

                    if (item.PropertyId.Equals("GriddingOptions_BelowCapValue"))
                    {
                        if (!vm.IsBelowCapValueSpecified)
                        {
                            args.IsHidden = true;
                        }
                    }

                    // When one set of options applies to all bands, the per-band conditioning
                    // collection row is hidden.
                    if (item.PropertyId.Equals("ID_DataConditioningCollection"))
                    {
                        if (vm.ApplyToAll)
                        {
                            args.IsHidden = true;
                        }
                    }
                }

                // The clipping rows are checked whether or not data conditioning is visible. Key 0
                // hides the action types, key 1 shows only the rectangle row and key 2 shows only
                // the polygon file row; for example, with key 1 the action types and rectangle
                // rows show and the polygon file row is hidden.
                if (item.PropertyId.Equals("GriddingOptions_Clipping_ActionTypes"))
                {
                    if (vm.ClipRegionTypesVm.SelectedValue.Key == 0)
                    {
                        args.IsHidden = true;
                    }
                }

                if (item.PropertyId.Equals("GriddingOptions_Clipping_RectangleRegion"))
                {
                    if (vm.ClipRegionTypesVm.SelectedValue.Key != 1)
                    {
                        args.IsHidden = true;
                    }
                }

                if (item.PropertyId.Equals("GriddingOptions_Clipping_PolygonFile"))
                {
                    if (vm.ClipRegionTypesVm.SelectedValue.Key != 2)
                    {
                        args.IsHidden = true;
                    }
                }
            }
        }
    }
}
