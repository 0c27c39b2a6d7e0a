/*
 * Opens the Clip tool in a docked window. Each Execute makes a new ClipViewModel, gives it its
 * task title, description and image, and wires its events. The Clip control is created, cached in
 * MiProAddInBase.RasterUserControlList under RasterAddInWindowType.Clip, and docked only when no
 * cached control exists. Later calls rebind the cached control to the fresh view model. The Clip
 * tab is then activated.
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
    public class ClipCommand<T> : AddInCommandBase<T> where T : IRibbonGalleryItem
    {
        public ClipCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton) : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Clip)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Clip);
                UserControl rasterUserControl = null;

                ClipViewModel cmpVM = new ClipViewModel();
                InValidateAddInWindowList();

                // If nothing is cached for Clip, rasterUserControl remains null and the creation
                // branch runs.
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Clip, out rasterUserControl);
                cmpVM.TaskTile = Strings.ResourceManager.GetString("Ribbon_Clip");
                cmpVM.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Clip_TooltipDescripton");
                cmpVM.TaskImageName = "clip_16x16.png";
                // The view model is fully set up here, before either branch binds it to a control.
                InitVmEventHandler(cmpVM);
                if (rasterUserControl == null)
                {
                    Clip clipControl = new Clip();
                    clipControl.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLIP;
                    rasterUserControl = clipControl;
                    List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLIP, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_CLIP);
                    // The control is registered under the Clip key before docking, so repeated
                    // ribbon clicks reuse one window instead of adding more.
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Clip, rasterUserControl));
                    rasterUserControl.DataContext = cmpVM;
                    // The control must pass through the pipeline adapter and an insulator named
                    // with the Clip window constant before DockUserControl can host it.
                    NativeHandleContractInsulator raster = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(rasterUserControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLIP };
                    MiWindow copiedClipWindow = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(raster, Strings.ResourceManager.GetString("WindowCaption_Clip"), dockAttributes), "", RasterAddInWindowType.Clip, RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLIP);
                    AddIn.AddToAddinWindowList(copiedClipWindow);
                }
                else
                {
                    // The cached control gets the new view model, so the Clip settings start over
                    // on every Execute.
                    rasterUserControl.DataContext = cmpVM;
                }

                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLIP);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
