/*
 * Decides whether one property row of a LAS filter rule editor is hidden. Each call resets
 * IsHidden to false, lets the base filter run, and then, when the selected object is a
 * LasFilterRuleVM, only ever sets IsHidden to true. A row the base filter hid therefore stays
 * hidden. Rows are grouped by property id. Their visibility depends on the selected main filter
 * rule and, for the return rows, also on the selected return sub-rule.
 */
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls.Gridding
{
	public class LasFilterUIFilter : BaseFilter
	{
		public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
		{
			// Starting from false means the row is visible unless the base filter or one of the
			// rules below hides it.
			args.IsHidden = false;
			
			base.Filter(selectedObject, item, args);
			if (selectedObject is LasFilterRuleVM)
			{
				LasFilterRuleVM lasFilterRuleVm = (selectedObject as LasFilterRuleVM);
				// Flag, overlap and band-pass rows are hidden only when the main rule is All;
				// every other main rule shows them.
				if (item.PropertyId.Equals("GriddingOptions_Withheld_Id") || item.PropertyId.Equals("GriddingOptions_Synthetic_Id") || item.PropertyId.Equals("GriddingOptions_KeyPoint_Id")
				     || item.PropertyId.Equals("GriddingOptions_Overlap_Id")|| item.PropertyId.Equals("GriddingOptions_ScanAngleBandPass_Id") || item.PropertyId.Equals("GriddingOptions_IntensityBandPass_Id")
				    || item.PropertyId.Equals("GriddingOptions_ZBandPass_Id"))
				{
					if (lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.All)
					{
						args.IsHidden = true;
					}
				}
				// The class number list is shown only for main rules other than All, LasClassCode,
				// BitFlag and Line, for example Percentile or Surface.
				if (item.PropertyId.Equals("GriddingOptions_ClassNumbersList_Id"))
				{
					if (lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.All ||
					    lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.LasClassCode ||
					    lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.BitFlag ||
					    lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.Line )
					{
					    args.IsHidden = true;
					  }
				}
                // Return rows are checked in two stages. The main rule can hide all four; only if
                // it does not do the else-if branches consult the return sub-rule. The
                // LasReturnFilterRule row itself has no second stage, so it shows whenever the
                // main rule allows. Example: main rule Line with sub-rule Range shows the return
                // number list but hides both count rows.
                if (item.PropertyId.Equals("GriddingOptions_LasReturnFilterRule_Id") || item.PropertyId.Equals("GriddingOptions_ReturnNumbersList_Id") || item.PropertyId.Equals("GriddingOptions_ReturnCount_Id")
				    || item.PropertyId.Equals("GriddingOptions_ReturnSetCount_Id"))
				{
					if (lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.All ||
					    lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.LasClassCode ||
					    lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.Percentile ||
					    lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.BitFlag ||
					    lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.Surface )
					{
						args.IsHidden = true;
					}
					else if (item.PropertyId.Equals("GriddingOptions_ReturnNumbersList_Id"))
					{
						if (lasFilterRuleVm.LasReturnFilterRule.SelectedValue.Value != Grid.GridLasReturnFilterRule.Return &&
						    lasFilterRuleVm.LasReturnFilterRule.SelectedValue.Value != Grid.GridLasReturnFilterRule.Range)
						{
							args.IsHidden = true;
						}
					}
					else if (item.PropertyId.Equals("GriddingOptions_ReturnCount_Id"))
					{
						// The return count row is shown for all four count-based sub-rules,
						// including the set-count ones. The set-count row below is limited to the
						// two set-count variants. With sub-rule ReturnCount, for example, the
						// count row shows and the set-count row is hidden.
						if (lasFilterRuleVm.LasReturnFilterRule.SelectedValue.Value != Grid.GridLasReturnFilterRule.ReturnCount   &&
						    lasFilterRuleVm.LasReturnFilterRule.SelectedValue.Value != Grid.GridLasReturnFilterRule.ReturnSetCount && 
						    lasFilterRuleVm.LasReturnFilterRule.SelectedValue.Value != Grid.GridLasReturnFilterRule.ReturnCountRange &&
						    lasFilterRuleVm.LasReturnFilterRule.SelectedValue.Value != Grid.GridLasReturnFilterRule.ReturnSetCountRange)
						{
							args.IsHidden = true;
						}
					}
					else if (item.PropertyId.Equals("GriddingOptions_ReturnSetCount_Id"))
					{
						if (lasFilterRuleVm.LasReturnFilterRule.SelectedValue.Value != Grid.GridLasReturnFilterRule.ReturnSetCount && 
						    lasFilterRuleVm.LasReturnFilterRule.SelectedValue.Value != Grid.GridLasReturnFilterRule.ReturnSetCountRange)
						{
							args.IsHidden = true;
						}
					}
				}
                // The intensity rule is hidden for All, LasClassCode, Line, Intensity
                // and ScanAngle.
                if (item.PropertyId.Equals("GriddingOptions_LasIntensityFilterRule_Id"))
                {
                    if (lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.All ||
                        lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.LasClassCode ||
                        lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.Intensity ||
                        lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.ScanAngle ||
                        lasFilterRuleVm.LasFilterRule.SelectedValue.Value == Grid.GridLasFilterRule.Line )
                    {
                        args.IsHidden = true;
                    }
                }
            }
		}
	}
}
