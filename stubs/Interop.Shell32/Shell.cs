// Stand-in for the Windows Shell automation objects (Shell32.Shell, Folder, FolderItem): a folder
// over a directory of the file system, whose details columns are the file's name, size and dates.
using System;
using System.Globalization;
using System.IO;

namespace Shell32
{
    public class Shell
    {
        /// <summary>The folder at the path, or null when there is none.</summary>
        public Folder NameSpace(object dir)
        {
            string path = dir as string;
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return null;
            return new Folder(path);
        }
    }

    public class Folder
    {
        private readonly string _path;

        internal Folder(string path)
        {
            _path = path;
        }

        public string Title { get { return Path.GetFileName(_path.TrimEnd(Path.DirectorySeparatorChar)); } }

        /// <summary>The item of the folder with the name, or null.</summary>
        public FolderItem ParseName(string name)
        {
            string full = Path.Combine(_path, name ?? "");
            if (!File.Exists(full) && !Directory.Exists(full))
                return null;
            return new FolderItem(full);
        }

        /// <summary>
        /// A details column of the item: 0 name, 1 size, 2 type, 3 modified, 4 created; other
        /// columns (for example 9, authors) are not kept by the file system and read as empty.
        /// </summary>
        public string GetDetailsOf(object item, int column)
        {
            FolderItem fi = item as FolderItem;
            if (fi == null)
                return string.Empty;
            FileInfo info = new FileInfo(fi.Path);
            switch (column)
            {
                case 0: return fi.Name;
                case 1: return info.Exists ? info.Length.ToString(CultureInfo.CurrentCulture) : string.Empty;
                case 2: return info.Exists ? info.Extension : "Folder";
                case 3: return File.GetLastWriteTime(fi.Path).ToString(CultureInfo.CurrentCulture);
                case 4: return File.GetCreationTime(fi.Path).ToString(CultureInfo.CurrentCulture);
                default: return string.Empty;
            }
        }
    }

    public class FolderItem
    {
        internal FolderItem(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public string Name { get { return System.IO.Path.GetFileName(Path); } }
    }
}
