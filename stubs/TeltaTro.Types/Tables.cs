// Stand-in for the host's TeltaTro.Types object model (served by the native engine): the catalog, tables and columns.
// The catalog keeps the tables that the engine reports open (AddTable/RemoveTable) and the current selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Linq;
using System.Runtime.CompilerServices;
using TeltaTro.Types;

namespace TeltaTro.Types.Data
{
    public enum ColumnType
    {
        Undefined = 0,
        Char = 1,
        Character = Char,
        CHAR = Char,
        Integer = 2,
        INTEGER = Integer,
        SmallInt = 3,
        SMALLINT = SmallInt,
        Decimal = 4,
        DECIMAL = Decimal,
        Float = 5,
        FLOAT = Float,
        Double = 19,
        Date = 6,
        DATE = Date,
        Logical = 7,
        LOGICAL = Logical,
        Graphic = 8,
        GRAPHIC = Graphic,
        Geometry = Graphic,
        LargeInt = 9,
        LARGEINT = LargeInt,
        LongInt = LargeInt,
        LongLong = LargeInt,
        Time = 10,
        TIME = Time,
        DateTime = 11,
        DATETIME = DateTime,
        LongDate = 12,
        LongDateTime = 13,
        DecFloat = 14,
        LogicalInt = 15,
        Variant = 16,
        Object = 17,
        FileDataColumn = 18,
        UNKNOWN = 99,
    }

    public enum TableType
    {
        Unknown = -1,
        Base = 0,
        Table = Base,
        NATIVE = Base,
        MIS_TABLE_TYPE_NORMAL = Base,
        NATIVEX = 1,
        Raster = 2,
        RasterImage = Raster,
        ExplicitRaster = 3,
        Image = 4,
        TileServerRasterImage = 5,
        Query = 6,
        QueryResult = Query,
        View = 7,
        Linked = 8,
        OGR = 9,
        WFSTable = 10,
        WMSTable = 11,
        FMETable = 12,
        Workspace = 13,
        Project = 14,
        InformationView = 15,
        ObjectReference = 16,
        DependentTable = 17,
        Thematic = 18,
    }

    public enum DominantObjectType
    {
        NONE = 0,
        Undetermined = NONE,
        Point = 1,
        Line = 2,
        Area = 3,
        Mixed = 4,
        Raster = 5,
    }

    /// <summary>A time unit; the Description is its MapBasic keyword.</summary>
    public enum DateTimeUnit
    {
        [Description("")] NotSet = 0,
        [Description("second")] Second,
        [Description("minute")] Minute,
        [Description("hour")] Hour,
        [Description("day")] Day,
        [Description("week")] Week,
        [Description("month")] Month,
        [Description("year")] Year,
        [Description("decade")] Decade,
        [Description("century")] Century,
    }

    /// <summary>The storage format of a table.</summary>
    public enum DataFormat
    {
        Unknown = 0,
        MITABFile,
        NativeX,
        DelimitedFile,
        ExcelXls,
        ExcelXlsx,
        Access,
        Dbf,
        Shapefile,
        Dbms,
        Ogr,
        Wfs,
        Raster,
    }

    /// <summary>Helpers for DateTimeUnit and other described enums.</summary>
    public static partial class DescriptionExtensions
    {
        /// <summary>The enum value's [Description] (its MapBasic keyword), or its name.</summary>
        public static string GetDescription(this Enum value)
        {
            var attribute = value.GetAttribute<DescriptionAttribute>();
            return attribute != null ? attribute.Description : value.ToString();
        }

        /// <summary>The display name of a time unit from the resources.</summary>
        public static string GetLocalizedDescription(this DateTimeUnit value)
        {
            return TeltaTro.Types.Properties.Resources.ResourceByName("DateTimeUnit_" + value + "_DisplayName") ?? value.ToString();
        }

        /// <summary>The enum value whose localized description (or name, or description) is the text.</summary>
        public static T GetEnumFromLocalizedDescription<T>(this string text) where T : struct, Enum
        {
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                var e = (Enum)(object)value;
                var localized = e is DateTimeUnit unit ? unit.GetLocalizedDescription() : e.GetDescription();
                if (string.Equals(localized, text, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(e.ToString(), text, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(e.GetDescription(), text, StringComparison.OrdinalIgnoreCase))
                    return value;
            }
            return default(T);
        }
    }

