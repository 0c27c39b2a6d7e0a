// The other half of SqlScriptBuilderViewModel (its first half names it; the repo lacks it): running the
// current script from the SQL window.
using System;
using System.Diagnostics;
using System.Globalization;
using TeltaTro.Types;

namespace TeltaTro.Controls.ViewModels
{
    partial class SqlScriptBuilderViewModel
    {
        /// <summary>
        /// Runs the current script through the application (its variables are declared and set first), then
        /// shows the core's errors, records the run in the script history, logs it and tells the listeners.
        /// The first run of a script only names it; later runs keep the earlier state as a history entry.
        /// </summary>
        private void ExecuteScriptCommandExecuted(object param)
        {
            var script = CurrentScript;
            if (script == null)
                return;

            UpdateScript();
            ClearError();
            // The messages other windows' statements left are not this run's.
            TeltaTro.Application.MICore.Instance.CoreController.GetAndClearErrors();
            bool firstTime = string.IsNullOrWhiteSpace(script.Group);
            var watch = Stopwatch.StartNew();
            try
            {
                using (new WaitCursor())
                {
                    Application.ExecuteScript(script, true);
                }
            }
            catch (Exception ex)
            {
                MessageText = ex.Message;
                MessageColor = System.Windows.Media.Brushes.Red;
                return;
            }
            finally
            {
                watch.Stop();
            }

            CheckForErrors();
            script.LastAccessed = DateTime.Now;
            OnScriptExecuted(script, firstTime);
            LogEvents(watch.Elapsed.TotalSeconds.ToString("0.###", CultureInfo.InvariantCulture));
            NotifyScriptExecuted();
        }
    }
}
