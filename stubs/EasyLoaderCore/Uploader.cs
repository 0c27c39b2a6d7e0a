// Stand-in for EasyLoaderCore.Uploader (the native upload engine). It keeps the settings and the log the
// program hands it, checks ODBC connections through System.Data.Odbc and the ODBC driver manager, reads
// each source table through the mapping engine's catalog (TeltaTro.CoreEngine) and writes its rows to the
// server table over ODBC, and keeps the map catalogue of the tables it registered as a table on that server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Column = TeltaTro.Data.Column;
using MIConnection = TeltaTro.Data.MIConnection;
using MIDbType = TeltaTro.Data.MIDbType;
using Session = TeltaTro.Engine.Session;

namespace EasyLoaderCore
{
    /// <summary>Progress of an upload: current table, its index, table count, rows done and rows in all tables.</summary>
    public delegate void UploadProgress(Table currentTable, int tableIndex, int totalTables, long rowsUploadedAllTables,
        long allTablesRowCount);

    public class Uploader
    {
        private const string DefaultLogFileName = "EasyLoader.log";

        private readonly object _logLock = new object();
        private readonly List<string> _log = new List<string>();
        private UploadSettings _settings;
        private volatile bool _uploading;
        private int _nextTable;
        private long _rowsDone;
        private bool _networkStatusChanged;
        /// <summary>Server tables written in this upload; a later OptionAppendAll table appends to them.</summary>
        private readonly HashSet<string> _written = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The server table of the map catalogue: one row per registered table, columns as MapCatalog.CatalogColumns.</summary>
        private const string CatalogTable = "MAPCATALOG";

        public void Init(UploadSettings uploadSettings)
        {
            _settings = uploadSettings;
            WriteToLog("Init: " + DateTime.Now.ToString("s"));
        }

        public void Term()
        {
            WriteToLog("Term: " + DateTime.Now.ToString("s"));
            _uploading = false;
        }

        public void SetNetworkStatusChanged(bool changed)
        {
            _networkStatusChanged = changed;
        }

        public bool IsUploading() => _uploading;

        public string GetLogFullPath()
        {
            var name = _settings?.LogFileName;
            if (string.IsNullOrEmpty(name))
                return Path.Combine(Path.GetTempPath(), DefaultLogFileName);
            return Path.GetFullPath(name);
        }

