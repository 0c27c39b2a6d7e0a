// Base of the thematic ribbon's view models, and the view models of the range method and bar chart
// (the code names them without a home in the repo).
using System;
using System.Windows.Input;
using GartaTix;
using TeltaTro.Controls.Dialogs;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls
{
  /// <summary>A theme layer's ribbon view model: which map and layer it shows, and the core's thematic controller.</summary>
  public abstract class ThemeViewModelBase : ViewModelBase
  {
    protected ThemeViewModelBase(ICoreController controller, int mapId, int layerId, UIntPtr hViewLayer)
    {
      CoreController = controller;
      MapId = mapId;
      LayerId = layerId;
      ViewLayerHandle = hViewLayer;
      ThematicController = controller?.ThematicRibbonController;
    }

    public ICoreController CoreController { get; }

    public IThematicController ThematicController { get; }

    public int MapId { get; }

    public int LayerId { get; }

    public UIntPtr ViewLayerHandle { get; }

    /// <summary>Shows the state of the given theme model.</summary>
    public abstract void RefreshState(ThemeModelBase model);
  }

  /// <summary>The bar chart theme's ribbon: bar type, size method, bar height and width (limits in the current unit) and the value at that size.</summary>
  public class BarRibbonBarViewModel : ThemeViewModelBase
  {
    private BarThemeModel _themeModel = new BarThemeModel();

    public BarRibbonBarViewModel(ICoreController controller, int mapId, int layerId, UIntPtr hViewLayer)
      : base(controller, mapId, layerId, hViewLayer)
    {
    }

    public BarThemeModel ThemeModel => _themeModel;

    /// <summary>Sends the bar size set in the dimension dialog to the core.</summary>
    public TeltaTro.Commands.ThemeBarCommand ThemeBarHeight => TeltaTro.Commands.ThemeCommands.ThmBarHeight;

    public bool IsValueChanging { get; set; }

    public int MinHeight { get; set; } = 1;
    public int MaxHeight { get; set; } = 1000;
    public int MinWidth { get; set; } = 1;
    public int MaxWidth { get; set; } = 1000;

    public OnScreenUnit CurrentUnit => OnScreenUnit.FindUnitType(OnScreenUnit.FindUnitTypeByCoreEnumValue(_themeModel.CurrentUnit));

    /// <summary>The bar height: the theme's largest bar.</summary>
    public double Height
    {
      get { return _themeModel.MaxSize; }
      set { if (_themeModel.MaxSize != value) { _themeModel.MaxSize = value; OnPropertyChanged(nameof(Height)); OnPropertyChanged(nameof(BarChartHeight)); } }
    }

    public double Width
    {
      get { return _themeModel.Width; }
      set { if (_themeModel.Width != value) { _themeModel.Width = value; OnPropertyChanged(nameof(Width)); OnPropertyChanged(nameof(BarChartWidth)); } }
    }

    public double AtValue
    {
      get { return _themeModel.ValueAtMaxSize; }
      set { if (_themeModel.ValueAtMaxSize != value) { _themeModel.ValueAtMaxSize = value; OnPropertyChanged(nameof(AtValue)); } }
    }

    /// <summary>The height slider: sets the bar height and applies it.</summary>
    public double BarChartHeight
    {
      get { return Height; }
      set { if (Height != value) { Height = value; TeltaTro.Commands.ThemeCommands.ThmBarHeight.Execute(null, null); } }
    }

    /// <summary>The width slider: sets the bar width and applies it.</summary>
    public double BarChartWidth
    {
      get { return Width; }
      set { if (Width != value) { Width = value; TeltaTro.Commands.ThemeCommands.ThmBarHeight.Execute(null, null); } }
    }

    // The bar types, as BarThemeModel.BarType numbers them.
    public bool IsStacked { get { return _themeModel.BarType == 0; } set { SetBarType(value, 0); } }
    public bool IsStackedGraduated { get { return _themeModel.BarType == 1; } set { SetBarType(value, 1); } }
    public bool IsMultiple { get { return _themeModel.BarType == 2; } set { SetBarType(value, 2); } }
    public bool IsMultipleWithIndependentScale { get { return _themeModel.BarType == 3; } set { SetBarType(value, 3); } }

    // The size methods, numbered as the core's theme model does: 0 constant, 1 square root, 2 logarithmic.
    public bool SizeMethodConstant { get { return _themeModel.GraduationMethod == 0; } set { SetMethod(value, 0, TeltaTro.Commands.ThemeCommands.ThmBarMethodConstant); } }
    public bool SizeMethodSquareRoot { get { return _themeModel.GraduationMethod == 1; } set { SetMethod(value, 1, TeltaTro.Commands.ThemeCommands.ThmBarMethodSquareRoot); } }
    public bool SizeMethodLogarithm { get { return _themeModel.GraduationMethod == 2; } set { SetMethod(value, 2, TeltaTro.Commands.ThemeCommands.ThmBarMethodLog); } }

    public override void RefreshState(ThemeModelBase model)
    {
      var barModel = model as BarThemeModel;
      if (barModel == null)
        return;
      _themeModel = barModel;
      foreach (var name in new[] { nameof(Height), nameof(Width), nameof(AtValue), nameof(BarChartHeight), nameof(BarChartWidth), nameof(ThemeModel), nameof(CurrentUnit) })
        OnPropertyChanged(name);
      OnTypeAndMethodChanged();
    }

    private void SetBarType(bool selected, int type)
    {
      if (!selected || _themeModel.BarType == type)
        return;
      _themeModel.BarType = type;
      TeltaTro.Commands.ThemeCommands.ThmBarType.Execute(null, null);
      OnTypeAndMethodChanged();
    }

    private void SetMethod(bool selected, int method, TeltaTro.Commands.ThemeBarCommand command)
    {
      if (!selected || _themeModel.GraduationMethod == method)
        return;
      _themeModel.GraduationMethod = method;
      command.Execute(null, null);
      OnTypeAndMethodChanged();
    }

    private void OnTypeAndMethodChanged()
    {
      foreach (var name in new[] { nameof(IsStacked), nameof(IsStackedGraduated), nameof(IsMultiple), nameof(IsMultipleWithIndependentScale), nameof(SizeMethodConstant), nameof(SizeMethodSquareRoot), nameof(SizeMethodLogarithm) })
        OnPropertyChanged(name);
    }
  }
}

