using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;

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
            OpenProfilePanel(RasterAddInConstants.RASTERADDIN_WINDOWNAME_CROSSSECTION,
                RasterAddInConstants.RASTERADDIN_WINDOWICON_CROSSSECTION, "Ribbon_CrossSection", () => new ProfilingBaseVM { ShowPlanOutput = true });
        }
    }
}
