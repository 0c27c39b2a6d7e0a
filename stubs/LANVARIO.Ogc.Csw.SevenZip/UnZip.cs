// Stand-in for the 7-Zip unpacker (UnZip over the native 7z.dll): unpacks zip archives with
// System.IO.Compression; the path of the native library is kept but not used.
using System;
using System.IO;
using System.IO.Compression;

namespace LANVARIO.Ogc.Csw.SevenZip
{
    public class UnZip
    {
        private readonly string _libraryPath;

        public UnZip(string libraryPath)
        {
            _libraryPath = libraryPath;
        }

        public string LibraryPath { get { return _libraryPath; } }

        /// <summary>
        /// Unpacks every entry of the archive below the destination folder, overwriting files of
        /// the same name; an archive that is not a zip raises InvalidDataException.
        /// </summary>
        public void DoUnZip(string archiveFilePath, string destDirectory)
        {
            if (!File.Exists(archiveFilePath))
                throw new FileNotFoundException(archiveFilePath);
            Directory.CreateDirectory(destDirectory);
            string root = Path.GetFullPath(destDirectory);
            using (ZipArchive archive = ZipFile.OpenRead(archiveFilePath))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                    if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                        throw new IOException(entry.FullName);
                    if (entry.FullName.EndsWith("/", StringComparison.Ordinal) || entry.FullName.EndsWith("\\", StringComparison.Ordinal))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
