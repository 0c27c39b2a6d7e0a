/*
 * Decides, for each property row of a property grid, whether that row is hidden, based on the
 * selected object's type and its current option values. The only method first resets the row to
 * visible and lets the base filter run. It then applies type-specific rules for IDW method
 * options, compression settings, output settings, grid creation models and data density options.
 * Most rules only ever hide a row, so a row hidden by the base filter stays hidden. A few rules
 * set visibility both ways and so override the base result. A final rule for the clip data bound
 * row applies to every object that reaches the last branch.
 */
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls.Gridding
{
    /// <summary>
    /// custom filter for heatmap interpolation
    /// </summary>
    public class HeatmapCustomFilter : BaseFilter
    {
        /// <summary>
        /// Performs the filter operation.
        /// </summary>
        /// <param name="selectedObject"> Selected object filter applied part of. </param>
        /// <param name="item"> IIttem to be filtered. </param>
        /// <param name="args"> Custom data filter args. </param>
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            // Starts from visible so the result does not depend on the value args arrived with;
            // the base filter and the rules below then decide from this baseline.
            args.IsHidden = false;

            // The base filter runs before the type-specific rules, so the rules below can refine
            // its result. Rules that only assign true keep any row it hid; rules that assign false
            // can reveal one.
            base.Filter(selectedObject, item, args);

            // The as cast yields null for every other type, which sends control on to the
            // compression, output and grid creation branches below.
            var vm = selectedObject as GriddingIdwMethodOptionsVM;
            if (vm != null)
            {
                // The power row is hidden when the IDW model selection is 0 or 3, so it shows for
                // 1, 2 and any other value.
                if (item.PropertyId.Equals("ID_GriddingIDW_Power"))
                {
                    if (vm.IdwModels.SelectedValue.Value == 0 || vm.IdwModels.SelectedValue.Value == 3)
                    {
                        args.IsHidden = true;
                    }
                }

                else if (item.PropertyId.Equals("ID_GriddingIDW_Nugget"))
                {
                    // The nugget row is hidden only for model value 3, unlike power, which is also
                    // hidden for 0.
                    if (vm.IdwModels.SelectedValue.Value == 3)
                    {
                        args.IsHidden = true;
                    }
                }

                else if (item.PropertyId.Equals("ID_GriddingIDW_Range"))
                {
                    // The range row is hidden only for model value 2; for 0 and 3 it stays visible
                    // even though power is hidden for those values.
                    if (vm.IdwModels.SelectedValue.Value == 2)
                    {
                        args.IsHidden = true;
                    }
                }

                else if (item.PropertyId.Equals("ID_GriddingIDW_TaperFrom") || item.PropertyId.Equals("ID_GriddingIDW_TaperTo") || item.PropertyId.Equals("ID_GriddingIDW_TaperBackground"))
                {
                    // The three taper rows appear together and only while the Tapper flag is set.
                    if (!vm.Tapper)
                    {
                        args.IsHidden = true;
                    }
                }
                else if (item.PropertyId.Equals("ID_Gridding_CoincidentPointRange"))
                {
                    // Visibility is set both ways here, so this row can reappear even if the base
                    // filter hid it. It shows for any coincident point method other than 0.
                    if (vm.CoincidentPointMethods.SelectedValue.Value == 0)
                    {
                        args.IsHidden = true;
                    }
                    else
                    {
                        args.IsHidden = false;
                    }
                }

                // These clipping checks are separate ifs rather than part of the chain above, but
                // each tests a distinct property id, so at most one of them fires per call. Trace:
                // Clipping 1 shows Near only; Clipping 2 shows Near and Far; Clipping 3 shows only
                // the polygon region and action rows; Clipping 0 hides all four.
                if (item.PropertyId.Equals("GriddingIDW_Near"))
                {
                    if (vm.Clipping.SelectedValue.Value == 0 || vm.Clipping.SelectedValue.Value == 3)
                    {
                        args.IsHidden = true;
                    }
                }

                // Far is shown only for clipping value 2; every other value hides it.
                if (item.PropertyId.Equals("GriddingIDW_Far"))
                {
                    if (vm.Clipping.SelectedValue.Value != 2)
                    {
                        args.IsHidden = true;
                    }
                }

                // The polygon region and clip action rows belong together and are shown only for
                // clipping value 3.
                if (item.PropertyId.Equals("GriddingIDW_ClipPolygonRegion") || item.PropertyId.Equals("GriddingIDW_Clip_Action"))
                {
                    if (vm.Clipping.SelectedValue.Value != 3)
                    {
                        args.IsHidden = true;
                    }
                }
            }
            else if (selectedObject is CompressionViewModel)
            {
                CompressionViewModel compressionVm = selectedObject as CompressionViewModel;

                if (item.PropertyId.Equals("ID_CompressionLevel"))
                {
                    // The compression level row follows IsCompressionLevelSupported in both
                    // directions, overriding the base filter. Other rows of this model keep the
                    // base result.
                    args.IsHidden = !compressionVm.IsCompressionLevelSupported;
                }
            }
            else if (selectedObject is OutputSetting)
            {
                // Every row of an output settings object is hidden, whatever its property id.
                args.IsHidden = true;
            }
            else
            {
                // Reached for any object that is not one of the three types above. The variable
                // stays null for non-grid-creation objects, which the clip data bound rule at the
                // end relies on.
                var vmSelectedObj = selectedObject as GridCreationViewModel;
                if (vmSelectedObj != null)
                {
                    // The columns, grouping and LAS filter rules set visibility both ways. They
                    // are independent ifs ahead of the else-if chain, which matches its own,
                    // different ids.
                    if (item.PropertyId.Equals("ID_Gridding_Columns"))
                    {
                        args.IsHidden = vmSelectedObj.IsMultiFileInputGridding;
                    }

                    if (item.PropertyId.Equals("ID_Gridding_Grouping"))
                    {
                        args.IsHidden = !vmSelectedObj.IsGroupingApplicable();
                    }

                    if (item.PropertyId.Equals("ID_Gridding_LasFilter"))
                    {
                        args.IsHidden = !vmSelectedObj.IslasFilteringApplicable();
                    }

                    // From here on each rule keys on the selected gridding method and only ever
                    // hides, so the base filter's result still holds when the condition is false.
                    if (item.PropertyId.Equals("ID_Gridding_IdwMethodOptions"))
                    {
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Idw)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_DataDensityMethodOptions"))
                    {
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.DataDensity)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_GriddingIDW_DefineMaxSideLength"))
                    {
                        // This row is tied to radial basis function gridding even though its id
                        // carries the IDW prefix.
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.RadialBasisFunction)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_IsEllipticalSearch") || item.PropertyId.Equals("ID_Gridding_DistanceX"))
                    {
                        // Elliptical search and X distance are hidden for five methods: radial
                        // basis function, stamping, minimum curvature, nearest neighbour and
                        // natural neighbour. They stay visible for IDW, data density and any other
                        // method.
                        if ((vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.RadialBasisFunction) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.Stamping) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.MinimumCurvature) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.NearestNeighbour) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.NaturalNeighbour))
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_DistanceY"))
                    {
                        // Y distance uses the same method list as the X distance and adds the
                        // square search mode, so a square search shows only the X distance.
                        if (vmSelectedObj.GriddingSearchModes.SelectedValue.Value == (byte)SearchMode.Square ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.RadialBasisFunction) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.Stamping) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.MinimumCurvature) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.NearestNeighbour) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.NaturalNeighbour))
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_SearchAngle"))
                    {
                        // The search angle follows exactly the same conditions as the Y distance,
                        // so the two rows appear and disappear together.
                        if (vmSelectedObj.GriddingSearchModes.SelectedValue.Value == (byte)SearchMode.Square ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.RadialBasisFunction) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.Stamping) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.MinimumCurvature) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.NearestNeighbour) ||
                            (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.NaturalNeighbour))
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_ApplySectorSupport"))
                    {
                        // This row is the switch the sector rows below depend on. It shows for
                        // every IDW grid; the sector rows need both IDW and ApplySectorSupport.
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Idw)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_NoOfSectors"))
                    {
                        // Each of these sector rows needs IDW gridding and ApplySectorSupport;
                        // failing either condition hides it.
                        if (!vmSelectedObj.ApplySectorSupport || vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Idw)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_MinValidSectors"))
                    {
                        if (!vmSelectedObj.ApplySectorSupport || vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Idw)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_UseNearestPoints"))
                    {
                        if (!vmSelectedObj.ApplySectorSupport || vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Idw)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_MinPointsPerSector"))
                    {
                        if (!vmSelectedObj.ApplySectorSupport || vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Idw)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_MaxPointsPerSector"))
                    {
                        // Max points per sector adds a third condition, UseNearestPoints. Example:
                        // IDW with sector support on but nearest points off shows min points per
                        // sector and hides the max.
                        if (!vmSelectedObj.ApplySectorSupport || !vmSelectedObj.UseNearestPoints || vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Idw)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_SectorOrientation"))
                    {
                        if (!vmSelectedObj.ApplySectorSupport || vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Idw)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_MaxSearchDistance"))
                    {
                        // The maximum search distance is shown only for nearest and natural
                        // neighbour methods, the opposite of the search geometry rows above.
                        if ((vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.NearestNeighbour) && (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.NaturalNeighbour))
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_DataPointSeparationMethodOptions"))
                    {
                        // These options are tied to the data density mean method, not to the data
                        // density method that controls the data density options row.
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.DataDensityMean)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_TriangulationMethodOptions"))
                    {
                        // The triangulation options and max side length rows share one rule: they
                        // need radial basis function gridding and DefineMaxSideLength. That flag's
                        // own row is shown only for radial basis function.
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.RadialBasisFunction || !vmSelectedObj.DefineMaxSideLength)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_GriddingTri_MaxSideLength"))
                    {
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.RadialBasisFunction || !vmSelectedObj.DefineMaxSideLength)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_GriddingStmp_StampingType") || item.PropertyId.Equals("ID_GriddingStmp_StampSmoothingMethod"))
                    {
                        // Stamping type, smoothing method and the stamping options row are all
                        // shown only for stamping.
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Stamping)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_GriddingMinCurv_IterationCount"))
                    {
                        // Iteration count and the minimum curvature options row are both shown
                        // only for minimum curvature.
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.MinimumCurvature)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_MinimumCurvatureMethodOptions"))
                    {
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.MinimumCurvature)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_StampingMethodOptions"))
                    {
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.Stamping)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_NaturalNeighbourMethodOptions"))
                    {
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.NaturalNeighbour)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("ID_Gridding_NearestNeighbourMethodOptions"))
                    {
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value != (byte)GriddingMethodType.NearestNeighbour)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("Id_Gridding_ParameterUnitType"))
                    {
                        // Unlike the rules above, this one hides a row for a single method: the
                        // parameter unit type is available for every method except stamping.
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.Stamping)
                        {
                            args.IsHidden = true;
                        }
                    }
                    else if (item.PropertyId.Equals("Id_Gridding_ParameterUnitCode"))
                    {
                        // The unit code is hidden for stamping, and otherwise whenever the chosen
                        // unit type is anything other than map units.
                        if (vmSelectedObj.GriddingMethods.SelectedValue.Value == (byte)GriddingMethodType.Stamping)
                        {
                            args.IsHidden = true;
                        }
                        else if (vmSelectedObj.ParameterUnitTypes.SelectedValue.Value != (byte)GriddingParameterUnitType.MapUnit)
                        {
                            args.IsHidden = true;
                        }
                    }

                    else if (item.PropertyId.Equals("GriddingTriangulation_ClipPolygonRegion") || item.PropertyId.Equals("GriddingTriangulation_Clip_Action"))
                    {
                        // Visibility is set both ways here. It reads the clipping choice of the
                        // nested data density options, not of the grid creation model, so the row
                        // shows only while that value is 3.
                        if (vmSelectedObj.DataDensityMethodOptions.Clipping.SelectedValue.Value != 3)
                        {
                            args.IsHidden = true;
                        }
                        else
                        {
                            args.IsHidden = false;
                        }
                    }
                }
                else if (!(selectedObject is HeatMapInterpolationViewModel) && selectedObject is DataDensityMethodOptionsVM)
                {
                    // Safe to cast because the condition above already checked the type. This
                    // branch handles density options edited on their own, when the grid creation
                    // model is not the selected object.
                    DataDensityMethodOptionsVM densityOptionsVm = selectedObject as DataDensityMethodOptionsVM;
                    // When the owning model is a heatmap, any heatmap method other than data
                    // density mean takes the switch below and returns early. Only the mean method
                    // falls through to the general density rules.
                    if (densityOptionsVm.GridCreationVm is HeatMapInterpolationViewModel)
                    {
                        if ((densityOptionsVm.GridCreationVm as HeatMapInterpolationViewModel).HeatmapMethods.SelectedValue.Value != (byte)HeatmapConstants.DataDensityMean)
                        {
                            // Under these heatmap methods the switch assigns visibility for every
                            // id, and the default hides all rows not listed, so it fully replaces
                            // the base result.
                            switch (item.PropertyId)
                            {
                                case "ID_Gridding_DataDensityKernels":
                                    // Example: with the data density distance or weight method the
                                    // kernel row is hidden. With any other non-mean method it is
                                    // shown.
                                    args.IsHidden = (densityOptionsVm.GridCreationVm as HeatMapInterpolationViewModel).HeatmapMethods.SelectedValue.Value == (byte)HeatmapConstants.DataDensityDistance ||
                                                       (densityOptionsVm.GridCreationVm as HeatMapInterpolationViewModel).HeatmapMethods.SelectedValue.Value == (byte)HeatmapConstants.DataDensityWeight;
                                    break;
                                case "ID_Gridding_SharpeningLevel":
                                    // The sharpening level row shows only when kernel selection
                                    // value 9 is chosen; this duplicates the later rule because
                                    // the early return would skip it.
                                    args.IsHidden = densityOptionsVm.DataDensityKernels.SelectedValue.Value != 9;
                                    break;
                                case "GriddingTriangulation_Clip_Method":
                                    // The clip method row is always visible in this mode,
                                    // overriding anything the base filter decided.
                                    args.IsHidden = false;
                                    break;
                                case "GriddingTriangulation_ClipPolygonRegion":
                                    // This reads the clipping value from the heatmap model's own
                                    // density options, which may be a different object from
                                    // densityOptionsVm.
                                    args.IsHidden = (densityOptionsVm.GridCreationVm as HeatMapInterpolationViewModel).DataDensityMethodOptions.Clipping.SelectedValue.Value != 3;
                                    break;
                                default:
                                    args.IsHidden = true;
                                    break;
                            }

                            // Returning here skips the remaining density rules and the clip data
                            // bound rule at the end. The default case has already hidden that row.
                            return;
                        }
                    }
                    // Using a field as sample count is hidden when the owner is a grid creation
                    // model with no selected output fields. With any other owner, this rule leaves
                    // the row unchanged.
                    if (item.PropertyId.Equals("ID_GriddingDD_UseFieldAsSampleCount") && densityOptionsVm.GridCreationVm is GridCreationViewModel && (densityOptionsVm.GridCreationVm as GridCreationViewModel).GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count == 0)
                    {
                        args.IsHidden = true;
                    }
                    // As with the IDW options, this row is set both ways and shows for any
                    // coincident point method other than 0.
                    if (item.PropertyId.Equals("ID_Gridding_CoincidentPointRange"))
                    {
                        if (densityOptionsVm.CoincidentPointMethods.SelectedValue.Value == 0)
                        {
                            args.IsHidden = true;
                        }
                        else
                        {
                            args.IsHidden = false;
                        }
                    }
                    if (item.PropertyId.Equals("ID_Gridding_SharpeningLevel"))
                    {
                        args.IsHidden = densityOptionsVm.DataDensityKernels.SelectedValue.Value != 9;
                    }
                    // Here the clipping value comes from these density options themselves; the
                    // polygon region and clip action rows show only for value 3.
                    if (item.PropertyId.Equals("GriddingTriangulation_ClipPolygonRegion") || item.PropertyId.Equals("GriddingTriangulation_Clip_Action"))
                    {
                        if (densityOptionsVm.Clipping.SelectedValue.Value != 3)
                        {
                            args.IsHidden = true;
                        }
                    }
                }
                // Applies to every object that reached this branch and did not return early.
                // Because vmSelectedObj is null for density options and other types, the clip data
                // bound row shows only for a grid creation model whose ClipDataOption is set.
                if (item.PropertyId.Equals("ID_ClipDataBound"))
                {
                    if (vmSelectedObj != null && vmSelectedObj.ClipDataOption)
                    {
                        args.IsHidden = false;
                    }
                    else
                    {
                        args.IsHidden = true;
                    }
                }
            }
        }
    }
}
