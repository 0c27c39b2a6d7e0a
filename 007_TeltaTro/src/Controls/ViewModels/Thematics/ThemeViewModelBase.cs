// Base of the thematic ribbon's view models, and the view models of the range method and bar chart
// (the code names them without a home in the repo).
using System;
using GartaTix;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Models;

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
    private RangeThemeModel _themeModel;

    public RangeMethodViewModel(RangeThemeModel themeModel)
    {
      _themeModel = themeModel;
    }

    public RangeThemeModel ThemeModel => _themeModel;

    public void RefreshState(RangeThemeModel themeModel)
    {
      _themeModel = themeModel;
      OnPropertyChanged(nameof(ThemeModel));
    }
  }
}
