/*
 * Opens the raster processor tool in a docked panel. Each Execute builds a fresh RasterProcessorVM
 * with a title, description and icon and attaches its handlers. If no panel of this type is
 * registered in RasterUserControlList, it creates, registers and docks a RasterProcessor control
 * bound to that view model; otherwise it just rebinds the existing panel. In both cases the tab is
 * activated last, and exceptions are logged and shown instead of propagated.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.Events;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls.Utilities;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;

using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class RasterProcessorCommand<T>:AddInCommandBase<T> where T : IRibbonGalleryItem
	{
        public RasterProcessorCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
                : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.RasterProcessor)
		{
		}

		public override void Execute(object parameter)
		{
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.RasterProcessor);
                UserControl userControl = null;
                ViewModels.Utilities.RasterProcessorVM vm = new ViewModels.Utilities.RasterProcessorVM();
                InValidateAddInWindowList();
                // TryGetValue leaves userControl null when no panel is registered, which selects
                // the creation branch.
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.RasterProcessor, out userControl);

                vm.TaskTile = Strings.ResourceManager.GetString("Ribbon_RasterProcessor");
                vm.TaskDescription = Strings.ResourceManager.GetString("Ribbon_RasterProcessor_TooltipDescription");
                vm.TaskImageName = "rasterprocessor_16x16.png";
                InitVmEventHandler(vm);

                if (userControl == null)
                {
					RasterProcessor tool = new RasterProcessor
                    {
                        ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERPROCESSOR
                    };

                    userControl = tool;
                    List<KeyValuePair<string, string>> dockingProperties = AddDockingProperties(
                        RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERPROCESSOR, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_RASTERPROCESSOR);
                    // Registered under RasterProcessor so the next Execute finds and reuses this
                    // control instead of docking a second one.
                    MiProAddInBase.RasterUserControlList.Add(
                        new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.RasterProcessor, userControl));

                    userControl.DataContext = vm;
                    // The control is converted to an add-in contract and wrapped in an insulator
                    // named after the window before it is docked.
                    NativeHandleContractInsulator insulator = new NativeHandleContractInsulator(System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(userControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERPROCESSOR };
                    MiWindow window = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("WindowCaption_RasterProcessor"), dockingProperties), "", RasterAddInWindowType.RasterProcessor, RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERPROCESSOR);
                    // Records the docked window in the add-in's window list.
                    AddIn.AddToAddinWindowList(window);

                }
                else
                    userControl.DataContext = vm;

				// Reached on both branches, so the tab is brought forward whether the panel is new
				// or reused.
				SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_RASTERPROCESSOR);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);

                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
		}
	}
}
