/*
 * Line-of-sight variant of the interactive cross-section tool: it opens its window through an
 * internal LineOfSightCommand and turns off plan output before the base class sets the view
 * points.
 */
using System.Collections.Generic;
using System.AddIn.Pipeline;
using System.Windows.Controls;
using System.Windows;
using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public class InteractiveLineOfSightCommand<T> : InteractiveMapperDrawToolCommandBase<T>
       where T : IRibbonToolButtonControl
    {
        T rbnButton;
        LineOfSightCommand<IRibbonGalleryItem> lineOfSightCommand;
        public InteractiveLineOfSightCommand(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton)
           : base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.LineOfSight)
        {
            rbnButton = ribbonButton;
            // Created with a null ribbon button; this command's own button is passed later as the
            // Execute parameter.
            lineOfSightCommand = new LineOfSightCommand<IRibbonGalleryItem>(AddIn, TeltaTroApplication, null);
        }

        protected override void LaunchCrossSectionWindow()
        {
            lineOfSightCommand.Execute(rbnButton);
        }

        protected override void SetCrossSectionOptions(ProfilingBaseVM crossSectionViewModel, List<Point> points)
        {
            // Plan output is turned off before the base sets the source and destination view
            // points.
            crossSectionViewModel.ShowPlanOutput = false;
            base.SetCrossSectionOptions(crossSectionViewModel, points);
        }
    }
}