        /// <summary>
        /// Keeps every message. It is written to the log file while an upload runs, when a log file
        /// name is set, or when forceWrite is given.
        /// </summary>
        public void WriteToLog(string message, bool forceWrite = false)
        {
            lock (_logLock)
            {
                _log.Add(message ?? string.Empty);
                if (!(forceWrite || _uploading || !string.IsNullOrEmpty(_settings?.LogFileName)))
                    return;
                try
                {
                    File.AppendAllText(GetLogFullPath(), (message ?? string.Empty) + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>Opens the connection once. A failure sets HasError and ErrorMessage on it.</summary>
        public bool TryConnection(Connection connection)
        {
            using (var odbc = Open(connection))
                return odbc != null;
        }

        /// <summary>The open ODBC connection, or null with HasError and ErrorMessage set on connection.</summary>
        private static OdbcConnection Open(Connection connection)
        {
            if (connection == null)
                return null;
            connection.ClearStatus();
            if (string.IsNullOrWhiteSpace(connection.ConnectionString))
            {
                connection.SetError("The connection string is empty.");
                return null;
            }
            if (connection.IsOracle)
            {
                // Every Oracle connection fails here with this message and no connect is tried,
                // unlike the engine, whose Oracle uploads Connection.OracleServer, OracleUserId
                // and OraclePassword and UploadSettings.ConvertWKBOnOracle serve; in this stub
                // only ODBC connections reach OdbcConnection.Open.
                connection.SetError("This engine stand-in has no Oracle client.");
                return null;
            }
            var odbc = new OdbcConnection(connection.ConnectionString);
            try
            {
                odbc.Open();
                return odbc;
            }
            catch (Exception ex)
            {
                odbc.Dispose();
                connection.SetError(ex.Message);
                return null;
            }
        }

        /// <summary>Asks the ODBC driver manager for a connection, prompting in its own dialog.</summary>
        public bool OpenODBCConnectDialog(long hwnd, Connection connection)
        {
            if (connection == null)
                return false;
            connection.ClearStatus();
            try
            {
                var result = OdbcPrompt.DriverConnect(new IntPtr(hwnd), connection.IsOracle ? null : connection.ConnectionString);
                if (result == null)
                    return false;
                connection.IsOracle = false;
                connection.ConnectionString = result;
                return true;
            }
            catch (Exception ex)
            {
                connection.SetError(ex.Message);
                return false;
            }
        }

        /// <summary>Command-line upload: runs every table, then finishes.</summary>
        public void StartUpload(UploadSettings uploadSettings)
        {
            StartUpload(uploadSettings, null, CancellationToken.None);
            FinishUpload(uploadSettings, false);
        }

        public void StartUpload(UploadSettings uploadSettings, UploadProgress progress, CancellationToken token)
        {
            _nextTable = 0;
            _rowsDone = 0;
            _written.Clear();
            Run(uploadSettings, progress, token);
        }

        public void ContinueUpload(UploadSettings uploadSettings, UploadProgress progress, CancellationToken token)
        {
            Run(uploadSettings, progress, token);
        }

        public void FinishUpload(UploadSettings uploadSettings, bool stopped)
        {
            var tables = uploadSettings?.Tables ?? new System.Collections.ObjectModel.ObservableCollection<Table>();
            WriteToLog(string.Format("{0}: {1} of {2} tables uploaded, {3} with errors",
                stopped ? "Upload stopped" : "Upload finished",
                tables.Count(t => t.TableUploadStatus.Uploaded), tables.Count,
                tables.Count(t => t.TableUploadStatus.HasError)));
            _uploading = false;
            _nextTable = 0;
        }

        private void Run(UploadSettings uploadSettings, UploadProgress progress, CancellationToken token)
        {
            _settings = uploadSettings;
            _uploading = true;
            var tables = uploadSettings.Tables.ToList();
            WriteToLog("Upload: " + DateTime.Now.ToString("s"));
            if (tables.Count > 0)
                progress?.Invoke(tables[Math.Min(_nextTable, tables.Count - 1)], _nextTable, tables.Count, _rowsDone, 0);
            // No connection (an empty /S=) opens as an empty one, which gives the reason.
            var odbc = Open(uploadSettings.connection ??= new Connection());
            if (odbc == null)
                WriteToLog("Connection failed: " + uploadSettings.connection?.ErrorMessage);
            var failed = 0;
            try
            {
                for (; _nextTable < tables.Count; _nextTable++)
                {
                    if (token.IsCancellationRequested)
                        return;
                    // After a network change, or when the connection could not be opened, it is opened
                    // again before the next table.
                    if (_networkStatusChanged || odbc == null || odbc.State != ConnectionState.Open)
                    {
                        _networkStatusChanged = false;
                        odbc?.Dispose();
                        odbc = Open(uploadSettings.connection);
                    }
                    var table = tables[_nextTable];
                    progress?.Invoke(table, _nextTable, tables.Count, _rowsDone, tables.Sum(t => t.TableUploadStatus.rowCount));
                    var status = table.TableUploadStatus;
                    try
                    {
                        if (odbc == null)
                            throw new InvalidOperationException("Connection failed: " + uploadSettings.connection?.ErrorMessage);
                        var rows = UploadTable(odbc, tables, progress);
                        status.Message = string.Format("{0} rows uploaded", rows);
                        status.Uploaded = true;
                    }
                    catch (Exception ex)
                    {
                        status.Message = ex.Message;
                        status.HasError = true;
                        failed++;
                    }
                    WriteToLog(string.Format("{0} -> {1} ({2}): {3}", table.FileName, table.ServerTableNameString,
                        table.Operation, status.Message));
                    if (failed * 100 > uploadSettings.TableUploadErrorThreshold * tables.Count)
                    {
                        WriteToLog("Table error threshold reached.");
                        _nextTable++;
                        return;
                    }
                }
            }
            finally
            {
                odbc?.Dispose();
            }
        }

        /// <summary>
        /// Reads the current table through the engine, creates, replaces or appends its server table and
        /// inserts its rows as parameters, committing and reporting progress every CommitInterval rows.
        /// </summary>
        private long UploadTable(OdbcConnection odbc, List<Table> tables, UploadProgress progress)
        {
            var table = tables[_nextTable];
            var status = table.TableUploadStatus;
            var rows = ReadSourceTable(table.FileName, out var sourceColumns);
            status.rowCount = rows.Count;
            status.currentRowReported = 0;
            var total = tables.Sum(t => t.TableUploadStatus.rowCount);

            // Style columns go under StyleColumnName, or are left out when the style column is off.
            var columns = Enumerable.Range(0, sourceColumns.Count)
                .Where(i => sourceColumns[i].DataType != MIDbType.Style || _settings.UseStyleColumn).ToList();
            var builder = new OdbcCommandBuilder();
            string Quote(string identifier) => builder.QuoteIdentifier(identifier, odbc);
            string ColumnName(Column column) => column.DataType == MIDbType.Style && !string.IsNullOrEmpty(_settings.StyleColumnName)
                ? _settings.StyleColumnName : column.Alias;
            var name = (string.IsNullOrEmpty(_settings.Schema) ? "" : Quote(_settings.Schema) + ".") +
                       Quote(table.ServerTableNameString);

            var operation = table.Operation;
            if (operation == Operation.OptionAppendAll)
                operation = _written.Contains(name) ? Operation.Append : _settings.AppendAllBaseOperation;
            if (operation == Operation.Replace)
            {
                try
                {
                    Execute(odbc, "DROP TABLE " + name);
                }
                catch (OdbcException)
                {
                    // No table to replace: it is created below.
                }
            }
            // The table is made from the source columns alone: this stub reads none of
            // CreateIndexes, CreateSpatialIndex, CreatePrimaryKey, CreateIdentityColumn,
            // GrantPublicFullAccess, ExclusiveUser, SpatialObjectType or ConvertWKBOnOracle, so in
            // this stub those options change nothing about the server table.
            if (operation == Operation.Create || operation == Operation.Replace)
                Execute(odbc, string.Format("CREATE TABLE {0} ({1})", name,
                    string.Join(", ", columns.Select(i => Quote(ColumnName(sourceColumns[i])) + " " + SqlType(sourceColumns[i])))));
            _written.Add(name);

            using (var insert = odbc.CreateCommand())
            {
                insert.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", name,
                    string.Join(", ", columns.Select(i => Quote(ColumnName(sourceColumns[i])))),
                    string.Join(", ", columns.Select(i => "?")));
                foreach (var i in columns)
                    insert.Parameters.Add(new OdbcParameter("@" + sourceColumns[i].Alias, OdbcTypeOf(sourceColumns[i])));
                var interval = _settings.CommitInterval > 0 ? _settings.CommitInterval : long.MaxValue;
                OdbcTransaction transaction = null;
                try
                {
                    for (var r = 0; r < rows.Count; r++)
                    {
                        transaction ??= odbc.BeginTransaction();
                        insert.Transaction = transaction;
                        for (var p = 0; p < columns.Count; p++)
                        {
                            var value = rows[r][columns[p]];
                            insert.Parameters[p].Value = value == null || (_settings.TreatEmptyStringAsNull && "".Equals(value))
                                ? DBNull.Value : value;
                        }
                        // A failing insert throws out of the row loop. The open transaction is
                        // rolled back, and the table is abandoned at its first bad row.
                        // InsertRowErrorThreshold is never read, although the setting stands for a
                        // percent of rows that may fail before a table is abandoned. Rows
                        // committed in earlier CommitInterval batches stay on the server.
                        insert.ExecuteNonQuery();
                        if ((r + 1) % interval != 0 && r + 1 < rows.Count)
                            continue;
                        transaction.Commit();
                        transaction = null;
                        _rowsDone += r + 1 - status.currentRowReported;
                        status.currentRowReported = r + 1;
                        progress?.Invoke(table, _nextTable, tables.Count, _rowsDone, total);
                    }
                }
                finally
                {
                    transaction?.Rollback();
                }
            }

            // The catalogue's row count is the server table's, which an append adds to.
            if (table.AddToMapCatalog)
                Register(odbc, _settings.Schema ?? _settings.connection?.UserId ?? "", table,
                    sourceColumns.FirstOrDefault(c => c.DataType == MIDbType.FeatureGeometry), long.Parse(Query(odbc, "SELECT COUNT(*) FROM " + name)[0][0]));
            return rows.Count;
        }

        /// <summary>Opens the table file in the engine's catalog and reads its columns and rows.</summary>
        private static List<object[]> ReadSourceTable(string fileName, out List<Column> columns)
        {
            var catalog = Session.Current.Catalog;
            var source = catalog.OpenTable(fileName, catalog.GetValidTableName(fileName, "Source"));
            try
            {
                using (var connection = new MIConnection())
                using (var command = connection.CreateCommand())
                {
                    connection.Open();
                    command.CommandText = "select * from " + source.Alias;
                    using (var reader = command.ExecuteReader())
                    {
                        columns = reader.Columns.ToList();
                        var rows = new List<object[]>();
                        while (reader.Read())
                            rows.Add(Enumerable.Range(0, columns.Count).Select(i => reader.IsDBNull(i) ? null : reader.GetValue(i)).ToArray());
                        return rows;
                    }
                }
            }
            finally
            {
                source.Close();
            }
        }

        private static void Execute(OdbcConnection odbc, string sql, params object[] values)
        {
            using (var command = Command(odbc, sql, values))
                command.ExecuteNonQuery();
        }

        /// <summary>The command with the values as its parameters, in order.</summary>
        private static OdbcCommand Command(OdbcConnection odbc, string sql, object[] values)
        {
            var command = odbc.CreateCommand();
            command.CommandText = sql;
            foreach (var value in values)
                command.Parameters.AddWithValue("?", value ?? DBNull.Value);
            return command;
        }

        /// <summary>Server column and parameter types; geometry (kept by the engine as text) and style go into text.</summary>
        private static readonly Dictionary<MIDbType, (string Sql, OdbcType Odbc)> ServerTypes =
            new Dictionary<MIDbType, (string Sql, OdbcType Odbc)>
            {
                { MIDbType.SmallInt, ("SMALLINT", OdbcType.SmallInt) },
                { MIDbType.Int, ("INTEGER", OdbcType.Int) },
                { MIDbType.Float, ("DOUBLE PRECISION", OdbcType.Double) },
                { MIDbType.Decimal, ("DECIMAL", OdbcType.Decimal) },
                { MIDbType.Boolean, ("BOOLEAN", OdbcType.Bit) },
                { MIDbType.Date, ("DATE", OdbcType.Date) },
                { MIDbType.DateTime, ("TIMESTAMP", OdbcType.DateTime) },
            };

        private static string SqlType(Column column)
        {
            if (column.DataType == MIDbType.Char)
                return "VARCHAR(" + Math.Max(column.Width, 1) + ")";
            if (column.DataType == MIDbType.Decimal)
                return "DECIMAL(" + column.Width + "," + column.Decimals + ")";
            return ServerTypes.TryGetValue(column.DataType, out var type) ? type.Sql : "TEXT";
        }

        private static OdbcType OdbcTypeOf(Column column) =>
            ServerTypes.TryGetValue(column.DataType, out var type) ? type.Odbc : OdbcType.NVarChar;

        /// <summary>Adds the uploaded table to the server's map catalogue, replacing an earlier entry.</summary>
        private static void Register(OdbcConnection odbc, string owner, Table table, Column spatialColumn, long rows)
        {
            var c = CatalogColumns(odbc);
            Unregister(odbc, c, owner, table.ServerTableNameString);
            Execute(odbc, string.Format("INSERT INTO {0} ({1}) VALUES (?, ?, ?, ?, ?)", c[0], string.Join(", ", c.Skip(1))),
                owner, table.ServerTableNameString, spatialColumn?.Alias ?? "", table.FileName, rows);
        }

        private static void Unregister(OdbcConnection odbc, List<string> c, string owner, string table) =>
            Execute(odbc, string.Format("DELETE FROM {0} WHERE {1} = ? AND {2} = ?", c[0], c[1], c[2]), owner, table);

        public void InitMapCatalog(Connection connection, ref MapCatalog mapCatalog)
        {
            mapCatalog ??= new MapCatalog();
            mapCatalog.Owners.Clear();
            using (var odbc = Open(connection))
            {
                if (odbc == null)
                    return;
                var c = CatalogColumns(odbc);
                foreach (var row in Query(odbc, string.Format("SELECT DISTINCT {1} FROM {0} ORDER BY {1}", c[0], c[1])))
                    mapCatalog.Owners.Add(row[0]);
            }
            if (mapCatalog.Owners.Count > 0)
            {
                mapCatalog.CurrentOwner = mapCatalog.Owners[0];
                GetMapCatalogRows(connection, mapCatalog);
            }
        }

        /// <summary>
        /// Lists the current owner's rows, changing them under their own lock, with which the dialog binds them
        /// (MapCatalogDialog.PopulateGridView), as it calls this on a worker thread.
        /// </summary>
        public void GetMapCatalogRows(Connection connection, MapCatalog mapCatalog)
        {
            lock (mapCatalog.CatalogDataEntry)
            {
                mapCatalog.CatalogDataEntry.Clear();
                using (var odbc = Open(connection))
                {
                    if (odbc == null)
                        return;
                    var c = CatalogColumns(odbc);
                    foreach (var row in Query(odbc, string.Format("SELECT {1} FROM {0} WHERE {2} = ? ORDER BY {3}", c[0], string.Join(", ", c.Skip(1)), c[1], c[2]),
                        mapCatalog.CurrentOwner))
                        mapCatalog.CatalogDataEntry.Add(row);
                }
            }
        }

        /// <summary>Removes the selected rows (owner and table name match) from the catalogue.</summary>
        public void DeleteFromMapCatalog(Connection connection, MapCatalog mapCatalog, IList selectedItems)
        {
            using (var odbc = Open(connection))
            {
                if (odbc == null)
                    return;
                var c = CatalogColumns(odbc);
                foreach (var item in selectedItems.OfType<List<string>>().ToList())
                {
                    Unregister(odbc, c, item[0], item[1]);
                    WriteToLog("Unregistered " + item[0] + "." + item[1]);
                }
            }
            GetMapCatalogRows(connection, mapCatalog);
        }

        /// <summary>
        /// The quoted names of the catalogue table and of its columns (MapCatalog.CatalogColumns), after making the
        /// table when the server has none.
        /// </summary>
        private static List<string> CatalogColumns(OdbcConnection odbc)
        {
            var builder = new OdbcCommandBuilder();
            var columns = new MapCatalog().CatalogColumns;
            var names = new[] { CatalogTable }.Concat(columns.Select(c => c.ColumnName)).Select(n => builder.QuoteIdentifier(n, odbc)).ToList();
            try
            {
                Execute(odbc, "SELECT 1 FROM " + names[0] + " WHERE 1 = 0");
            }
            catch (OdbcException)
            {
                Execute(odbc, string.Format("CREATE TABLE {0} ({1})", names[0], string.Join(", ",
                    columns.Select((c, i) => names[i + 1] + (c.ColumnType == "integer" ? " INTEGER" : " VARCHAR(1024)")))));
            }
            return names;
        }

        /// <summary>The rows of the query, each cell as text.</summary>
        private static List<List<string>> Query(OdbcConnection odbc, string sql, params object[] values)
        {
            var rows = new List<List<string>>();
            using (var command = Command(odbc, sql, values))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i))).ToList());
            return rows;
        }