namespace TeltaTro.Controls.ViewModels
{
  /// <summary>The range theme's method (how values are split into ranges).</summary>
  public class RangeMethodViewModel : ViewModelBase
  {
    /// <summary>The theme's method of each of the ribbon's methods, in the order of ThemeRangedControlViewModel.RangeMethod.</summary>
    private static readonly RangeDistributionMethodType[] Methods =
    {
      RangeDistributionMethodType.EqualCount, RangeDistributionMethodType.EqualRanges, RangeDistributionMethodType.StandardDeviation,
      RangeDistributionMethodType.NaturalBreak, RangeDistributionMethodType.Quantile, RangeDistributionMethodType.Custom
    };

    private readonly ICoreController _controller;
    private RangeThemeModel _themeModel;

    public RangeMethodViewModel(RangeThemeModel themeModel, ICoreController controller)
    {
      _themeModel = themeModel;
      _controller = controller;
      MethodCommand = new TeltaTro.Types.DelegateCommand(SetMethod);
    }

    public RangeThemeModel ThemeModel => _themeModel;

    /// <summary>The method buttons' command: applies the method they pass (a ThemeRangedControlViewModel.RangeMethod) to the theme.</summary>
    public ICommand MethodCommand { get; }

    /// <summary>The method goes into the ribbon's model, and the core sets the theme's ranges again (Set Ranges), by that method.</summary>
    private void SetMethod(object parameter)
    {
      if (_themeModel == null || !(parameter is ThemeRangedControlViewModel.RangeMethod method))
        return;
      _themeModel.Method = Methods[(int)method];
      TeltaTro.Commands.ThemeRibbonCommands.Run(_controller, TeltaTro.Commands.ThemeCommandId.ThmRangeSetRanges);
      OnPropertyChanged(nameof(ThemeModel));
    }

    public void RefreshState(RangeThemeModel themeModel)
    {
      _themeModel = themeModel;
      OnPropertyChanged(nameof(ThemeModel));
    }
  }
}
