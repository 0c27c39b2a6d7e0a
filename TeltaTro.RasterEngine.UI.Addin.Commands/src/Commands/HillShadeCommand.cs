using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;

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
            ShowSettingsPanel(RasterAddInConstants.RASTERADDIN_WINDOWNAME_HILLSHADE, RasterAddInConstants.RASTERADDIN_WINDOWICON_HILLSHADE, "Ribbon_HillShade", parameter);
        }
    }
}
