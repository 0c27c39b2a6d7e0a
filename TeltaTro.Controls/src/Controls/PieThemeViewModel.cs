/*
 * Builds the pie theme bar from one shared PieThemeModelViewModel and six control view models
 * around it, each given its theme command at construction. The bar's own bound members forward to
 * those view models. Change events from them are re-raised here so that bindings on this object
 * update too. RefreshState pulls the current pie dimensions from the thematic controller into the
 * incoming model and hands it to the shared model view model, which notifies everything bound to
 * it.
 */
using System;
using TeltaTro.MelsaNex.Models;

namespace TeltaTro.Controls
{
    public class PieThemeViewModel : ThemeViewModelBase
    {
        private readonly PieChartTypeViewModel _pieChartTypeViewModel;
        private readonly PieMethodViewModel _pieMethodViewModel;
        private readonly PieOrientationViewModel _pieOrientationViewModel;
        /// <summary>
        /// Styles and size are typed as the base class; the size one is created as a
        /// PieSizeViewModel, and PieSize casts it back.
        /// </summary>
        private readonly PieControlViewModel _pieStylesViewModel;
        private readonly PieControlViewModel _pieSizeViewModel;
        private readonly PieAngleViewModel _pieAngleViewModel;
        private PieThemeModelViewModel _pieViewModel;

        /// <summary>
        /// The constructor assigns the field, so this returns that shared instance; the lazy branch
        /// only matters while the field is still null.
        /// </summary>
        public virtual PieThemeModelViewModel PieViewModel => _pieViewModel ?? (_pieViewModel = new PieThemeModelViewModel());

        public PieChartTypeViewModel PieChartTypeViewModel => _pieChartTypeViewModel;

        public PieMethodViewModel PieMethodViewModel => _pieMethodViewModel;

        public PieOrientationViewModel PieOrientationViewModel => _pieOrientationViewModel;

        public PieControlViewModel PieStylesViewModel => _pieStylesViewModel;

        public PieControlViewModel PieSizeViewModel => _pieSizeViewModel;

        public PieAngleViewModel PieAngleViewModel => _pieAngleViewModel;

        // The pie bar's controls bind these: each hands on to the control view model that reads and applies it.
        public bool TypeWholePies { get => _pieChartTypeViewModel.TypeWholePies; set => _pieChartTypeViewModel.TypeWholePies = value; }
        public bool TypeHalfPies { get => _pieChartTypeViewModel.TypeHalfPies; set => _pieChartTypeViewModel.TypeHalfPies = value; }
        public bool GraduationSquareRoot { get => _pieMethodViewModel.GraduationSquareRoot; set => _pieMethodViewModel.GraduationSquareRoot = value; }
        public bool GraduationConstant { get => _pieMethodViewModel.GraduationConstant; set => _pieMethodViewModel.GraduationConstant = value; }
        public bool GraduationLogarithm { get => _pieMethodViewModel.GraduationLogarithm; set => _pieMethodViewModel.GraduationLogarithm = value; }
        public bool GraduationNone { get => _pieMethodViewModel.GraduationNone; set => _pieMethodViewModel.GraduationNone = value; }

        /// <summary>The size slider: the largest pie, applied through the size view model.</summary>
        public double PieSize
        {
            get => _pieViewModel.MaxSize;
            // Writes MaxSize only on a real change, then invokes SizeChanged, which runs the size
            // command only when no drag is in progress. The MaxSize change also comes back through
            // the forwarding handler below as a PieSize notification.
            set { if (_pieViewModel.MaxSize != value) { _pieViewModel.MaxSize = value; ((PieSizeViewModel)_pieSizeViewModel).SizeChanged.Execute(null); } }
        }

        /// <summary>The angle box: the start angle, applied through the angle view model.</summary>
        public short PieAngle
        {
            get => _pieViewModel.StartAngle;
            // The angle follows the same pattern. Setting 90 when StartAngle is 90 does nothing;
            // setting 105 stores it, and AngleChanged runs the angle command unless
            // IsValueChanging marks a drag.
            set { if (_pieViewModel.StartAngle != value) { _pieViewModel.StartAngle = value; _pieAngleViewModel.AngleChanged.Execute(null); } }
        }

        public PieThemeViewModel(GartaTix.ICoreController controller, int mapWindowId, int layerId, UIntPtr hViewLayer)
            : base(controller, mapWindowId, layerId, hViewLayer)
        {
            _pieViewModel = new PieThemeModelViewModel();
            // Every control view model gets the same _pieViewModel, so a value written through one
            // is seen by all.
            _pieChartTypeViewModel = new PieChartTypeViewModel(_pieViewModel) { Command = TeltaTro.Commands.ThemeCommands.ThmPieType };
            _pieMethodViewModel = new PieMethodViewModel(_pieViewModel) { Command = TeltaTro.Commands.ThemeCommands.ThmPieMethod };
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

            // The styles control is a plain PieControlViewModel bound to the customize command.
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
            // The bound members follow the pie model as the control view models do.
            _pieChartTypeViewModel.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);
            // Events from the chart type and method view models are passed on with their own names
            // unchanged, so the forwarding members here refresh only when those names match
            // theirs.
            _pieMethodViewModel.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);
            _pieViewModel.PropertyChanged += (s, e) =>
            {
                // From the shared model, only MaxSize and StartAngle pass through, renamed to
                // PieSize and PieAngle. All other names, including those raised by
                // RaiseNotification, stop here.
                if (e.PropertyName == "MaxSize" || e.PropertyName == "StartAngle")
                {
                    OnPropertyChanged(e.PropertyName == "MaxSize" ? nameof(PieSize) : nameof(PieAngle));
                }
            };
        }

        public override void RefreshState(ThemeModelBase baseModel)
        {
            // Any model that is not a PieThemeModel, null included, is ignored and the current
            // values stay.
            PieThemeModel pieModel = baseModel as PieThemeModel;
            if (pieModel == null)
            {
                return;
            }
            
            double size;
            int units;
            // When the controller reports dimensions, the size and both unit codes are overwritten
            // on the incoming model, with DimUnits and CurrentUnit given the same value. Otherwise
            // the model's own values are kept.
            if (ThematicController.ThemePieGetDimensions(MapId, LayerId, out units, out size))
            {
                pieModel.MaxSize = size;
                pieModel.DimUnits = (short)units;
                pieModel.CurrentUnit = (short)units;
            }
            // Hands the model to the shared view model; its MaxSize and StartAngle notifications
            // then arrive here as PieSize and PieAngle.
            _pieViewModel.RefreshValues(pieModel);
        }        
        
    }
}
