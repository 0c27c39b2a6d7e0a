/*
 * Decides row visibility in property grids bound either to a merge view model or to its
 * more-options object. For the merge model, EditPrimaryRaster and IsMVROutput drive most rows, and
 * the selected region index drives the rectangle row. For the more-options object, its own MRT,
 * MVR and edit-primary flags decide. Unlike the gridding filter, several checks set IsHidden back
 * to false, so they can override a row the base filter hid.
 */
using System;
using System.Linq;
using System.Text;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Controls
{
    class MergeOptionsFilter : BaseFilter
    {
        public override void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            args.IsHidden = false;
            base.Filter(selectedObject, item, args);
            var mergeVm = selectedObject as MergeViewModel;
            if (mergeVm != null)
            {
                // Visible exactly when the output is not MVR.
                if ((item.PropertyId.Equals("ID_Merge_MoreOptions")) && (mergeVm != null))
                {
                    if (mergeVm.IsMVROutput)
                        args.IsHidden = true;
                    else
                        args.IsHidden = false;
                }


                if (item.PropertyId.Equals("ID_Merge_RectangleRegion"))
                {
                    if (mergeVm != null)
                    {
                        // Index 0 or editing the primary raster hides the rectangle row. Any other
                        // index shows it, and index 1 also resets the rectangle details each time
                        // this row is filtered, so filtering changes view-model state.
                        if (mergeVm.MergeRegionTypesVm.SelectedIndex == 0 || (mergeVm.EditPrimaryRaster==true))
                            args.IsHidden = true;
                        else
                        {
                            args.IsHidden = false;
                            if (mergeVm.MergeRegionTypesVm.SelectedIndex == 1)
                            {
                                mergeVm.MergeTypeRectRegion.ResetRectangleDetails();
                            }
                        }
                    }
                }
                else
                {
                    if (item.PropertyId.Equals("ID_Merge_DisplayMergeOutput"))
                    {
                        if (mergeVm != null)
                        {                          
                            // Visible only when both EditPrimaryRaster and IsMVROutput are true;
                            // for example, editing with IsMVROutput false hides it.
                            if (!mergeVm.EditPrimaryRaster || !mergeVm.IsMVROutput)
                                args.IsHidden = true;
                            else
                                args.IsHidden = false;
                            return;
                        }
                    }

                    // The region type, operators and output selector rows hide while the primary
                    // raster is being edited.
                    if (item.PropertyId.Equals("ID_Merge_RegionType") || item.PropertyId.Equals("ID_Merge_Operators") || item.PropertyId.Equals("ID_Merge_OutputSelector"))
                    {                
                         args.IsHidden = mergeVm.EditPrimaryRaster;                
                        return;
                    }

                    if (item.PropertyId.Equals("ID_Merge_EditPrimaryRaster"))
                    {                    
                        // A negative primary index means no primary grid is chosen; the row then
                        // simply follows IsMVROutput.
                        if (mergeVm.GridFileNames.PrimaryGridIndex >= 0)
                        {
                            var rasterInfo = mergeVm.GridFileNames.GridsToMerge[mergeVm.GridFileNames.PrimaryGridIndex].parentRaster.RasterInfo;
                            // Visible only for non-MVR output whose primary raster uses one of the
                            // three vector drivers and whose first field is not Vector-typed. A
                            // null or empty FieldInfo yields null, which differs from Vector, so
                            // such a raster on the point driver still shows the row.
                            if ((!mergeVm.IsMVROutput && rasterInfo.FieldInfo?.FirstOrDefault()?.Type != RasterFieldType.Vector) && ((rasterInfo.DriverID == DriverID.VectorPointData.GetString() || rasterInfo.DriverID == DriverID.VectorPolyLineData.GetString() || rasterInfo.DriverID == DriverID.VectorPolygonData.GetString())))
                                args.IsHidden = false;
                            else
                                args.IsHidden = true;
                        }
                        else
                            args.IsHidden = mergeVm.IsMVROutput;

                        return;
                    }
                }
            }
            else
            {
                var MergeSettingVm = selectedObject as MergeMoreOptions;
                if (MergeSettingVm != null)
                {

                    // The method row shows only for MRT output while the primary raster is not
                    // being edited.
                    if (item.PropertyId.Equals("ID_MultiResolutionMode_Method"))
                    {
                        if (!MergeSettingVm.IsMRTOutput || MergeSettingVm.IsEditPrimaryRaster)
                        {
                            args.IsHidden = true;
                        }
                        else
                        {
                            args.IsHidden = false;
                        }
                    }

                    if ((item.PropertyId.Equals("ID_Merge_AddOffset")) || (item.PropertyId.Equals("ID_IsMRTOutPut_Method")))
                    {
                        // Both the offset row and the MRT output row hide if the output is MVR or
                        // the primary raster is being edited.
                        if ((MergeSettingVm.IsMVROutput) || (MergeSettingVm.IsEditPrimaryRaster))
                            args.IsHidden = true;
                        else
                            args.IsHidden = false;
                    }
                }
            }
        }
    }
}
