/*
 * Opens the Combine tool. Execute first looks for a control cached under
 * RasterAddInWindowType.Combine in MiProAddInBase.RasterUserControlList. If none exists, it
 * creates a Combine control, caches it and docks it. A new CombineViewModel is then bound on both
 * paths. Its events are wired and its task title, description and image are set only after that
 * binding. Finally the Combine tab is activated.
 */
using TeltaTro.Events;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Controls.Processing;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using TeltaTro.Types;
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class CombineCommand<T> : AddInCommandBase<T> where T : IRibbonGalleryItem
    {
        public CombineCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton) : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Combine)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Combine);

                UserControl rasterUserControl = null;
                CombineViewModel combineViewModel = new CombineViewModel();
                InValidateAddInWindowList();

                // A null result here sends Execute into the branch that builds and docks the
                // Combine control.
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Combine, out rasterUserControl);

                if (rasterUserControl == null)
                {
                    Combine combineControl = new Combine();
                    combineControl.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_COMBINE;
                    rasterUserControl = combineControl;
                    List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_COMBINE, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_COMBINE);
                    // Caching before docking makes the next Execute skip this branch and reuse the
                    // same control.
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Combine, rasterUserControl));
                    // The control is adapted to a pipeline contract and wrapped in an insulator
                    // named after the Combine window constant, which is what the docking manager
                    // hosts.
                    NativeHandleContractInsulator raster = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(rasterUserControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_COMBINE };
                    MiWindow copiedCombineWindow = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(raster, Strings.ResourceManager.GetString("WindowCaption_Combine"), dockAttributes), "", RasterAddInWindowType.Combine, RasterAddInConstants.RASTERADDIN_WINDOWNAME_COMBINE);
                    AddIn.AddToAddinWindowList(copiedCombineWindow);
                }
                // This line runs on both paths, so a newly docked control and a cached one each
                // get the fresh view model, which drops earlier state.
                rasterUserControl.DataContext = combineViewModel;
                // Events and task properties are set after the view model is already bound, the
                // reverse of the order used by the other non-gridding commands here.
                InitVmEventHandler(combineViewModel);
                combineViewModel.TaskTile = Strings.ResourceManager.GetString("Ribbon_Combine");
                combineViewModel.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Combine_TooltipDescripton");
                combineViewModel.TaskImageName = "combine_16x16.png";
                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_COMBINE);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
