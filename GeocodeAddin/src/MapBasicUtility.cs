/*
 * Sends MapBasic command strings to the host on Ui's dispatcher thread and blocks until they
 * finish. Both methods swallow any exception. The evaluating method returns an empty string on
 * empty input, before initialization or on failure, and Initialize treats that as no result.
 */
using TeltaTro.Types;

namespace GeocodeAddin
{
  public static class MapBasicUtility
  {
    public static string EvalMapBasicCommand(string cmd)
    {
      try
      {
        if (!string.IsNullOrEmpty(cmd))
        {
          if (MiApplication.MiApp != null)
          {
            return GartaTixAddInBase.Ui.Dispatcher.Invoke(() => MiApplication.MiApp.EvalMapBasicCommand(cmd));
          }
        }
      }
      catch (System.Exception ex)
      {
        var errorMsg = string.Format("Error in executing-EvalMapBasicCommand- Map Basic Command ={0}", cmd) + "\n" + ex.Message;
      }

      return string.Empty;
    }

    public static void ExecuteMapBasicCommand(string cmd)
    {
      try
      {
        if (!string.IsNullOrEmpty(cmd))
        {
          // There is no MiApp null check here, so a call before initialization ends in the catch
          // and runs nothing.
          GartaTixAddInBase.Ui.Dispatcher.Invoke(() => MiApplication.MiApp.RunMapBasicCommand(cmd, false));
        }
      }
      catch (System.Exception ex)
      {
        var errorMsg = string.Format("Error in executing-ExecuteMapBasicCommand- Map Basic Command ={0}", cmd) + "\n" + ex.Message;
      }
    }
  }
}
