/*
 * Opens the rasterize tool in a docked panel. Each Execute builds a new RasterizeViewModel with a
 * title, description and icon and attaches its handlers before binding it. On first use it creates
 * a Rasterize control, registers it in RasterUserControlList under this window type and docks it.
 * Later calls find that registered control and only swap in the new view model. The tab is
 * activated afterwards, and exceptions are logged and shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls.Processing;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.Types;
using ViewModels = TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class RasterizeCommand<T> : AddInCommandBase<T> where T : IRibbonGalleryItem
    {
        public RasterizeCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
            : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Rasterize)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Rasterize);
                InValidateAddInWindowList();
                UserControl userControl;
                // TryGetValue leaves userControl null when no panel is registered, which selects
                // the creation branch.
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Rasterize, out userControl);
                ViewModels.Processing.RasterizeViewModel vm = new ViewModels.Processing.RasterizeViewModel();
                vm.TaskTile = Strings.ResourceManager.GetString("Ribbon_Rasterize");
                vm.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Rasterize_TooltipDescripton");
                vm.TaskImageName = "rasterize_16x16.png";
                InitVmEventHandler(vm);

                if (userControl == null)
                {
                    Rasterize rasterizeControl = new Rasterize
                    {
                        ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERIZE
                    };

                    userControl = rasterizeControl;
                    List<KeyValuePair<string, string>> dockingProperties = AddDockingProperties(
                        RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERIZE, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_RASTERIZE);
                    // Registration makes the next Execute reuse this control rather than dock
                    // another one.
                    MiProAddInBase.RasterUserControlList.Add(
                        new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Rasterize, userControl));
                    userControl.DataContext = vm;

                    // The control becomes an add-in contract wrapped in an insulator named after
                    // the window, and that insulator is what gets docked.
                    NativeHandleContractInsulator insulator = new NativeHandleContractInsulator(System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(userControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERIZE };

                    MiWindow window = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("WindowCaption_Rasterize"), dockingProperties), "", RasterAddInWindowType.Rasterize, RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERIZE);
                    AddIn.AddToAddinWindowList(window);
                }
                else
                    userControl.DataContext = vm;
                // Runs after either branch, so the tab is activated whether the panel was just
                // docked or already existed.
                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERIZE);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);

                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
