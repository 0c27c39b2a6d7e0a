/*
 * Ribbon view models for three map theme types, each holding the theme model it edits and built on
 * ThemeViewModelBase with the controller, map id, layer id and view-layer handle. A ribbon edit
 * changes the held model first, then runs the matching ThemeRibbonCommands command through the
 * core controller, then raises property change so bound controls update. RefreshState swaps in a
 * new model of the right type; later edits go to that model, and change is raised for every bound
 * value that reads from it.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using TeltaTro.Commands;
using TeltaTro.Controls;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Models;
using GartaTix;

namespace GartaTix.Tabs
{
    /// <summary>
    /// The graduated symbol theme's ribbon: the size method (constant, logarithmic, square root),
    /// larger and smaller symbols, the value at the largest size, and whether negative values are shown.
    /// </summary>
    public class GraduatedSymbolRibbonBarViewModel : ThemeViewModelBase
    {
        /// <summary>
        /// Starts as a fresh model and is replaced by RefreshState; all checked and size properties
        /// read from whichever model is held.
        /// </summary>
        private GraduatedSymbolThemeModel _themeModel = new GraduatedSymbolThemeModel();
        private bool _showNegativeValues;

        public GraduatedSymbolRibbonBarViewModel(ICoreController controller, int mapId, int layerId, UIntPtr hViewLayer)
            : base(controller, mapId, layerId, hViewLayer)
        {
            // The factors 1.25 and 0.8 undo each other: a largest size of 8 grows to 10 and
            // shrinks back to 8.
            GraduatedSymbolIncreaseSizeCommand = new TeltaTro.Types.DelegateCommand(o => ChangeSize(1.25));
            GraduatedSymbolDecreaseSizeCommand = new TeltaTro.Types.DelegateCommand(o => ChangeSize(0.8));
        }

        public GraduatedSymbolThemeModel ThemeModel => _themeModel;

        public ICommand GraduatedSymbolIncreaseSizeCommand { get; }

        public ICommand GraduatedSymbolDecreaseSizeCommand { get; }

        public bool IsGraduatedSymbolConstantChecked
        {
            get { return _themeModel.Method == GraduatedMethodVaryBy.Constant; }
            // Only a true value acts, so the false a radio group sends to the box being unchecked
            // changes nothing; the true on the newly checked box sets the method.
            set { if (value) SetMethod(GraduatedMethodVaryBy.Constant, ThemeCommandId.ThmSymbolMethodConstant); }
        }

        public bool IsGraduatedSymbolLogChecked
        {
            get { return _themeModel.Method == GraduatedMethodVaryBy.Log; }
            set { if (value) SetMethod(GraduatedMethodVaryBy.Log, ThemeCommandId.ThmSymbolMethodLog); }
        }

        public bool IsGraduatedSymbolSquareRootChecked
        {
            get { return _themeModel.Method == GraduatedMethodVaryBy.SquareRoot; }
            set { if (value) SetMethod(GraduatedMethodVaryBy.SquareRoot, ThemeCommandId.ThmSymbolMethodSquareRoot); }
        }

        /// <summary>The value that the largest symbol stands for (the "At Value" box).</summary>
        public double GraduatedSymbolDefaultSizeAtAttributeValue
        {
            get { return _themeModel.ValueAtMaxSize; }
            // The size command runs and change is raised only when the value actually changes.
            set { if (_themeModel.ValueAtMaxSize != value) { _themeModel.ValueAtMaxSize = value; ThemeRibbonCommands.Run(CoreController, ThemeCommandId.ThmSymbolSize); OnPropertyChanged(nameof(GraduatedSymbolDefaultSizeAtAttributeValue)); } }
        }

        public bool ShowNegativeValues
        {
            get { return _showNegativeValues; }
            // Kept only in this view model; setting it runs no theme command.
            set { if (_showNegativeValues != value) { _showNegativeValues = value; OnPropertyChanged(nameof(ShowNegativeValues)); } }
        }

        public override void RefreshState(ThemeModelBase model)
        {
            var graduated = model as GraduatedSymbolThemeModel;
            // A model of another theme type is ignored and the current model kept.
            if (graduated == null)
                return;
            _themeModel = graduated;
            OnPropertyChanged(nameof(ThemeModel));
            OnPropertyChanged(nameof(GraduatedSymbolDefaultSizeAtAttributeValue));
            OnMethodChanged();
        }

        private void SetMethod(GraduatedMethodVaryBy method, ThemeCommandId command)
        {
            // Choosing the method already set runs no command and raises no change.
            if (_themeModel.Method == method)
                return;
            _themeModel.Method = method;
            ThemeRibbonCommands.Run(CoreController, command);
            // All three checked flags are raised, since one method change flips two of them.
            OnMethodChanged();
        }

        /// <summary>The largest symbol grows or shrinks by the factor, for the same value.</summary>
        private void ChangeSize(double factor)
        {
            // Rounded to one decimal and never below 1: 1.1 times 0.8 is 0.88, which rounds to 0.9
            // and becomes 1.
            _themeModel.MaxSize = Math.Max(1, Math.Round(_themeModel.MaxSize * factor, 1));
            ThemeRibbonCommands.Run(CoreController, ThemeCommandId.ThmSymbolSize);
            OnPropertyChanged(nameof(ThemeModel));
        }

        private void OnMethodChanged()
        {
            OnPropertyChanged(nameof(IsGraduatedSymbolConstantChecked));
            OnPropertyChanged(nameof(IsGraduatedSymbolLogChecked));
            OnPropertyChanged(nameof(IsGraduatedSymbolSquareRootChecked));
        }
    }

    /// <summary>The dot density theme's ribbon: dot shape (circle or square), dot size and the value per dot.</summary>
    public class DotDensityThemeViewModel : ThemeViewModelBase
    {
        private DotDensityThemeModel _themeModel = new DotDensityThemeModel();

        public DotDensityThemeViewModel(ICoreController controller, int mapId, int layerId, UIntPtr hViewLayer)
            : base(controller, mapId, layerId, hViewLayer)
        {
            DotDensityCommand = new TeltaTro.Types.DelegateCommand(SetShape);
            DotSizeIncreaseCommand = new TeltaTro.Types.DelegateCommand(o => ChangeDotSize(1));
            // Decrease is offered only while the dot size is above 1, matching the floor in
            // ChangeDotSize.
            DotSizeDecreaseCommand = new TeltaTro.Types.DelegateCommand(o => ChangeDotSize(-1), o => _themeModel.DotSize > 1);
        }

        public DotDensityThemeModel ThemeModel => _themeModel;

        /// <summary>Chooses the dot shape; the parameter is "Circle" or "Square".</summary>
        public ICommand DotDensityCommand { get; }

        public ICommand DotSizeIncreaseCommand { get; }

        public ICommand DotSizeDecreaseCommand { get; }

        /// <summary>The dot size the size box shows and sets.</summary>
        public int DotDensityDotSize
        {
            get { return _themeModel.DotSize; }
            // Turns the typed size into a step: from 3, typing 5 gives a step of 2 and size 5;
            // typing 0 gives a step of -3 and size 1 after the floor.
            set { ChangeDotSize(value - _themeModel.DotSize); }
        }

        /// <summary>The value one dot stands for (the "At Value" box).</summary>
        public double DotDensityDefaultSizeAtAttributeValue
        {
            get { return _themeModel.ValuePerDot; }
            set { if (_themeModel.ValuePerDot != value) { _themeModel.ValuePerDot = value; ThemeRibbonCommands.Run(CoreController, ThemeCommandId.ThmDotDensitySize); OnPropertyChanged(nameof(DotDensityDefaultSizeAtAttributeValue)); } }
        }

        public override void RefreshState(ThemeModelBase model)
        {
            var dots = model as DotDensityThemeModel;
            if (dots == null)
                return;
            _themeModel = dots;
            OnPropertyChanged(nameof(ThemeModel));
            OnPropertyChanged(nameof(DotDensityDotSize));
            OnPropertyChanged(nameof(DotDensityDefaultSizeAtAttributeValue));
        }

        private void SetShape(object parameter)
        {
            ThemeDotDensityMethod method;
            // Parsing ignores case, so "square" works; a parameter that names no method is
            // ignored.
            if (!Enum.TryParse(Convert.ToString(parameter, CultureInfo.InvariantCulture), true, out method))
                return;
            _themeModel.Method = method;
            // Any method other than Square runs the circle command.
            ThemeRibbonCommands.Run(CoreController, method == ThemeDotDensityMethod.Square ? ThemeCommandId.ThmDotDensitySquareCommand : ThemeCommandId.ThmDotDensityCircleCommand);
            OnPropertyChanged(nameof(ThemeModel));
        }

        private void ChangeDotSize(int step)
        {
            // Never below 1; the command and both change events follow every call, even a step of
            // 0.
            _themeModel.DotSize = Math.Max(1, _themeModel.DotSize + step);
            ThemeRibbonCommands.Run(CoreController, ThemeCommandId.ThmDotDensitySize);
            OnPropertyChanged(nameof(ThemeModel));
            OnPropertyChanged(nameof(DotDensityDotSize));
        }
    }

    /// <summary>The individual value theme's ribbon: the style customization of its values.</summary>
    public class IndividualThemeViewModel : ThemeViewModelBase
    {
        public IndividualThemeViewModel(ICoreController controller, int mapId, int layerId, UIntPtr hViewLayer)
            : base(controller, mapId, layerId, hViewLayer)
        {
            // Created once for the individual value theme type and kept across RefreshState calls.
            CustomizeStyleViewModel = new CustomizeStyleViewModel(ThemeType.IndividualValue);
        }

        public CustomizeStyleViewModel CustomizeStyleViewModel { get; }

        public ThemeModelBase ThemeModel { get; private set; }

        public override void RefreshState(ThemeModelBase model)
        {
            // Any non-null model is taken, whatever its theme type.
            if (model == null)
                return;
            ThemeModel = model;
            OnPropertyChanged(nameof(ThemeModel));
        }
    }
}
