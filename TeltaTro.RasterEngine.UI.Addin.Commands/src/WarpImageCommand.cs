/*
 * Opens the Warp Image tool as a docked pane, creating and docking its control only when none is
 * cached under WarpImage in MiProAddInBase.RasterUserControlList. Each run fills a new WarpImageVM
 * with its title, description and icon and wires its events before any control sees it. The view
 * model is then set as the control's DataContext on either path, and the pane's tab is activated.
 */
namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    using TeltaTro.RasterEngine.OM;
    using TeltaTro.RasterEngine.UI.Addin;
    using TeltaTro.RasterEngine.UI.Controls;
    using TeltaTro.RasterEngine.UI.Controls.Warp;
    using TeltaTro.RasterEngine.UI.ViewModels.WarpImage;
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using ViewModels;
    using ViewModels.WarpImage;
    public class WarpImageCommand<T> : AddInCommandBase<T> where T : TeltaTro.Types.IRibbonGalleryItem
    {
        /// <summary>
        /// Hands the WarpImage window type to the base; Execute uses the same type as the cache
        /// key.
        /// </summary>
        public WarpImageCommand(RasterAddIn addIn, TeltaTro.Types.IGartaTix teltaTroApplication, T ribbonButton) : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.WarpImage)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.WarpImage);

                UserControl rasterUserControl = null;
                WarpImageVM rasterVm = new WarpImageVM();

                InValidateAddInWindowList();

                // A null result means no control has been registered yet and leads into the
                // creation branch below.
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.WarpImage, out rasterUserControl);

                // The task fields and event handlers are set before the view model becomes any
                // DataContext, so a control bound to it gets these values at binding time.
                rasterVm.TaskTile = Resources.Strings.ResourceManager.GetString("Ribbon_WarpImage");
                rasterVm.TaskDescription = Resources.Strings.Ribbon_WarpImage_TooltipDescription;
                rasterVm.TaskImageName = "warpimage_16x16.png";
                InitVmEventHandler(rasterVm);

                if (rasterUserControl == null)
                {
                    WarpImageControl control = new WarpImageControl { ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_WARPIMAGE };
                    rasterUserControl = control;
                    List<KeyValuePair<string, string>> dockingWindowProperties = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_WARPIMAGE, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_WARPIMAGE);
                    // Registering the control before docking lets the next Execute take the else
                    // branch instead of docking another pane.
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.WarpImage, rasterUserControl));
                    // On a new control, the DataContext is set before the control is converted and
                    // docked.
                    rasterUserControl.DataContext = rasterVm;
                    var nativeDockingwindow = new TeltaTro.Types.NativeHandleContractInsulator(System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(rasterUserControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_WARPIMAGE };
                    MiWindow rasterOraclePane = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(nativeDockingwindow, Resources.Strings.ResourceManager.GetString("WindowCaption_WarpImage"), dockingWindowProperties), "", RasterAddInWindowType.WarpImage, RasterAddInConstants.RASTERADDIN_WINDOWNAME_WARPIMAGE);
                    AddIn.AddToAddinWindowList(rasterOraclePane);
                }
                else
                {
                    // A reused control drops its previous view model for the fresh one.
                    rasterUserControl.DataContext = rasterVm;
                }

                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_WARPIMAGE);

            }
            catch (Exception ex)
            {
                // Errors from lookup, docking or binding are logged and shown to the user, and
                // Execute returns normally.
                Helpers.LogUtil.WriteLog(ex);
                OM.MiApplication.ExceptionUtility.DisplayMessage(ex as Exception);
            }
        }
    }


}
