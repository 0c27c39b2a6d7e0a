using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;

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
            ShowSettingsPanel(RasterAddInConstants.RASTERADDIN_WINDOWNAME_ADVANCEDCOLOR, RasterAddInConstants.RASTERADDIN_WINDOWICON_ADVANCEDCOLOR, "Ribbon_AdvancedColor", parameter);
        }
    }
}
