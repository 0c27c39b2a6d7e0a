/*
 * Opens the Classify tool. Execute creates a new ClassifiedViewModel on every call, sets its task
 * title, description and image, and hooks its events before choosing a path. If
 * MiProAddInBase.RasterUserControlList has no control for RasterAddInWindowType.Classify, a
 * Classified control is built, cached under that key, bound to the view model and docked. The
 * docked window is then added to the add-in's window list. Otherwise the cached control just
 * receives the new view model. Both paths finish by activating the Classify tab.
 */
using TeltaTro.Events;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Controls.Analysis;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Analysis;
using TeltaTro.Types;
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class ClassifyCommand<T> : AddInCommandBase<T> where T : IRibbonGalleryItem
    {
        public ClassifyCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton) : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Classify)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.Classify);
                UserControl rasterUserControl;

                ClassifiedViewModel classifiedViewModel = new ClassifiedViewModel();
                InValidateAddInWindowList();

                IMiWindow activeWno = MiUtility.Instance.CurrentActiveWindow;
                // A null result means no Classify control has been cached yet, so the first branch
                // below creates one.
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.Classify, out rasterUserControl);
                classifiedViewModel.TaskTile = Strings.ResourceManager.GetString("Ribbon_Classified");
                classifiedViewModel.TaskDescription = Strings.ResourceManager.GetString("Ribbon_Classify_TooltipDescripton");
                classifiedViewModel.TaskImageName = "classifyReclassify_16x16.png";
                // Events are hooked before the view model is bound, so the control is given a view
                // model that is already wired on either path.
                InitVmEventHandler(classifiedViewModel);
                if (rasterUserControl == null)
                {
                    Classified classifiedControl = new Classified();
                    classifiedControl.ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLASSIFY;
                    rasterUserControl = classifiedControl;
                    List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLASSIFY, 500, RasterAddInConstants.RASTERADDIN_WINDOWICON_CLASSIFY);
                    // Caching the control before docking is what lets the next Execute reuse it
                    // instead of opening another Classify window.
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.Classify, rasterUserControl));
                    rasterUserControl.DataContext = classifiedViewModel;
                    // The control is converted to a pipeline contract and wrapped in
                    // NativeHandleContractInsulator, named with the Classify window constant,
                    // because the docking manager accepts that wrapper.
                    NativeHandleContractInsulator raster = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(rasterUserControl)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLASSIFY };
                    // DockUserControl takes the wrapper, a localized caption and the docking
                    // attributes, and its result is wrapped in an MiWindow tagged with the
                    // Classify window type and name.
                    MiWindow copiedClassifyWindow = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(raster, Strings.ResourceManager.GetString("WindowCaption_Classify"), dockAttributes), "", RasterAddInWindowType.Classify, RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLASSIFY);
                    AddIn.AddToAddinWindowList(copiedClassifyWindow);
                }
                else
                {
                    // Binding a fresh view model on reuse discards whatever the previous Classify
                    // view model held.
                    rasterUserControl.DataContext = classifiedViewModel;
                }

                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_CLASSIFY);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
