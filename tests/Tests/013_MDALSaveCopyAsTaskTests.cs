/*
 * Tests a save-copy-as task that is loaded by reflection from the common add-ins assembly. CopyAs
 * builds it through a non-public constructor, passing a completion callback that fills a shared
 * Run holder. It starts the task and blocks until that callback fires, so every assertion reads
 * the task's final state. The tests then check status, progress, messages and the copied table's
 * rows and metadata, the failure path for a missing input, and the private identifier helper.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs only where System.AddIn is there at run time: the task's commands are System.AddIn
    /// contracts (TeltaTro.Types' ICommandContract), and Mono has no System.AddIn.
    /// </summary>
    public sealed class AddInRuntimeFactAttribute : FactAttribute
    {
        public AddInRuntimeFactAttribute()
        {
            // Without throwOnError, Type.GetType returns null when the assembly cannot be loaded,
            // and setting Skip makes xUnit report the test as skipped rather than failed.
            if (Type.GetType("System.AddIn.Contract.IContract, System.AddIn.Contract, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a") == null)
                Skip = "needs System.AddIn at run time (Mono has none)";
        }
    }

    public class MDALSaveCopyAsTaskTests
    {
        /// <summary>
        /// With throwOnError true, a missing assembly or type fails the static initializer, which
        /// takes down every test in the class, including the theory.
        /// </summary>
        private static readonly Type TaskType = Type.GetType("TeltaTro.AddIns.Common.MDALSaveCopyAsTask, TeltaTro.AddIns.Common", true);

        /// <summary>
        /// The test thread and the task's completion callback share this holder. NewPath starts as
        /// "unset" so a callback that passes null, as the missing-input test expects, can be told
        /// apart from one that never ran.
        /// </summary>
        private sealed class Run
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public string NewPath = "unset";
            public TaskBase Task;
        }

        // Starts the task the way the host does (through TaskBase) and waits for its completion
        // callback.
        private static Run CopyAs(string tablePath, string newTablePath)
        {
            var run = new Run();
            Func<string, string, long> started = (path, guid) => -1;
            Action<string, string, short, string, int, string, UIntPtr> completed = (input, output, view, guid, id, sub, handle) =>
            {
                // NewPath is written before Done is set, so it is already stored when Wait returns
                // on the test thread.
                run.NewPath = output;
                run.Done.Set();
            };
            // The constructor is chosen by matching these 17 positional arguments against public
            // and non-public constructors. Changing their order, count or exact types (short,
            // ushort, UIntPtr) leaves no match, and the constructor lookup fails.
            run.Task = (TaskBase)Activator.CreateInstance(TaskType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { null, tablePath, newTablePath, "Native", 0, (short)0, null, 0, null, null, null, (ushort)0x4000, null, UIntPtr.Zero, started, completed, null },
                null);
            run.Task.Start();
            // The 30-second bound turns a missing callback into a failed assertion instead of a
            // hung test run.
            Assert.True(run.Done.Wait(TimeSpan.FromSeconds(30)));
            return run;
        }

        private static string[] Messages(TaskBase task)
        {
            // Each message becomes "Severity: Message", so the tests can match the severity with
            // StartsWith and the text with EndsWith or Contains.
            return task.Messages.Select(m => m.Severity + ": " + m.Message).ToArray();
        }

        [AddInRuntimeFact]
        public void CopiesTableToNativeOutput_ReportsProgressAndSucceeds()
        {
            string dir = Path.Combine(Path.GetTempPath(), "savecopyas-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The file name starts with a digit and holds a space, which are the cases the
            // identifier theory below rewrites, for example "1 road" to "_1_road".
            string input = Path.Combine(dir, "1 roads.tab");
            File.WriteAllText(input,
                "!table\n!version 1500\n!charset Neutral\n\nDefinition Table\n  Type NATIVE Charset \"Neutral\"\n  Fields 3\n" +
                "    Name Char (10) ;\n    Lanes Int ;\n    Obj FeatureGeometry \"EPSG:4326\" ;\n" +
                "begin_metadata\n\"\\\\TeltaTro\\TableID\" = \"src-id\"\nend_metadata\n");
            // The companion data file is tab-separated, and the \N markers make the second row's
            // Lanes and Obj null.
            File.WriteAllText(Path.ChangeExtension(input, "dat"), "Main St\t2\tPOINT (1 2)\nHigh St\t\\N\t\\N\n");

            // The relative output name is expected to resolve next to the input, as the assertion
            // on output shows.
            Run run = CopyAs(input, "copy.tab");

            string output = Path.Combine(dir, "copy.tab");
            Assert.Equal(output, run.NewPath);
            Assert.Equal(TaskStatus.Completed, run.Task.CurrentStatus);
            Assert.Equal(run.Task.Total, run.Task.CurrentProgress);
            // Total equals the two source rows, and progress must have reached it.
            Assert.Equal(2, run.Task.Total);
            Assert.DoesNotContain(Messages(run.Task), m => m.StartsWith("FATAL"));
            Assert.Contains(Messages(run.Task), m => m.EndsWith("rows in the source table: 2"));

            // Opening the copy under the alias "copy" is what lets the select statement below name
            // it.
            Table copy = Session.Current.Catalog.OpenTable(output, "copy");
            try
            {
                Assert.Equal(2, copy.RowCount());
                // The source's TableID metadata value must reappear in the copy as ParentTableID.
                Assert.Equal("src-id", copy.TableInfo.ClientMetadata[@"\\TeltaTro\ParentTableID"]);
                var conn = new MIConnection();
                MICommand cmd = conn.CreateCommand();
                conn.Open();
                cmd.CommandText = "select Name, Lanes, Obj from copy";
                MIDataReader rows = cmd.ExecuteReader();
                Assert.True(rows.Read());
                Assert.Equal(new object[] { "Main St", 2, "POINT (1 2)" }, new[] { rows.GetValue(0), rows.GetValue(1), rows.GetValue(2) });
                Assert.True(rows.Read());
                Assert.True(rows.IsDBNull(1));
                Assert.False(rows.Read());
                conn.Close();
            }
            finally
            {
                // Closing in finally releases the table even when an assertion above fails.
                copy.Close();
            }
        }

        [AddInRuntimeFact]
        public void MissingInputTable_EndsInFailureMessage()
        {
            // A random directory name makes sure the path does not exist.
            string missing = Path.Combine(Path.GetTempPath(), "no-such-" + Path.GetRandomFileName(), "gone.tab");

            Run run = CopyAs(missing, "copy.tab");

            // On failure the callback still fires but passes a null output path.
            Assert.Null(run.NewPath);
            Assert.Equal(TaskStatus.Errored, run.Task.CurrentStatus);
            Assert.Contains(Messages(run.Task), m => m.StartsWith("FATAL") && m.Contains(missing));
        }

        /// <summary>
        /// Worked cases: a leading digit gets an underscore prefix and the space becomes an
        /// underscore; '$' is kept; '-' and '.' are both replaced.
        /// </summary>
        [Theory]
        [InlineData("1 road", "_1_road")]
        [InlineData("roads$", "roads$")]
        [InlineData("a-b.c", "a_b_c")]
        public void String2Identifier_MakesAValidTableName(string name, string identifier)
        {
            // If the private method is renamed, GetMethod yields null and the Invoke call throws.
            MethodInfo method = TaskType.GetMethod("string2identifier", BindingFlags.Static | BindingFlags.NonPublic);
            Assert.Equal(identifier, method.Invoke(null, new object[] { name }));
        }
    }
}
