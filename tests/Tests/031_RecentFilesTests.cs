using System;
using System.IO;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The welcome window lists the core's recent files right after the core starts (App.xaml.cs:69-72,
    /// WelcomeWindowViewModel.cs:58): the list of one run of the core is there at the next.
    /// </summary>
    public class RecentFilesTests
    {
        [Fact]
        public void RecentFilesOfOneCoreStart_AreThereAtTheNext()
        {
            var home = Path.Combine(Path.GetTempPath(), "mru-" + Guid.NewGuid().ToString("N"));
            var tab = Path.Combine(home, "Roads.tab");
            var config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            try
            {
                Assert.Equal("", CatalogDomain.Run(d => d.StartCore(null)));
                File.WriteAllText(tab, "!table\n");
                CatalogDomain.Run(d => d.StartCore(tab));
                Assert.Equal((int)FileType.Table + " " + tab, CatalogDomain.Run(d => d.StartCore(null)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                Directory.Delete(home, true);
            }
        }
    }
}
