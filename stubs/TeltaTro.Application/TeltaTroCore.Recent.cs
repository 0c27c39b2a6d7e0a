// Stand-in for the native mapping engine's core (TeltaTroCore), continued: the recent-files list outlasts the run. It
// is kept in a file of the core's app-data folder (ConstantsC.GetProAppDataFolder), one "FileType<TAB>path" a line,
// newest first; the core reads it when it starts and writes it each time the list changes.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TeltaTro.Constants;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        private static string MruFile => Path.Combine(ConstantsC.GetProAppDataFolder(), "RecentFiles.txt");

        /// <summary>The recent-files list becomes the one the file keeps (empty when there is no file).</summary>
        private static void ReadMru()
        {
            lock (_lock)
            {
                _mru.Clear();
                foreach (var line in File.Exists(MruFile) ? File.ReadAllLines(MruFile) : new string[0])
                {
                    var parts = line.Split(new[] { '\t' }, 2);
                    int type;
                    if (parts.Length == 2 && int.TryParse(parts[0], out type))
                    {
                        _mru.Add(new KeyValuePair<string, int>(parts[1], type));
                    }
                }
            }
        }

        private static void WriteMru()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(MruFile));
            File.WriteAllLines(MruFile, _mru.Select(e => e.Value + "\t" + e.Key));
        }
    }
}
