// Runs MapBasic on the main window's thread for windows that live on another thread (start screen, resource bar);
// the code names it without a home in the repo.
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Threading;
using TeltaTro.Types;

namespace TeltaTro.Commands
{
  public class MapBasicCommandUtilities
  {
    /// <summary>How a program or workspace is run: Default adds it to the recent list, NoMenu does not.</summary>
    public enum RunApplicationMode
    {
      Default,
      NoMenu
    }

    /// <summary>How long IsAppInstantiated waits for the application object.</summary>
    public static TimeSpan InstantiationTimeout { get; set; } = TimeSpan.FromSeconds(60);

    private readonly Dispatcher _dispatcher;

    public MapBasicCommandUtilities(Dispatcher mainThreadDispatcher)
    {
      _dispatcher = mainThreadDispatcher;
    }

    /// <summary>Waits until the application object exists (the core has loaded); false when it does not come in time.</summary>
    public static async Task<bool> IsAppInstantiated()
    {
      var waited = TimeSpan.Zero;
      var step = TimeSpan.FromMilliseconds(100);
      while (GartaTixApplication.ApplicationInstance == null)
      {
        if (waited >= InstantiationTimeout)
          return false;
        await Task.Delay(step).ConfigureAwait(false);
        waited += step;
      }
      return true;
    }

    /// <summary>Runs a MapBasic command on the main window's thread.</summary>
    public Task Do(bool interactive, bool pushToHistory, string command)
    {
      Action run = () => GartaTixApplication.ApplicationInstance?.RunMapBasicCommand(command, interactive, pushToHistory);
      if (_dispatcher == null || _dispatcher.CheckAccess())
      {
        run();
        return Task.CompletedTask;
      }
      return _dispatcher.InvokeAsync(run).Task;
    }

    /// <summary>Evaluates a MapBasic expression on the main window's thread.</summary>
    public Task<string> Eval(string expression)
    {
      Func<string> eval = () => GartaTixApplication.ApplicationInstance?.EvalMapBasicCommand(expression, false);
      if (_dispatcher == null || _dispatcher.CheckAccess())
        return Task.FromResult(eval());
      return _dispatcher.InvokeAsync(eval).Task;
    }

    /// <summary>Runs a MapBasic program (.mbx).</summary>
    public Task RunApplication(string filePath, RunApplicationMode mode)
    {
      return Do(true, mode == RunApplicationMode.Default, string.Format("Run Application \"{0}\"", filePath));
    }

    /// <summary>Opens a workspace (.wor, .mws).</summary>
    public Task OpenWorkspace(string filePath, RunApplicationMode mode)
    {
      return Do(true, mode == RunApplicationMode.Default, string.Format("Run Application \"{0}\"", filePath));
    }

    /// <summary>Opens a table, and shows it in a map (mappable) or a browser when asked.</summary>
    public async Task OpenTable(string filePath, string alias, bool interactive, bool pushToHistory, bool showInWindow)
    {
      string command = string.Format("Open Table \"{0}\"", filePath);
      if (!string.IsNullOrEmpty(alias))
        command += " As " + alias;
      if (interactive)
        command += " Interactive";
      await Do(interactive, pushToHistory, command);
      if (showInWindow)
      {
        string table = string.IsNullOrEmpty(alias) ? Path.GetFileNameWithoutExtension(filePath) : alias;
        string mappable = await Eval(string.Format("TableInfo({0}, 5)", table));
        string show = string.Equals(mappable, "T", StringComparison.OrdinalIgnoreCase) || string.Equals(mappable, "True", StringComparison.OrdinalIgnoreCase)
          ? "Map From " + table
          : "Browse * From " + table;
        await Do(interactive, pushToHistory, show);
      }
    }
  }
}
