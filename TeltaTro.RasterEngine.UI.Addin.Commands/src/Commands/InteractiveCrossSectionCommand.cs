using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    /// <summary>
    /// Interactive tool that plots the profiles of the visible rasters along the drawn line in the cross-section
    /// window.
    /// </summary>
    public class InteractiveCrossSectionCommand<T> : InteractiveMapperDrawToolCommandBase<T>
       where T : IRibbonToolButtonControl
    {
        private readonly T _ribbonButton;
        private readonly CrossSectionCommand<IRibbonGalleryItem> _crossSectionCommand;

        public InteractiveCrossSectionCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
           : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.CrossSection)
        {
            _ribbonButton = ribbonButton;
            _crossSectionCommand = new CrossSectionCommand<IRibbonGalleryItem>(AddIn, TeltaTroApplication, null);
        }

        protected override void LaunchCrossSectionWindow()
        {
            _crossSectionCommand.Execute(_ribbonButton);
        }
    }
}
