// Stand-in for EasyLoaderCore.MapCatalog (the native upload engine's view of the server's map catalogue):
// owners, columns and rows as the catalogue dialog shows them.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EasyLoaderCore
{
    public class MapCatalogColumn
    {
        public MapCatalogColumn(string columnName, string columnType)
        {
            ColumnName = columnName;
            ColumnType = columnType;
        }

        public string ColumnName { get; }
        public string ColumnType { get; }
    }

    public class MapCatalog : NotifyBase
    {
        private string _currentOwner;

        public ObservableCollection<string> Owners { get; } = new ObservableCollection<string>();

        public string CurrentOwner
        {
            get => _currentOwner;
            set => Set(ref _currentOwner, value);
        }

        public List<MapCatalogColumn> CatalogColumns { get; } = new List<MapCatalogColumn>
        {
            new MapCatalogColumn("OWNERNAME", "varchar"),
            new MapCatalogColumn("TABLENAME", "varchar"),
            new MapCatalogColumn("SPATIALCOLUMN", "varchar"),
            new MapCatalogColumn("SOURCEFILE", "varchar"),
            new MapCatalogColumn("ROWCOUNT", "integer"),
        };

        /// <summary>One row per registered table, cells in CatalogColumns order.</summary>
        public ObservableCollection<List<string>> CatalogDataEntry { get; } = new ObservableCollection<List<string>>();
    }
}
