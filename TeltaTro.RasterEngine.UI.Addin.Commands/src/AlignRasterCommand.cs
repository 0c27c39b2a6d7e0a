/*
 * Opens the Align raster tool from its ribbon gallery item. Each Execute builds a new
 * AlignRasterViewModel, fills in its task title, description and image, and wires its events. The
 * AlignRaster control is created and docked only when MiProAddInBase.RasterUserControlList holds
 * no control under RasterAddInWindowType.AlignRaster. Later calls just bind the new view model to
 * the cached control. Both paths end by making the Align window the active tab.
 */
using TeltaTro.Events;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.Analysis;
using TeltaTro.Types;
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class AlignRasterCommand<T> : AddInCommandBase<T> where T : IRibbonGalleryItem
    {
        /// <summary>
        /// Ties the command to the AlignRaster window type, which is also the key Execute uses to
        /// find its cached control.
        /// </summary>
        public AlignRasterCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton) : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.AlignRaster)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.AlignRaster);
                UserControl userControl = null;

                AlignRasterViewModel alignRasterViewModel = new AlignRasterViewModel();
                InValidateAddInWindowList();

                // userControl stays null when nothing is cached for AlignRaster, and that null
                // selects the creation branch below.
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.AlignRaster, out userControl);

                alignRasterViewModel.TaskTile = Strings.ResourceManager.GetString("Ribbon_Align");
                alignRasterViewModel.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Align_TooltipDescription");
                alignRasterViewModel.TaskImageName = "align_16x16.png";
                InitVmEventHandler(alignRasterViewModel);
                if (userControl == null)
                {
                    AlignRaster alignRasterControl = new AlignRaster();
                    alignRasterControl.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_ALIGN;
                    userControl = alignRasterControl;
                    List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_ALIGN, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_ALIGN);
                    // The control is cached before it is docked, so a later Execute takes the
                    // reuse branch instead of docking a second Align window.
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.AlignRaster, userControl));
                    userControl.DataContext = alignRasterViewModel;

                    // The WPF control is turned into an add-in pipeline contract and wrapped in an
                    // insulator named after the window constant, because the docking manager takes
                    // that wrapper rather than the control itself.
                    NativeHandleContractInsulator raster = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(userControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_ALIGN };
                    MiWindow copiedAlignWindow = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(raster, Strings.ResourceManager.GetString("WindowCaption_Align"), dockAttributes), "", RasterAddInWindowType.AlignRaster, RasterAddInConstants.RASTERADDIN_WINDOWNAME_ALIGN);

                    AddIn.AddToAddinWindowList(copiedAlignWindow);
                }
                else
                {
                    // On reuse the new view model replaces the old DataContext, so values entered
                    // in the earlier session are not kept.
                    userControl.DataContext = alignRasterViewModel;
                }

                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_ALIGN);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
