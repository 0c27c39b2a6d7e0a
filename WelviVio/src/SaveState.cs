/*
 * Holds the three recent-item lists as settable observable collections. Each list starts empty, so
 * a newly created state never exposes a null list.
 */
using System.Collections.ObjectModel;
using EasyLoaderCore;

namespace WelviVio
{
    /// <summary>
    /// The recent lists MainWindow keeps in WelviVio.Recent.xml (XmlSerializer).
    /// </summary>
    public class SaveState
    {
        public ObservableCollection<string> OutputFolders { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<Connection> Connections { get; set; } = new ObservableCollection<Connection>();
        public ObservableCollection<string> FoldersAndTables { get; set; } = new ObservableCollection<string>();
    }
}