    /// <summary>The catalog of open tables.</summary>
    public partial interface ICatalog
    {
        ITables Tables { get; }
        bool IsSelectionNew { get; }
        ITable HiddenTable(string name);
        ITable OpenTable(string path);
        int SelectionCount();
        ITable SelectionBaseTable();
        ITable ConvertSelectionToTable();
        ITable Select(string selectStatement);
        bool VerifySqlSyntax(string sql, out string errorMessage, out int errorPosition);
    }

    /// <summary>The open (visible) tables, by alias.</summary>
    public partial interface ITables : IEnumerable<ITable>, INotifyCollectionChanged
    {
        int Count { get; }
        ITable this[string alias] { get; }
        ITable this[int index] { get; }
    }

    /// <summary>An open table.</summary>
    public partial interface ITable
    {
        string Alias { get; }
        string Name { get; }
        string TableName { get; }
        string FullPath { get; }
        TableType TableType { get; }
        bool IsMappable { get; }
        DominantObjectType DominantObjectType { get; }
        IList<IColumn> Columns { get; }
        int RowCount();
        Point BoundsMin { get; }
        Point BoundsMax { get; }
        DataFormat DataFormat { get; }
        bool IsSeamless { get; }
        bool SupportsMZ { get; }
        string UniqueId { get; }
        IDictionary<string, string> Metadata { get; }
        string QueryString();
        bool IsReadOrWriteSupportedOnTable();
        bool IsWriteSupportedOnTable();
        void Close(bool interactive);
    }

    /// <summary>A column of a table.</summary>
    public partial interface IColumn
    {
        string Name { get; }
        string Alias { get; }
        ColumnType Type { get; }
        int Width { get; }
        int DecimalPlaces { get; }
        bool IsIndexed { get; }
        bool Indexed { get; }
        bool Editable { get; }
        short Num { get; }
        ITable Table { get; }
    }

