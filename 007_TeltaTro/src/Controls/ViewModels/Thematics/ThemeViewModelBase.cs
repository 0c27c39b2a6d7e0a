// Base of the thematic ribbon's view models, and the view models of the range method and bar chart
// (the code names them without a home in the repo).
using System;
using System.Globalization;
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

  /// <summary>The bar chart theme's ribbon: bar height and width (limits in the current unit) and the value at that size.</summary>
  public class BarRibbonBarViewModel : ThemeViewModelBase
  {
    private BarThemeModel _themeModel = new BarThemeModel();
    private double _height;
    private double _width;
    private double _atValue;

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

    public double Height
    {
      get { return _height; }
      set { if (_height != value) { _height = value; OnPropertyChanged(nameof(Height)); } }
    }

    public double Width
    {
      get { return _width; }
      set { if (_width != value) { _width = value; OnPropertyChanged(nameof(Width)); } }
    }

    public double AtValue
    {
      get { return _atValue; }
      set { if (_atValue != value) { _atValue = value; OnPropertyChanged(nameof(AtValue)); } }
    }

    public override void RefreshState(ThemeModelBase model)
    {
      var barModel = model as BarThemeModel;
      if (barModel == null)
        return;
      _themeModel = barModel;
      IsValueChanging = true;
      Height = barModel.MaxSize;
      AtValue = barModel.ValueAtMaxSize;
      IsValueChanging = false;
      OnPropertyChanged(nameof(ThemeModel));
      OnPropertyChanged(nameof(CurrentUnit));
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
      _controller?.RunMapBasicCommand("run menu command " + ((int)TeltaTro.Commands.ThemeCommandId.ThmRangeSetRanges).ToString(CultureInfo.InvariantCulture), true, false);
      OnPropertyChanged(nameof(ThemeModel));
    }

    public void RefreshState(RangeThemeModel themeModel)
    {
      _themeModel = themeModel;
      OnPropertyChanged(nameof(ThemeModel));
    }
  }
}
