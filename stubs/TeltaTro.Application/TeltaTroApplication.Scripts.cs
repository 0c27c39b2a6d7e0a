// Stand-in for the host's application object (TeltaTroApplication), continued: a script it runs (the SQL window's,
// a saved query's) shows its result as the script asks, in a browser and in a map (its layer in the script's colour).
using System.Globalization;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Application
{
    public partial class TeltaTroApplication
    {
        /// <summary>
        /// Runs the script, then opens a browser and a map of the table its last statement made or changed, as its
        /// BrowseOutput and MapOutput ask; the map's layer takes the script's colour unless its style override is None.
        /// Returns that table; null when it made none or the core could not carry out one of its statements.
        /// </summary>
        public override ITable ExecuteScript(ITeltaTroScript script, bool interactive)
        {
            var errors = TeltaTroCore.ErrorCount;
            base.ExecuteScript(script, interactive);
            var result = script == null || TeltaTroCore.ErrorCount > errors ? null : TeltaTroCore.ScriptResult(script.Text);
            if (result == null)
            {
                return null;
            }
            if (script.BrowseOutput)
            {
                RunMapBasicCommand("Browse * From " + result);
            }
            if (script.MapOutput)
            {
                RunMapBasicCommand("Map From " + result);
                if (script.StyleOverrideMode != StyleOverrideMode.None)
                {
                    RunMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "Set Map Window {0} Layer 1 Display Global Global Pen (1, 2, {1}) Global Brush (2, {1}, 16777215) Global Symbol (35, {1}, 12)",
                        TeltaTroCore.FrontWindowId, script.StyleOverrideColor));
                }
            }
            return Catalog.Tables[result] ?? (Catalog as Catalog)?.HiddenTable(result);
        }
    }
}
