// The shell's help commands (context help by topic id, help contents); the code names them without a home in the repo.
using System;
using System.Windows.Input;
using TeltaTro.Application;
using TeltaTro.Constants;

namespace TeltaTro.Commands
{
  public static class HelpCommands
  {
    /// <summary>Opens the help topic of a help id.</summary>
    public static ContextHelpCommand ContextHelp { get; } = new ContextHelpCommand();

    /// <summary>Opens the help contents.</summary>
    public static HelpContentsCommand HelpContents { get; } = new HelpContentsCommand();
  }

  /// <summary>Opens the help topic of the help id it is given (the parameter, an int or its text).</summary>
  public class ContextHelpCommand : ICommand
  {
    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    public bool CanExecute(object parameter)
    {
      return MICore.Instance.CoreController != null;
    }

    public void Execute(object parameter)
    {
      int helpId;
      if (parameter is int id)
        Execute(id, true);
      else if (parameter != null && int.TryParse(parameter.ToString(), out helpId))
        Execute(helpId, true);
    }

    /// <summary>Shows the topic of <paramref name="helpId"/>; <paramref name="showHelp"/> is handed to the core
    /// as its dialog/custom-id flag.</summary>
    public void Execute(int helpId, bool showHelp)
    {
      MICore.Instance.CoreController?.ShowContextHelp(helpId, showHelp);
    }
  }

  /// <summary>Opens the help contents (the core's main help topic).</summary>
  public class HelpContentsCommand : ICommand
  {
    public string ToolTipDescription { get; set; } = "Help";

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    public bool CanExecute(object parameter)
    {
      return MICore.Instance.CoreController != null;
    }

    public void Execute(object parameter)
    {
      Execute(parameter, null);
    }

    public void Execute(object parameter, object target)
    {
      MICore.Instance.CoreController?.ShowContextHelp(0, false);
    }
  }
}
