using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows.Controls;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    /// <summary>
    /// Opens the advanced hillshade options of the active raster: a docked panel showing all the hillshade settings of
    /// the hillshade menu's view model (the command parameter).
    /// </summary>
    public class HillShadeCommand<T> : AddInCommandBase<T> where T : IRibbonButtonControl
    {
        public HillShadeCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
            : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.HillShade)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.HillShade);
                InValidateAddInWindowList();
                UserControl panel;
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.HillShade, out panel);
                if (panel == null)
                {
                    panel = new RasterSettingsPanel { ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_HILLSHADE };
                    List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_HILLSHADE, 350, RasterAddInConstants.RASTERADDIN_WINDOWICON_HILLSHADE);
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.HillShade, panel));
                    panel.DataContext = parameter;
                    var insulator = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(panel)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_HILLSHADE };
                    var window = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("Ribbon_HillShade"), dockAttributes), AddInRibbon.GetActiveFileName(),
                        RasterAddInWindowType.HillShade, RasterAddInConstants.RASTERADDIN_WINDOWNAME_HILLSHADE);
                    AddIn.AddToAddinWindowList(window);
                }
                else
                {
                    panel.DataContext = parameter;
                }
                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_HILLSHADE);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
