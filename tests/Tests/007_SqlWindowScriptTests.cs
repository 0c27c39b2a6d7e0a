using TeltaTro.Application;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SQL window's run. SqlScriptBuilderViewModel needs WPF, so it does not load under Mono: its Execute runs
    /// Application.ExecuteScript(script, true), which hands the script's Text (its Dim lines, then its text) to the core as
    /// TeltaTroApplication's command processor does; TeltaTroApplication does not load under Mono once a selection changes
    /// (its handler reaches MICore), so the test hands the Text to the core as that processor does.
    /// </summary>
    public class SqlWindowScriptTests
    {
        [Fact]
        public void AScriptRunsEachStatement_AStatementSpansLines()
        {
            var script = new TeltaTroScript { ScriptType = ScriptType.Select, ScriptText = "Select *\r\nFrom Cities\r\nInto MyResult\r\nSelect * From Rivers Into RiverResult" };
            script.Variables.Add(new ScriptVariable("n", ScriptVariableType.Integer, "5"));
            TeltaTroCore.Reset();
            try
            {
                TeltaTroCore.RunMapBasicCommand(script.Text, false, true);
                Assert.Equal(new[] { "MyResult", "RiverResult" }, TeltaTroCore.OpenTables);
            }
            finally
            {
                TeltaTroCore.RunMapBasicCommand("Close All");
            }
        }
    }
}
