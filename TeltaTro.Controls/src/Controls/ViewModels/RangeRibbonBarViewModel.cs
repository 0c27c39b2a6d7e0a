/*
 * Backs a ribbon bar for a range theme on one map layer. The constructor builds a RangeThemeModel
 * along with a method view model and a field-selection view model. Range count, round-by and
 * replace-style are exposed as bindable properties that write straight into the model, and
 * changing range count or round-by runs the matching theme command with null arguments.
 * RefreshState swaps in a new model, reloads the round-by choices from the thematic controller,
 * and refreshes both sub-view-models.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TeltaTro.Commands;
using TeltaTro.Controls.ViewModels.Thematics;
using TeltaTro.Controls.Properties;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types;
using GartaTix;

namespace TeltaTro.Controls.ViewModels
{
  public class RangeRibbonBarViewModel : ThemeViewModelBase
  {
    //Constants
    private const int MaxRanges = 16;

    //Private variables
    private const int BinStart = 2;
    private ObservableCollection<string> _rangeThemeSelectedColorSchemes;
    private ObservableCollection<int> _rangeItems = new ObservableCollection<int>();
    private ObservableCollection<string> _roundByItems = new ObservableCollection<string>();

    //MVVM
    private RangeThemeModel _themeModel;
    private RangeMethodViewModel _rangeMethodModel;
    
    #region Constructor

    public RangeRibbonBarViewModel(ICoreController coreController, int mapId, int layerId, nuint hViewLayer) : base(coreController, mapId, layerId, hViewLayer)
    {
      _themeModel = new RangeThemeModel();
      // This passes the model through the ThemeModel property, so _themeModel must already be
      // assigned on the line above.
      _rangeMethodModel = new RangeMethodViewModel(ThemeModel, coreController);
      SetFieldViewModel = new SetFieldViewModel(ThemeModel, coreController.ThematicRibbonController, mapId, layerId, SetField);
      // The range list is filled once here and not rebuilt on refresh.
      InitializeListOfRanges();
    }

    #endregion

    #region Public Properties

    public RangeThemeModel ThemeModel
    {
      get { return _themeModel; }
      set
      {
        _themeModel = value;
        OnPropertyChanged("ThemeModel");
        // These properties read straight from _themeModel, so they are re-announced whenever the
        // model is replaced.
        OnPropertyChanged("SelectedRangeItem");
        OnPropertyChanged("SelectedRoundByItem");
        OnPropertyChanged("ReplaceLayerStyle");
      }
    }

    public RangeMethodViewModel RangeMethodViewModel
    {
      get { return _rangeMethodModel; }
      set
      {
        _rangeMethodModel = value;
        OnPropertyChanged("RangeMethodViewModel");
      }
    }

    public ObservableCollection<string> RangeThemeSelectedColorSchemes
    {
      get { return _rangeThemeSelectedColorSchemes; }
      set { _rangeThemeSelectedColorSchemes = value; OnPropertyChanged("RangeThemeSelectedColorSchemes"); }
    }

    public ObservableCollection<string> RoundByItems
    {
      get { return _roundByItems; }
      set
      {
        _roundByItems = value;
        OnPropertyChanged("RoundByItems");
      }
    }

    public ObservableCollection<int> RangeItems
    {
      get => _rangeItems;
      // This setter raises no notification; the collection is filled in place by
      // InitializeListOfRanges instead.
      set => _rangeItems = value;
    }

    public int SelectedRangeItem
    {
      get { return _themeModel.Ranges; }
      set
      {
        // The guard stops SetRanges from running again when a binding writes back the value the
        // model already holds.
        if (value == _themeModel.Ranges)
          return;

        _themeModel.Ranges = value;
        OnPropertyChanged("SelectedRangeItem");
        // The command runs only after the model holds the new count, so it sees the updated value.
        SetRanges.Execute(null, null);
      }
    }

    public string SelectedRoundByItem
    {
      get { return _themeModel.RoundBy; }
      set
      {
        // The same guard applies here, so SetRoundBy runs only on a real change.
        if (_themeModel.RoundBy == value)
          return;

        _themeModel.RoundBy = value;
        OnPropertyChanged("SelectedRoundByItem");
        SetRoundBy.Execute(null, null);
      }
    }

    public bool ReplaceLayerStyle
    {
      get { return _themeModel.ReplaceLayerStyle; }
      set
      {
        if (_themeModel.ReplaceLayerStyle == value)
          return;

        _themeModel.ReplaceLayerStyle = value;
        OnPropertyChanged("ReplaceLayerStyle");
      }
    }

    public SetFieldViewModel SetFieldViewModel { get; }

    #endregion

    #region Commands

    public ThemeRangeCommand SetField => ThemeCommands.ThmRangeSetField;
    public ThemeRangeCommand SetRanges => ThemeCommands.ThmRangeSetRanges;
    public ThemeRangeCommand SetRoundBy => ThemeCommands.ThmRangeSetRoundBy;
    public TeltaTroCommand ThmRangeColorPaletteColorChanged => ThemeCommands.ThmRangeColorPaletteColorChanged;

    #endregion

    public override void RefreshState(ThemeModelBase model)
    {
      // Fields are repopulated before the model is swapped. SetFieldViewModel.RefreshState gets
      // the new model even when it is null.
      SetFieldViewModel.PopulateFields();
      // The "as" cast yields null for any other model type, and the early return below then skips
      // the round-by and method refresh.
      ThemeModel = model as RangeThemeModel;
      SetFieldViewModel.RefreshState(ThemeModel);

      if (ThemeModel == null)
        return;

      int outValue;
      // outValue is the index of the current round-by item. It is accepted only within 0..Count-1,
      // so a value of -1 leaves the selection untouched.
      RoundByItems = new ObservableCollection<string>(ThematicController.ThemeRangeGetRangeRoundByItems(MapId, LayerId, out outValue));

      if ((RoundByItems != null) && (outValue >= 0) && (outValue < RoundByItems.Count))
        SelectedRoundByItem = RoundByItems[outValue];

      ReplaceLayerStyle = ThemeModel.ReplaceLayerStyle;

      // The color scheme list is built only on the first refresh because of the guard inside.
      InitRangeThemeSelectedColorSchemes();
      _rangeMethodModel.RefreshState(model as RangeThemeModel);
      // This is re-announced so that bindings re-read the method view model's refreshed state.
      OnPropertyChanged("RangeMethodViewModel");
    }

    #region Private Methods

    /// <summary>
    ///   Initializes the color scheme list.
    /// </summary>
    private void InitRangeThemeSelectedColorSchemes()
    {
      if (RangeThemeSelectedColorSchemes != null) return;
      List<string> rangeThemeSelectedItemsSource = new List<string>
      {Resources.ColorPaletteControl_Dropdownitem_SequentialKey,
       Resources.ColorPaletteControl_Dropdownitem_DivergingKey,
       Resources.ColorPaletteControl_Dropdownitem_QualitativeKey};

      RangeThemeSelectedColorSchemes = new ObservableCollection<string>(rangeThemeSelectedItemsSource);
    }

    private void InitializeListOfRanges()
    {
      _rangeItems.Clear();
      // Enumerable.Range(2, 16 - 2 + 1) is Range(2, 15), which yields 2 through 16 inclusive.
      _rangeItems.AddRange(Enumerable.Range(BinStart, MaxRanges - BinStart + 1));
    }

    #endregion
  }
}
