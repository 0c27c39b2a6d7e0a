// Stand-in for the engine's data access (TeltaTro.Data): the catalog of open tables, table
// definitions (native, native extended, OGR), columns, client metadata and the MI SQL
// connection, command and reader. Tables are held in memory while open. A native table is
// kept on disk as a text .tab header (fields and metadata) with its rows in a .dat file beside
// it, one tab-separated line per row; an OGR table can be written with the CSV driver only.
// The SQL command runs the two statements the project sends: "select <columns> from <table>"
// and "insert into <table> (<columns>) values (<@parameters>)". There is no geometry engine:
// a geometry value is kept as its text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Geometry;

namespace TeltaTro.Data
{
    public enum TableType
    {
        NATIVE,
        NATIVEX,
        OGR
    }

    public enum CharSet
    {
        Neutral,
        WindowsLatin1,
        UTF_8
    }

    public enum MIDbType
    {
        Char,
        SmallInt,
        Int,
        Float,
        Decimal,
        Boolean,
        Date,
        DateTime,
        FeatureGeometry,
        Style
    }

    public enum ColumnType
    {
        Data,
        Expression
    }

    public enum TableAccessMode
    {
        ReadOnly,
        Edit
    }

    public interface IKey
    {
        IKey Clone();
    }

    public class Column
    {
        public Column(string alias, MIDbType dataType, int width, int decimals, string columnExpression)
        {
            Alias = alias;
            DataType = dataType;
            Width = width;
            Decimals = decimals;
            ColumnExpression = columnExpression;
            Nullable = true;
        }

