// Stand-in for EasyLoaderCore.Table and TableUploadStatus (the native upload engine's source table):
// keeps what the program sets; the constructor reads the row count from the table's .dat file when there is one.
using System;
using System.IO;
using System.Linq;

namespace EasyLoaderCore
{
    public class TableUploadStatus : NotifyBase
    {
        private bool _uploaded;
        private bool _hasError;
        private bool _hasWarning;
        private string _message;

        public long currentRowReported;
        public long rowCount;

        public bool Uploaded
        {
            get => _uploaded;
            set => Set(ref _uploaded, value);
        }

        public bool HasError
        {
            get => _hasError;
            set => Set(ref _hasError, value);
        }

        public bool HasWarning
        {
            get => _hasWarning;
            set => Set(ref _hasWarning, value);
        }

        public string Message
        {
            get => _message;
            set => Set(ref _message, value);
        }

        public void Reset()
        {
            Uploaded = false;
            HasError = false;
            HasWarning = false;
            Message = null;
            currentRowReported = 0;
        }
    }

    public class Table : NotifyBase
    {
        private string _serverTable;
        private Operation _operation = Operation.Create;
        private bool _addToMapCatalog;

        public Table(string fileName) : this(fileName, true)
        {
        }

        public Table(string fileName, bool addToMapCatalog)
        {
            FileName = fileName;
            _addToMapCatalog = addToMapCatalog;
            ServerTable = Path.GetFileNameWithoutExtension(fileName ?? string.Empty);
            TableUploadStatus.rowCount = ReadRowCount(fileName);
        }

        public string FileName { get; }

        /// <summary>The name the user gave; AdjustServerTableName changes only the name used on the server.</summary>
        public string ServerTable
        {
            get => _serverTable;
            set
            {
                UnadjustedServerNameString = value;
                if (Set(ref _serverTable, value))
                    OnPropertyChanged(nameof(ServerTableNameString));
            }
        }

        public string ServerTableNameString => _serverTable;

        public string UnadjustedServerNameString { get; set; }

        public string RangeString { get; set; }

        public Operation Operation
        {
            get => _operation;
            set => Set(ref _operation, value);
        }

        public bool AddToMapCatalog
        {
            get => _addToMapCatalog;
            set => Set(ref _addToMapCatalog, value);
        }

        /// <summary>Folder the table was added from (/Folder or Add Folder), else null.</summary>
        public string SourceFolder { get; set; }

        public bool Initialized { get; set; }

        public TableUploadStatus TableUploadStatus { get; } = new TableUploadStatus();

        /// <summary>Uses adjusted as the server name and keeps the user's name for RestoreServerName.</summary>
        public void AdjustServerTableName(string adjusted)
        {
            if (Set(ref _serverTable, adjusted, nameof(ServerTable)))
                OnPropertyChanged(nameof(ServerTableNameString));
        }

        public void RestoreServerName()
        {
            if (UnadjustedServerNameString != null)
                AdjustServerTableName(UnadjustedServerNameString);
        }

        /// <summary>Row count of the table's .dat file, where the mapping engine keeps one row per line, or 0.</summary>
        private static long ReadRowCount(string fileName)
        {
            try
            {
                var dat = Path.ChangeExtension(fileName, ".dat");
                return File.Exists(dat) ? File.ReadLines(dat).LongCount() : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public override string ToString() => FileName;
    }
}
