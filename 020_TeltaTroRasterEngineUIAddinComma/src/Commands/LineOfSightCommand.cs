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
    /// Opens the line-of-sight panel (a profile panel that also shows what is visible from the line's start),
    /// docking it once; while it is open it follows the map's windows, layers and selected objects.
    /// </summary>
    public class LineOfSightCommand<T> : ProfilingBaseCommand<T> where T : IRibbonGalleryItem
    {
        public LineOfSightCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
            : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.LineOfSight)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.LineOfSight);
                InValidateAddInWindowList();
                UserControl panel;
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.LineOfSight, out panel);

                if (panel == null)
                {
                    var viewModel = new ProfilingBaseVM { LineOfSightApplicable = true };
                    viewModel.Options.DisplayLineOfSightOptions = true;
                    viewModel.ShowMarkerOnMap = ShowMarkerOnMap;
                    InitVmEventHandler(viewModel);

                    var crossSection = new CrossSection { ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_LINEOFSIGHT };
                    panel = crossSection;
                    List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_LINEOFSIGHT, int.Parse(TabWidth), RasterAddInConstants.RASTERADDIN_WINDOWICON_LINEOFSIGHT);
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.LineOfSight, panel));
                    panel.DataContext = viewModel;

                    var insulator = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(panel)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_LINEOFSIGHT };
                    var window = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("Ribbon_LineOfSight"), dockAttributes), "",
                        RasterAddInWindowType.LineOfSight, RasterAddInConstants.RASTERADDIN_WINDOWNAME_LINEOFSIGHT);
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
                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_LINEOFSIGHT);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