        /// <summary>SQLDriverConnect with a prompt, through the ODBC driver manager.</summary>
        private static class OdbcPrompt
        {
            private const short SQL_HANDLE_ENV = 1;
            private const short SQL_HANDLE_DBC = 2;
            private const int SQL_ATTR_ODBC_VERSION = 200;
            private const int SQL_OV_ODBC3 = 3;
            private const ushort SQL_DRIVER_COMPLETE = 1;
            private const short SQL_NO_DATA = 100;

            [DllImport("odbc32.dll")]
            private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

            [DllImport("odbc32.dll")]
            private static extern short SQLSetEnvAttr(IntPtr env, int attribute, IntPtr value, int length);

            [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
            private static extern short SQLDriverConnectW(IntPtr dbc, IntPtr hwnd, string inConnectionString, short inLength,
                StringBuilder outConnectionString, short bufferLength, out short outLength, ushort completion);

            [DllImport("odbc32.dll")]
            private static extern short SQLDisconnect(IntPtr dbc);

            [DllImport("odbc32.dll")]
            private static extern short SQLFreeHandle(short handleType, IntPtr handle);

            /// <summary>Returns the completed connection string, or null when the user cancelled.</summary>
            public static string DriverConnect(IntPtr hwnd, string connectionString)
            {
                connectionString ??= string.Empty;
                if (SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out var env) < 0)
                    throw new InvalidOperationException("The ODBC driver manager is not available.");
                try
                {
                    SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, new IntPtr(SQL_OV_ODBC3), 0);
                    if (SQLAllocHandle(SQL_HANDLE_DBC, env, out var dbc) < 0)
                        throw new InvalidOperationException("The ODBC driver manager is not available.");
                    try
                    {
                        var output = new StringBuilder(1024);
                        var rc = SQLDriverConnectW(dbc, hwnd, connectionString, (short)connectionString.Length, output,
                            (short)output.Capacity, out _, SQL_DRIVER_COMPLETE);
                        if (rc == SQL_NO_DATA)
                            return null;
                        if (rc < 0)
                            throw new InvalidOperationException("The ODBC connection failed.");
                        SQLDisconnect(dbc);
                        return output.ToString();
                    }
                    finally
                    {
                        SQLFreeHandle(SQL_HANDLE_DBC, dbc);
                    }
                }
                finally
                {
                    SQLFreeHandle(SQL_HANDLE_ENV, env);
                }
            }
        }
    }
}
