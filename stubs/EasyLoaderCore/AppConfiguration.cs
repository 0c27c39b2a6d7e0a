// Stand-in for EasyLoaderCore.AppConfiguration, TableConfiguration and FolderConfiguration (the native
// upload engine's start-up configuration): keeps what the command line and the window hand it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyLoaderCore
{
    public class AppConfiguration
    {
        public bool NoUi { get; set; }
        public bool StartMinimized { get; set; }
        public string AppLocale { get; set; }
        public bool SaveCommandFile { get; set; }
        public string SaveCommandFileName { get; set; }
        public bool ServerOperationSet { get; set; }
        public Operation ServerOperation { get; set; }

        /// <summary>Tables given without an operation; /ServerOperation sets theirs.</summary>
        public List<Table> DefaultTableOperations { get; } = new List<Table>();

        public List<FolderConfiguration> Folders { get; } = new List<FolderConfiguration>();

        /// <summary>Tables found under /Folder options, merged into the upload list at start.</summary>
        public List<Table> FolderTables { get; } = new List<Table>();

        /// <summary>
        /// A folder stops standing for its tables once one of them is removed, so it is dropped and
        /// its remaining tables are saved one by one.
        /// </summary>
        public void RemoveSourceFolders(IEnumerable<Table> removedTables)
        {
            if (removedTables == null)
                return;
            foreach (var table in removedTables.Where(t => !string.IsNullOrEmpty(t.SourceFolder)))
                Folders.RemoveAll(f => string.Compare(f.Name, table.SourceFolder, StringComparison.OrdinalIgnoreCase) == 0);
        }
    }

    public class TableConfiguration
    {
        private Operation _tableOperation;

        public TableConfiguration()
        {
            Initialize();
        }

        public string Name { get; set; }
        public string ServerName { get; set; }
        public string RangeString { get; set; }
        public bool AddToMapCatalog { get; set; }
        public bool TableOperationSet { get; private set; }

        public Operation TableOperation
        {
            get => _tableOperation;
            set
            {
                _tableOperation = value;
                TableOperationSet = true;
            }
        }

        public void Initialize()
        {
            Name = null;
            ServerName = null;
            RangeString = null;
            AddToMapCatalog = true;
            _tableOperation = Operation.Create;
            TableOperationSet = false;
        }
    }

    public class FolderConfiguration
    {
        private Operation _tableOperation;

        public FolderConfiguration()
        {
            Initialize();
        }

        public FolderConfiguration(string name, bool includeSubFolders) : this()
        {
            Name = name;
            IncludeSubFolders = includeSubFolders;
        }

        public string Name { get; set; }
        public bool AddToMapCatalog { get; set; }
        public bool IncludeSubFolders { get; set; }
        public bool TableOperationSet { get; private set; }

        public Operation TableOperation
        {
            get => _tableOperation;
            set
            {
                _tableOperation = value;
                TableOperationSet = true;
            }
        }

        public void Initialize()
        {
            Name = null;
            AddToMapCatalog = true;
            IncludeSubFolders = false;
            _tableOperation = Operation.Create;
            TableOperationSet = false;
        }
    }
}
