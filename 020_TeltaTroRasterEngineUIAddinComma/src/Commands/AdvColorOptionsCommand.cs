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
    /// Opens the advanced colour options of the active raster: a docked panel showing all the colour settings of
    /// the colour menu's view model (the command parameter).
    /// </summary>
    public class AdvColorOptionsCommand<T> : AddInCommandBase<T> where T : IRibbonButtonControl
    {
        public AdvColorOptionsCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
            : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.AdvancedColor)
        {
        }

        public override void Execute(object parameter)
        {
            try
            {
                WriteToSolvoVio_ToolOpened(RasterAddInWindowType.AdvancedColor);
                InValidateAddInWindowList();
                UserControl panel;
                MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType.AdvancedColor, out panel);
                if (panel == null)
                {
                    panel = new RasterSettingsPanel { ControlName = RasterAddInConstants.RASTERADDIN_WINDOWNAME_ADVANCEDCOLOR };
                    List<KeyValuePair<string, string>> dockAttributes = AddDockingProperties(RasterAddInConstants.RASTERADDIN_WINDOWNAME_ADVANCEDCOLOR, 350, RasterAddInConstants.RASTERADDIN_WINDOWICON_ADVANCEDCOLOR);
                    MiProAddInBase.RasterUserControlList.Add(new KeyValuePair<RasterAddInWindowType, UserControl>(RasterAddInWindowType.AdvancedColor, panel));
                    panel.DataContext = parameter;
                    var insulator = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(panel)) { Name = RasterAddInConstants.RASTERADDIN_WINDOWNAME_ADVANCEDCOLOR };
                    var window = new MiWindow(TeltaTroApplication.DockingManager.DockUserControl(insulator, Strings.ResourceManager.GetString("Ribbon_AdvancedColor"), dockAttributes), AddInRibbon.GetActiveFileName(),
                        RasterAddInWindowType.AdvancedColor, RasterAddInConstants.RASTERADDIN_WINDOWNAME_ADVANCEDCOLOR);
                    AddIn.AddToAddinWindowList(window);
                }
                else
                {
                    panel.DataContext = parameter;
                }
                SetActiveTab(RasterAddInConstants.RASTERADDIN_WINDOWNAME_ADVANCEDCOLOR);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
        }
    }
}
