using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;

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
            OpenProfilePanel(RasterAddInConstants.RASTERADDIN_WINDOWNAME_LINEOFSIGHT,
                RasterAddInConstants.RASTERADDIN_WINDOWICON_LINEOFSIGHT, "Ribbon_LineOfSight", () =>
                {
                    var viewModel = new ProfilingBaseVM { LineOfSightApplicable = true };
                    viewModel.Options.DisplayLineOfSightOptions = true;
                    return viewModel;
                });
        }
    }
}
