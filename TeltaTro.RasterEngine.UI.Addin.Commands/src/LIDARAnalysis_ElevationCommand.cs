/*
 * Opens the docked LiDAR elevation analysis panel. Unlike the gridding commands, the view model is
 * kept in a field: it is created only when the panel is first built and registered in
 * MiProAddInBase.RasterUserControlList, and later runs rebind and reuse that same instance. Each
 * run then invokes the multi-file input view, forcing a layout pass if the view is unset, sets the
 * task tile, description and image, and activates the tab.
 */
using System.Collections.Generic;
using System.AddIn.Pipeline;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls.Gridding;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using System;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class LIDARAnalysis_ElevationCommand<T> : AddInCommandBase<T> where T : TeltaTro.Types.ICommandControl
    {
        public LIDARAnalysis_ElevationCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
         : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Gridding_LIDARAnalysis_Elevation)
        {
        }

        /// <summary>
        /// Lives across Execute calls; the reuse branch binds whatever instance the creating run
        /// stored here.
        /// </summary>
        IGriddingViewModel viewModel;
        public override void Execute(object parameter)
        {
            WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Gridding_LIDARAnalysis_Elevation);
            GridCreationMethodTypes gridCreationMethodTypes = GridCreationMethodTypes.LidarAnalysis_Elevation;
            // TryParse replaces the initial value even on failure, leaving the enum's default
            // then; the parameter must be non-null for ToString.
            Enum.TryParse(parameter.ToString(), out gridCreationMethodTypes);
            UserControl panel = null;
            InValidateAddInWindowList();

            MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Gridding_LIDARAnalysis_Elevation, out panel);
            if (panel == null)
            {
                // The help key is the method name plus Details, for example
                // LidarAnalysis_ElevationDetails for the initial method type.
                viewModel = new LiDARAnalysisViewModel(gridCreationMethodTypes, GriddingOptionFilterHelper.GetHelpTopicId(gridCreationMethodTypes + "Details"));
                // BaseVm view models get the shared event handlers; any other view model is
                // exposed through UserControlDataContext instead.
                if (viewModel is BaseVm)
                {
                    InitVmEventHandler(viewModel as BaseVm);
                }
                else
                {
                    UserControlDataContext = viewModel as ViewModelBase;
                }
                var lidarAnalysisContainer = new LiDARAnalysis_ElevationControl();
                lidarAnalysisContainer.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_LIDARANALYSIS_ELEVATION;
                panel = lidarAnalysisContainer;
                List<KeyValuePair<string, string>> propValues = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_LIDARANALYSIS_ELEVATION, 500,
                    RasterAddInConstants.RASTERADDIN_WINDOWICON_GRIDDING_LIDARANALYSIS_Elevation);

                // Registration lets later runs take the reuse branch instead of docking a second
                // panel.
                MiProAddInBase.RasterUserControlList.Add(
                    new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Gridding_LIDARAnalysis_Elevation,
                        panel));

                panel.DataContext = viewModel;

                var insulator =
                    new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(panel))
                    {
                        Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_LIDARANALYSIS_ELEVATION
                    };

                // No input file name is associated with this window, so an empty string is passed.
                var miWindow =
                    new MiWindow((
                        TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("WindowCaption_LidarAnalysis"), propValues)), "",
                        RasterAddInWindowType.Gridding_LIDARAnalysis_Elevation, RasterAddInConstants.RASTERADDIN_WINDOWNAME_LIDARANALYSIS_ELEVATION);
                AddIn.AddToAddinWindowList(miWindow);
            }
            else
            {
                // A reused panel is rebound to the view model stored by the creating run, not to a
                // new one.
                panel.DataContext = viewModel;
            }
            // The input view is dereferenced next, so a synchronous layout pass is forced first
            // when it is still null.
            if(viewModel.MultiInputFileUpload.MultiFileGriddingInputView == null)
            {
                panel.UpdateLayout();
            }
            
            viewModel.MultiInputFileUpload.MultiFileGriddingInputView.CallActionInView();
            // Task tile, description and image are set on every run, after the input view has been
            // invoked.
            viewModel.TaskTile = Strings.ResourceManager.GetString("WindowCaption_LidarAnalysis");
            viewModel.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Gridding_TooltipDescription");
            viewModel.TaskImageName = "Lidar_Simple.png";
            SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_LIDARANALYSIS_ELEVATION);
        }
    }
}
