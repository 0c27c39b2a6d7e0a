// Stand-in for EasyLoaderCore.UploadSettings (the native upload engine's settings): keeps the tables,
// connection and options the program hands it.
using System.Collections.ObjectModel;

namespace EasyLoaderCore
{
    public class UploadSettings : NotifyBase
    {
        private bool _quitWhenDone;
        private string _outputDirectory;

        public ObservableCollection<Table> Tables { get; } = new ObservableCollection<Table>();

        /// <summary>The /L table list file, if any.</summary>
        public string TableList { get; set; }

        public Connection connection { get; set; }

        public bool AppendAll { get; set; }
        public string AppendAllServerTableName { get; set; }
        public Operation AppendAllBaseOperation { get; set; } = Operation.Create;

        public string OutputDirectory
        {
            get => _outputDirectory;
            set => Set(ref _outputDirectory, value);
        }

        public bool QuitWhenDone
        {
            get => _quitWhenDone;
            set => Set(ref _quitWhenDone, value);
        }

        public bool StartPaused { get; set; }

        // Options (the Options dialog edits these through CopyOptionsFrom).
        public string Schema { get; set; }
        public bool CreateIndexes { get; set; }
        public bool ExclusiveUser { get; set; }
        public bool TreatEmptyStringAsNull { get; set; } = true;
        public string LogFileName { get; set; }
        public bool GrantPublicFullAccess { get; set; }
        public bool CreateSpatialIndex { get; set; } = true;
        public bool CreateIdentityColumn { get; set; } = true;
        public bool CreatePrimaryKey { get; set; } = true;
        public SpatialObjectType? SpatialObjectType { get; set; }
        public long CommitInterval { get; set; } = 1000;
        /// <summary>Percent (0-100) of tables that may fail before the upload stops.</summary>
        public int TableUploadErrorThreshold { get; set; } = 100;
        /// <summary>Percent (0-100) of rows that may fail before a table is abandoned.</summary>
        public int InsertRowErrorThreshold { get; set; } = 100;
        public string StyleColumnName { get; set; }
        public bool UseStyleColumn { get; set; } = true;
        public bool ConvertWKBOnOracle { get; set; }

        /// <summary>Copies the options, not the tables, connection or append-all choice.</summary>
        public void CopyOptionsFrom(UploadSettings other)
        {
            if (other == null)
                return;
            Schema = other.Schema;
            CreateIndexes = other.CreateIndexes;
            ExclusiveUser = other.ExclusiveUser;
            TreatEmptyStringAsNull = other.TreatEmptyStringAsNull;
            LogFileName = other.LogFileName;
            GrantPublicFullAccess = other.GrantPublicFullAccess;
            CreateSpatialIndex = other.CreateSpatialIndex;
            CreateIdentityColumn = other.CreateIdentityColumn;
            CreatePrimaryKey = other.CreatePrimaryKey;
            SpatialObjectType = other.SpatialObjectType;
            CommitInterval = other.CommitInterval;
            TableUploadErrorThreshold = other.TableUploadErrorThreshold;
            InsertRowErrorThreshold = other.InsertRowErrorThreshold;
            StyleColumnName = other.StyleColumnName;
            UseStyleColumn = other.UseStyleColumn;
            ConvertWKBOnOracle = other.ConvertWKBOnOracle;
            QuitWhenDone = other.QuitWhenDone;
        }
    }
}
