// Stand-in for EasyLoaderCore.Uploader (the native upload engine). It keeps the settings and the log the
// program hands it, checks ODBC connections through System.Data.Odbc and the ODBC driver manager, and
// keeps the map catalogue of the tables it registered in this process. It has no reader for the mapping
// engine's tables, so every table upload ends with an error saying so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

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

        /// <summary>Registered tables per connection string: owner, table, spatial column, source, rows.</summary>
        private static readonly Dictionary<string, List<List<string>>> Catalogs =
            new Dictionary<string, List<List<string>>>(StringComparer.OrdinalIgnoreCase);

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
            if (connection == null)
                return false;
            connection.ClearStatus();
            if (string.IsNullOrWhiteSpace(connection.ConnectionString))
            {
                connection.SetError("The connection string is empty.");
                return false;
            }
            if (connection.IsOracle)
            {
                connection.SetError("This engine stand-in has no Oracle client.");
                return false;
            }
            try
            {
                using (var odbc = new OdbcConnection(connection.ConnectionString))
                    odbc.Open();
                return true;
            }
            catch (Exception ex)
            {
                connection.SetError(ex.Message);
                return false;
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
            var total = tables.Sum(t => t.TableUploadStatus.rowCount);
            WriteToLog("Upload: " + DateTime.Now.ToString("s"));
            if (tables.Count > 0)
                progress?.Invoke(tables[Math.Min(_nextTable, tables.Count - 1)], _nextTable, tables.Count, _rowsDone, 0);
            if (!TryConnection(uploadSettings.connection))
            {
                WriteToLog("Connection failed: " + uploadSettings.connection?.ErrorMessage);
                return;
            }
            var failed = 0;
            for (; _nextTable < tables.Count; _nextTable++)
            {
                if (token.IsCancellationRequested)
                    return;
                // After a network change the connection is checked again before the next table.
                if (_networkStatusChanged)
                {
                    _networkStatusChanged = false;
                    if (!TryConnection(uploadSettings.connection))
                    {
                        WriteToLog("Connection lost: " + uploadSettings.connection.ErrorMessage);
                        return;
                    }
                }
                var table = tables[_nextTable];
                progress?.Invoke(table, _nextTable, tables.Count, _rowsDone, total);
                var status = table.TableUploadStatus;
                status.Message = "No reader for the source table in this engine stand-in.";
                status.HasError = true;
                WriteToLog(string.Format("{0} -> {1} ({2}): {3}", table.FileName, table.ServerTableNameString,
                    table.Operation, status.Message));
                failed++;
                if (failed * 100 > uploadSettings.TableUploadErrorThreshold * tables.Count)
                {
                    WriteToLog("Table error threshold reached.");
                    _nextTable++;
                    return;
                }
            }
        }

        public void InitMapCatalog(Connection connection, ref MapCatalog mapCatalog)
        {
            mapCatalog ??= new MapCatalog();
            mapCatalog.Owners.Clear();
            if (!TryConnection(connection))
                return;
            foreach (var owner in GetCatalog(connection).Select(r => r[0]).Distinct())
                mapCatalog.Owners.Add(owner);
            if (mapCatalog.Owners.Count > 0)
            {
                mapCatalog.CurrentOwner = mapCatalog.Owners[0];
                GetMapCatalogRows(connection, mapCatalog);
            }
        }

        public void GetMapCatalogRows(Connection connection, MapCatalog mapCatalog)
        {
            mapCatalog.CatalogDataEntry.Clear();
            foreach (var row in GetCatalog(connection).Where(r => r[0] == mapCatalog.CurrentOwner))
                mapCatalog.CatalogDataEntry.Add(row.ToList());
        }

        /// <summary>Removes the selected rows (owner and table name match) from the catalogue.</summary>
        public void DeleteFromMapCatalog(Connection connection, MapCatalog mapCatalog, IList selectedItems)
        {
            var rows = GetCatalog(connection);
            foreach (var item in selectedItems.OfType<List<string>>().ToList())
            {
                lock (Catalogs)
                    rows.RemoveAll(r => r[0] == item[0] && r[1] == item[1]);
                WriteToLog("Unregistered " + item[0] + "." + item[1]);
            }
            GetMapCatalogRows(connection, mapCatalog);
        }

        private static List<List<string>> GetCatalog(Connection connection)
        {
            var key = connection?.ConnectionString ?? string.Empty;
            lock (Catalogs)
            {
                if (!Catalogs.TryGetValue(key, out var rows))
                    Catalogs[key] = rows = new List<List<string>>();
                return rows;
            }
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