        public string Alias { get; set; }
        public MIDbType DataType { get; set; }
        public int Width { get; set; }
        public int Decimals { get; set; }
        public string ColumnExpression { get; set; }
        public bool Indexed { get; set; }
        public bool Nullable { get; set; }
        public ColumnType ColumnType { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GeometryColumn : Column
    {
        public GeometryColumn(string alias, CoordSys coordSys)
            : base(alias, MIDbType.FeatureGeometry, 0, 0, alias)
        {
            CoordSys = coordSys;
        }

        public CoordSys CoordSys { get; set; }
    }

    public static class ColumnFactory
    {
        /// <summary>The geometry column, under the name the engine gives it in every table.</summary>
        public static GeometryColumn CreateFeatureGeometryColumn(CoordSys coordSys)
        {
            return new GeometryColumn("Obj", coordSys);
        }

        /// <summary>The style column, under the name the engine gives it in every table.</summary>
        public static Column CreateStyleColumn()
        {
            return new Column("MI_Style", MIDbType.Style, 0, 0, "MI_Style");
        }
    }

    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly List<Column> _columns = new List<Column>();

        public void Add(Column column)
        {
            if (column == null)
                throw new ArgumentNullException("column");
            if (this[column.Alias] != null)
                throw new ArgumentException(string.Format("The column {0} is already defined.", column.Alias));
            _columns.Add(column);
        }

        public int Count
        {
            get { return _columns.Count; }
        }

        public Column this[int index]
        {
            get { return _columns[index]; }
        }

        /// <summary>The column of that name (case-insensitive), or null.</summary>
        public Column this[string alias]
        {
            get { return _columns.FirstOrDefault(c => string.Equals(c.Alias, alias, StringComparison.OrdinalIgnoreCase)); }
        }

        internal int IndexOf(string alias)
        {
            return _columns.FindIndex(c => string.Equals(c.Alias, alias, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<Column> GetEnumerator()
        {
            return _columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Key/value metadata a client stores with a table.</summary>
    public class ClientMetadata
    {
        private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();

        /// <summary>The value of a key, or null when the key is not set.</summary>
        public string this[string key]
        {
            get
            {
                int i = _items.FindIndex(kv => string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase));
                return i < 0 ? null : _items[i].Value;
            }
            set
            {
                int i = _items.FindIndex(kv => string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase));
                if (i < 0)
                    _items.Add(new KeyValuePair<string, string>(key, value));
                else
                    _items[i] = new KeyValuePair<string, string>(key, value);
            }
        }

        public List<KeyValuePair<string, string>> GetAsKVPList()
        {
            return new List<KeyValuePair<string, string>>(_items);
        }
    }

    /// <summary>The definition of a table: alias, file, character set, columns, metadata.</summary>
    public abstract class TableInfo : IDisposable
    {
        internal const string TableIdKey = @"\\TeltaTro\TableID";

        protected TableInfo(string alias)
        {
            Alias = alias;
            Columns = new ColumnCollection();
            ClientMetadata = new ClientMetadata();
            TablePath = "";
        }

        public string Alias { get; set; }
        public string TablePath { get; set; }
        public CharSet CharSet { get; set; }
        public ColumnCollection Columns { get; private set; }
        public ClientMetadata ClientMetadata { get; private set; }
        public abstract TableType TableType { get; }

        /// <summary>The table's own ID from its metadata, or null.</summary>
        public string TableGUID
        {
            get { return ClientMetadata[TableIdKey]; }
        }

        /// <summary>
        /// Writes the .tab file at TablePath: the table type, character set, fields and
        /// metadata. A table without an ID gets a new one.
        /// </summary>
        public virtual void WriteTabFile()
        {
            if (string.IsNullOrWhiteSpace(TablePath))
                throw new TableInfoException("The table has no path to write its .tab file to.", this);
            if (string.IsNullOrEmpty(TableGUID))
                ClientMetadata[TableIdKey] = Guid.NewGuid().ToString();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("!table");
            sb.AppendLine("!version 1500");
            sb.AppendLine("!charset " + CharSet);
            sb.AppendLine();
            sb.AppendLine("Definition Table");
            sb.AppendLine("  Type " + TableType + " Charset \"" + CharSet + "\"");
            WriteTypeOptions(sb);
            sb.AppendLine("  Fields " + Columns.Count.ToString(CultureInfo.InvariantCulture));
            foreach (Column column in Columns)
            {
                sb.Append("    ").Append(column.Alias).Append(' ').Append(column.DataType);
                if (column.DataType == MIDbType.Char)
                    sb.Append(" (").Append(column.Width.ToString(CultureInfo.InvariantCulture)).Append(')');
                else if (column.DataType == MIDbType.Decimal)
                    sb.Append(" (").Append(column.Width.ToString(CultureInfo.InvariantCulture)).Append(',').Append(column.Decimals.ToString(CultureInfo.InvariantCulture)).Append(')');
                GeometryColumn geometry = column as GeometryColumn;
                if (geometry != null && geometry.CoordSys != null)
                    sb.Append(" \"").Append(geometry.CoordSys.Text.Replace("\"", "\"\"")).Append('"');
                if (column.Indexed)
                    sb.Append(" Index");
                sb.AppendLine(" ;");
            }
            sb.AppendLine("begin_metadata");
            foreach (KeyValuePair<string, string> kv in ClientMetadata.GetAsKVPList())
                sb.Append('"').Append(kv.Key.Replace("\"", "\"\"")).Append("\" = \"").Append((kv.Value ?? "").Replace("\"", "\"\"")).AppendLine("\"");
            sb.AppendLine("end_metadata");
            File.WriteAllText(TablePath, sb.ToString(), Encoding.UTF8);
        }

        protected virtual void WriteTypeOptions(StringBuilder sb)
        {
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }

        /// <summary>Reads a .tab file written by WriteTabFile.</summary>
        internal static TableInfo ReadTabFile(string path, string alias)
        {
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            TableInfo info = null;
            bool inFields = false, inMetadata = false;
            Regex field = new Regex(@"^\s*(\S+)\s+(\w+)(?:\s*\((\d+)(?:,(\d+))?\))?(?:\s+""((?:[^""]|"""")*)"")?(\s+Index)?\s*;\s*$");
            Regex meta = new Regex(@"^""((?:[^""]|"""")*)""\s*=\s*""((?:[^""]|"""")*)""$");
            foreach (string line in lines)
            {
                string trimmed = line.Trim();
                if (trimmed.StartsWith("Type ", StringComparison.Ordinal))
                {
                    string[] parts = trimmed.Split(' ');
                    TableType type = (TableType)Enum.Parse(typeof(TableType), parts[1]);
                    CharSet charSet = (CharSet)Enum.Parse(typeof(CharSet), parts[3].Trim('"'));
                    info = type == TableType.NATIVEX ? new TableInfoNativeX(alias) : type == TableType.OGR ? (TableInfo)new TableInfoOgr(alias, "", alias, "") : new TableInfoNative(alias);
                    info.CharSet = charSet;
                    info.TablePath = path;
                }
                else if (trimmed.StartsWith("Fields ", StringComparison.Ordinal))
                    inFields = true;
                else if (trimmed == "begin_metadata")
                {
                    inFields = false;
                    inMetadata = true;
                }
                else if (trimmed == "end_metadata")
                    inMetadata = false;
                else if (inFields && info != null)
                {
                    Match m = field.Match(trimmed);
                    if (!m.Success)
                        throw new TableInfoException(string.Format("Bad field definition in {0}: {1}", path, trimmed), info);
                    MIDbType type = (MIDbType)Enum.Parse(typeof(MIDbType), m.Groups[2].Value);
                    int width = m.Groups[3].Success ? int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) : 0;
                    int decimals = m.Groups[4].Success ? int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) : 0;
                    Column column = type == MIDbType.FeatureGeometry
                        ? new GeometryColumn(m.Groups[1].Value, m.Groups[5].Success ? new CoordSys(m.Groups[5].Value.Replace("\"\"", "\"")) : null)
                        : new Column(m.Groups[1].Value, type, width, decimals, m.Groups[1].Value);
                    column.Indexed = m.Groups[6].Success;
                    info.Columns.Add(column);
                }
                else if (inMetadata && info != null)
                {
                    Match m = meta.Match(trimmed);
                    if (m.Success)
                        info.ClientMetadata[m.Groups[1].Value.Replace("\"\"", "\"")] = m.Groups[2].Value.Replace("\"\"", "\"");
                }
            }
            if (info == null)
                throw new TableException(string.Format("{0} is not a table file.", path));
            return info;
        }
    }

    public class TableInfoNative : TableInfo
    {
        public TableInfoNative(string alias) : this(alias, 0x4000)
        {
        }

        public TableInfoNative(string alias, ushort blockSize) : base(alias)
        {
            BlockSize = blockSize;
        }

        public ushort BlockSize { get; set; }

        public override TableType TableType
        {
            get { return TableType.NATIVE; }
        }
    }

    public class TableInfoNativeX : TableInfoNative
    {
        public TableInfoNativeX(string alias) : base(alias)
        {
        }

        public TableInfoNativeX(string alias, ushort blockSize) : base(alias, blockSize)
        {
        }

        public override TableType TableType
        {
            get { return TableType.NATIVEX; }
        }
    }

    /// <summary>A table read or written through an OGR driver.</summary>
    public class TableInfoOgr : TableInfo
    {
        public TableInfoOgr(string alias, string dataSource, string layerName, string driver) : base(alias)
        {
            DataSource = dataSource;
            LayerName = layerName;
            Driver = driver;
        }

        public string DataSource { get; set; }
        public string LayerName { get; set; }
        public string Driver { get; set; }
        public string DriverCreateOptions { get; set; }
        public string LayerCreateOptions { get; set; }
        public string OpenOptions { get; set; }
        public bool ConvertUnsupportedObjects { get; set; }
        public bool AppendExisting { get; set; }
        public int OGREpsg { get; set; }

        public override TableType TableType
        {
            get { return TableType.OGR; }
        }

        protected override void WriteTypeOptions(StringBuilder sb)
        {
            sb.AppendLine("  Driver \"" + Driver + "\" DataSource \"" + DataSource + "\" Layer \"" + LayerName + "\"");
        }
    }

    /// <summary>An open table: its definition and its rows in memory.</summary>
    public class Table
    {
        private readonly Catalog _catalog;
        private bool _changed;

        internal Table(Catalog catalog, TableInfo tableInfo, List<object[]> rows)
        {
            _catalog = catalog;
            TableInfo = tableInfo;
            Rows = rows;
        }

        internal List<object[]> Rows { get; private set; }

        public TableInfo TableInfo { get; private set; }

        public string Alias
        {
            get { return TableInfo.Alias; }
        }

        public bool IsOpen { get; private set; } = true;

        public TableAccessMode? AccessMode { get; private set; }

        public long RowCount()
        {
            return Rows.Count;
        }

        public bool SupportsBeginAccess(TableAccessMode mode)
        {
            return IsOpen;
        }

        public void BeginAccess(TableAccessMode mode)
        {
            AccessMode = mode;
        }

        public void EndAccess()
        {
            AccessMode = null;
        }

        internal void Insert(object[] row)
        {
            if (!IsOpen)
                throw new TableException("The table is closed.", this);
            Rows.Add(row);
            _changed = true;
        }

        /// <summary>Closes the table; rows added since it was opened are written to its files.</summary>
        public void Close()
        {
            if (!IsOpen)
                return;
            if (_changed)
                Save();
            IsOpen = false;
            _catalog.Remove(this);
        }

        private void Save()
        {
            TableInfoOgr ogr = TableInfo as TableInfoOgr;
            if (ogr != null)
            {
                TableStorage.WriteCsv(ogr.DataSource, TableInfo, Rows, ogr.AppendExisting);
                return;
            }
            if (string.IsNullOrWhiteSpace(TableInfo.TablePath))
                throw new TableException("The table has no path to write its rows to.", this);
            TableStorage.WriteDat(Path.ChangeExtension(TableInfo.TablePath, "dat"), TableInfo, Rows);
        }
    }

    /// <summary>The tables open in a session.</summary>
    public class Catalog
    {
        private readonly List<Table> _tables = new List<Table>();

        public Catalog(mMIApp app)
        {
            NamedConnections = new Dictionary<string, string>();
        }

        public Dictionary<string, string> NamedConnections { get; private set; }

        public bool IsShutDown { get; private set; }

        /// <summary>The open table with that alias, or null.</summary>
        public Table GetTable(string alias)
        {
            lock (_tables)
                return _tables.FirstOrDefault(t => string.Equals(t.Alias, alias, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Opens the table file at path under the given alias.</summary>
        public Table OpenTable(string path, string alias)
        {
            if (!File.Exists(path))
                throw new TableException(string.Format("Table {0} cannot be opened: the file does not exist.", path));
            TableInfo info = TableInfo.ReadTabFile(path, alias);
            return Open(info);
        }

        /// <summary>
        /// Opens the table a definition describes. Only a definition with a table file on this
        /// machine can be opened; for any other (a server table) it returns null.
        /// </summary>
        public Table OpenTable(TableInfo tableInfo)
        {
            if (string.IsNullOrWhiteSpace(tableInfo.TablePath) || !File.Exists(tableInfo.TablePath))
                return null;
            return OpenTable(tableInfo.TablePath, tableInfo.Alias);
        }

        private Table Open(TableInfo info)
        {
            CheckAlias(info.Alias);
            string dat = Path.ChangeExtension(info.TablePath, "dat");
            List<object[]> rows = File.Exists(dat) ? TableStorage.ReadDat(dat, info) : new List<object[]>();
            Table table = new Table(this, info, rows);
            lock (_tables)
                _tables.Add(table);
            return table;
        }

        /// <summary>Creates a new, empty table from a definition and opens it.</summary>
        public Table CreateTable(TableInfo tableInfo)
        {
            CheckAlias(tableInfo.Alias);
            if (tableInfo.Columns.Count == 0)
                throw new TableInfoException("A table needs at least one column.", tableInfo);
            TableInfoOgr ogr = tableInfo as TableInfoOgr;
            if (ogr != null && !string.Equals(ogr.Driver, "CSV", StringComparison.OrdinalIgnoreCase))
                throw new TableException(string.Format("The OGR driver {0} is not available.", ogr.Driver));
            Table table = new Table(this, tableInfo, new List<object[]>());
            lock (_tables)
                _tables.Add(table);
            return table;
        }

        /// <summary>
        /// A table alias made from a file name: characters other than letters, digits and '_'
        /// become '_', a leading digit gets a '_' in front, and an alias already open gets a
        /// number appended. An empty name gives defaultName.
        /// </summary>
        public string GetValidTableName(string path, string defaultName)
        {
            string name = string.IsNullOrWhiteSpace(path) ? "" : Path.GetFileNameWithoutExtension(path);
            StringBuilder sb = new StringBuilder();
            foreach (char ch in name)
                sb.Append(char.IsLetterOrDigit(ch) || ch == '_' ? ch : '_');
            name = sb.Length == 0 ? defaultName : sb.ToString();
            if (char.IsDigit(name[0]))
                name = "_" + name;
            string candidate = name;
            for (int i = 2; GetTable(candidate) != null; i++)
                candidate = name + "_" + i.ToString(CultureInfo.InvariantCulture);
            return candidate;
        }

        private void CheckAlias(string alias)
        {
            if (string.IsNullOrWhiteSpace(alias))
                throw new TableException("A table needs an alias.");
            if (GetTable(alias) != null)
                throw new TableException(string.Format("A table named {0} is already open.", alias));
        }

        internal void Remove(Table table)
        {
            lock (_tables)
                _tables.Remove(table);
        }

        public void CloseAll()
        {
            Table[] tables;
            lock (_tables)
                tables = _tables.ToArray();
            foreach (Table table in tables)
                table.Close();
        }

        public void ShutDown()
        {
            CloseAll();
            IsShutDown = true;
        }
    }

    /// <summary>Reads and writes table rows.</summary>
    internal static class TableStorage
    {
        internal static void WriteDat(string path, TableInfo info, List<object[]> rows)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object[] row in rows)
                sb.AppendLine(string.Join("\t", row.Select(v => v == null ? @"\N" : Escape(Format(v)))));
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        internal static List<object[]> ReadDat(string path, TableInfo info)
        {
            List<object[]> rows = new List<object[]>();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] fields = line.Split('\t');
                object[] row = new object[info.Columns.Count];
                for (int i = 0; i < row.Length && i < fields.Length; i++)
                    row[i] = fields[i] == @"\N" ? null : Parse(Unescape(fields[i]), info.Columns[i].DataType);
                rows.Add(row);
            }
            return rows;
        }

        internal static void WriteCsv(string path, TableInfo info, List<object[]> rows, bool append)
        {
            StringBuilder sb = new StringBuilder();
            bool exists = append && File.Exists(path);
            if (!exists)
                sb.AppendLine(string.Join(",", info.Columns.Select(c => Quote(c.Alias))));
            foreach (object[] row in rows)
                sb.AppendLine(string.Join(",", row.Select(v => v == null ? "" : Quote(Format(v)))));
            if (exists)
                File.AppendAllText(path, sb.ToString(), Encoding.UTF8);
            else
                File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>Converts a value to the type a column of that data type holds.</summary>
        internal static object Convert(object value, MIDbType type)
        {
            if (value == null || value is DBNull)
                return null;
            switch (type)
            {
                case MIDbType.Char:
                case MIDbType.FeatureGeometry:
                case MIDbType.Style:
                    return Format(value);
                case MIDbType.SmallInt:
                    return System.Convert.ToInt16(value, CultureInfo.InvariantCulture);
                case MIDbType.Int:
                    return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case MIDbType.Float:
                    return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case MIDbType.Decimal:
                    return System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                case MIDbType.Boolean:
                    return System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                default:
                    return System.Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
        }

        private static string Format(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        private static object Parse(string text, MIDbType type)
        {
            if (type == MIDbType.Date || type == MIDbType.DateTime)
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return Convert(text, type);
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string text)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    char next = text[++i];
                    sb.Append(next == 't' ? '\t' : next == 'r' ? '\r' : next == 'n' ? '\n' : next);
                }
                else
                    sb.Append(text[i]);
            }
            return sb.ToString();
        }

        private static string Quote(string text)
        {
            return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }
    }

    /// <summary>A connection to the session's catalog for MI SQL commands.</summary>
    public class MIConnection : IDisposable
    {
        public bool IsOpen { get; private set; }

        public void Open()
        {
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }

        public MICommand CreateCommand()
        {
            return new MICommand(this);
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class MIParameter
    {
        internal MIParameter(string name, MIDbType dbType)
        {
            ParameterName = name;
            MIDbType = dbType;
        }

        public string ParameterName { get; private set; }
        public MIDbType MIDbType { get; private set; }
        public object Value { get; set; }
    }

    public class MIParameterCollection : IEnumerable<MIParameter>
    {
        private readonly List<MIParameter> _parameters = new List<MIParameter>();

        public MIParameter Add(string name, MIDbType dbType)
        {
            MIParameter parameter = new MIParameter(name, dbType);
            _parameters.Add(parameter);
            return parameter;
        }

        public int Count
        {
            get { return _parameters.Count; }
        }

        public MIParameter this[int index]
        {
            get { return _parameters[index]; }
        }

        public MIParameter this[string name]
        {
            get { return _parameters.FirstOrDefault(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IEnumerator<MIParameter> GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>An MI SQL statement on the tables of the current session's catalog.</summary>
    public class MICommand : IDisposable
    {
        private static readonly Regex _select = new Regex(@"^\s*select\s+(.+?)\s+from\s+""?([^""\s]+)""?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex _insert = new Regex(@"^\s*insert\s+into\s+""?([^""\s]+)""?\s*\((.*)\)\s*values\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private readonly MIConnection _connection;

        internal MICommand(MIConnection connection)
        {
            _connection = connection;
            Parameters = new MIParameterCollection();
        }

        public string CommandText { get; set; }

        public MIParameterCollection Parameters { get; private set; }

        public MIDataReader ExecuteReader()
        {
            CheckOpen();
            Match m = _select.Match(CommandText ?? "");
            if (!m.Success)
                throw new NotSupportedException("Only \"select <columns> from <table>\" can be read: " + CommandText);
            Table table = FindTable(m.Groups[2].Value);
            string list = m.Groups[1].Value.Trim();
            List<int> indexes = new List<int>();
            ColumnCollection columns = new ColumnCollection();
            foreach (string name in list == "*" ? table.TableInfo.Columns.Select(c => c.Alias) : SplitList(list))
            {
                int index = table.TableInfo.Columns.IndexOf(name);
                if (index < 0)
                    throw new TableException(string.Format("The table {0} has no column {1}.", table.Alias, name), table);
                indexes.Add(index);
                columns.Add(table.TableInfo.Columns[index]);
            }
            List<object[]> rows = table.Rows.Select(r => indexes.Select(i => r[i]).ToArray()).ToList();
            return new MIDataReader(columns, rows);
        }

        /// <summary>Runs an insert; returns the number of rows inserted.</summary>
        public int ExecuteNonQuery()
        {
            CheckOpen();
            Match m = _insert.Match(CommandText ?? "");
            if (!m.Success)
                throw new NotSupportedException("Only \"insert into <table> (<columns>) values (<values>)\" can be run: " + CommandText);
            Table table = FindTable(m.Groups[1].Value);
            List<string> names = SplitList(m.Groups[2].Value);
            List<string> values = SplitList(m.Groups[3].Value);
            if (names.Count != values.Count)
                throw new ArgumentException("The insert names " + names.Count + " columns but gives " + values.Count + " values.");
            object[] row = new object[table.TableInfo.Columns.Count];
            for (int i = 0; i < names.Count; i++)
            {
                int index = table.TableInfo.Columns.IndexOf(names[i]);
                if (index < 0)
                    throw new TableException(string.Format("The table {0} has no column {1}.", table.Alias, names[i]), table);
                MIParameter parameter = Parameters[values[i]];
                if (parameter == null)
                    throw new ArgumentException("No value is given for " + values[i] + ".");
                Column column = table.TableInfo.Columns[index];
                object value = TableStorage.Convert(parameter.Value, column.DataType);
                string text = value as string;
                if (column.DataType == MIDbType.Char && text != null && column.Width > 0 && text.Length > column.Width)
                    value = text.Substring(0, column.Width);
                row[index] = value;
            }
            table.Insert(row);
            return 1;
        }

        private void CheckOpen()
        {
            if (!_connection.IsOpen)
                throw new InvalidOperationException("The connection is not open.");
        }

        private static Table FindTable(string alias)
        {
            Table table = TeltaTro.Engine.Session.Current.Catalog.GetTable(alias);
            if (table == null)
                throw new TableException(string.Format("The table {0} is not open.", alias));
            return table;
        }

        private static List<string> SplitList(string list)
        {
            return list.Split(',').Select(s => s.Trim().Trim('"')).Where(s => s.Length > 0).ToList();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The rows a select returned, read forward one at a time.</summary>
    public class MIDataReader : IDisposable
    {
        private readonly List<object[]> _rows;
        private int _current = -1;

        internal MIDataReader(ColumnCollection columns, List<object[]> rows)
        {
            Columns = columns;
            _rows = rows;
        }

        public ColumnCollection Columns { get; private set; }

        public bool IsClosed { get; private set; }

        public bool Read()
        {
            if (IsClosed)
                throw new InvalidOperationException("The reader is closed.");
            if (_current + 1 >= _rows.Count)
                return false;
            _current++;
            return true;
        }

        public bool IsDBNull(int i)
        {
            return _rows[_current][i] == null;
        }

        public object GetValue(int i)
        {
            return _rows[_current][i] ?? DBNull.Value;
        }

        public void Close()
        {
            IsClosed = true;
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>The selections of a session.</summary>
    public class Selections
    {
        private readonly Dictionary<string, List<IKey>> _selections = new Dictionary<string, List<IKey>>();

        public Selections(mMIApp app)
        {
        }

        public int Count
        {
            get { return _selections.Count; }
        }

        public void Clear()
        {
            _selections.Clear();
        }

        public void ClearAll()
        {
            Clear();
        }
    }

    /// <summary>The folders searched for tables named without a path, separated by ';'.</summary>
    [Serializable]
    public class SearchPath
    {
        public SearchPath(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
    }

    /// <summary>Named values a client keeps with a session.</summary>
    [Serializable]
    public class CustomProperties : Hashtable
    {
        public CustomProperties()
        {
        }

        protected CustomProperties(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
