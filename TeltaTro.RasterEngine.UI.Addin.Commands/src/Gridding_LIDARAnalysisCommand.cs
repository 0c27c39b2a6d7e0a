/*
 * Opens the LiDAR analysis gridding tool. The command parameter's text picks a
 * GridCreationMethodTypes value. On first use a new InterpolationContainerVM supplies the gridding
 * view model, and a LiDARAnalysisControl is created, cached in
 * MiProAddInBase.RasterUserControlList and docked. On later calls the cached control's view model
 * is reinitialized for the method. Both paths then make sure the multi-file input view exists and
 * run its action, set the task title, description and image, and activate the tab. Exceptions are
 * not caught here.
 */
using TeltaTro.Events;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Controls.Gridding;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using TeltaTro.Types;
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class Gridding_LIDARAnalysisCommand<T> : AddInCommandBase<T> where T : IRibbonGalleryItem
    {
        /// <summary>
        /// The field is assigned on both paths, so after the branch it holds the view model bound
        /// to the current LiDAR control.
        /// </summary>
        IGriddingViewModel viewModel = null;
        public Gridding_LIDARAnalysisCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton) : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Gridding_LidarAnalysis)
        {
        }

        public override void Execute(object parameter)
        {
            WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Gridding_LidarAnalysis);
            GridCreationMethodTypes gridOption = GridCreationMethodTypes.LidarAnalysis;
            // ToString is called on the parameter, so it must not be null; its text names the grid
            // creation method.
            Enum.TryParse<GridCreationMethodTypes>(parameter.ToString(), out gridOption);
            UserControl rasterUserControl = null;

            InValidateAddInWindowList();
            MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Gridding_LidarAnalysis, out rasterUserControl);
            if (rasterUserControl == null)
            {
                InterpolationContainerVM interpContainerVM = new InterpolationContainerVM(gridOption);
                viewModel = interpContainerVM.GriddingViewModel;
                // Only BaseVm view models get event wiring here. Other view models are exposed
                // through UserControlDataContext, with no show-output command attached, unlike the
                // heatmap command.
                if (viewModel is BaseVm)
                    InitVmEventHandler(viewModel as BaseVm);
                else
                    UserControlDataContext = viewModel as ViewModelBase;
                LiDARAnalysisControl griddingControl = new LiDARAnalysisControl();
                griddingControl.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_LIDARANALYSIS;
                rasterUserControl = griddingControl;
                List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_LIDARANALYSIS, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_GRIDDING_LIDARANALYSIS);
                // Registering the control under Gridding_LidarAnalysis before docking lets a later
                // Execute reuse it instead of docking again.
                MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Gridding_LidarAnalysis, rasterUserControl));
                rasterUserControl.DataContext = viewModel;
                NativeHandleContractInsulator raster = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(rasterUserControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_LIDARANALYSIS };
                MiWindow griddingWindow = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(raster, Strings.ResourceManager.GetString("WindowCaption_LidarAnalysis"), dockAttributes), "", RasterAddInWindowType.Gridding_LidarAnalysis, RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_LIDARANALYSIS);
                AddIn.AddToAddinWindowList(griddingWindow);
            }
            else
            {
                // Reuse path: the existing view model is read back from the control, so it keeps
                // its state and is reset in place.
                viewModel = rasterUserControl.DataContext as IGriddingViewModel;
                // The footer is shown only when the requested method differs from the view model's
                // current selection.
                if (viewModel.SelectedGridCreationMethod != gridOption)
                {
                    (rasterUserControl as LiDARAnalysisControl).FooterVisibility = System.Windows.Visibility.Visible;
                }
                // The container is initialized for the new method before the gridding view model's
                // method type is reset to it.
                viewModel.Parent.Initialize(gridOption);
                viewModel.Parent.GriddingViewModel.ResetMethodType(gridOption);
            }
            // CallActionInView needs MultiFileGriddingInputView, so a layout pass runs first when
            // that view is still missing.
            if (viewModel.MultiInputFileUpload.MultiFileGriddingInputView == null)
            {
                rasterUserControl.UpdateLayout();//to call resetinputgrid action
            }
            viewModel.MultiInputFileUpload.MultiFileGriddingInputView.CallActionInView();
            // The task title reuses the window caption resource string instead of a separate title
            // key.
            viewModel.TaskTile = Strings.ResourceManager.GetString("WindowCaption_LidarAnalysis");
            viewModel.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Gridding_TooltipDescription");
            viewModel.TaskImageName = "Lidar_Complex.png";
            SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_LIDARANALYSIS);
        }
    }
}