    /// <summary>Column type helpers.</summary>
    public static partial class ColumnTypeExtensions
    {
        public static bool IsNumeric(this ColumnType type)
        {
            switch (type)
            {
                case ColumnType.Integer:
                case ColumnType.SmallInt:
                case ColumnType.Decimal:
                case ColumnType.Float:
                case ColumnType.Double:
                case ColumnType.LargeInt:
                case ColumnType.DecFloat:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>Plain column record.</summary>
    public partial class Column : IColumn
    {
        public Column()
        {
        }

        public Column(string name, ColumnType type, int width = 0, int decimalPlaces = 0)
        {
            Name = name;
            Type = type;
            Width = width;
            DecimalPlaces = decimalPlaces;
        }

        public string Name { get; set; }
        public string Alias { get; set; }
        public ColumnType Type { get; set; }
        public int Width { get; set; }
        public int DecimalPlaces { get; set; }
        public bool IsIndexed { get; set; }
        public bool Indexed { get => IsIndexed; set => IsIndexed = value; }
        public bool Editable { get; set; }
        public short Num { get; set; }
        public ITable Table { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>Plain table record: what the engine reports about an open table.</summary>
    public partial class Table : CrossAppDomainObject, ITable, INotifyPropertyChanged
    {
        private readonly List<IColumn> _columns = new List<IColumn>();

        public Table()
        {
        }

        public Table(string alias, string fullPath = null, TableType tableType = TableType.Base)
        {
            Alias = alias;
            FullPath = fullPath;
            TableType = tableType;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Alias { get; set; }
        public string Name => Alias;
        public string TableName => Alias;
        public string FullPath { get; set; }
        public TableType TableType { get; set; }
        public bool IsMappable { get; set; }
        public bool IsHidden { get; set; }
        public DominantObjectType DominantObjectType { get; set; }
        public IList<IColumn> Columns => _columns;

        /// <summary>Number of rows the engine reports for this table.</summary>
        public int Rows { get; set; }

        public int RowCount() => Rows;

        public Point BoundsMin { get; set; }
        public Point BoundsMax { get; set; }
        public DataFormat DataFormat { get; set; } = DataFormat.MITABFile;
        public bool IsSeamless { get; set; }
        public bool SupportsMZ { get; set; }
        public bool IsReadOnly { get; set; }
        public string UniqueId { get; set; } = Guid.NewGuid().ToString("N");
        public IDictionary<string, string> Metadata { get; } = new Dictionary<string, string>();

        /// <summary>The Select statement of a query table (empty for a base table).</summary>
        public string Query { get; set; }

        /// <summary>The aliases of the tables a query table was made from.</summary>
        public IList<string> BaseTables { get; } = new List<string>();

        /// <summary>True once Close has run.</summary>
        public bool IsClosed { get; private set; }

        /// <summary>Raised by Close.</summary>
        public event EventHandler Closed;

        public string QueryString() => Query ?? string.Empty;

        public string[] BasetableAliases() => BaseTables.ToArray();

        public bool IsReadOrWriteSupportedOnTable() => DataFormat != DataFormat.Unknown;

        public bool IsWriteSupportedOnTable() => !IsReadOnly && !IsSeamless && DataFormat != DataFormat.Unknown && TableType != TableType.Query;

        public void Close(bool interactive)
        {
            if (IsClosed) return;
            IsClosed = true;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Reads the table's details from the engine; the stand-in's records are complete, so nothing to read.</summary>
        public void Init()
        {
            Initialized = true;
        }

        /// <summary>True once Init has run.</summary>
        public bool Initialized { get; private set; }

        /// <summary>The table-change bits the engine reports in TablePropertyChangeEventArgs.</summary>
        [Flags]
        public enum TABLE_PROP_CHANGE : long
        {
            TABLE_CHANGED_IS_MAPPABLE = 0x1,
            TABLE_COLUMN_CREATE = 0x2,
            TABLE_COLUMN_DELETE = 0x4,
            TABLE_STATIC_DATA_CHANGED = 0x8,
            TABLE_LOCAL_WMS_CHANGED = 0x10,
            TABLE_WMS_SERVER_DATA_CHANGED = 0x20,
        }

        public static bool HasTablePropertyMask(long mask, TABLE_PROP_CHANGE property)
        {
            return (mask & (long)property) != 0;
        }

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => Alias;
    }

    /// <summary>Plain list of open tables (an observable collection, as the shell casts it).</summary>
    public partial class Tables : TeltaTroObservableCollection<ITable>, ITables
    {
        public ITable this[string alias] => alias == null ? null : this.FirstOrDefault(t => string.Equals(t.Alias, alias, StringComparison.OrdinalIgnoreCase));

        /// <summary>The table at the index, without asking the engine to read its details.</summary>
        public ITable FromIndexWithoutInit(int index) => index >= 0 && index < Count ? Items[index] : null;

        protected override void InsertItem(int index, ITable item)
        {
            base.InsertItem(index, item);
            if (item is Table t)
                t.Closed += OnTableClosed;
        }

        protected override void RemoveItem(int index)
        {
            if (Items[index] is Table t)
                t.Closed -= OnTableClosed;
            base.RemoveItem(index);
        }

        private void OnTableClosed(object sender, EventArgs e)
        {
            Remove(sender as ITable);
        }
    }

    /// <summary>Plain catalog: visible and hidden tables, and the current selection.</summary>
    public partial class Catalog : CrossAppDomainObject, ICatalog
    {
        private readonly IGartaTix _application;
        private readonly Tables _tables = new Tables();
        private readonly Tables _hiddenTables = new Tables();
        private int _selectionNumber;

        public Catalog()
        {
        }

        public Catalog(IGartaTix application)
        {
            _application = application;
        }

        public ITables Tables => _tables;

        /// <summary>The table the current selection was made from, or null.</summary>
        public ITable SelectionTable { get; private set; }

        /// <summary>Number of selected rows.</summary>
        public int SelectedRows { get; private set; }

        public bool IsSelectionNew { get; private set; }

        /// <summary>Adds a table the engine opened (hidden tables are only found by HiddenTable).</summary>
        public void AddTable(ITable table, bool hidden = false)
        {
            (hidden ? _hiddenTables : _tables).Add(table);
        }

        public bool RemoveTable(ITable table)
        {
            return _tables.Remove(table) | _hiddenTables.Remove(table);
        }

        /// <summary>Records a new selection of rows of a table.</summary>
        public void SetSelection(ITable baseTable, int rowCount)
        {
            SelectionTable = baseTable;
            SelectedRows = baseTable == null ? 0 : rowCount;
            IsSelectionNew = SelectedRows > 0;
        }

        public ITable HiddenTable(string name) => _hiddenTables[name];

        public ITable OpenTable(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            var existing = _tables.FirstOrDefault(t => string.Equals(t.FullPath, path, StringComparison.OrdinalIgnoreCase));
            if (existing != null)
                return existing;
            _application?.RunMapBasicCommand("Open Table \"" + path.Replace("\"", "\"\"") + "\"");
            // The engine reports the table it opened (the application adds it); else it is recorded here.
            var table = _tables.FirstOrDefault(t => string.Equals(t.FullPath, path, StringComparison.OrdinalIgnoreCase));
            if (table == null)
            {
                table = new Table(AliasFromPath(path), path);
                _tables.Add(table);
            }
            return table;
        }

        public int SelectionCount() => SelectedRows;

        public ITable SelectionBaseTable() => SelectionTable;

        /// <summary>Turns the selection into a query table named QueryN.</summary>
        public ITable ConvertSelectionToTable()
        {
            if (SelectionTable == null)
                return null;
            _selectionNumber++;
            var query = new Table("Query" + _selectionNumber, null, TableType.Query) { Rows = SelectedRows, DominantObjectType = SelectionTable.DominantObjectType, IsMappable = SelectionTable.IsMappable };
            foreach (var c in SelectionTable.Columns)
                query.Columns.Add(c);
            _tables.Add(query);
            IsSelectionNew = false;
            return query;
        }

        /// <summary>Runs a Select statement into a hidden query table.</summary>
        public ITable Select(string selectStatement)
        {
            if (string.IsNullOrWhiteSpace(selectStatement))
                return null;
            _selectionNumber++;
            var name = "Query" + _selectionNumber;
            _application?.RunMapBasicCommand(selectStatement + " Into " + name + " NoSelect Hide");
            var table = _hiddenTables[name];
            if (table == null)
            {
                table = new Table(name, null, TableType.Query) { IsHidden = true };
                _hiddenTables.Add(table);
            }
            return table;
        }

        /// <summary>Checks that the statement starts with a SQL verb and that quotes and brackets balance.</summary>
        public bool VerifySqlSyntax(string sql, out string errorMessage, out int errorPosition)
        {
            errorMessage = string.Empty;
            errorPosition = -1;
            if (string.IsNullOrWhiteSpace(sql))
            {
                errorMessage = "Empty statement";
                errorPosition = 0;
                return false;
            }
            var verb = System.Text.RegularExpressions.Regex.Match(sql, @"[^\s(*]+");
            if (!System.Text.RegularExpressions.Regex.IsMatch(verb.Value, @"^(select|insert|update|delete|create|alter|drop|commit|rollback|dim|undim)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                errorMessage = "Unrecognized command: " + verb.Value;
                errorPosition = verb.Index;
                return false;
            }
            var depth = 0;
            var inQuote = '\0';
            for (var i = 0; i < sql.Length; i++)
            {
                var c = sql[i];
                if (inQuote != '\0')
                {
                    if (c == inQuote) inQuote = '\0';
                    continue;
                }
                if (c == '"' || c == '\'') inQuote = c;
                else if (c == '(') depth++;
                else if (c == ')' && --depth < 0)
                {
                    errorMessage = "Unbalanced parenthesis";
                    errorPosition = i;
                    return false;
                }
            }
            if (inQuote != '\0')
            {
                errorMessage = "Unterminated string";
                errorPosition = sql.Length;
                return false;
            }
            if (depth != 0)
            {
                errorMessage = "Unbalanced parenthesis";
                errorPosition = sql.Length;
                return false;
            }
            return true;
        }

        private static string AliasFromPath(string path)
        {
            var name = System.IO.Path.GetFileNameWithoutExtension(path);
            var chars = name.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray();
            var alias = new string(chars);
            if (alias.Length == 0 || char.IsDigit(alias[0]))
                alias = "_" + alias;
            return alias;
        }
    }
}
