// Stand-in for EasyLoaderCore.RecurseFolders (the native upload engine's folder walker): hands every
// .tab file under the given folders to ProcessFile and unreadable folders to LogError.
using System;
using System.Collections.Generic;
using System.IO;

namespace EasyLoaderCore
{
    public static class RecurseFolders
    {
        public static Action<string> ProcessFile;
        public static Action<string> LogError;

        public static void TraverseFolders(IEnumerable<string> folders, SearchOption searchOption)
        {
            foreach (var folder in folders)
                Traverse(folder, searchOption == SearchOption.AllDirectories);
        }

        private static void Traverse(string folder, bool recurse)
        {
            try
            {
                foreach (var file in Directory.GetFiles(folder))
                    if (string.Equals(Path.GetExtension(file), ".tab", StringComparison.OrdinalIgnoreCase))
                        ProcessFile?.Invoke(file);
                if (!recurse)
                    return;
                foreach (var sub in Directory.GetDirectories(folder))
                    Traverse(sub, true);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                LogError?.Invoke(folder + ": " + ex.Message);
            }
        }
    }
}
