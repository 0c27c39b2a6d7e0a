using System;
using TeltaTro.MelsaNex.Models;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Builds the pie ribbon sub-view-models; all share one PieThemeModelViewModel so each sees the
    /// same state.
    /// </summary>
    public class PieThemeViewModel : ThemeViewModelBase
    {
        private readonly PieChartTypeViewModel _pieChartTypeViewModel;
        private readonly PieMethodViewModel _pieMethodViewModel;
        private readonly PieOrientationViewModel _pieOrientationViewModel;
        private readonly PieControlViewModel _pieStylesViewModel;
        private readonly PieControlViewModel _pieSizeViewModel;
        private readonly PieAngleViewModel _pieAngleViewModel;
        private PieThemeModelViewModel _pieViewModel;

        /// <summary>
        /// Virtual and lazy, but the constructor always sets the field, so the lazy path only
        /// matters to overrides.
        /// </summary>
        public virtual PieThemeModelViewModel PieViewModel => _pieViewModel ?? (_pieViewModel = new PieThemeModelViewModel());

        public PieChartTypeViewModel PieChartTypeViewModel => _pieChartTypeViewModel;

        public PieMethodViewModel PieMethodViewModel => _pieMethodViewModel;

        public PieOrientationViewModel PieOrientationViewModel => _pieOrientationViewModel;

        public PieControlViewModel PieStylesViewModel => _pieStylesViewModel;

        public PieControlViewModel PieSizeViewModel => _pieSizeViewModel;

        public PieAngleViewModel PieAngleViewModel => _pieAngleViewModel;

        public PieThemeViewModel(GartaTix.ICoreController controller, int mapWindowId, int layerId, UIntPtr hViewLayer)
            : base(controller, mapWindowId, layerId, hViewLayer)
        {
            _pieViewModel = new PieThemeModelViewModel();
            _pieChartTypeViewModel = new PieChartTypeViewModel(_pieViewModel);
            _pieMethodViewModel = new PieMethodViewModel(_pieViewModel);
            _pieOrientationViewModel = new PieOrientationViewModel(_pieViewModel)
            {
                ImageNorthWest = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themePieOrient-nw.png",
                ImageNorth = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themePieOrient-n.png",
                ImageNorthEast = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themePieOrient-ne.png",
                ImageWest = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themePieOrient-w.png",
                ImageCenter = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themePieOrient-center.png",
                ImageEast = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themePieOrient-e.png",
                ImageSouthWest = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themePieOrient-sw.png",
                ImageSouth = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themePieOrient-s.png",
                ImageSouthEast = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themePieOrient-se.png",
                Command = TeltaTro.Commands.ThemeCommands.ThmPiePlacement
            };

            _pieStylesViewModel = new PieControlViewModel(_pieViewModel)
            {
                Command = TeltaTro.Commands.ThemeCommands.ThmCustomize
            };
            _pieSizeViewModel = new PieSizeViewModel(_pieViewModel)
            {
                Command = TeltaTro.Commands.ThemeCommands.ThmPieSize
            };
            _pieAngleViewModel = new PieAngleViewModel(_pieViewModel)
            {
                Command = TeltaTro.Commands.ThemeCommands.ThmPieAngle
            };
        }

        public override void RefreshState(ThemeModelBase baseModel)
        {
            PieThemeModel pieModel = baseModel as PieThemeModel;
            // Models of other theme types are ignored.
            if (pieModel == null)
            {
                return;
            }
            
            double size;
            int units;
            // When the query fails, the incoming model keeps its own size and units.
            if (ThematicController.ThemePieGetDimensions(MapId, LayerId, out units, out size))
            {
                pieModel.MaxSize = size;
                pieModel.DimUnits = (short)units;
                // After a refresh, the current unit is reset to the theme's dimension unit, so
                // both show the same unit.
                pieModel.CurrentUnit = (short)units;
            }
            _pieViewModel.RefreshValues(pieModel);
        }        
        
    }
}
