/*
 * Opens the heatmap gridding tool. The command parameter's text selects a GridCreationMethodTypes
 * value that drives the gridding view models. On first use an InterpolationContainerVM is built
 * for that method and its GriddingViewModel is wired. A HeatmapCreationControl is then created,
 * cached in MiProAddInBase.RasterUserControlList and docked. On later calls the cached control's
 * existing view model is reinitialized in place rather than replaced. Execute has no try/catch, so
 * exceptions propagate to the caller.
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
    public class Gridding_HeatmapCommand<T> : AddInCommandBase<T> where T : IRibbonGalleryItem
    {
        /// <summary>
        /// This field holds the gridding view model used by the latest Execute. Both branches
        /// assign it, so the shared code after them always works on the view model of the current
        /// control.
        /// </summary>
        IGriddingViewModel viewModel = null;
        public Gridding_HeatmapCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton) : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Gridding_Heatmap)
        {
        }

        public override void Execute(object parameter)
        {
            WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Gridding_Heatmap);
            GridCreationMethodTypes gridOption = GridCreationMethodTypes.Heatmap;
            // The parameter must be non-null, since ToString is called on it; its text names the
            // grid creation method.
            Enum.TryParse<GridCreationMethodTypes>(parameter.ToString(), out gridOption);
            UserControl rasterUserControl = null;

            InValidateAddInWindowList();
            MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Gridding_Heatmap, out rasterUserControl);
            if (rasterUserControl == null)
            {
                InterpolationContainerVM interpContainerVM = new InterpolationContainerVM(gridOption);
                viewModel = interpContainerVM.GriddingViewModel;
                // A BaseVm gets the standard event wiring. Any other view model is exposed through
                // UserControlDataContext and has its show-output command attached.
                if (viewModel is BaseVm)
                {
                    InitVmEventHandler(viewModel as BaseVm);
                }
                else
                {
                    UserControlDataContext = viewModel as ViewModelBase;
                    AttachCommandForShowOutput(viewModel as ViewModelBase);
                }
                HeatmapCreationControl griddingControl = new HeatmapCreationControl();
                griddingControl.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_HEATMAP;
                rasterUserControl = griddingControl;
                List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_HEATMAP, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_GRIDDING);
                // The control is cached before docking, so the next Execute takes the reuse branch
                // with this same view model.
                MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Gridding_Heatmap, rasterUserControl));
                rasterUserControl.DataContext = viewModel;
                NativeHandleContractInsulator raster = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(rasterUserControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_HEATMAP };
                MiWindow griddingWindow = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(raster, Strings.ResourceManager.GetString("WindowCaption_Heatmap"), dockAttributes), "", RasterAddInWindowType.Gridding_Heatmap, RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_HEATMAP);
                AddIn.AddToAddinWindowList(griddingWindow);
            }
            else
            {
                // On reuse the view model comes from the cached control's DataContext, so its
                // earlier state survives and is reset below rather than discarded.
                viewModel = rasterUserControl.DataContext as IGriddingViewModel;
                // The footer is made visible only when the requested method differs from the one
                // the view model last selected.
                if (viewModel.SelectedGridCreationMethod != gridOption)
                {
                    (rasterUserControl as HeatmapCreationControl).FooterVisibility = System.Windows.Visibility.Visible;
                }
                // The parent container is reinitialized for the method first, and then the
                // gridding view model's method type is reset to match.
                viewModel.Parent.Initialize(gridOption);
                viewModel.Parent.GriddingViewModel.ResetMethodType(gridOption);
            }
            // CallActionInView below dereferences MultiFileGriddingInputView, so a layout pass is
            // forced first when that view is still null.
            if (viewModel.MultiInputFileUpload.MultiFileGriddingInputView == null)
            {
                rasterUserControl.UpdateLayout();//to call resetinputgrid action
            }
            viewModel.MultiInputFileUpload.MultiFileGriddingInputView.CallActionInView();
            if (viewModel is ViewModelBase)
            {
                // InitializeTaskManager receives the same title key, description key and image
                // that the next three lines set directly on the view model.
                InitializeTaskManager(viewModel as ViewModelBase, "Heatmap_Title", "Ribbon_Gridding_TooltipDescription", "Raster_Heatmap_group_16x16.png");
            }
            viewModel.TaskTile = Strings.ResourceManager.GetString("Heatmap_Title");
            viewModel.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Gridding_TooltipDescription");
            viewModel.TaskImageName = "Raster_Heatmap_group_16x16.png";
            SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_GRIDDING_HEATMAP);
        }
    }
}
