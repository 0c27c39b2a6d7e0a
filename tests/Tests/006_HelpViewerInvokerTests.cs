/*
 * Puts a shell script named assistant.exe in a new temp folder and lets HelpViewerInvoker start
 * it; the script copies its standard input to commands.txt.
 */
using System.IO;
using System.Threading;
using Teltatro.MiPro.Help;
using Xunit;

namespace Tests
{
    public class HelpViewerInvokerTests
    {
        [Fact]
        public void InvokeHelp_StartsViewerAndWritesKeywordCommand()
        {
            string dir = Path.Combine(Path.GetTempPath(), "helpviewer-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string log = Path.Combine(dir, "commands.txt");
            string viewer = Path.Combine(dir, "assistant.exe");
            File.WriteAllText(viewer, "#!/bin/sh\nexec cat > \"" + log + "\"\n");
            // Needs a Unix chmod; without the execute bit the process start fails.
            System.Diagnostics.Process.Start("chmod", "+x \"" + viewer + "\"").WaitForExit();

            var invoker = new HelpViewerInvoker(dir + Path.DirectorySeparatorChar);
            Assert.True(invoker.InvokeHelp(Path.Combine(dir, "app.qhc"), "", "Buffer;Objects"), invoker.errMessage);
            // Polls up to 50 × 100 ms, about 5 s, because the viewer runs as a separate process.
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllText(log).Length == 0); i++)
                Thread.Sleep(100);
            HelpViewerInvoker.CloseHelp();
            // The keyword "Buffer;Objects" arrives with its semicolon dropped.
            Assert.Equal("activateKeyword BufferObjects;", File.ReadAllText(log).Trim());
        }
    }
}
