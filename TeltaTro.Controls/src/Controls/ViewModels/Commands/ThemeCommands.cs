// The thematic ribbon's commands (the code names them without a home in the repo). Each runs its host menu
// command through the command controller, like the other run-menu commands.
using System;
using System.Windows.Input;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Commands
{
  /// <summary>Host command ids of the thematic ribbon (stand-in numbering of the thematic block).</summary>
  public enum ThemeCommandId
  {
    ThmCustomize = 7600,
    ThmPiePlacement,
    ThmPieSize,
    ThmPieAngle,
    ThmRangeSetField,
    ThmRangeSetRanges,
    ThmRangeSetRoundBy,
    ThmRangeColorPaletteColorChanged,
    ThmSymbolMethodConstant,
    ThmSymbolMethodLog,
    ThmSymbolMethodSquareRoot,
    ThmBarMethodConstant,
    ThmBarMethodLog,
    ThmBarMethodSquareRoot,
    ThmBarOrientation,
    ThmDotDensityCircleCommand,
    ThmDotDensitySquareCommand,
    ThmBarHeight,
    ThmSymbolSize,
    ThmDotDensitySize,
    ThmBarType,
    ThmPieType,
    ThmPieMethod
  }

  /// <summary>A thematic ribbon command: runs its menu command and reports when the core refuses it.</summary>
  public class ThemeCommandBase : MapBasicRunMenuCommand
  {
    /// <summary>A theme command's MapBasic failed; the ribbon reloads the theme's state.</summary>
    public static event EventHandler MapBasicExecutionFailed;

    public ThemeCommandBase(ThemeCommandId id)
      : base((int)id, id.ToString(), null)
    {
      ThemeCommandId = id;
    }

    public ThemeCommandId ThemeCommandId { get; }

    public override void Execute(object sender, ExecutedRoutedEventArgs e)
    {
      try
      {
        base.Execute(sender, e);
      }
      catch (Exception)
      {
        MapBasicExecutionFailed?.Invoke(this, EventArgs.Empty);
      }
    }
  }

  /// <summary>A theme command of no particular theme (customize style).</summary>
  public class ThemeCommand : ThemeCommandBase
  {
    public ThemeCommand(ThemeCommandId id) : base(id)
    {
    }
  }

  public class ThemeRangeCommand : ThemeCommandBase
  {
    public ThemeRangeCommand(ThemeCommandId id) : base(id)
    {
    }
  }

  public class ThemePieCommand : ThemeCommandBase
  {
    public ThemePieCommand(ThemeCommandId id) : base(id)
    {
    }
  }

  /// <summary>A graduated-symbol method command.</summary>
  public class ThemeSymbolCommand : ThemeCommandBase
  {
    public ThemeSymbolCommand(ThemeCommandId id, GraduatedMethodVaryBy method) : base(id)
    {
      Method = method;
    }

    public GraduatedMethodVaryBy Method { get; }
  }

  /// <summary>A bar chart command (method or orientation).</summary>
  public class ThemeBarCommand : ThemeCommandBase
  {
    public ThemeBarCommand(ThemeCommandId id) : base(id)
    {
    }
  }

  public class ThemeDotDensityCommand : ThemeCommandBase
  {
    public ThemeDotDensityCommand(ThemeCommandId id) : base(id)
    {
    }
  }

  /// <summary>Runs a thematic ribbon command through the core, as the run-menu commands do: the core applies the theme model its controller handed the ribbon.</summary>
  public static class ThemeRibbonCommands
  {
    public static void Run(GartaTix.ICoreController controller, ThemeCommandId command)
    {
      controller?.RunMapBasicCommand("run menu command " + ((int)command).ToString(System.Globalization.CultureInfo.InvariantCulture), true, false);
    }
  }

  public static class ThemeCommands
  {
    public static ThemeCommand ThmCustomize { get; } = new ThemeCommand(ThemeCommandId.ThmCustomize);
    public static ThemePieCommand ThmPiePlacement { get; } = new ThemePieCommand(ThemeCommandId.ThmPiePlacement);
    public static ThemePieCommand ThmPieSize { get; } = new ThemePieCommand(ThemeCommandId.ThmPieSize);
    public static ThemePieCommand ThmPieAngle { get; } = new ThemePieCommand(ThemeCommandId.ThmPieAngle);
    public static ThemeRangeCommand ThmRangeSetField { get; } = new ThemeRangeCommand(ThemeCommandId.ThmRangeSetField);
    public static ThemeRangeCommand ThmRangeSetRanges { get; } = new ThemeRangeCommand(ThemeCommandId.ThmRangeSetRanges);
    public static ThemeRangeCommand ThmRangeSetRoundBy { get; } = new ThemeRangeCommand(ThemeCommandId.ThmRangeSetRoundBy);
    public static ThemeRangeCommand ThmRangeColorPaletteColorChanged { get; } = new ThemeRangeCommand(ThemeCommandId.ThmRangeColorPaletteColorChanged);
    public static ThemeSymbolCommand ThmSymbolMethodConstant { get; } = new ThemeSymbolCommand(ThemeCommandId.ThmSymbolMethodConstant, GraduatedMethodVaryBy.Constant);
    public static ThemeSymbolCommand ThmSymbolMethodLog { get; } = new ThemeSymbolCommand(ThemeCommandId.ThmSymbolMethodLog, GraduatedMethodVaryBy.Log);
    public static ThemeSymbolCommand ThmSymbolMethodSquareRoot { get; } = new ThemeSymbolCommand(ThemeCommandId.ThmSymbolMethodSquareRoot, GraduatedMethodVaryBy.SquareRoot);
    public static ThemeBarCommand ThmBarMethodConstant { get; } = new ThemeBarCommand(ThemeCommandId.ThmBarMethodConstant);
    public static ThemeBarCommand ThmBarMethodLog { get; } = new ThemeBarCommand(ThemeCommandId.ThmBarMethodLog);
    public static ThemeBarCommand ThmBarMethodSquareRoot { get; } = new ThemeBarCommand(ThemeCommandId.ThmBarMethodSquareRoot);
    public static ThemeBarCommand ThmBarOrientation { get; } = new ThemeBarCommand(ThemeCommandId.ThmBarOrientation);
    public static ThemeDotDensityCommand ThmDotDensityCircleCommand { get; } = new ThemeDotDensityCommand(ThemeCommandId.ThmDotDensityCircleCommand);
    public static ThemeDotDensityCommand ThmDotDensitySquareCommand { get; } = new ThemeDotDensityCommand(ThemeCommandId.ThmDotDensitySquareCommand);
    public static ThemeBarCommand ThmBarHeight { get; } = new ThemeBarCommand(ThemeCommandId.ThmBarHeight);
    public static ThemeBarCommand ThmBarType { get; } = new ThemeBarCommand(ThemeCommandId.ThmBarType);
    public static ThemePieCommand ThmPieType { get; } = new ThemePieCommand(ThemeCommandId.ThmPieType);
    public static ThemePieCommand ThmPieMethod { get; } = new ThemePieCommand(ThemeCommandId.ThmPieMethod);
  }
}
