/*
 * Keeps a queue of usage events in a SQLite file under AppDataPath, along with a single-row
 * metadata table that stores the upload batch size, whether the last upload succeeded, and the
 * last upload time. LogEvent serializes each event to JSON and inserts it, as long as the table
 * holds fewer than the configured maximum. An upload is a two-step sequence: GetRecordsToUpload
 * reads up to BatchSize rows and remembers their ids in shared instance state, then
 * RemoveUploadedRecords deletes exactly those ids. The public metadata properties keep a cached
 * field and write every change through to the database. Each operation opens and disposes its own
 * connection.
 */
using TeltaTro.MelsaNex.SolvoVio.Interfaces;
using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace TeltaTro.MelsaNex.SolvoVio
{
    public class SqliteLoggingDataSource : ILoggingDataSource
    {
        private const string _usageEventTableName = "usageEvents";
        private const string _eventContentColumn = "eventContent";

        private const string _uploadMetadataTableName = "uploadMetadata";
        private const string _batchsizeColumn = "batchSize";
        private const string _lastUploadSucceededColumn = "lastUploadSucceeded";
        private const string _lastUploadTimeColumn = "lastUploadTime";

        /// <summary>
        /// Comma-separated ids filled by GetRecordsToUpload and consumed by RemoveUploadedRecords.
        /// A second read before removal replaces the pending list, and the earlier rows stay in the
        /// table.
        /// </summary>
        private readonly StringBuilder _idsToDelete = new StringBuilder();

        public string AppDataPath { get; }
        private string _logFileName => AppDataPath + "\\usageLog.sqlite";


        /// <summary>
        /// These defaults are kept when the metadata table is newly created, and are otherwise
        /// replaced by the stored values in the constructor.
        /// </summary>
        private long _batchSize = UsageLogger.EventTrackingSettings.UploadBatchSize;
        private DateTime _lastUploadTime = DateTime.Now;
        private bool _lastUploadSucceeded = true;

        /// <summary>
        /// Number of rows returned by the last GetRecordsToUpload. RemoveUploadedRecords returns
        /// it, and DecrementBatchSize uses it.
        /// </summary>
        private int _numRecordsUploaded;

        public SqliteLoggingDataSource(string appDataPath)
        {
            AppDataPath = appDataPath;
            try
            {
                // Opening a connection to a missing file creates an empty database, so the table
                // checks below also run on first use.
                using (SQLiteConnection connection = OpenConnection(_logFileName))
                {
                    if (!TableExists(_usageEventTableName, connection))
                    {
                        // CreateUsagetable opens a second connection of its own and checks again
                        // that the table is absent before creating it.
                        CreateUsagetable();
                    }
                    if (!TableExists(_uploadMetadataTableName, connection))
                    {
                        CreateMetadataTable();
                    }
                    else
                    {
                        // The stored values are loaded only when the metadata table already
                        // exists. Each getter queries the database and falls back to a default if
                        // the query fails.
                        _lastUploadTime = _lastUploadTimeFromDatabase;
                        _lastUploadSucceeded = _lastUploadSucceededFromDatabase;
                        // When the configured batch size equals this constant, the configured
                        // value is kept and the stored batch size is ignored.
                        if (_batchSize != 500)
                        {
                            _batchSize = _batchSizeFromDatabase;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while opening or preparing the database is rethrown as a
                // TypeInitializationException that carries the caught exception's InnerException.
                throw new TypeInitializationException(nameof(SqliteLoggingDataSource), e.InnerException);
            }
        }

        private void CreateUsagetable()
        {
            using (SQLiteConnection connection = OpenConnection(_logFileName))
            {
                if (!TableExists(_usageEventTableName, connection))
                {
                    // AUTOINCREMENT stops the ids of deleted rows from being handed out again.
                    // Each eventContent holds one JSON-serialized event.
                    using (var command = new SQLiteCommand(
                        "Create table usageEvents (id INTEGER PRIMARY KEY AUTOINCREMENT UNIQUE, eventContent VARCHAR(2000))",
                        connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        private void CreateMetadataTable()
        {
            using (SQLiteConnection connection = OpenConnection(_logFileName))
            {
                if (!TableExists(_uploadMetadataTableName, connection))
                {
                    using (var command = new SQLiteCommand(
                        "Create Table uploadMetadata (batchSize INTEGER, lastUploadSucceeded INTEGER, lastUploadTime VARCHAR(100))",
                        connection))
                    {
                        command.ExecuteNonQuery();
                        // The same command is reused: after the table is created, its text is
                        // swapped for an insert that seeds the one metadata row. The time is
                        // written with the invariant culture so the getter can parse it back with
                        // the same culture.
                        string strCommand =
                            $"insert into {_uploadMetadataTableName} ({_batchsizeColumn}, {_lastUploadSucceededColumn}, {_lastUploadTimeColumn}) values ({BatchSize}, 1, @time)";
                        command.CommandText = strCommand;

                        command.Parameters.Add(new SQLiteParameter("@time", DateTime.Now.ToString(CultureInfo.InvariantCulture)));
                        command.ExecuteNonQuery();
                      
                            // The cached fields are reset to the configured defaults to go with
                            // the newly seeded row.
                            _batchSize = UsageLogger.EventTrackingSettings.UploadBatchSize;
                            _lastUploadTime = DateTime.Now;
                            _lastUploadSucceeded = true;
                        
                    }
                }
            }
        }

        public Encoding DataLoggerEncoding => Encoding.UTF8;

        private static SQLiteConnection OpenConnection(string dataSource)
        {
            // MinPoolSize=1 lets the many short open/dispose cycles in this class reuse a pooled
            // connection.
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + dataSource + ";Version=3;MinPoolSize=1");
            connection.Open();

            return connection;
        }

        static bool TableExists(string tableName, SQLiteConnection connection)
        {
            bool? exists;
            using (SQLiteCommand command = new SQLiteCommand("select name from sqlite_master where name=@tableName", connection))
            {
                command.Parameters.Add(new SQLiteParameter("@tableName", tableName));
                // ExecuteScalar gives null when no row matches; the as-cast and the
                // null-conditional then yield null, which the return treats as false.
                exists = (command.ExecuteScalar() as string)?.Equals(tableName);
            }

            return exists != null && exists.Value;
        }

        public void LogEvent(Event usageEvent)
        {
            using (SQLiteConnection connection = OpenConnection(_logFileName))
            {
                if (!TableExists(_usageEventTableName, connection))
                {
                    CreateUsagetable();
                }

                // When the row count has reached MaxRecordLimit, the event is dropped without any
                // error.
                if(GetNumberOfLoggedEvents(connection) < UsageLogger.EventTrackingSettings.MaxRecordLimit)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Serializing with the runtime type includes the members of derived event
                        // types. The stream is rewound so the reader gets the whole JSON text.
                        new DataContractJsonSerializer(usageEvent.GetType(), _jsonSerializerSettings).WriteObject(ms, usageEvent);
                        ms.Position = 0;
                        using (var sr = new StreamReader(ms))
                        {
                            string usageEventJson = sr.ReadToEnd();
                            using (var command = new SQLiteCommand("insert into usageEvents (eventContent) values (@eventtext)", connection))
                            {
                                command.Parameters.Add(new SQLiteParameter("@eventtext", usageEventJson));
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
        }

       
        /// <summary>
        /// Returns 0 when the table is missing or any database error occurs.
        /// </summary>
        public long NumberOfLoggedEvents
        {
            get
            {
                long count = 0;
                try
                {
                    using (SQLiteConnection connection = OpenConnection(_logFileName))
                    {
                        if (TableExists(_usageEventTableName, connection))
                        {
                            count = GetNumberOfLoggedEvents(connection);
                        }
                    }
                }
                catch (Exception) { }

                return count;
            }
        }

        private static long GetNumberOfLoggedEvents(SQLiteConnection connection)
        {
            long count;
            using (var command = new SQLiteCommand("select count(*) from usageEvents", connection))
            {
                // SQLite returns count(*) as a 64-bit integer, hence the cast to long.
                count = (long) command.ExecuteScalar();
            }

            return count;
        }
      
        public string GetRecordsToUpload()
        {
            var recordString = new StringBuilder();
            // Resets the pending state from any earlier batch before building a new one.
            _idsToDelete.Clear();
            _numRecordsUploaded = 0;
            using (SQLiteConnection connection = OpenConnection(_logFileName))
            {
                // There is no ORDER BY, so SQLite chooses which rows fill the batch; LIMIT caps
                // the batch at BatchSize rows.
                using (var command = new SQLiteCommand($"select id, {_eventContentColumn} from {_usageEventTableName} limit {BatchSize}", connection))
                {
                    using (SQLiteDataReader dataReader = command.ExecuteReader())
                    {
                        string commaText = string.Empty;
                        while (dataReader.Read())
                        {
                            // Events are joined by commas without enclosing brackets: two rows
                            // give {...},{...}, and an empty table gives an empty string.
                            recordString.Append(commaText + dataReader.GetString(dataReader.GetOrdinal(_eventContentColumn)));
                            // Each id gets the same separator as its event, so the id list lines
                            // up with the returned events.
                            _idsToDelete.Append($"{commaText}{dataReader.GetInt32(dataReader.GetOrdinal("id"))}");
                            commaText = ",";
                            _numRecordsUploaded++;
                        }
                    }
                }

            }

            return recordString.ToString();
        }

        public int RemoveUploadedRecords()
        {
            int retVal = 0;
            // With no pending batch, nothing is deleted and 0 is returned.
            if (_idsToDelete.Length > 0)
            {
                using (SQLiteConnection connection = OpenConnection(_logFileName))
                {
                    using (var command = new SQLiteCommand($"delete from {_usageEventTableName} where ID in ({_idsToDelete})", connection))
                    {
                        command.ExecuteNonQuery();
                        _idsToDelete.Clear();
                        // The return value is the number of rows read by GetRecordsToUpload, not
                        // the number of rows the delete affected.
                        retVal = _numRecordsUploaded;
                        _numRecordsUploaded = 0;
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Vaccuums the database free up space when we remove the uploaded records. Removes index holes.
        /// </summary>
        public void Vaccuum()
        {
            using (SQLiteConnection connection = OpenConnection(_logFileName))
            {
                // VACUUM rebuilds the database file, which gives back the space freed by deleted
                // rows.
                using (var cmd = new SQLiteCommand("vacuum", connection))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public bool DecrementBatchSize()
        {
            bool retVal = false;
            // Example traces. With BatchSize 500 and 500 uploaded, the size becomes 500 - 50 =
            // 450. With 450 and 120 uploaded, it becomes 450 - 12 = 438. With a single upload,
            // nothing changes and false is returned.
            if (BatchSize > 1)
            {
                // Check if all records were uploaded. If there were considerable amount of records
                // left, the upload process will keep being called from the event processor loop
                // so we don't want to decrease batchSize in these cases
                if (BatchSize == _numRecordsUploaded)
                {
                    // The cast truncates the cut. Below a size of 10 the cut is 0, so the size
                    // stays the same while true is returned.
                    BatchSize -= (int) (BatchSize*0.1);
                    retVal = true;
                }
                else if (_numRecordsUploaded > 1) // Reducing the batch size by 10% of the number of uploaded records
                {
                    BatchSize -= (int) (_numRecordsUploaded*0.1);
                    retVal = true;
                }
            }

            return retVal;
        }


        /// <summary>
        /// The setter updates both the cached field and the stored metadata row.
        /// </summary>
        public long BatchSize
        {
            get { return _batchSize; }
            set
            {
                _batchSize = value;
                _batchSizeFromDatabase = value;
            }
        }

        private long _batchSizeFromDatabase
        {
            get
            {
                // The configured size is returned if the query fails, for example when the table
                // is missing or the value cannot be cast.
                long batchsize = UsageLogger.EventTrackingSettings.UploadBatchSize;
                try
                {
                    using (SQLiteConnection connection = OpenConnection(_logFileName))
                    {
                        using (var command = new SQLiteCommand("Select batchSize from uploadMetadata", connection))
                        {
                            batchsize = (long)command.ExecuteScalar();
                        }
                    }
                }
                catch (Exception) { }

                return batchsize;
            }
            set
            {
                try
                {
                    using (SQLiteConnection connection = OpenConnection(_logFileName))
                    {
                        if (!TableExists(_uploadMetadataTableName, connection))
                        {
                            // If the metadata table is missing, it is recreated with its seeded
                            // row, so the update below has a row to change.
                            CreateMetadataTable();
                        }
                        using (SQLiteCommand command = new SQLiteCommand(
                            $"Update {_uploadMetadataTableName} set ({_batchsizeColumn}) = ({value})",
                            connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        public DateTime LastUploadTime
        {
            get { return _lastUploadTime; }
            set
            {
                _lastUploadTime = value;
                _lastUploadTimeFromDatabase = value;
            }
        }

        private DateTime _lastUploadTimeFromDatabase
        {
            get
            {
                // Falls back to the current time when there is no row, the stored string is empty,
                // or parsing fails.
                DateTime ldt = DateTime.Now;
                try
                {
                    using (SQLiteConnection connection = OpenConnection(_logFileName))
                    {
                        using (var command = new SQLiteCommand("Select lastUploadTime from uploadMetadata", connection))
                        {
                            using (SQLiteDataReader dataReader = command.ExecuteReader())
                            {
                                if (dataReader.Read())
                                {
                                    string lastUploadTime =
                                        dataReader.GetString(dataReader.GetOrdinal(_lastUploadTimeColumn));
                                    if (lastUploadTime.Length > 0)
                                        ldt = DateTime.Parse(lastUploadTime, CultureInfo.InvariantCulture);
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }

                return ldt;
            }
            set
            {
                try
                {
                    using (SQLiteConnection connection = OpenConnection(_logFileName))
                    {
                        if (!TableExists(_uploadMetadataTableName, connection))
                        {
                            CreateMetadataTable();
                        }
                        using (SQLiteCommand command =
                            new SQLiteCommand("Update uploadMetadata set (lastUploadTime) = (@time)", connection))
                        {
                            // The invariant-culture format matches the DateTime.Parse call in the
                            // getter.
                            command.Parameters.Add(new SQLiteParameter("@time", value.ToString(CultureInfo.InvariantCulture)));
                            command.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        public bool LastUploadSucceeded
        {
            get { return _lastUploadSucceeded; }
            set
            {
                _lastUploadSucceeded = value;
                _lastUploadSucceededFromDatabase = value;
            }
        }

        private bool _lastUploadSucceededFromDatabase
        {
            get
            {
                bool succeeded = true;
                try
                {
                    using (SQLiteConnection connection = OpenConnection(_logFileName))
                    {
                        using (var command = new SQLiteCommand("Select lastUploadSucceeded from uploadMetadata", connection))
                        {
                            // The value is stored as the integer 0 or 1, and SQLite returns it as
                            // a 64-bit integer. Any nonzero value reads as success.
                            succeeded = ((long)command.ExecuteScalar() != 0);
                        }
                    }
                }
                catch (Exception) { }

                return succeeded;
            }
            set
            {
                // Maps the bool to 1 or 0, the form the getter reads back.
                int intvalue = value ? 1 : 0;
                try
                {
                    using (SQLiteConnection connection = OpenConnection(_logFileName))
                    {
                        if (!TableExists(_uploadMetadataTableName, connection))
                        {
                            CreateMetadataTable();
                        }
                        using (SQLiteCommand command =
                            new SQLiteCommand(
                                $"Update {_uploadMetadataTableName} set ({_lastUploadSucceededColumn}) = ({intvalue})",
                                connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Shared by every LogEvent call. With the simple dictionary format, dictionaries are
        /// written as plain JSON objects rather than lists of key/value pairs.
        /// </summary>
        private static DataContractJsonSerializerSettings _jsonSerializerSettings { get; } = new DataContractJsonSerializerSettings()
        {
            UseSimpleDictionaryFormat = true
        };
    }
}
