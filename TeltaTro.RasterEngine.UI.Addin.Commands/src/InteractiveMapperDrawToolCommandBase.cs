/*
 * Base for interactive map drawing tools that compute cross-section series over visible raster
 * layers. Execute captures the drawn polyline points and the panel's current view model, launches
 * the window through the subclass, restores the earlier options and then adds one series per
 * visible grid layer. The panel's view model is always looked up through the shared
 * MiProAddInBase.RasterUserControlList, keyed by this command's window type. Map selection
 * changes, layer updates and close-all events clear the series.
 */
using System.Collections.Generic;
using System.AddIn.Pipeline;
using System.Windows.Controls;
using System.Windows;
using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using System.Windows.Media.Media3D;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
    public abstract class InteractiveMapperDrawToolCommandBase<T> : AddInCommandBase<T>
        where T : IRibbonToolButtonControl
    {
        /// <summary>
        /// Points of the last drawn polyline; they are shared between Execute, series calculation
        /// and the selection handler.
        /// </summary>
        private readonly List<Point> previousPoints;

        protected InteractiveMapperDrawToolCommandBase(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton, RasterAddInWindowType addInWindowType)
                    : base(addIn, teltaTroApplication, ribbonButton, addInWindowType)
        {
            previousPoints = new List<Point>();
            // Removing the handler before adding it keeps the selection handler from being
            // attached twice to the same add-in.
            AddIn.MiObjSelChange -= AddInOnMiObjSelChange;
            AddIn.MiObjSelChange += AddInOnMiObjSelChange;
            MiApplication.MiAppEvents.LayerUpdated += OnMapperLayerUpdated;
            MiApplication.MiAppEvents.CloseAllExecuted += OnTeltaTroCloseAllExecuted;
            RasterToolButtonEnableBehavior.Instance.AddRibbonButton(RibbonButton);
        }

        /// <summary>
        /// Returns null when no panel is registered for this window type or its DataContext is not
        /// a ProfilingBaseVM.
        /// </summary>
        protected ProfilingBaseVM GetCrossSectionViewModel()
        {
            InValidateAddInWindowList();
            UserControl crossSectionPanel;

            MiProAddInBase.RasterUserControlList.TryGetValue(RasterAddInWindowType, out crossSectionPanel);

            if (crossSectionPanel != null)
            {
                var crossSectionViewModel = crossSectionPanel.DataContext as ProfilingBaseVM;
                if (crossSectionViewModel != null)
                {
                    return crossSectionViewModel;
                }
            }

            return null;
        }

        public override void Execute(object parameter)
        {
            // Captured before the window is launched so its Options can be carried onto the view
            // model present afterwards.
            var prevCrossSectionOptionsState = GetCrossSectionViewModel();

            previousPoints.Clear();
            previousPoints.AddRange(MiMapBasicUtility.InteractiveCrossSectionPolyLinePoints());

            LaunchCrossSectionWindow();

            var crossSectionViewModel = GetCrossSectionViewModel();
            //Not calculate crosssection if line isn't exactly two points for line of sight
            if (crossSectionViewModel.LineOfSightApplicable && previousPoints.Count != 2)
            {
                return;
            }

            if (crossSectionViewModel != null && prevCrossSectionOptionsState != null)
            {
                crossSectionViewModel.Options = prevCrossSectionOptionsState.Options;
            }
            // Runs after the options are restored, so the series use the carried-over settings.
            CalculateCrossSectionSeries();
        }

        protected abstract void LaunchCrossSectionWindow();

        private void CalculateCrossSectionSeries()
        {
            // Collected before the view model check; if there is no view model, nothing is drawn.
            var rasterLayers = new MiMapBasicUtility().GetCurrentVisibleGridLayers(true, false);
            var crossSectionViewModel = GetCrossSectionViewModel();

            if (crossSectionViewModel == null)
            {
                return;
            }

            // Existing series are cleared only when there are points to replace them with.
            if (previousPoints.Count > 0)
            {
                crossSectionViewModel.ClearCrossSectionSeries();
            }
            //set the ProfileIndicatorLine to none so that the tool turns to normal after calculating cross section
            MiMapBasicUtility.ExecuteMapBasicCommand("run menu command 304");
            // View points are set before any series is added, so every series is built with the
            // same source and destination.
            SetCrossSectionOptions(crossSectionViewModel, previousPoints);

            // only calculate for raster layers since vector layers are not supported
            foreach (var rasterLayer in rasterLayers)
            {
                crossSectionViewModel.AddCrossSectionSeries(previousPoints, rasterLayer);
            }
        }

        /// <summary>
        /// Uses only the first and last points. For example, with points (1,1), (2,2) and (5,3),
        /// the source is at (1,1) and the destination at (5,3), each with its configured offset. A
        /// single point gives the same source and destination, and an empty list changes nothing.
        /// </summary>
        protected virtual void SetCrossSectionOptions(ProfilingBaseVM crossSectionViewModel, List<Point> points)
        {
            int numpoints = points.Count;
            if (numpoints < 1)
                return;

            crossSectionViewModel.Options.SourceViewPoint = new LineOfSightViewPoint(points[0].X, points[0].Y, crossSectionViewModel.Options.SourceOffSet);
            crossSectionViewModel.Options.DestinationViewPoint = new LineOfSightViewPoint(points[numpoints - 1].X, points[numpoints - 1].Y, crossSectionViewModel.Options.DestinationOffSet);

        }

        private void AddInOnMiObjSelChange(object sender, MiObjSelChangeEventArgs selectionChangeEventArgs)
        {
            var crossSectionViewModel = GetCrossSectionViewModel();

            if (crossSectionViewModel != null)
            {
                // Series are cleared only when a line has been drawn and the selection type's
                // numeric value is positive.
                if (previousPoints.Count > 0 && ((int)selectionChangeEventArgs.SelectionType) > 0)
                {
                    crossSectionViewModel.ClearCrossSectionSeries();
                }
            }
        }

        private void OnMapperLayerUpdated(object sender, LayerEventArgs layerEventArgs)
        {
            ClearCrossSection();
        }

        private void OnTeltaTroCloseAllExecuted(object sender, System.EventArgs eventArgs)
        {
            ClearCrossSection();
        }

        /// <summary>
        /// Shared by the layer-updated and close-all handlers; it does nothing when no
        /// cross-section view model exists.
        /// </summary>
        private void ClearCrossSection()
        {
            var crossSectionViewModel = GetCrossSectionViewModel();

            if (crossSectionViewModel != null)
            {
                crossSectionViewModel.ClearCrossSectionSeries();
                // reset selected elements
                AddIn.ThisApplication.CallMapBasicSubroutine("UpdateSelectedObjs");
                crossSectionViewModel.UpdateSeriesSelection();
            }
        }
    }
}
