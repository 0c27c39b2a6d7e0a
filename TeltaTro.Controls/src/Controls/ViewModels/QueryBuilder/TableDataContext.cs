// The query builder's wrappers of tables and columns (alias, kind, icon, selection); the code names them
// without a home in the repo. Written from their callers.
using System;
using System.Linq;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls.ViewModels
{
    /// <summary>Something a query-builder list can select and give a query alias.</summary>
    internal interface ISelectableContext
    {
        bool IsSelected { get; set; }
        string QueryAlias { get; set; }
    }

    /// <summary>An open table offered to the query builder, with its columns.</summary>
    internal class TableDataContext : ViewModelBase, ISelectableContext
    {
        protected readonly ObservableCollectionEx<TableColumnDataContext> _columns = new ObservableCollectionEx<TableColumnDataContext>();
        private bool _isSelected;
        private string _queryAlias;

        private long? _rowCount;

        public TableDataContext(ITable table)
        {
            Table = table;
            UpdateObjColumn();
        }

        /// <summary>Reads the table's columns again (after columns were added, dropped or changed).</summary>
        public void UpdateObjColumn()
        {
            _columns.Clear();
            if (Table?.Columns != null)
            {
                foreach (var column in Table.Columns)
                    _columns.Add(new TableColumnDataContext(this, column));
            }
        }

        /// <summary>Number of rows (the table's, unless set).</summary>
        public long RowCount
        {
            get { return _rowCount ?? Table?.RowCount() ?? 0; }
            set { _rowCount = value; OnPropertyChanged("RowCount"); }
        }

        /// <summary>Whatever the caller attaches (the layer of the table in the time dialog).</summary>
        public object Tag { get; set; }

        public ITable Table { get; }

        public ObservableCollectionEx<TableColumnDataContext> Columns => _columns;

        /// <summary>The table's alias as the engine knows it.</summary>
        public virtual string TableAlias => Table?.Alias;

        /// <summary>The alias written in queries (quoted where it is no plain identifier).</summary>
        public virtual string Alias => QuoteName(TableAlias);

        public virtual string DisplayAlias => TableAlias;

        public virtual string Description => Table?.FullPath ?? TableAlias;

        /// <summary>The query a query table was made by; empty for a base table.</summary>
        public virtual string QueryString => Table?.QueryString() ?? "";

        public virtual bool IsReadOnly => Table != null && !Table.IsWriteSupportedOnTable();

        public virtual string QualifiedName => TableAlias;

        public virtual string CoordSysName => "";

        public virtual Uri ImageSource
        {
            get
            {
                string imageLocation = "pack://application:,,,/TeltaTro.StyleResources;component/Images\\Table";
                if (Table != null && Table.IsMappable)
                    return new Uri(imageLocation + "\\sqlQueryBuilderPanel_mappable.png", UriKind.RelativeOrAbsolute);
                return new Uri(imageLocation + "\\sqlQueryBuilderPanel_table.png", UriKind.RelativeOrAbsolute);
            }
        }

        public string Details { get; set; }

        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (!value)
                    QueryAlias = null;
                if (value != _isSelected)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public virtual string QueryAlias
        {
            get { return _queryAlias; }
            set
            {
                if (value != _queryAlias)
                {
                    _queryAlias = value;
                    OnPropertyChanged("QueryAlias");
                }
            }
        }

        public override string ToString()
        {
            return TableAlias;
        }

        /// <summary>Writes a table or column name in back quotes when it is no plain identifier.</summary>
        internal static string QuoteName(string name)
        {
            if (string.IsNullOrEmpty(name) || name == "*")
                return name;
            if (name.StartsWith("`") && name.EndsWith("`"))
                return name;
            bool plain = (char.IsLetter(name[0]) || name[0] == '_') && name.All(c => char.IsLetterOrDigit(c) || c == '_');
            return plain ? name : "`" + name + "`";
        }
    }

    /// <summary>The current selection of a table, offered as a table of its own.</summary>
    internal class SelectionTableDataContext : TableDataContext
    {
        public SelectionTableDataContext(ITable table) : base(table)
        {
        }

        public override string TableAlias => "Selection";

        public override string DisplayAlias => string.Format(Properties.Resources.SelectByLocation_Selection_From, Table?.Alias);

        public override string Description => DisplayAlias;
    }

    /// <summary>A column of a table offered to the query builder.</summary>
    internal class TableColumnDataContext : ColumnDataContextBase
    {
        public TableColumnDataContext(TableDataContext table, IColumn column)
        {
            Table = table;
            Column = column;
        }

        public TableDataContext Table { get; }

        public IColumn Column { get; }

        /// <summary>Quote of the table's DBMS, written around the column name (remote tables).</summary>
        public string QuoteChar { get; set; }

        public string ColumnName
        {
            get
            {
                var name = Column?.Name;
                if (!string.IsNullOrEmpty(QuoteChar) && name != "*")
                    return QuoteChar + name + QuoteChar;
                return TableDataContext.QuoteName(name);
            }
        }

        /// <summary>"table.column" (the column name alone when it stands in no table).</summary>
        public override string Alias
        {
            get
            {
                if (Table == null || string.IsNullOrEmpty(Table.Alias))
                    return ColumnName;
                return Table.Alias + "." + ColumnName;
            }
        }

        public override FunctionDTType ColType => Column == null ? FunctionDTType.None : Column.GetColType();

        /// <summary>The text that stands for the column in an expression.</summary>
        public virtual string ExpressionText => ColumnName;

        /// <summary>The column's type.</summary>
        public virtual ColumnType ExpressionType => Column?.Type ?? ColumnType.Undefined;

        public override string ColProperties
        {
            get
            {
                if (Column == null)
                    return "";
                if (Column.Type == ColumnType.Character)
                    return string.Format("{0}({1})", Column.Type, Column.Width);
                if (Column.Type == ColumnType.Decimal)
                    return string.Format("{0}({1},{2})", Column.Type, Column.Width, Column.DecimalPlaces);
                return Column.Type.ToString();
            }
        }
    }

    /// <summary>An expression offered as a column (for example a date expression of a time layer).</summary>
    internal class TableExpressionColumnDataContext : TableColumnDataContext
    {
        public TableExpressionColumnDataContext(TableDataContext table, string expression, ColumnType type, bool edit, bool editLast)
            : base(table, new Column(expression, type) { Table = table?.Table })
        {
            Expression = expression;
            Edit = edit;
            EditLast = editLast;
        }

        public string Expression { get; set; }

        /// <summary>True for the "Expression…" entry: choosing it opens the expression editor.</summary>
        public bool Edit { get; }

        /// <summary>The editor starts from the expression chosen before.</summary>
        public bool EditLast { get; }

        /// <summary>The text the expression editor starts with.</summary>
        public string Template { get; set; }

        public override string Alias => Expression;

        public override string ExpressionText => Expression;

        public override string ToString()
        {
            return Expression;
        }
    }
}
