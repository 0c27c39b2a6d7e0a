using System;
using System.IO;
using System.Linq;

namespace TeltaTro.Tools
{
    /// <summary>
    /// Finds an assembly in the global assembly cache by its simple name, for add-ins that name a
    /// GAC assembly that Assembly.Load could not find.
    /// </summary>
    public static class AssemblyResolver
    {
        /// <summary>
        /// Returns the path of the newest GAC copy of the assembly, or null when there is none.
        /// </summary>
        public static string GetGacAssemblyPath(string name)
        {
            var windir = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            var roots = new[]
            {
                Path.Combine(windir, @"Microsoft.NET\assembly\GAC_MSIL"),
                Path.Combine(windir, Environment.Is64BitProcess ? @"Microsoft.NET\assembly\GAC_64" : @"Microsoft.NET\assembly\GAC_32"),
                Path.Combine(windir, @"assembly\GAC_MSIL"),
                Path.Combine(windir, @"assembly\GAC")
            };

            foreach (var root in roots)
            {
                var folder = Path.Combine(root, name);
                if (!Directory.Exists(folder))
                {
                    continue;
                }

                var path = Directory.GetDirectories(folder)
                    .OrderByDescending(d => d, StringComparer.OrdinalIgnoreCase)
                    .Select(d => Path.Combine(d, name + ".dll"))
                    .FirstOrDefault(File.Exists);
                if (path != null)
                {
                    return path;
                }
            }
            return null;
        }
    }
}
