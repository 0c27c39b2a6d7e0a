using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows.Controls;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    /// <summary>
    /// Opens the cross-section panel (the profile of the visible rasters along a drawn line), docking it once;
    /// while it is open it follows the map's windows, layers and selected objects.
    /// </summary>
    public class CrossSectionCommand<T> : ProfilingBaseCommand<T> where T : IRibbonGalleryItem
    {
        public CrossSectionCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
            : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.CrossSection)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.CrossSection);
                InValidateAddInWindowList();
                UserControl panel;
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.CrossSection, out panel);

                if (panel == null)
                {
                    var viewModel = new ProfilingBaseVM { ShowPlanOutput = true };
                    viewModel.ShowMarkerOnMap = ShowMarkerOnMap;
                    InitVmEventHandler(viewModel);

                    var crossSection = new CrossSection { ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_CROSSSECTION };
                    panel = crossSection;
                    List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_CROSSSECTION, int.Parse(TabWidth), RasterAddInConstants.RASTERADDIN_WINDOWICON_CROSSSECTION);
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.CrossSection, panel));
                    panel.DataContext = viewModel;

                    var insulator = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(panel)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_CROSSSECTION };
                    var window = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("Ribbon_CrossSection"), dockAttributes), "",
                        RasterAddInWindowType.CrossSection, RasterAddInConstants.RASTERADDIN_WINDOWNAME_CROSSSECTION);
                    AddIn.AddToAddinWindowList(window);
                    _windowId = window.WindowId;
                }

                // The handlers are dropped when the panel's window closes or hides; opening it again restores them.
                var vm = GetCrossSectionViewModel();
                if (_objSelChangedHandler == null && vm != null)
                {
                    _windowChangedHandler = (s, e) => MiAppEvents_WindowChanged(s, e, vm);
                    _layerChangedHandler = (s, e) => MiAppEvents_LayerChanged(s, e, vm);
                    _objSelChangedHandler = (s, e) =>
                    {
                        ChangeMarkerStyle(vm);
                        vm.UpdateSeriesSelection();
                    };
                    MiApplication.MiAppEvents.WindowClosed += MiAppEvents_WindowClosed;
                    MiApplication.MiAppEvents.WindowStateChanged += MiAppEventsOnWindowStateChanged;
                    MiApplication.MiAppEvents.WindowChanged += _windowChangedHandler;
                    MiApplication.MiAppEvents.LayerUpdated += _layerChangedHandler;
                    MiApplication.MiAppEvents.WindowActivated += MiAppEvents_WindowActivated;
                    AddIn.MiObjSelChange += _objSelChangedHandler;
                    AddIn.EnableObjSelChangeHandler(true);
                    CallSelChangeHandler();
                }

                ChangeMarkerStyle(vm);
                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_CROSSSECTION);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
