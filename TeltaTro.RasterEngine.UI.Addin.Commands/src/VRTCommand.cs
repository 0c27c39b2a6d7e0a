/*
 * Opens the VRT editor as a docked pane. The pane's control is built and docked on the first run,
 * and on later runs the cached control in the shared MiProAddInBase.RasterUserControlList is
 * reused. Each run gives the control a fresh CreateVRTViewModel, so view-model state starts anew
 * on every opening, and then brings the pane's tab to the front.
 */
namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    using Controls.Processing;
    using TeltaTro.RasterEngine.OM;
    using TeltaTro.RasterEngine.UI.Addin;
    using TeltaTro.RasterEngine.UI.Controls;
    using TeltaTro.RasterEngine.UI.ViewModels.Processing;
    using TeltaTro.RasterEngine.UI.ViewModels.WarpImage;
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using ViewModels;
    using ViewModels.WarpImage;
    using Drawing = System.Drawing;
    /// <summary>
    /// Ribbon command that opens the VRT editor.
    /// </summary>
    public class VRTCommand<T> : AddInCommandBase<T> where T : TeltaTro.Types.IRibbonGalleryItem
    {
        /// <summary>
        /// Passes the VRTEditor window type to the base; Execute uses the same type as the key for
        /// the cached control.
        /// </summary>
        public VRTCommand(RasterAddIn addIn, TeltaTro.Types.IGartaTix teltaTroApplication, T ribbonButton):base(addIn, teltaTroApplication,ribbonButton, RasterAddInWindowType.VRTEditor)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {


                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.VRTEditor);

                UserControl rasterUserControl = null;
                CreateVRTViewModel rasterVm = new CreateVRTViewModel();

                InValidateAddInWindowList();

                // TryGetValue leaves rasterUserControl null when nothing is registered for
                // VRTEditor, which selects the creation branch. On a later click, the control
                // stored on the first click is found and the branch is skipped.
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.VRTEditor, out rasterUserControl);

                if (rasterUserControl == null)
                {
                    CreateVRT createVRTControl = new CreateVRT() { ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_VRT };
                    rasterUserControl = createVRTControl;
                    List<KeyValuePair<string, string>> dockingWindowProperties = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_VRT, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_VRT);
                    // The control is registered in the shared list before docking, so the next
                    // Execute finds it and does not dock a second pane.
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.VRTEditor, rasterUserControl));
                    // The WPF control is turned into an add-in contract by
                    // FrameworkElementAdapters and wrapped in a native handle insulator, which is
                    // the form DockUserControl takes.
                    var nativeDockingwindow = new TeltaTro.Types.NativeHandleContractInsulator(System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(rasterUserControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_VRT };
                    // The docked result is wrapped in an MiWindow, with an empty second argument,
                    // and then added to the add-in's window list.
                    MiWindow rasterOraclePane = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(nativeDockingwindow, Resources.Strings.ResourceManager.GetString("WindowCaption_VRT"), dockingWindowProperties), "", RasterAddInWindowType.VRTEditor, RasterAddInConstants.RASTERADDIN_WINDOWNAME_VRT);
                    AddIn.AddToAddinWindowList(rasterOraclePane);
                }

                // This runs for both new and reused controls and replaces any earlier view model
                // with the one created above.
                rasterUserControl.DataContext = rasterVm;
                InitVmEventHandler(rasterVm);
                rasterVm.TaskTile = Resources.Strings.ResourceManager.GetString("Ribbon_VRT");
                rasterVm.TaskDescription = Resources.Strings.ResourceManager.GetString("Ribbon_VRT_TooltipDescripton");
                rasterVm.TaskImageName = "vrt_16x16.png";

                // Activates the pane's tab whether it was just docked or already existed.
                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_VRT);
            }
            catch (Exception ex)
            {
                // Any failure, docking included, is logged and shown to the user instead of being
                // thrown back to the ribbon.
                Helpers.LogUtil.WriteLog(ex);
                OM.MiApplication.ExceptionUtility.DisplayMessage(ex as Exception);
            }
        }

    }
}
