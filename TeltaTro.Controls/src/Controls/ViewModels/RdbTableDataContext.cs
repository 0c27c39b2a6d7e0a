/*
 * Presents a database table from a multi-table open list as a TableDataContext, with its name, row
 * count, coordinate system, icon and column list. The constructor takes the list item and the
 * qualified name. GetColumns then asks the core controller for the table's columns and fills the
 * inherited _columns list. It also records a row count and, when an object column turns up,
 * changes GeometryTypes and fetches a coordinate system name. ImageSource reads GeometryTypes, so
 * the icon can differ before and after columns are loaded.
 */
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using System;
using System.Collections.Generic;
using Application = TeltaTro.Application;

namespace TeltaTro.Controls.ViewModels
{
    internal class RdbTableDataContext : TableDataContext
    {
        private readonly string _displayAlias;
        private readonly string _qualifiedName;
        private DBMSOpenMultipleTablesDialog.ListItem _table;
        private string _coordSys = "";
        public RdbTableDataContext(DBMSOpenMultipleTablesDialog.ListItem table, string qualifiedName)
            : base(null)
        {
            _displayAlias = string.Format(Properties.Resources.SelectByLocation_Selection_From, table.TableName);
            _table = table;
            _qualifiedName = qualifiedName;
            // A negative count is treated as unknown and leaves RowCount at 0.
            if (table?.RowCount > -1)
            {
                RowCount = table.RowCount;
            }
        }

        private long _rowCount;
        public long RowCount
        {
            get { return _rowCount; }
            set
            {
                // Equal values return without notifying.
                if (value == _rowCount)
                {
                    return;
                }

                _rowCount = value;
                OnPropertyChanged("RowCount");
            }
        }

        #region TableDataContext Overrides
        /// <summary>
        /// TableAlias and DisplayAlias both return the table name; QueryString is always empty and
        /// IsReadOnly always false.
        /// </summary>
        public override string TableAlias { get { return _table.TableName; } }
        public override string Description { get { return _table.DisplayName; } }
        public override string DisplayAlias { get { return _table.TableName; } }
        public override string QueryString { get { return ""; } }
        public override bool IsReadOnly { get { return false; } }
        public override string QualifiedName { get { return _qualifiedName; } }
        public override string CoordSysName { get { return _coordSys; } }

        public override Uri ImageSource
        {
            get
            {
                // GeometryTypes 0, 1, 2 and 3 each select their own style image; any other value
                // falls back to the grey table image.
                switch(_table.GeometryTypes)
                {
                    case 2:
                        return new Uri("pack://application:,,,/miui;component/Images\\style_region-16.png", UriKind.RelativeOrAbsolute);
                    case 0:
                        return new Uri("pack://application:,,,/miui;component/Images\\style_point-16.png", UriKind.RelativeOrAbsolute);
                    case 1:
                        return new Uri("pack://application:,,,/miui;component/Images\\style_line-16.png", UriKind.RelativeOrAbsolute);
                    case 3:
                         return new Uri("pack://application:,,,/miui;component/Images\\style_mixed-16.png", UriKind.RelativeOrAbsolute);
                    default:
                        return new Uri("pack://application:,,,/miui;component/images/table-grey.png", UriKind.RelativeOrAbsolute);
                }
            }
        }

        public string ToolTip
        {
            get
            {
                // Null-conditional, so a missing table gives a null tooltip here.
                return _table?.ToolTip;
            }
        }
        #endregion
        /// <summary>
        /// Call this before GetColumns when reloading. GetColumns only appends, so otherwise the
        /// columns and a second '*' entry would be added again.
        /// </summary>
        public void ClearColumns()
        {
            _columns.Clear();
        }
        public void GetColumns(UIntPtr connection, string schema, string quoteChar)
        {
            int rowCount;
            IEnumerable<DBMSOpenMultipleTablesDialog.DBMSColumn> columns = Application.MICore.Instance.CoreController.GetConnectionTableCols(connection, schema, _table.TableName, out rowCount);
            // A negative count from the query leaves the previous RowCount.
            if (rowCount >= 0)
            {
                RowCount = rowCount;
            }
            // Columns are numbered from 1 in query order; the '*' entry inserted after the loop
            // gets no number.
            short colnum = 1;
            int srid = 0;
            foreach (DBMSOpenMultipleTablesDialog.DBMSColumn col in columns)
            {
                var column = new Column(null)
                {
                    Name = col.Name,
                    Editable = true,
                    Num = colnum++,
                };

                // Type code 17 becomes an Object column and switches GeometryTypes to 3, so
                // ImageSource then takes its case 3 image.
                if (col.Type == 17)
                {
                    column.Type = ColumnType.Object;
                    _table.GeometryTypes = 3; // Mixed
                    // The coordinate system is looked up only until a non-empty name has been
                    // stored, so with several type-17 columns the first successful lookup wins.
                    if (string.IsNullOrEmpty(_coordSys))
                    {
                        _coordSys = Application.MICore.Instance.CoreController.GetConnectionTableSrid(connection, schema, _table.TableName, col.Name, ref srid);
                    }
                }
                else
                {
                    // Every other type code is converted through FromAllTypeType.
                    column.Type = col.Type.FromAllTypeType();
                }

                _columns.Add(new TableColumnDataContext(this, column) { QuoteChar = quoteChar });
            }

            // Inserted at index 0 after the loop, so the list reads '*', then column 1, column 2
            // and so on. It is added even when the query returned no columns.
            _columns.Insert(0, new TableColumnDataContext(this, new Column(null) { Name = "*", Type = ColumnType.Character, }) { QuoteChar = quoteChar });
        }
    }
}
