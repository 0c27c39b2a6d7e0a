/*
 * Tracks which of three graduated-symbol method commands (square root, constant, log) is currently
 * selected for binding. Selection starts on square root and is resynced from a
 * GraduatedSymbolThemeModel's Method whenever RefreshState is called.
 */
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Models;
using static TeltaTro.MelsaNex.Dialogs.GraduatedMethodVaryBy;

namespace TeltaTro.Controls.ViewModels
{
  public class GraduatedSymbolMethodViewModel:ViewModelBase
  {
    #region Private variables

    private ThemeSymbolCommand _selectedCommand;

    #endregion

    #region Public Properties

    public ThemeSymbolCommand SelectedCommand
    {
      get => _selectedCommand;
      set
      {
        // There is no equality check, so every assignment raises the notification, even when the
        // same command is selected again.
        _selectedCommand = value;
        OnPropertyChanged("SelectedCommand");
      }
    }

    public ThemeSymbolCommand SquareRootMethod => ThemeCommands.ThmSymbolMethodSquareRoot;

    public ThemeSymbolCommand ConstantMethod => ThemeCommands.ThmSymbolMethodConstant;

    public ThemeSymbolCommand LogMethod => ThemeCommands.ThmSymbolMethodLog;

    #endregion

    public GraduatedSymbolMethodViewModel()
    {
      SelectedCommand = SquareRootMethod;
    }

    public void RefreshState(GraduatedSymbolThemeModel graduatedSymbolModel)
    {
      // A Method value other than these three cases leaves the current selection unchanged.
      switch(graduatedSymbolModel.Method)
      {
        case Constant:
          SelectedCommand = ConstantMethod;
          break;
        case Log:
          SelectedCommand = LogMethod;
          break;
        case SqrRoot:
          SelectedCommand = SquareRootMethod;
          break;
      }
    }
  }
}
