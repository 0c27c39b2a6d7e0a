using System;
using System.IO;
using TeltaTro.Application;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SQL window's run. SqlScriptBuilderViewModel needs WPF, so it does not load under Mono: its Execute runs
    /// Application.ExecuteScript(script, true), which hands the script's Text (its Dim lines, then its text) to the core as
    /// TeltaTroApplication's command processor does, then shows what the core controller's GetAndClearErrors hands over
    /// (CheckForErrors), the core's. TeltaTroApplication does not load under Mono once a selection changes (its handler
    /// reaches MICore), nor does the core controller (WPF types in its signatures), so the test goes to the core as they do.
    /// </summary>
    public class SqlWindowScriptTests
    {
        /// <summary>A new core session with Cities and Rivers open from table files in a new folder; the folder.</summary>
        private static string OpenCitiesAndRivers()
        {
            var dir = Path.Combine(Path.GetTempPath(), "sql-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            TeltaTroCore.Reset();
            foreach (var table in new[] { "Cities", "Rivers" })
            {
                File.WriteAllText(Path.Combine(dir, table + ".tab"), "!table\n!version 300\n\nDefinition Table\n  Fields 2\n    Name Char (20) ;\n    Pop Integer ;\n");
                TeltaTroCore.RunMapBasicCommand("Open Table " + Path.Combine(dir, table + ".tab"));
            }
            return dir;
        }

        private static void Run(string scriptText)
        {
            var script = new TeltaTroScript { ScriptType = ScriptType.Select, ScriptText = scriptText };
            script.Variables.Add(new ScriptVariable("n", ScriptVariableType.Integer, "5"));
            TeltaTroCore.RunMapBasicCommand(script.Text, false, true);
        }

        [Fact]
        public void AScriptRunsEachStatement_AStatementSpansLines()
        {
            var dir = OpenCitiesAndRivers();
            try
            {
                Run("Select *\r\nFrom Cities\r\nInto MyResult\r\nSelect * From Rivers Into RiverResult");
                Assert.Equal(new[] { "Cities", "Rivers", "MyResult", "RiverResult" }, TeltaTroCore.OpenTables);
            }
            finally
            {
                TeltaTroCore.RunMapBasicCommand("Close All");
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AStatementTheCoreCannotCarryOut_LeavesItsMessage_AndMakesNoTable()
        {
            var dir = OpenCitiesAndRivers();
            try
            {
                Run("Selct * Form Cities\r\nSelect * From Lakes Into LakeResult\r\nSelect * From Cities Into BigCities");
                Assert.Equal("Unrecognized command: Selct." + Environment.NewLine + "Table Lakes is not open.", TeltaTroCore.GetAndClearErrors());
                Assert.Equal(new[] { "Cities", "Rivers", "BigCities" }, TeltaTroCore.OpenTables);
            }
            finally
            {
                TeltaTroCore.RunMapBasicCommand("Close All");
                Directory.Delete(dir, true);
            }
        }
    }
}
