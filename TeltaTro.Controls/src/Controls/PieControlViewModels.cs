using System.Windows.Input;
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Controls;

namespace TeltaTro.Controls
{
    /// <summary>
    /// A control of the pie theme ribbon: the shared pie model and the command that applies a change.
    /// </summary>
    public class PieControlViewModel : ViewModelBase
    {
        public PieControlViewModel(PieThemeModelViewModel pieViewModel)
        {
            PieViewModel = pieViewModel;
        }

        /// <summary>The values of the pie theme being edited.</summary>
        public PieThemeModelViewModel PieViewModel { get; }

        /// <summary>The command that applies the pie theme.</summary>
        public TeltaTroCommand Command { get; set; }

        /// <summary>Applies the theme with the current values unless a slider is being dragged.</summary>
        protected void Apply()
        {
            if (!PieViewModel.IsValueChanging && Command != null)
            {
                Command.Execute(null, null);
            }
        }
    }

    /// <summary>
    /// Whole pies or half pies.
    /// </summary>
    public class PieChartTypeViewModel : PieControlViewModel
    {
        public PieChartTypeViewModel(PieThemeModelViewModel pieViewModel) : base(pieViewModel)
        {
            pieViewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "IsHalfPie")
                {
                    OnPropertyChanged(nameof(TypeWholePies));
                    OnPropertyChanged(nameof(TypeHalfPies));
                }
            };
        }

        public bool TypeWholePies
        {
            get => !PieViewModel.IsHalfPie;
            set
            {
                if (value && PieViewModel.IsHalfPie)
                {
                    PieViewModel.IsHalfPie = false;
                    Apply();
                }
            }
        }

        public bool TypeHalfPies
        {
            get => PieViewModel.IsHalfPie;
            set
            {
                if (value && !PieViewModel.IsHalfPie)
                {
                    PieViewModel.IsHalfPie = true;
                    Apply();
                }
            }
        }
    }

    /// <summary>
    /// How pie sizes are graduated: square root, constant or logarithmic, or not at all.
    /// The method numbers are those of the core's theme model: 0 constant, 1 square root, 2 logarithmic.
    /// </summary>
    public class PieMethodViewModel : PieControlViewModel
    {
        private const int Constant = 0;
        private const int SquareRoot = 1;
        private const int Logarithm = 2;

        public PieMethodViewModel(PieThemeModelViewModel pieViewModel) : base(pieViewModel)
        {
            pieViewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "GraduationMethod" || e.PropertyName == "IsGraduationMethod")
                {
                    OnPropertyChanged(nameof(GraduationSquareRoot));
                    OnPropertyChanged(nameof(GraduationConstant));
                    OnPropertyChanged(nameof(GraduationLogarithm));
                    OnPropertyChanged(nameof(GraduationNone));
                }
            };
        }

        public bool GraduationSquareRoot
        {
            get => PieViewModel.IsGraduationMethod && PieViewModel.GraduationMethod == SquareRoot;
            set => SetMethod(value, true, SquareRoot);
        }

        public bool GraduationConstant
        {
            get => PieViewModel.IsGraduationMethod && PieViewModel.GraduationMethod == Constant;
            set => SetMethod(value, true, Constant);
        }

        public bool GraduationLogarithm
        {
            get => PieViewModel.IsGraduationMethod && PieViewModel.GraduationMethod == Logarithm;
            set => SetMethod(value, true, Logarithm);
        }

        public bool GraduationNone
        {
            get => !PieViewModel.IsGraduationMethod;
            set => SetMethod(value, false, PieViewModel.GraduationMethod);
        }

        private void SetMethod(bool selected, bool graduated, int method)
        {
            if (!selected || (PieViewModel.IsGraduationMethod == graduated && PieViewModel.GraduationMethod == method))
            {
                return;
            }
            PieViewModel.IsGraduationMethod = graduated;
            PieViewModel.GraduationMethod = method;
            Apply();
        }
    }

    /// <summary>
    /// Where the pies sit on their points: one of nine placements, each with its image.
    /// </summary>
    public class PieOrientationViewModel : PieControlViewModel
    {
        private ICommand _placementCommand;

        public PieOrientationViewModel(PieThemeModelViewModel pieViewModel) : base(pieViewModel)
        {
        }

        public string ImageNorthWest { get; set; }
        public string ImageNorth { get; set; }
        public string ImageNorthEast { get; set; }
        public string ImageWest { get; set; }
        public string ImageCenter { get; set; }
        public string ImageEast { get; set; }
        public string ImageSouthWest { get; set; }
        public string ImageSouth { get; set; }
        public string ImageSouthEast { get; set; }

        /// <summary>The image of the current placement (0 north-west ... 8 south-east, row by row).</summary>
        public string CurrentImage
        {
            get
            {
                switch (PieViewModel.Placement)
                {
                    case 0: return ImageNorthWest;
                    case 1: return ImageNorth;
                    case 2: return ImageNorthEast;
                    case 3: return ImageWest;
                    case 5: return ImageEast;
                    case 6: return ImageSouthWest;
                    case 7: return ImageSouth;
                    case 8: return ImageSouthEast;
                    default: return ImageCenter;
                }
            }
        }

        /// <summary>Applies a placement; the parameter is the placement number.</summary>
        public ICommand PlacementCommand => _placementCommand ?? (_placementCommand = new RelayCommand(o =>
        {
            if (o != null && int.TryParse(o.ToString(), out var placement) && placement != PieViewModel.Placement && Command != null)
            {
                Command.Execute(placement, null);
                OnPropertyChanged(nameof(CurrentImage));
            }
        }));
    }
}
