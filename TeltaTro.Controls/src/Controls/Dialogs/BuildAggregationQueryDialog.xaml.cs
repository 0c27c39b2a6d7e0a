/*
 * Builds a SQL query from the user's choices and writes it, along with caching, linking, level and
 * file-name settings, into the table definition passed to the constructor. The query can aggregate
 * rows of one table, either by binning them into H3 or Geohash cells, by grouping on a column, or
 * by grouping on a spatial relation with another table. It can also select rows of one table by
 * their spatial relation to another table. The constructor picks default modes from the
 * connection's capabilities and from the column names and types. CanExecuteSubmitCommand enables
 * OK and sets a hint message. ExecutedSubmitCommand calls BuildQuery, which uses AddStatistics,
 * AddColumns and BuildLocationClause to assemble the text, and then closes the dialog with
 * DialogResult true.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Commands;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TeltaTro.Application;
using TeltaTro.Controls.Annotations;
using TeltaTro.Types.Data;
using TeltaTro.MelsaNex.Base;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;

namespace TeltaTro.Controls.Dialogs
{
    internal partial class BuildAggregationQueryDialog : WpfModalDialog, INotifyPropertyChanged
    {
        /// <summary>
        /// Values written to TableDef.CacheBehavior. In select-by-location, BuildQuery chooses
        /// between them depending on whether an Object-typed column is in the output.
        /// ExecutedSubmitCommand then writes the auto-fix value for every mode.
        /// </summary>
        private const int CacheBehaviorDefault = 0;
        private const int CacheBehaviorAutoFix = 1;
        /// <summary>
        /// Refresh modes written to TableDef.CacheThemeRefresh. Grouped queries with a dynamic
        /// level use the delayed mode.
        /// </summary>
        private const int CacheRefreshImmediately = 1;
        private const int CacheRefreshDelayed = 3;

        /// <summary>
        /// Id passed to HelpCommands.ContextHelp by the ExecuteHelp command, which runs on F1 or
        /// from the help button binding.
        /// </summary>
        public static int DialogHelpId => -1;

        /// <summary>
        /// Non-geometry columns of the other table picked in the Location group. They are rebuilt
        /// each time a table is selected, and cleared when the schema changes.
        /// </summary>
        public ObservableCollectionEx<TableColumnDataContext> TableColumns { get; set; } = new ObservableCollectionEx<TableColumnDataContext>();

        /// <summary>
        /// The numeric subset (Float, Integer, SmallInt, Double, Decimal) of TableColumns, filled
        /// in the same loop as TableColumns.
        /// </summary>
        public ObservableCollectionEx<TableColumnDataContext> TableNumericColumns { get; set; } = new ObservableCollectionEx<TableColumnDataContext>();

        /// <summary>
        /// Every column of this table in source order, including geometry columns, wrapped as data
        /// contexts in the constructor.
        /// </summary>
        public List<TableColumnDataContext> AllColumns { get; set; } = new List<TableColumnDataContext>();

        /// <summary>
        /// This table's Float, Integer, SmallInt, Double and Decimal columns. In aggregation mode,
        /// only these can be preselected into SelectedColumns.
        /// </summary>
        public List<TableColumnDataContext> NumericColumns { get; set; } = new List<TableColumnDataContext>();
        /// <summary>
        /// Fixed-level defaults for H3 and Geohash. The value 2 stays only when no map is open, or
        /// when the map evaluation throws before TryParse runs. Otherwise TryParse overwrites it,
        /// writing 0 on a parse failure.
        /// </summary>
        private int _levelOffsetFixedH3 = 2;
        private int _levelOffsetFixedGeohash = 2;



        /// <summary>
        /// Columns whose statistics AddStatistics emits. In select-by-location they are copied once
        /// into SelectedLocationColumns at construction, and later edits to this list are not
        /// copied again.
        /// </summary>
        private ObservableCollectionEx<TableColumnDataContext> _selectedColumns = new ObservableCollectionEx<TableColumnDataContext>();

        public ObservableCollectionEx<TableColumnDataContext> SelectedColumns
        {
            get { return _selectedColumns; }
            set
            {
                if (value == _selectedColumns) return;
                _selectedColumns = value;
                OnPropertyChanged(nameof(SelectedColumns));
            }
        }

        /// <summary>
        /// Output columns for select-by-location, read by AddColumns. The constructor seeds it with
        /// the geometry column followed by the preselected columns.
        /// </summary>
        private ObservableCollectionEx<TableColumnDataContext> _selectedLocationColumns = new ObservableCollectionEx<TableColumnDataContext>();

        public ObservableCollectionEx<TableColumnDataContext> SelectedLocationColumns
        {
            get { return _selectedLocationColumns; }
            set
            {
                if (value == _selectedLocationColumns) return;
                _selectedLocationColumns = value;
                OnPropertyChanged(nameof(SelectedLocationColumns));
            }
        }

        /// <summary>
        /// Source of the capability flags (H3, Geohash, geometry and geography aggregation), of
        /// dialect function names through FunctionName and FunctionCall, and of the handle used for
        /// SRID lookups.
        /// </summary>
        public Connection Connection { get; }

        /// <summary>
        /// Constructor. It derives bin support, the default mode and the source column from the
        /// connection and from the column names, then reads the map's current H3 and Geohash levels
        /// as the fixed-level defaults.
        /// </summary>
        public BuildAggregationQueryDialog(ITeltaTroApplication application, Connection connection, DBMSOpenMultipleTablesDialog.DBMSTableDef tableDef, IEnumerable<DBMSOpenMultipleTablesDialog.DBMSColumn> columns, IDBMSOpenMultipleTablesController controller, bool aggregation)
        {
            // Receives the SRID through the ref argument of GetConnectionTableSrid. It is reused
            // for every geometry column, but it is only read while TableDef.Srid is still below 1.
            var srid = 0;

            Connection = connection;
            // BuildQuery and ExecutedSubmitCommand write Query, TabFile, FriendlyName, Linked,
            // Cache and the level expressions into this object's properties. The caller reads the
            // outcome from it.
            _tableDef = tableDef;
            _application = application;
            
            // Binning is the default mode. It is turned off below when the connection supports
            // neither H3 nor Geohash, and in that case By column becomes the default.
            Binning = true;
            _controller = controller;
            // When both H3 and Geohash are supported, H3 becomes the bin type, because this branch
            // is tested first. The column-name checks in the loop below can still switch to
            // Geohash.
            if (!Connection.SupportsH3 && !Connection.SupportsGeohash)
            {
                BinningSupported = false;
                Binning = false;
            }
            else if (Connection.SupportsH3)
            {
                BinningSupported = true;
                H3 = true;
            }
            else
            {
                BinningSupported = true;
                Geohash = true;
            }

            // A false flag turns the dialog into select-by-location. Location is set so that the
            // location-specific logic in BuildQuery and CanExecuteSubmitCommand applies.
            Aggregation = aggregation;
            if (!aggregation)
            {
                Location = true;
            }
            // Without binning support, the only remaining default for aggregation is By column.
            if (!BinningSupported)
            {
                ByColumn = true;
            }

            // ShowReturnGeometry follows only Aggregation. The ByColumn setter raises its change
            // notification, but that does not change this value.
            ShowReturnGeometry = Aggregation;

            // Wraps this table as a list item so that it can be held in Table.
            // UpdateSpatialRelationSelected compares Table with SelectedTable, and
            // select-by-location reads Table.Alias for the key column.
            var baseTableDef = new DBMSOpenMultipleTablesDialog.ListItem()
            {
                TableName = _tableDef.TableName,
                GeometryTypes = _tableDef.GeometryTypes,
                RowCount = _tableDef.RowCount
            };

            Table = new RdbTableDataContext(baseTableDef, null);
            // Offers every owner the controller reports as a possible schema for the other table.
            // The selection starts on this table's own owner.
            foreach (var owner in _controller.GetOwners())
            {
                Schemas.Add(owner);
            }

            SelectedSchema = TableDef.OwnerName;
            // Name of this table's key column. It is matched by exact, case-sensitive string
            // equality in the loop, and null leaves KeyColumn null.
            var keyColumnName = _controller.GetTableKeyColumn(TableDef.OwnerName, TableDef.TableName);
            // columnIndex is 0-based to match tableDef.SelectedColumns, while Column.Num is
            // 1-based.
            var columnIndex = (short)0;
            TableColumnDataContext geometryColumn = null;
            foreach (var col in columns)
            {
                var c = new Column(null);

                c.Name = col.Name;
                c.Editable = true;
                // Num is set to columnIndex + 1, so the first column gets Num 1 while its index
                // for the preselection match is 0.
                c.Num = (short) (columnIndex + 1);
                // Geometry columns are stored as ColumnType.Object. Every other type is converted
                // by FromAllTypeType before the numeric check below.
                if (col.Type == (int)ColumnType.Geometry)
                {
                    c.Type = ColumnType.Object;
                    // The SRID is queried once, from the first geometry column found, and only
                    // when the table definition has none.
                    if (TableDef.Srid < 1)
                    {
                        MICore.Instance.CoreController.GetConnectionTableSrid(Connection.Handle, TableDef.OwnerName, TableDef.TableName, col.Name, ref srid);
                        TableDef.Srid = srid;
                    }
                }
                else
                {
                    c.Type = ColumnTypeExtension.FromAllTypeType(col.Type);
                }

                var colDC = new TableColumnDataContext(null, c);
                AllColumns.Add(colDC);
                // Only a column whose name equals the controller's key name becomes KeyColumn.
                // KeyColumn then decides whether dynamic levels and cached results are possible.
                if (c.Name == keyColumnName)
                {
                    KeyColumn = colDC;
                }
                // isNumeric feeds only the preselection filter just below. NumericColumns is
                // filled in the same switch.
                var isNumeric = false;
                switch (c.Type)
                {
                    case ColumnType.Float:
                    case ColumnType.Integer:
                    case ColumnType.SmallInt:
                    case ColumnType.Double:
                    case ColumnType.Decimal:
                        NumericColumns.Add(colDC);
                        isNumeric = true;
                        break;
                }

                // For aggregation only numeric columns are preselected, since statistics need
                // numbers. Select-by-location keeps every previously selected column.
                foreach (var col2 in tableDef.SelectedColumns)
                {
                    // Example: the stored selection is {0, 2}, column 0 is text and column 2 is an
                    // integer. Aggregation preselects only column 2, while select-by-location
                    // preselects both.
                    if (col2 == columnIndex && (!Aggregation || isNumeric))
                    {
                        SelectedColumns.Add(colDC);
                    }
                }

                if (col.Type == (int)ColumnType.Geometry)
                {
                    // A geometry column is the default bin source unless an H3 or Geohash column
                    // was already found. The checks below can still switch to that column.
                    UseGeometry = !UseColumn;
                    // With several geometry columns, HasGeometry stays true and GeometryColumn
                    // ends up as the last one found.
                    HasGeometry = true;
                    GeometryColumn = colDC;
                }

                // A column name containing "h3" or "geohash" counts as a precomputed cell column.
                // The last match wins, and it also sets the bin type.
                if (c.Name.ToLower().Contains("h3") && BinningSupported)
                {
                    UseColumn = true;
                    UseGeometry = false;
                    // The local geometryColumn holds the matched cell column, not a geometry.
                    // After InitializeComponent it becomes the selection in ComboBoxAggColumn.
                    geometryColumn = colDC;
                    H3 = true;
                    Geohash = false;
                }

                // Example: a column named "geohash_h3" matches both checks. This block runs
                // second, so it leaves Geohash set and H3 cleared.
                if (c.Name.ToLower().Contains("geohash") && BinningSupported)
                {
                    UseColumn = true;
                    UseGeometry = false;
                    geometryColumn = colDC;
                    Geohash = true;
                    H3 = false;
                }

                if (c.Name.ToLower().Contains("longitude"))
                {
                    // A substring match, so with "start_longitude" and "end_longitude" the later
                    // column, end_longitude, is kept. The latitude check works the same way.
                    LongitudeColumn = colDC;
                }

                if (c.Name.ToLower().Contains("latitude"))
                {
                    LatitudeColumn = colDC;
                }

                // The index advances for every column, geometry included, so it stays aligned with
                // the positions stored in tableDef.SelectedColumns.
                columnIndex++;
            }

            // Without geometry, binning uses lat/long when both were found by name and no cell
            // column was matched; otherwise it falls back to a column.
            if (!HasGeometry)
            {
                if (LongitudeColumn != null && LatitudeColumn != null && !UseColumn)
                {
                    UseXY = true;
                }
                else
                {
                    // UseColumn is also chosen when no cell column was matched by name. In that
                    // case CanExecuteSubmitCommand requires a pick in ComboBoxAggColumn before OK
                    // is enabled.
                    UseColumn = true;
                }
            }

            // Dynamic levels need a live table with a key, so linked or keyless tables are forced
            // to a fixed level.
            if (KeyColumn == null && !TableDef.Linked.GetValueOrDefault(false))
            {
                TableMessage =
                    Properties.Resources.About_TableMessage_LinkedNoKey;
                // DynamicLevel is cleared first, and its SetLevels call changes nothing while
                // fixed is still off. Setting FixedLevel then calls SetLevels again, so H3 gets
                // bounds 1 to 15, or Geohash gets 2 to 12.
                DynamicLevel = false;
                FixedLevel = true;
            }
            else if (TableDef.Linked.GetValueOrDefault(false))
            {
                TableMessage =
                    Properties.Resources.About_TableMessage_Linked;
                DynamicLevel = false;
                FixedLevel = true;
            }
            else
            {
                // A live table with a key keeps the defaults, which are dynamic level on and fixed
                // level off.
                TableMessage =
                    Properties.Resources.About_TableMessage_Live;
            }

            // With no map open, the constructor skips the map query and the fixed-level defaults
            // stay at 2.
            var currentMap = _application.Maps.MostRecentMap;
            if (currentMap != null)
            {
                // These values become the fixed-level defaults. TryParse writes 0 when parsing
                // fails, and evaluation errors are ignored.
                try
                {
                    // The window id is placed into a MapBasic expression text. The evaluated
                    // result is a string, parsed here into the H3 level and below into the Geohash
                    // level.
                    int.TryParse(
                        _application.EvalMapBasicCommand($"MapperInfo({currentMap.WindowInfo.WindowId}, MAPPER_INFO_H3_LEVEL)",
                            false), out _levelOffsetFixedH3);
                    int.TryParse(
                        _application.EvalMapBasicCommand($"MapperInfo({currentMap.WindowInfo.WindowId}, MAPPER_INFO_GEOHASH_LEVEL)",
                            false), out _levelOffsetFixedGeohash);

                }
                catch (Exception)
                {
                }
            }



            // ExecuteHelp is static, so each new dialog assigns a fresh command. The command
            // always opens help for DialogHelpId.
            ExecuteHelp = new TeltaTro.MelsaNex.Controls.RelayCommand(o => HelpCommands.ContextHelp.Execute(DialogHelpId, true));

            // The events and bindings are wired before InitializeComponent. The named controls
            // only exist after it, so the code below must follow it.
            Loaded += BuildAggregationQueryDialog_Loaded;
            InitializeComponent();
            // The dialog is its own DataContext, so the XAML bindings resolve against the
            // properties declared here.
            DataContext = this;

            if (geometryColumn != null)
            {
                // Preselects the name-matched H3 or Geohash column, so that the UseColumn branch
                // of BuildQuery reads it from this combo box.
                ComboBoxAggColumn.SelectedItem = geometryColumn;
            }

            // Distances typed into the relation control are labelled in metres. IsGeography tells
            // the control which kind of data is being related.
            SpatialRelationControl.SelectedUnits = "m";
            SpatialRelationControl.IsGeography = TableDef.IsGeography;
            if (!Aggregation)
            {
                // Select-by-location always returns the geometry column first, followed by the
                // preselected columns. AddRange can add the geometry column a second time when it
                // was preselected too.
                if (!SelectedLocationColumns.Contains(GeometryColumn))
                {
                    SelectedLocationColumns.Add(GeometryColumn);
                }

                SelectedLocationColumns.AddRange(SelectedColumns);
            }
            // WPF calls CanExecuteSubmitCommand to enable or disable OK, and calls
            // ExecutedSubmitCommand when the command is invoked.
            CommandBindings.Add(new CommandBinding(SubmitCommand,
                ExecutedSubmitCommand, CanExecuteSubmitCommand));
            RestoreDialogSettings();
        }

        /// <summary>
        /// Candidate tables for the other side of a location query. They are rebuilt on each schema
        /// change, and an entry is removed when its SRID does not match.
        /// </summary>
        private ObservableCollectionEx<RdbTableDataContext> _tables = new ObservableCollectionEx<RdbTableDataContext>();
        public ObservableCollectionEx<RdbTableDataContext> Tables
        {
            get { return _tables; }
            set
            {
                if (value == _tables) return;
                _tables = value;
                OnPropertyChanged(nameof(Tables));
            }
        }

        /// <summary>
        /// Owners reported by the controller. They fill the schema picker for the other table.
        /// </summary>
        private ObservableCollectionEx<string> _schemas = new ObservableCollectionEx<string>();

        public ObservableCollectionEx<string> Schemas
        {
            get { return _schemas; }
            set
            {
                if (value == _schemas) return;
                _schemas = value;
                OnPropertyChanged(nameof(Schemas));
            }
        }

        /// <summary>
        /// Columns of the other table. Aggregation by location wraps each one in ANY_VALUE, and
        /// select-by-location outputs them directly. This backing field is shared with
        /// TableGroupLabelColumns.
        /// </summary>
        private ObservableCollectionEx<TableColumnDataContext> _selectedLabelColumns = new ObservableCollectionEx<TableColumnDataContext>();

        public ObservableCollectionEx<TableColumnDataContext> SelectedLabelColumns
        {
            get { return _selectedLabelColumns; }
            set
            {
                if (value == _selectedLabelColumns) return;
                _selectedLabelColumns = value;
                OnPropertyChanged(nameof(SelectedLabelColumns));
            }
        }

        /// <summary>
        /// The other table. Its Alias is used as the table name in the SQL text, both in FROM and
        /// as the qualifier for its columns.
        /// </summary>
        private RdbTableDataContext _selectedTable;

        public RdbTableDataContext SelectedTable
        {
            get { return _selectedTable; }
            set
            {
                if (value == _selectedTable) return;
                _selectedTable = value;
                OnPropertyChanged(nameof(SelectedTable));
            }
        }

        private RdbTableDataContext _table;

        public RdbTableDataContext Table
        {
            get { return _table; }
            set
            {
                if (value == _table) return;
                _table = value;
                OnPropertyChanged(nameof(Table));
            }
        }

        /// <summary>
        /// Schema of the other table used in the FROM clause. This table always uses
        /// TableDef.OwnerName instead.
        /// </summary>
        private string _selectedSchema;

        public string SelectedSchema
        {
            get { return _selectedSchema; }
            set
            {
                if (value == _selectedSchema) return;
                _selectedSchema = value;
                OnPropertyChanged(nameof(SelectedSchema));
            }
        }

        /// <summary>
        /// The boundary return is on by default. In the binning and location branches it takes
        /// priority over the centroid options, because they are tested in an else-if chain.
        /// </summary>
        private bool _returnBoundary = true;

        /// <summary>
        /// One of UseGeometry, UseColumn and UseXY names the bin source. BuildQuery tests them in
        /// the order UseColumn, UseGeometry, UseXY, so the first true one wins.
        /// </summary>
        private bool _useGeometry;

        public bool UseGeometry
        {
            get { return _useGeometry; }
            set
            {
                if (value == _useGeometry) return;
                _useGeometry = value;
                OnPropertyChanged(nameof(UseGeometry));
            }
        }

        private bool _hasGeometry;

        public bool HasGeometry
        {
            get { return _hasGeometry; }
            set
            {
                if (value == _hasGeometry) return;
                _hasGeometry = value;
                OnPropertyChanged(nameof(HasGeometry));
            }
        }

        /// <summary>
        /// Averaging a centre, or binning from geometry, needs geography data, or a Geohash grid
        /// over SRID 4326 coordinates.
        /// </summary>
        public bool HasCompatibleBinGeometry
        {
            // Example: a planar geometry table with SRID 4326 gives true with Geohash and false
            // with H3. The H3 and Geohash setters raise this property's change notification, so
            // bindings refresh when the bin type changes.
            get { return (_hasGeometry && (TableDef.IsGeography || (Geohash && TableDef.Srid == 4326))); }
        }
        /// <summary>
        /// Which union support to check depends on whether the table stores geography or planar
        /// geometry.
        /// </summary>
        public bool CanAggregateGeometry
        {
            get
            {
                if (Connection == null) return false;

                // Example: a geography table is checked against SupportsGeographyAggregation, and
                // a planar table against SupportsGeometryAggregation.
                return !TableDef.IsGeography ? Connection.SupportsGeometryAggregation : Connection.SupportsGeographyAggregation;
            }
        }

        /// <summary>
        /// Set to true when the selected other table has a geometry column.
        /// </summary>
        private bool _tableHasGeometry;

        public bool TableHasGeometry
        {
            get { return _tableHasGeometry; }
            set
            {
                if (value == _tableHasGeometry) return;
                _tableHasGeometry = value;
                OnPropertyChanged(nameof(TableHasGeometry));
            }
        }

        /// <summary>
        /// This table's geometry column, the last one found in the constructor. It is the left
        /// operand of the location clause and the input to the centroid and union expressions.
        /// </summary>
        public TableColumnDataContext GeometryColumn { get; set; }

        /// <summary>
        /// The other table's geometry column, the last one found when the table was selected. It is
        /// the right operand of the location clause.
        /// </summary>
        public TableColumnDataContext TableGeometryColumn { get; set; }

        private TableColumnDataContext _latitudeColumn;

        public TableColumnDataContext LatitudeColumn
        {
            get { return _latitudeColumn; }
            set
            {
                // These column setters use Equals rather than ==, so the comparison follows
                // whatever equality the column data context defines.
                if (Equals(value, _latitudeColumn)) return;
                _latitudeColumn = value;
                OnPropertyChanged(nameof(LatitudeColumn));
            }
        }

        private TableColumnDataContext _longitudeColumn;

        public TableColumnDataContext LongitudeColumn
        {
            get { return _longitudeColumn; }
            set
            {
                if (Equals(value, _longitudeColumn)) return;
                _longitudeColumn = value;
                OnPropertyChanged(nameof(LongitudeColumn));
            }
        }

        /// <summary>
        /// This table's key column. When it is null, a grouped or selected result is opened linked
        /// in ExecutedSubmitCommand, and dynamic levels are turned off.
        /// </summary>
        private TableColumnDataContext _keyColumn;

        public TableColumnDataContext KeyColumn
        {
            get { return _keyColumn; }
            set
            {
                if (Equals(value, _keyColumn)) return;
                _keyColumn = value;
                OnPropertyChanged(nameof(KeyColumn));
            }
        }

        /// <summary>
        /// The other table's key column. It decides linking for aggregation by location, and it
        /// becomes the default GroupByColumn.
        /// </summary>
        private TableColumnDataContext _tableKeyColumn;

        public TableColumnDataContext TableKeyColumn
        {
            get { return _tableKeyColumn; }
            set
            {
                if (Equals(value, _tableKeyColumn)) return;
                _tableKeyColumn = value;
                OnPropertyChanged(nameof(TableKeyColumn));
            }
        }

        private bool _showReturnGeometry;

        public bool ShowReturnGeometry
        {
            get { return _showReturnGeometry; }
            set
            {
                if (value == _showReturnGeometry) return;
                _showReturnGeometry = value;
                OnPropertyChanged(nameof(ShowReturnGeometry));
            }
        }

        /// <summary>
        /// Aggregation by location uses this column of the other table in the SQL text. By column
        /// mode reads ComboBoxGroupByColumn.SelectedItem for the SQL, while its enable check and
        /// its file name read this property.
        /// </summary>
        private TableColumnDataContext _groupByColumn;

        public TableColumnDataContext GroupByColumn
        {
            get { return _groupByColumn; }
            set
            {
                if (Equals(value, _groupByColumn)) return;
                _groupByColumn = value;
                OnPropertyChanged(nameof(GroupByColumn));
            }
        }

        /// <summary>
        /// This shares its backing field with SelectedLabelColumns, so the multi-select in the
        /// Location group fills the same list that BuildQuery reads.
        /// </summary>
        public ObservableCollectionEx<TableColumnDataContext> TableGroupLabelColumns
        {
            get { return _selectedLabelColumns; }
            set
            {
                if (Equals(value, _selectedLabelColumns)) return;
                _selectedLabelColumns = value;
                OnPropertyChanged(nameof(TableGroupLabelColumns));
            }
        }

        private bool _useColumn;

        public bool UseColumn
        {
            get { return _useColumn; }
            set
            {
                if (value == _useColumn) return;
                _useColumn = value;
                OnPropertyChanged(nameof(UseColumn));
            }
        }

        private bool _useXy;

        public bool UseXY
        {
            get { return _useXy; }
            set
            {
                if (value == _useXy) return;
                _useXy = value;
                OnPropertyChanged(nameof(UseXY));
            }
        }

        private bool _h3;

        public bool H3
        {
            get { return _h3; }
            set
            {
                if (value == _h3) return;
                _h3 = value;
                // SetLevels runs before the notifications, so the slider bounds are already
                // updated when bindings react to the bin type change.
                SetLevels();
                OnPropertyChanged(nameof(H3));
                OnPropertyChanged(nameof(HasCompatibleBinGeometry));
            }
        }

        private bool _geohash;

        public bool Geohash
        {
            get { return _geohash; }
            set
            {
                if (value == _geohash) return;
                _geohash = value;
                SetLevels();
                OnPropertyChanged(nameof(Geohash));
                OnPropertyChanged(nameof(HasCompatibleBinGeometry));
            }
        }

        private bool _location;

        public bool Location
        {
            get { return _location; }
            set
            {
                if (value == _location) return;
                _location = value;
                OnPropertyChanged(nameof(Location));
            }
        }

        /// <summary>
        /// Enabled by default, which adds a BinLevel column holding the :level value to binned
        /// queries.
        /// </summary>
        private bool _includeLevelColumn = true;

        /// <summary>
        /// Dynamic starts enabled, which is why LevelMin and LevelMax start at -5 and 5.
        /// </summary>
        private bool _dynamicLevel = true;

        public bool DynamicLevel
        {
            get { return _dynamicLevel; }
            set
            {
                if (value == _dynamicLevel) return;
                _dynamicLevel = value;
                SetLevels();
                OnPropertyChanged(nameof(DynamicLevel));
            }
        }

        /// <summary>
        /// Slider bounds per mode. Dynamic means an offset of -5 to 5 from the map's level, Geohash
        /// fixed means levels 2 to 12, and H3 fixed means levels 1 to 15. When neither fixed nor
        /// dynamic is set, or when fixed is set with no bin type, the previous bounds stay in
        /// place.
        /// </summary>
        private void SetLevels()
        {
            if (_dynamicLevel)
            {
                LevelMin = -5;
                LevelMax = 5;
            }
            else if (_geohash && _fixedLevel)
            {
                LevelMin = 2;
                LevelMax = 12;
            }
            else if (_h3 && _fixedLevel)
            {
                LevelMin = 1;
                LevelMax = 15;
            }
        }

        /// <summary>
        /// Gives the same result as EnableDynamic. Dynamic levels require a key and a table that is
        /// not linked.
        /// </summary>
        public bool DynamicEnabled => !TableDef.Linked.GetValueOrDefault(false) && KeyColumn != null;

        /// <summary>
        /// Fixed starts disabled. The constructor switches it on for linked or keyless tables.
        /// </summary>
        private bool _fixedLevel;

        public bool FixedLevel
        {
            get { return _fixedLevel; }
            set
            {
                if (value == _fixedLevel) return;
                _fixedLevel = value;
                SetLevels();
                OnPropertyChanged(nameof(FixedLevel));
            }
        }

        /// <summary>
        /// The initial bounds match the dynamic range that SetLevels would assign.
        /// </summary>
        private int _levelMin = -5;

        public int LevelMin
        {
            get { return _levelMin; }
            set
            {
                if (value == _levelMin) return;
                _levelMin = value;
                OnPropertyChanged(nameof(LevelMin));
            }
        }

        private int _levelMax = 5;

        public int LevelMax
        {
            get { return _levelMax; }
            set
            {
                if (value == _levelMax) return;
                _levelMax = value;
                OnPropertyChanged(nameof(LevelMax));
            }
        }

        /// <summary>
        /// Runs after layout. Select-by-location gets its own title, and Location is set again
        /// here, on top of the constructor.
        /// </summary>
        private void BuildAggregationQueryDialog_Loaded(object sender, RoutedEventArgs e)
        {
            if (!Aggregation)
            {
                this.Title = Properties.Resources.BuildAggregationQuery_SelectByLocation_Title;
                Location = true;
            }
        }

        private bool _aggregation;

        public bool Aggregation
        {
            get { return _aggregation; }
            set
            {
                if (value == _aggregation) return;
                _aggregation = value;
                OnPropertyChanged(nameof(Aggregation));
            }
        }

        private bool _binning;

        public bool Binning
        {
            get { return _binning; }
            set
            {
                if (value == _binning) return;
                _binning = value;
                OnPropertyChanged(nameof(Binning));
            }
        }

        private bool _binningSupported;

        public bool BinningSupported
        {
            get { return _binningSupported; }
            set
            {
                if (value == _binningSupported) return;
                _binningSupported = value;
                OnPropertyChanged(nameof(BinningSupported));
            }
        }

        /// <summary>
        /// Computed from _byColumn. The ByColumn setter raises this property's change notification.
        /// </summary>
        public bool NotByColumn => !_byColumn;

        private bool _byColumn;

        public bool ByColumn
        {
            get { return _byColumn; }
            set
            {
                if (value == _byColumn) return;
                _byColumn = value;
                OnPropertyChanged(nameof(ByColumn));
                OnPropertyChanged(nameof(NotByColumn));
                OnPropertyChanged(nameof(ShowReturnGeometry));
            }
        }

        public bool ReturnBoundary
        {
            get { return _returnBoundary; }
            set
            {
                if (value == _returnBoundary) return;
                _returnBoundary = value;
                OnPropertyChanged(nameof(ReturnBoundary));
            }
        }

        private bool _returnCentroid;

        public bool ReturnCentroid
        {
            get { return _returnCentroid; }
            set
            {
                if (value == _returnCentroid) return;
                _returnCentroid = value;
                OnPropertyChanged(nameof(ReturnCentroid));
            }
        }

        public bool IncludeLevelColumn
        {
            get { return _includeLevelColumn; }
            set
            {
                if (value == _includeLevelColumn) return;
                _includeLevelColumn = value;
                OnPropertyChanged(nameof(IncludeLevelColumn));
            }
        }

        /// <summary>
        /// Averages the latitude and longitude of the member geometries into one point per group,
        /// instead of using the cell's own geometry.
        /// </summary>
        private bool _returnAggregatedCentroid;

        public bool ReturnAggregatedCentroid
        {
            get { return _returnAggregatedCentroid; }
            set
            {
                if (value == _returnAggregatedCentroid) return;
                _returnAggregatedCentroid = value;
                OnPropertyChanged(nameof(ReturnAggregatedCentroid));
            }
        }

        public string RowFilterToolTip
        {
            get
            {
                // Shows the active row filter text of this table, or a prompt when there is none.
                // ButtonRowFilter_OnClick raises the refresh.
                if (string.IsNullOrWhiteSpace(TableDef.RowFilterString)) return Properties.Resources.QueryBuilder_FilterTableRows;
                return TableDef.RowFilterString;
            }
        }
        public string RelationTableToolTip
        {
            get
            {

                // Select-by-location and aggregation describe the other table differently, so the
                // tooltip depends on Aggregation.
                if (!Aggregation)
                    return Properties.Resources.BuildAggregationQuery_SelectByTable_ToolTip;
                return Properties.Resources.BuildAggregationQuery_GroupByTable_ToolTip;
            }
        }
        public string TableRowFilterToolTip
        {
            get
            {
                // Falls back to the prompt when no other table has been selected yet or when it
                // has no filter.
                if (SelectedTableDef == null || string.IsNullOrWhiteSpace(SelectedTableDef.RowFilterString)) return Properties.Resources.QueryBuilder_FilterSelectedTableRows;
                return (SelectedTableDef?.RowFilterString);
            }
        }

        /// <summary>
        /// Unions the member geometries into one geometry per group with ST_UNION_AGG. Submitting
        /// with it requires CanAggregateGeometry.
        /// </summary>
        private bool _returnAggregatedGeometry;

        public bool ReturnAggregatedGeometry
        {
            get { return _returnAggregatedGeometry; }
            set
            {
                if (value == _returnAggregatedGeometry) return;
                _returnAggregatedGeometry = value;
                OnPropertyChanged(nameof(ReturnAggregatedGeometry));
            }
        }

        /// <summary>
        /// The dynamic offset relative to the map's level. It also mirrors the last value set in
        /// fixed mode.
        /// </summary>
        private int _levelOffset;

        public int LevelOffset
        {
            get
            {
                // Fixed mode keeps a separate level for H3 and for Geohash, so switching between
                // them restores each one's own level. Dynamic mode shares a single offset, which
                // is added to the map's current level.
                if (FixedLevel)
                {
                    // Example: fixed mode with the H3 field at 7 and the Geohash field at 5
                    // returns 7, and switching to Geohash returns 5.
                    return H3 ? _levelOffsetFixedH3 : _levelOffsetFixedGeohash;
                }
                return _levelOffset;
            }
            set
            {
                // Example: in fixed H3 mode, setting 9 stores it in _levelOffsetFixedH3. Because
                // _levelOffset was 0, it is then set to 9 as well and the notification is raised.
                if (FixedLevel)
                {
                    if (H3)
                    {
                        if (value == _levelOffsetFixedH3) return;
                        _levelOffsetFixedH3 = value;
                    }
                    else
                    {
                        if (value == _levelOffsetFixedGeohash) return;
                        _levelOffsetFixedGeohash = value;
                    }
                }
                else
                {
                    if (value == _levelOffset) return;
                    _levelOffset = value;
                }
                // The value has already been stored in the fixed-level field or in _levelOffset
                // above; in fixed mode this also copies it into _levelOffset, so leaving fixed
                // mode shows the last fixed level instead of the earlier dynamic offset. In
                // dynamic mode the value was just assigned, so this check returns early and no
                // change notification is raised.
                if (value == _levelOffset) return;
                _levelOffset = value;
                OnPropertyChanged(nameof(LevelOffset));
            }
        }

        /// <summary>
        /// Used to find the most recent map and evaluate MapBasic expressions that read its current
        /// bin levels.
        /// </summary>
        private readonly ITeltaTroApplication _application;

        private readonly DBMSOpenMultipleTablesDialog.DBMSTableDef _tableDef;

        public DBMSOpenMultipleTablesDialog.DBMSTableDef TableDef => _tableDef;

        /// <summary>
        /// Definition of the other table, built when a table is selected. It carries that table's
        /// SRID and its row filter, which is set through ButtonTableRowFilter_OnClick.
        /// </summary>
        private DBMSOpenMultipleTablesDialog.DBMSTableDef _selectedTableDef;

        public DBMSOpenMultipleTablesDialog.DBMSTableDef SelectedTableDef => _selectedTableDef;

        public ITeltaTroScript Script { get; set; } = new TeltaTroScript();

        static public ICommand ExecuteHelp { get; private set; }

        private RoutedCommand _submitCommand;
        /// <summary>
        /// Created once on first access, so the command binding and the XAML refer to the same
        /// instance.
        /// </summary>
        public ICommand SubmitCommand => _submitCommand ?? (_submitCommand = new RoutedCommand());

        /// <summary>
        /// Supplies owners, tables, key column names, the connection handle, open-file checks and
        /// the row filter dialog.
        /// </summary>
        private IDBMSOpenMultipleTablesController _controller;

        private void ExecuteUpdateExistingQueryCommand(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
        }


        /// <summary>
        /// Appends one aliased aggregate for each checked statistic and each selected column, each
        /// with a leading ", ". It advances colsAdded once per item, so later group ordinals stay
        /// correct. Example: two columns with Sum and Max checked add 4 items.
        /// </summary>
        private string AddStatistics(ref int colsAdded)
        {
            // Per column, the order is sum, max, min, avg, median, mode, varpop, variance, stddev.
            // With no selected columns or no checked boxes it returns "" and leaves colsAdded
            // unchanged.
            var cols = "";
            foreach (var col in SelectedColumns)
            {
                if (cbSum.IsChecked == true)
                {
                    // Each alias is the column alias plus a statistic suffix, so a column aliased
                    // pop gives pop_sum, pop_max and so on.
                    cols += $", SUM({TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}_sum{TableDef.QuoteChar}";
                    ++colsAdded;
                }

                if (cbMax.IsChecked == true)
                {
                    cols += $", Max({TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}_max{TableDef.QuoteChar}";
                    ++colsAdded;
                }

                if (cbMin.IsChecked == true)
                {
                    cols += $", Min({TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}_min{TableDef.QuoteChar}";
                    ++colsAdded;
                }

                if (cbAverage.IsChecked == true)
                {
                    cols += $", Avg({TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}_avg{TableDef.QuoteChar}";
                    ++colsAdded;
                }

                if (cbMedian.IsChecked == true)
                {
                    cols += $", Median({TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}_median{TableDef.QuoteChar}";
                    ++colsAdded;
                }

                if (cbMode.IsChecked == true)
                {
                    cols += $", Mode({TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}_mode{TableDef.QuoteChar}";
                    ++colsAdded;
                }

                if (cbPopVar.IsChecked == true)
                {
                    cols += $", VAR_POP({TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}_varpop{TableDef.QuoteChar}";
                    ++colsAdded;
                }

                if (cbSampleVar.IsChecked == true)
                {
                    cols += $", VARIANCE({TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}_variance{TableDef.QuoteChar}";
                    ++colsAdded;
                }

                if (cbStdDev.IsChecked == true)
                {
                    cols += $", STDDEV ({TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}_stddev{TableDef.QuoteChar}";
                    ++colsAdded;
                }
            }
            return cols;
        }

        /// <summary>
        /// Builds the plain select list for select-by-location and skips the key column, because
        /// the caller appends that itself. geometryAdded reports whether an Object (spatial) column
        /// was selected, which decides the cache behaviour.
        /// </summary>
        private string AddColumns(ref int colsAdded, ref bool geometryAdded)
        {

            // Unlike AddStatistics, this builds a list with no leading comma, because the caller
            // has just written "select ".
            var cols = "";

            foreach (var col in SelectedLocationColumns)
            {
                // A reference comparison. The key column is appended by BuildQuery, qualified by
                // Table.Alias.
                if (col != KeyColumn)
                {
                    // A comma is emitted only after the first item, because the caller starts the
                    // string with "select ".
                    cols += $"{(colsAdded > 0 ? ", " : "")}{TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}";
                    ++colsAdded;
                    if (col.ColType == FunctionDTType.Object)
                    {
                        geometryAdded = true;
                    }
                }
            }
            return cols;
        }


        /// <summary>
        /// Translates the chosen relation into a spatial SQL predicate. The order of obj1 and obj2
        /// is kept, so each relation reads as "obj1 relation obj2".
        /// </summary>
        private string FormatOp(RdbSpatialJoinHelper.SpatialRelation op, bool isGeography, string distance, string obj1, string obj2)
        {
            if (op == RdbSpatialJoinHelper.SpatialRelation.Contains)
            {
                return $"ST_CONTAINS({obj1}, {obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.ContainsEntire)
            {
                return $"ST_COVERS({obj1}, {obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.Intersects)
            {
                return $"ST_INTERSECTS({obj1}, {obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.Within)
            {
                return $"ST_WITHIN({obj1} ,{obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.EntirelyWithin)
            {
                return $"ST_COVEREDBY({obj1}, {obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.WithinDistance)
            {
                // Geography uses ST_DWITHIN with the distance as given. Geometry instead tests
                // containment in a buffer of obj2, measured in the table's coordinate units. The
                // negated form always uses ST_DWITHIN.
                return isGeography ? $"ST_DWITHIN({obj1}, {obj2}, {distance})" : $"ST_WITHIN({obj1}, ST_BUFFER({obj2}, {distance}))";
            }

            if (op == RdbSpatialJoinHelper.SpatialRelation.NotContains)
            {
                return $"NOT ST_CONTAINS({obj1}, {obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.NotContainsEntire)
            {
                return $"NOT ST_COVERS({obj1}, {obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.NotIntersects)
            {
                return $"NOT ST_INTERSECTS({obj1}, {obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.NotWithin)
            {
                return $"NOT ST_WITHIN({obj1} ,{obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.NotEntirelyWithin)
            {
                return $"NOT ST_COVEREDBY({obj1}, {obj2})";
            }
            if (op == RdbSpatialJoinHelper.SpatialRelation.NotWithinDistance)
            {
                return $"NOT ST_DWITHIN({obj1}, {obj2}, {distance})";
            }
            // Relations with no mapping, including NoRelation, produce an empty condition.
            return "";
        }

        private string BuildLocationClause()
        {
            // The relation comes from the spatial relation control. NoRelation is blocked by
            // CanExecuteSubmitCommand before BuildQuery runs.
            var op = SpatialRelationControl.SelectedRelation;
            var query = "";
            var dist = "";
            try
            {
                // A distance of zero or less is treated as absent, so dist stays empty and the
                // distance expression ends with an empty argument.
                if (SpatialRelationControl.Distance.HasValue)
                {
                    if (SpatialRelationControl.Distance.Value > 0.0)
                    {
                        // The invariant culture keeps a period as the decimal separator, so 2.5
                        // becomes "2.5" even under a comma locale.
                        dist = SpatialRelationControl.Distance.Value.ToString(CultureInfo.InvariantCulture);
                    }
                }

                // The left operand is always this table's geometry and the right is the other
                // table's geometry, so Contains means this table's geometry contains the other's.
                query = FormatOp(op, TableDef.IsGeography, dist,
                    $"{TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}",
                    $"{TableDef.QuoteChar}{SelectedTable.Alias}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableGeometryColumn.Alias}{TableDef.QuoteChar}");
            }
            catch (Exception ex)
            {
                // For example, a null GeometryColumn or TableGeometryColumn throws inside the
                // interpolation. The user sees the message, and this method returns an empty
                // string.
                MessageBox.Show(ex.Message, Properties.Resources.BuildAggregationQuery_Dialog_Title);
            }

            return query;
        }

        /// <summary>
        /// Within aggregation the mode is chosen as Binning, then ByColumn, then Location; the
        /// first true flag wins. Within binning, H3 is tested before Geohash. Any exception shows a
        /// message and returns an empty string, which ExecutedSubmitCommand treats as "do not
        /// submit".
        /// </summary>
        private string BuildQuery()
        {
            var query = string.Empty;
            try
            {
                if (Aggregation)
                {
                    // Aggregate Query
                    if (Binning)
                    {
                        //  BinningStatistics
                        if (H3)
                        {
                            // H3
                            var groupCnt = 0;
                            // count(*) is always the first select item, so groupCnt starts at 1
                            // before any optional items are added.
                            query = $"select count(*) as {TableDef.QuoteChar}BinCount{TableDef.QuoteChar}";
                            ++groupCnt;
                            var cellColumn = "";

                            if (UseColumn)
                            {
                                // The ":level" placeholder is replaced by the number when the
                                // level is fixed (see ExecutedSubmitCommand). When the level is
                                // dynamic it stays in the query and is bound through
                                // TableDef.Variables.
                                cellColumn = $"H3_CELL_TO_PARENT({TableDef.QuoteChar}{(ComboBoxAggColumn.SelectedItem as TableColumnDataContext)?.Alias}{TableDef.QuoteChar}, :level)";
                            }
                            else if (UseGeometry)
                            {
                                cellColumn = $"H3_POINT_TO_CELL(ST_CENTROID({TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}), :level)";

                            }
                            else if (UseXY)
                            {
                                // H3 takes latitude before longitude.
                                cellColumn = $"H3_LATLNG_TO_CELL({TableDef.QuoteChar}{LatitudeColumn.Alias}{TableDef.QuoteChar}, {TableDef.QuoteChar}{LongitudeColumn.Alias}{TableDef.QuoteChar}, :level)";
                            }
                            if (IncludeLevelColumn)
                            {

                                // BinLevel repeats :level, so in fixed mode this column also
                                // receives the number when ExecutedSubmitCommand substitutes it.
                                query += $", :level as {TableDef.QuoteChar}BinLevel{TableDef.QuoteChar}";
                                ++groupCnt;
                            }
                            query += AddStatistics(ref groupCnt);

                            // The cell expression gets the unquoted alias CELL, and its position
                            // is what the GROUP BY refers to.
                            query += $", {cellColumn} as CELL";
                            ++groupCnt;

                            // gc is the 1-based ordinal of CELL in the select list, and "group by
                            // {gc}" groups on that position. Example: count(*) is 1, BinLevel is
                            // 2, two statistics are 3 and 4, so CELL is 5. Everything appended
                            // after this point must be an aggregate or derived from CELL.
                            var gc = groupCnt;

                            if (KeyColumn != null)
                            {
                                // ANY_VALUE picks one key per cell. This gives each grouped row a
                                // key value under the key column's own alias, which cached opening
                                // relies on.
                                query += $", ANY_VALUE({TableDef.QuoteChar}{KeyColumn.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{KeyColumn.Alias}{TableDef.QuoteChar}";
                                ++groupCnt;
                            }
                            if (ReturnBoundary)
                            {
                                // The boundary is computed from the same cell expression that is
                                // grouped on, so it is constant within each group.
                                query += $", H3_CELL_TO_BOUNDARY({cellColumn}) as GEOG";
                                ++groupCnt;
                                // Tells the consumer of TableDef which object type the GEOG column
                                // holds: polygons for cell boundaries and points for centroids.
                                TableDef.OverrideSpatialObjectType = (int)ObjType.ftPolygon;
                            }
                            else if (ReturnCentroid)
                            {
                                query += $", H3_CELL_TO_POINT({cellColumn}) as GEOG";
                                ++groupCnt;
                                TableDef.OverrideSpatialObjectType = (int)ObjType.ftPoint;
                            }
                            else if (ReturnAggregatedCentroid)
                            {
                                // Dialect function names come from the connection. The result
                                // averages the latitudes and longitudes of this table's geometries
                                // within each cell.
                                string latExpr = $"{Connection.FunctionName(DbmsFunctions.Avg)}({Connection.FunctionName(DbmsFunctions.Latitude)}({TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}))";
                                string lonExpr = $"{Connection.FunctionName(DbmsFunctions.Avg)}({Connection.FunctionName(DbmsFunctions.Longitude)}({TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}))";
                                // Geography tables build coordinates and planar tables build a
                                // point. Both arguments are passed as one comma-joined string,
                                // latitude first.
                                string fullExprTxt = Connection.FunctionCall(TableDef.IsGeography ? DbmsFunctions.CreateCoordinates : DbmsFunctions.Point, $"{latExpr}, {lonExpr}");
                                query += $", {fullExprTxt} as GEOG";
                                ++groupCnt;
                                TableDef.OverrideSpatialObjectType = (int)ObjType.ftPoint;
                            }

                            // The table is addressed as three parts, QualName.OwnerName.TableName,
                            // each wrapped in the table's quote character.
                            query += $" FROM {TableDef.QuoteChar}{TableDef.QualName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.OwnerName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}";
                            // RowFilterString is appended as is. It is expected to carry its own
                            // leading " where ..." text, or to be empty.
                            query += TableDef.RowFilterString;
                            // With fixed levels, ":level" is later replaced by a number. Grouping
                            // by ordinal then groups on that evaluated cell value.
                            query += $" group by {gc}";
                        }
                        else if (Geohash)
                        {
                            // Geohash
                            var groupCnt = 0;
                            query = $"select count(*) as {TableDef.QuoteChar}BinCount{TableDef.QuoteChar}";
                            ++groupCnt;
                            var cellColumn = "";

                            if (UseColumn)
                            {
                                // The Geohash branch builds its calls through
                                // Connection.FunctionCall, so the function names follow the
                                // connection's dialect. The H3 branch writes its names literally.
                                cellColumn = Connection.FunctionCall(DbmsFunctions.GeohashParent, $"{TableDef.QuoteChar}{(ComboBoxAggColumn.SelectedItem as TableColumnDataContext)?.Alias}{TableDef.QuoteChar}", ":level");
                            }
                            else if (UseGeometry)
                            {
                                cellColumn = Connection.FunctionCall(DbmsFunctions.Centroid, $"{TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}");
                                // The Geohash is computed from the centroid, so non-point
                                // geometries are first reduced to a single point.
                                cellColumn = Connection.FunctionCall(DbmsFunctions.GeohashFromPoint, cellColumn, ":level");
                            }
                            else if (UseXY)
                            {
                                // Longitude comes first here, while the H3 LatLng call above takes
                                // latitude first.
                                cellColumn = Connection.FunctionCall(DbmsFunctions.CreateCoordinates, $"{TableDef.QuoteChar}{LongitudeColumn.Alias}{TableDef.QuoteChar}, {TableDef.QuoteChar}{LatitudeColumn.Alias}{TableDef.QuoteChar}");
                                cellColumn = Connection.FunctionCall(DbmsFunctions.GeohashFromPoint, cellColumn, ":level");
                            }
                            if (IncludeLevelColumn)
                            {

                                query += $", :level as {TableDef.QuoteChar}BinLevel{TableDef.QuoteChar}";
                                ++groupCnt;
                            }
                            query += AddStatistics(ref groupCnt);

                            if (KeyColumn != null)
                            {
                                // In this branch the key is added before the cell, so it shifts
                                // the cell's ordinal by one.
                                query += $", {Connection.FunctionCall(DbmsFunctions.Any_Value, $"{TableDef.QuoteChar}{KeyColumn.Alias}{TableDef.QuoteChar}")} as {TableDef.QuoteChar}{KeyColumn.Alias}{TableDef.QuoteChar}";
                                ++groupCnt;
                            }

                            query += $", {cellColumn} as GEOHASH";
                            ++groupCnt;

                            // GEOHASH is the group ordinal here. Unlike the H3 branch, the key
                            // column's ANY_VALUE comes before the cell, so it counts toward gc.
                            var gc = groupCnt;

                            if (ReturnBoundary)
                            {
                                // Geography and planar tables get different Geohash-to-shape
                                // functions, so GEOG matches the table's spatial type.
                                if (TableDef.IsGeography)
                                {
                                    query += $", {Connection.FunctionCall(DbmsFunctions.GeographyFromGeohash, cellColumn)} as GEOG";
                                }
                                else
                                {
                                    query += $", {Connection.FunctionCall(DbmsFunctions.GeometryFromGeohash, cellColumn)} as GEOG";
                                }

                                ++groupCnt;
                                TableDef.OverrideSpatialObjectType = (int)ObjType.ftPolygon;
                            }
                            else if (ReturnCentroid)
                            {
                                if (TableDef.IsGeography)
                                {
                                    query += $", {Connection.FunctionCall(DbmsFunctions.PointFromGeohash, cellColumn)} as GEOG";
                                }
                                else
                                {
                                    query += $", {Connection.FunctionCall(DbmsFunctions.GeometryPointFromGeohash, cellColumn)} as GEOG";
                                }

                                ++groupCnt;
                                TableDef.OverrideSpatialObjectType = (int)ObjType.ftPoint;
                            }
                            else if (ReturnAggregatedCentroid)
                            {
                                string latColumn = Connection.FunctionCall(DbmsFunctions.Latitude, $"{TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}");
                                string lonColumn = Connection.FunctionCall(DbmsFunctions.Longitude, $"{TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}");

                                string latExpr = Connection.FunctionCall(DbmsFunctions.Avg, $"{latColumn}");
                                string lonExpr = Connection.FunctionCall(DbmsFunctions.Avg, $"{lonColumn}");
                                string fullExprTxt = Connection.FunctionCall(TableDef.IsGeography ? DbmsFunctions.CreateCoordinates : DbmsFunctions.Point, latExpr, lonExpr);
                                query += $", {fullExprTxt} as GEOG";
                                ++groupCnt;
                                TableDef.OverrideSpatialObjectType = (int)ObjType.ftPoint;
                            }

                            query += $" FROM {TableDef.QuoteChar}{TableDef.QualName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.OwnerName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}";
                            query += TableDef.RowFilterString;
                            query += $" group by {gc}";
                        }

                    }
                    else if (ByColumn)
                    {
                        // By column
                        var groupCnt = 0;
                        // Group mode counts rows as GroupCount, whereas binning uses BinCount.
                        query = $"select count(*) as {TableDef.QuoteChar}GroupCount{TableDef.QuoteChar}";
                        ++groupCnt;
                        // Reads the combo box directly. With nothing selected, the alias is null
                        // and an empty quoted identifier is written.
                        var groupColumn = $"{TableDef.QuoteChar}{(ComboBoxGroupByColumn.SelectedItem as TableColumnDataContext)?.Alias}{TableDef.QuoteChar}";

                        query += $", {groupColumn}";
                        ++groupCnt;

                        // The group column is always the 2nd select item, so gc is 2. Statistics
                        // and geometry come after it and must be aggregates.
                        var gc = groupCnt;

                        query += AddStatistics(ref groupCnt);

                        // Unlike the binning and location branches, these two outputs are
                        // independent ifs, so both can be appended when both options are set.
                        if (ReturnAggregatedCentroid)
                        {
                            string latExpr = $"{Connection.FunctionName(DbmsFunctions.Avg)}({Connection.FunctionName(DbmsFunctions.Latitude)}({TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}))";
                            string lonExpr = $"{Connection.FunctionName(DbmsFunctions.Avg)}({Connection.FunctionName(DbmsFunctions.Longitude)}({TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}))";
                            string fullExprTxt = Connection.FunctionCall(TableDef.IsGeography ? DbmsFunctions.CreateCoordinates : DbmsFunctions.Point, $"{latExpr}, {lonExpr}");
                            query += $", {fullExprTxt} as GEOG";
                            ++groupCnt;
                        }
                        if (ReturnAggregatedGeometry)
                        {
                            query += $", ST_UNION_AGG({TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}) as GEOG";
                            ++groupCnt;
                        }

                        // Here the key is appended after the group column and the statistics, so
                        // it does not move gc away from 2.
                        if (KeyColumn != null)
                        {
                            query += $", {Connection.FunctionName(DbmsFunctions.Any_Value)}({TableDef.QuoteChar}{KeyColumn.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{KeyColumn.Alias}{TableDef.QuoteChar}";
                            ++groupCnt;
                        }

                        query += $" FROM {TableDef.QuoteChar}{TableDef.QualName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.OwnerName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}";
                        query += TableDef.RowFilterString;
                        query += $" group by {gc}";

                    }
                    else if (Location)
                    {
                        // By location
                        var groupCnt = 0;
                        query = $"select count(*) as {TableDef.QuoteChar}GroupCount{TableDef.QuoteChar}";
                        ++groupCnt;
                        if (SelectedLabelColumns.Count > 0)
                        {
                            foreach (var col in SelectedLabelColumns)
                            {
                                // Each label column comes from the other table, qualified by its
                                // alias and wrapped in ANY_VALUE so that it is valid in a grouped
                                // query.
                                query += $", {Connection.FunctionName(DbmsFunctions.Any_Value)}({TableDef.QuoteChar}{SelectedTable.Alias}{TableDef.QuoteChar}.{TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}) as {TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}";
                                ++groupCnt;
                            }

                        }

                        query += AddStatistics(ref groupCnt);

                        // The group column belongs to the other table. Each group is therefore one
                        // row of that table, and the count measures how many of this table's rows
                        // relate to it.
                        var groupColumn = $"{TableDef.QuoteChar}{SelectedTable.Alias}{TableDef.QuoteChar}.{TableDef.QuoteChar}{GroupByColumn.Alias}{TableDef.QuoteChar}";
                        query += $", {groupColumn}";
                        ++groupCnt;

                        // gc points at the selected table's group column, which is the last item
                        // added before it. Every earlier item is count(*), ANY_VALUE(...) or a
                        // statistic.
                        var gc = groupCnt;
                        if (ReturnBoundary)
                        {
                            // Boundary and centroid here come from the other table's geometry,
                            // which is the same for every row in a group.
                            query += $", {Connection.FunctionName(DbmsFunctions.Any_Value)}({TableDef.QuoteChar}{SelectedTable.Alias}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableGeometryColumn.Alias}{TableDef.QuoteChar}) as GEOG";
                            ++groupCnt;
                            TableDef.OverrideSpatialObjectType = (int)ObjType.ftPolygon;
                        }
                        else if (ReturnCentroid)
                        {
                            query += $", {Connection.FunctionName(DbmsFunctions.Any_Value)}({Connection.FunctionName(DbmsFunctions.Centroid)}({TableDef.QuoteChar}{SelectedTable.Alias}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableGeometryColumn.Alias}{TableDef.QuoteChar})) as GEOG";
                            ++groupCnt;
                            TableDef.OverrideSpatialObjectType = (int)ObjType.ftPoint;
                        }
                        else if (ReturnAggregatedCentroid)
                        {
                            // The averaged centroid and the union use this table's geometry,
                            // qualified by its table name, because these aggregate the matched
                            // rows.
                            string latExpr = $"{Connection.FunctionName(DbmsFunctions.Avg)}({Connection.FunctionName(DbmsFunctions.Latitude)}({TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}))";
                            string lonExpr = $"{Connection.FunctionName(DbmsFunctions.Avg)}({Connection.FunctionName(DbmsFunctions.Longitude)}({TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}))";
                            string fullExprTxt = Connection.FunctionCall(TableDef.IsGeography ? DbmsFunctions.CreateCoordinates : DbmsFunctions.Point, $"{latExpr}, {lonExpr}");

                            query += $", {fullExprTxt} as GEOG";
                            ++groupCnt;
                            TableDef.OverrideSpatialObjectType = (int)ObjType.ftPoint;
                        }
                        else if (ReturnAggregatedGeometry)
                        {
                            query += $", ST_UNION_AGG({TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{GeometryColumn.Alias}{TableDef.QuoteChar}) as GEOG";
                            ++groupCnt;
                        }

                        // Both tables are listed in FROM without a JOIN keyword. They are joined
                        // only through the spatial condition added to WHERE below.
                        query += $" FROM {TableDef.QuoteChar}{TableDef.QualName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{SelectedSchema}{TableDef.QuoteChar}.{TableDef.QuoteChar}{SelectedTable.Alias}{TableDef.QuoteChar}";
                        query += $", {TableDef.QuoteChar}{TableDef.QualName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.OwnerName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}";

                        query += TableDef.RowFilterString;
                        // When a row filter already opened the WHERE clause, the join condition is
                        // joined to it with AND; otherwise a new WHERE is opened here.
                        if (!string.IsNullOrEmpty(TableDef.RowFilterString))
                        {
                            query += " and ";
                        }
                        else
                        {
                            query += " where ";
                        }
                        if (SelectedTableDef != null)
                        {
                            if (!string.IsNullOrEmpty(SelectedTableDef.RowFilterString))
                            {

                                // This drops the first 8 characters of the other table's filter.
                                // It assumes the stored filter starts with a fixed 8-character
                                // prefix (such as " where ") so that only the condition remains,
                                // and it throws when the string is shorter than 8 characters.
                                var row2 = SelectedTableDef.RowFilterString.Substring(8);
                                query += row2;
                                query += " and ";
                            }
                        }
                        // With no SelectedTable or TableGeometryColumn, this returns an empty
                        // string and leaves a dangling "where"/"and". When an exception is caught
                        // around BuildQuery, it returns an empty query instead.
                        query += BuildLocationClause();
                        // The spatial condition is the last part of WHERE, so GROUP BY follows it
                        // directly.
                        query += $" group by {gc}";
                    }
                }
                else
                {
                    // Select-by-location lists rows with no grouping. colCnt only controls where
                    // commas go.
                    var colCnt = 0;
                    var geoZColAdded = false;

                    // Query
                    query = "select ";
                    query += AddColumns(ref colCnt, ref geoZColAdded);

                    if (SelectedLabelColumns.Count > 0)
                    {
                        foreach (var col in SelectedLabelColumns)
                        {
                            // Label columns of the other table follow this table's columns. Like
                            // AddColumns, they record whether any Object-typed column was output.
                            query += $"{(colCnt > 0 ? ", " : "")}{TableDef.QuoteChar}{SelectedTable.Alias}{TableDef.QuoteChar}.{TableDef.QuoteChar}{col.Alias}{TableDef.QuoteChar}";
                            ++colCnt;
                            if (col.ColType == FunctionDTType.Object)
                            {
                                geoZColAdded = true;
                            }
                        }
                    }
                    if (KeyColumn != null)
                    {
                        // The key is qualified by Table.Alias, and it is always appended after a
                        // comma.
                        var keyColumn = $"{TableDef.QuoteChar}{Table.Alias}{TableDef.QuoteChar}.{TableDef.QuoteChar}{(KeyColumn).Alias}{TableDef.QuoteChar}";
                        query += $", {keyColumn}";
                    }

                    // Here this table comes first in FROM and the other table second, the reverse
                    // of the aggregation-by-location order.
                    query += $" FROM {TableDef.QuoteChar}{TableDef.QualName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.OwnerName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{TableDef.TableName}{TableDef.QuoteChar}";
                    query += $", {TableDef.QuoteChar}{TableDef.QualName}{TableDef.QuoteChar}.{TableDef.QuoteChar}{SelectedSchema}{TableDef.QuoteChar}.{TableDef.QuoteChar}{SelectedTable.Alias}{TableDef.QuoteChar}";

                    query += TableDef.RowFilterString;
                    if (!string.IsNullOrEmpty(TableDef.RowFilterString))
                    {
                        query += " and ";
                    }
                    else
                    {
                        query += " where ";
                    }
                    if (SelectedTableDef != null)
                    {
                        if (!string.IsNullOrEmpty(SelectedTableDef.RowFilterString))
                        {

                            var row2 = SelectedTableDef.RowFilterString.Substring(8);
                            query += row2;
                            query += " and ";
                        }
                    }

                    query += BuildLocationClause();
                    // This value is overwritten in ExecutedSubmitCommand, which sets
                    // CacheBehaviorAutoFix right after calling BuildQuery.
                    TableDef.CacheBehavior = geoZColAdded ? CacheBehaviorAutoFix : CacheBehaviorDefault;

                }

            }
            catch (Exception ex)
            {
                // Any failure empties the whole query rather than returning a partial string.
                // ExecutedSubmitCommand then leaves the dialog open.
                MessageBox.Show(ex.Message, Properties.Resources.BuildAggregationQuery_Dialog_Title);
                query = string.Empty;
            }

            return query;
        }

        private void ExecutedSubmitCommand(object sender, ExecutedRoutedEventArgs e)
        {

            // The query is built first, because the table name below is derived from the same
            // choices.
            TableDef.Expert = true;

            var builtQuery = BuildQuery();
            // An empty result comes from a caught exception in BuildQuery. Returning here keeps
            // the dialog open and leaves TabFile unchanged.
            if (string.IsNullOrEmpty(builtQuery)) return;
            TableDef.Query = builtQuery;

            // The new table file keeps the original directory and extension. Only the base name is
            // rebuilt from the chosen mode.
            var directoryPath = Path.GetDirectoryName(TableDef.TabFile);
            var justTabName = Path.GetFileNameWithoutExtension(TableDef.TabFile);
            var justTabExt = Path.GetExtension(TableDef.TabFile);

            // These are defaults for every mode. The branches below change them only for dynamic
            // binning, which uses the delayed refresh.
            TableDef.CacheThemeRefresh = CacheRefreshImmediately;
            TableDef.CacheBehavior = CacheBehaviorAutoFix;

            try
            {
                if (Binning)
                {
                    // A grouped result with no key column cannot be cached per row, so it is
                    // opened linked. That means the level is fixed even when the dialog shows
                    // dynamic.
                    if (KeyColumn == null)
                    {
                        // Linked is set without the cache settings. A fixed-level binned table
                        // that has a key matches neither branch, so its Linked value stays as it
                        // was.
                        TableDef.Linked = true;
                    }
                    else if (DynamicLevel)
                    {
                        // A dynamic level needs a live, cached table, because the query is
                        // re-evaluated as the map's level changes.
                        TableDef.Linked = false;
                        TableDef.Cache = true;
                        TableDef.CacheBehavior = CacheBehaviorAutoFix;
                        TableDef.CacheThemeRefresh = CacheRefreshDelayed;
                    }

                    // H3
                    if (H3)
                    {
                        // H3
                        justTabName += " H3";
                        // Example: base name Stores becomes "Stores H3". A centroid choice wraps
                        // it through a resource format, and a fixed level then appends " 7".
                        if (ReturnCentroid)
                        {
                            justTabName = string.Format(Properties.Resources.BuildAggregationQuery_Center_Name, justTabName);
                        }
                        if (ReturnAggregatedCentroid)
                        {
                            justTabName = string.Format(Properties.Resources.BuildAggregationQuery_AvgCenter_Name, justTabName);
                        }
                        // In dynamic mode the level is evaluated per map through mapperinfo. It is
                        // the map's own level for this bin type plus the user offset, so one query
                        // follows zoom changes.
                        if (DynamicLevel)
                        {
                            // Refer to H3 level at render and select time
                            TableDef.CacheExpression = $"mapperinfo(CurContext(4), MAPPER_INFO_H3_LEVEL, mapperinfo(CurContext(4), MAPPER_INFO_LEVEL_OFFSET) + {LevelOffset})";
                            // Both strings use the same mapperinfo expression. Variables supplies
                            // the value bound to the name level, which is the :level placeholder
                            // left in the query.
                            TableDef.Variables = $"level=2=mapperinfo(CurContext(4), MAPPER_INFO_H3_LEVEL, mapperinfo(CurContext(4), MAPPER_INFO_LEVEL_OFFSET) + {LevelOffset})";

                        }
                        else
                        {
                            // Fixed H3
                            TableDef.Query = TableDef.Query.Replace(":level", $"{LevelOffset}");
                            justTabName = $"{justTabName} {LevelOffset}";

                        }
                    }
                    else if (Geohash)
                    {
                        // Geohash
                        justTabName += " Geohash";
                        if (ReturnCentroid)
                        {
                            justTabName = string.Format(Properties.Resources.BuildAggregationQuery_Center_Name, justTabName);
                        }
                        if (ReturnAggregatedCentroid)
                        {
                            justTabName = string.Format(Properties.Resources.BuildAggregationQuery_AvgCenter_Name, justTabName);
                        }
                        if (DynamicLevel)
                        {
                            // Refer to Geohash level at render and select time
                            TableDef.CacheExpression = $"mapperinfo(CurContext(4), MAPPER_INFO_GEOHASH_LEVEL, mapperinfo(CurContext(4), MAPPER_INFO_LEVEL_OFFSET) + {LevelOffset})";
                            TableDef.Variables = $"level=2=mapperinfo(CurContext(4), MAPPER_INFO_GEOHASH_LEVEL, mapperinfo(CurContext(4), MAPPER_INFO_LEVEL_OFFSET) + {LevelOffset})";

                        }
                        else
                        {
                            // Fixed Geohash
                            TableDef.Query = TableDef.Query.Replace(":level", $"{LevelOffset}");
                            justTabName = $"{justTabName} {LevelOffset}";

                        }
                    }

                }
                else if (ByColumn)
                {
                    // By Column

                    if (KeyColumn == null)
                    {
                        TableDef.Linked = true;
                    }
                    else if (!TableDef.Linked.GetValueOrDefault(false))
                    {
                        // By column caches only a live table with a key. Otherwise the table is
                        // linked, or it keeps the linked state it already had.
                        TableDef.Cache = true;
                        TableDef.CacheBehavior = CacheBehaviorAutoFix;
                        TableDef.CacheThemeRefresh = CacheRefreshImmediately;

                    }
                    // GroupByColumn.Alias is read here. If it throws, the catch below keeps the
                    // name built up to that point.
                    justTabName = string.Format(Properties.Resources.BuildAggregationQuery_ByColumnTable, justTabName, GroupByColumn.Alias);
                }
                else if (Location)
                {
                    // By location

                    if (Aggregation)
                    {
                        // Aggregation by location groups on the other table, so linking depends on
                        // that table's key rather than this one's.
                        if (TableKeyColumn == null)
                        {
                            TableDef.Linked = true;
                        }
                        else if (!TableDef.Linked.GetValueOrDefault(false))
                        {
                            TableDef.Linked = false;
                            TableDef.Cache = true;
                            TableDef.CacheBehavior = CacheBehaviorAutoFix;
                            TableDef.CacheThemeRefresh = CacheRefreshImmediately;

                        }
                    }
                    else
                    {
                        // Select-by-location returns this table's rows, so its own key decides
                        // whether the result can be cached.
                        if (KeyColumn == null)
                        {
                            TableDef.Linked = true;
                        }
                        else if (!TableDef.Linked.GetValueOrDefault(false))
                        {
                            TableDef.Linked = false;
                            TableDef.Cache = true;
                            TableDef.CacheBehavior = CacheBehaviorAutoFix;
                            TableDef.CacheThemeRefresh = CacheRefreshImmediately;

                        }
                    }
                    // The name includes the relation's operator text and the other table's alias.
                    justTabName = string.Format(Properties.Resources.BuildAggregationQuery_ByLocation, justTabName, RdbSpatialJoinHelper.RelationToOperator(SpatialRelationControl.SelectedRelation), SelectedTable.Alias);
                }
            }
            catch (Exception)
            {
                // Errors while naming or configuring are swallowed. The dialog still picks a file
                // name and closes with the name reached so far.
                Console.WriteLine();
            }

            // Picks a table file name that is not already open by appending _1, _2, and so on. The
            // check compares spaces replaced with underscores, but the stored name keeps its
            // spaces.
            var i = 1;
            var tabname = justTabName;
            // Example: "Stores H3 7" is checked as Stores_H3_7.tab. If that is open, the next
            // candidate is "Stores H3 7_1", checked as Stores_H3_7_1.tab.
            while (_controller.IsFileOpen(Path.Combine(directoryPath, tabname.Replace(" ", "_") + justTabExt)))
            {
                tabname = justTabName + "_" + i++;
            }

            // TabFile and FriendlyName keep the spaced name, even though the open-file check used
            // underscores.
            TableDef.TabFile = Path.Combine(directoryPath, tabname + justTabExt);
            TableDef.FriendlyName = tabname;

            // Setting DialogResult ends the modal loop. The caller then reads the query and
            // settings from TableDef.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Returns true when any of the nine statistic boxes is checked. A box in the indeterminate
        /// state does not count.
        /// </summary>
        private bool OneChecked()
        {
            if (cbMax.IsChecked != true &&
                cbMin.IsChecked != true &&
                cbAverage.IsChecked != true &&
                cbMedian.IsChecked != true &&
                cbMode.IsChecked != true &&
                cbPopVar.IsChecked != true &&
                cbSampleVar.IsChecked != true &&
                cbStdDev.IsChecked != true &&
                cbSum.IsChecked != true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// WPF calls this repeatedly while the dialog is shown. It recomputes the enabled state and
        /// the hint text from the current state each time.
        /// </summary>
        private void CanExecuteSubmitCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            var oneChecked = OneChecked();

            // Aggregation requires a valid choice for the active mode, plus statistics and columns
            // that match: either both are given or neither is. Select-by-location requires another
            // table, a relation, a distance when one is needed, and at least one output column.
            e.CanExecute = (Aggregation && ((
                                               (Binning && (H3 || Geohash) && ((
                                                                                   UseGeometry && HasCompatibleBinGeometry) ||
                                                                               (UseColumn &&
                                                                                (ComboBoxAggColumn.SelectedItem != null)) ||
                                                                               (UseXY && LongitudeColumn != null &&
                                                                                LatitudeColumn != null)) &&
                                                (ReturnBoundary || ReturnCentroid || (ReturnAggregatedCentroid && HasCompatibleBinGeometry)))
                                               ||
                                               (ByColumn && GroupByColumn != null &&
                                                ((ReturnAggregatedGeometry && CanAggregateGeometry) | ReturnAggregatedCentroid))
                                               ||
                                               (Location && SelectedTable != null &&
                                                GroupByColumn != null &&
                                                ((ReturnAggregatedGeometry && CanAggregateGeometry) ||
                                                 !ReturnAggregatedGeometry) &&
                                                SpatialRelationControl.SelectedRelation !=
                                                RdbSpatialJoinHelper.SpatialRelation.NoRelation &&
                                                !(SpatialRelationControl.SelectedRelation ==
                                                  RdbSpatialJoinHelper.SpatialRelation.WithinDistance &&
                                                  !SpatialRelationControl.Distance.HasValue)))
                                               && ((oneChecked && SelectedColumns.Count > 0) || (!oneChecked && SelectedColumns.Count == 0))))
                                           ||
                                           !Aggregation && SelectedTable != null &&
                                           SpatialRelationControl.SelectedRelation !=
                                           RdbSpatialJoinHelper.SpatialRelation.NoRelation &&
                                           !(SpatialRelationControl.SelectedRelation ==
                                             RdbSpatialJoinHelper.SpatialRelation.WithinDistance &&
                                             !SpatialRelationControl.Distance.HasValue) &&
                                           SelectedLocationColumns.Count > 0;

            // Only the first failing rule sets a message and returns. The two Binning geometry
            // checks do not return, so a later check can overwrite their message.
            if (e.CanExecute == false)
            {
                // The messages below mirror the enable rules, so the first unmet rule becomes the
                // hint shown next to OK.
                if (Aggregation)
                {
                    if (Binning)
                    {
                        if (UseColumn && ComboBoxAggColumn.SelectedItem == null)
                        {
                            OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_SelectColumn;
                            return;
                        }

                        if (UseXY)
                        {
                            if (LongitudeColumn == null || LatitudeColumn == null)
                            {
                                OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_LatLong;
                                return;
                            }
                        }
                        if (UseGeometry && !HasCompatibleBinGeometry)
                        {
                            OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_BinGeometry;
                        }

                        if (ReturnAggregatedCentroid && !HasCompatibleBinGeometry)
                        {
                            OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_AvgGeometryNotValid;
                        }
                    }
                    if (ByColumn)
                    {
                        if (GroupByColumn == null)
                        {
                            OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_GroupColumn;
                            return;
                        }
                        if (ReturnAggregatedGeometry && !CanAggregateGeometry)
                        {
                            OkMessage =
                                Properties.Resources.BuildAggregationQuery_OkMessage_ReturnGeometry;
                            return;
                        }
                        if (!ReturnAggregatedGeometry && !ReturnAggregatedCentroid)
                        {
                            OkMessage =
                                Properties.Resources.BuildAggregationQuery_OkMessage_ReturnGeometry;
                            return;
                        }
                    }
                    if (Location)
                    {
                        if (SelectedTable == null)
                        {
                            OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_SelectTable;
                            return;
                        }
                        if (GroupByColumn == null)
                        {
                            OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_GroupColumn;
                            return;
                        }
                        if (ReturnAggregatedGeometry && !CanAggregateGeometry)
                        {
                            OkMessage =
                                Properties.Resources.BuildAggregationQuery_OkMessage_ReturnGeometry;
                            return;
                        }
                        if (SpatialRelationControl.SelectedRelation ==
                            RdbSpatialJoinHelper.SpatialRelation.NoRelation)
                        {
                            OkMessage =
                                Properties.Resources.BuildAggregationQuery_OkMessage_SelectRelation;
                            return;
                        }

                        if (SpatialRelationControl.SelectedRelation ==
                            RdbSpatialJoinHelper.SpatialRelation.WithinDistance)
                        {
                            if (!SpatialRelationControl.Distance.HasValue)
                            {
                                OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_NoDistance;
                                return;
                            }
                        }
                    }
                    // Statistics and columns must come together. Checked boxes with no columns, or
                    // columns with no boxes, block submission with their own messages.
                    if (oneChecked && SelectedColumns.Count == 0)
                    {
                        OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_OneChecked;
                        return;
                    }
                    if (!oneChecked && SelectedColumns.Count > 0)
                    {
                        OkMessage =
                            Properties.Resources.BuildAggregationQuery_OkMessage_OneNotChecked;
                        return;
                    }

                }
                else
                {
                    // Select-by-location checks the other table, the relation, the distance and
                    // the output columns, in that order.
                    if (SelectedTable == null)
                    {
                        OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_SelectTable;
                        return;
                    }
                    if (SpatialRelationControl.SelectedRelation == RdbSpatialJoinHelper.SpatialRelation.NoRelation)
                    {
                        OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_SelectRelation;
                        return;
                    }
                    if (SpatialRelationControl.SelectedRelation ==
                        RdbSpatialJoinHelper.SpatialRelation.WithinDistance)
                    {
                        if (!SpatialRelationControl.Distance.HasValue)
                        {
                            OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_NoDistance;
                            return;
                        }
                    }
                    if (SelectedLocationColumns.Count == 0)
                    {
                        OkMessage = Properties.Resources.BuildAggregationQuery_OkMessage_NoColumns;
                        return;
                    }

                }
            }
            else
            {
                // Clearing the message when the command is enabled hides the red hint line.
                OkMessage = "";
            }
        }

        /// <summary>
        /// Unlike the other setters, this always raises the notification, even when the value has
        /// not changed.
        /// </summary>
        private string _info;

        public string Info
        {
            get { return _info; }
            set
            {
                _info = value;
                OnPropertyChanged(nameof(Info));
            }
        }

        /// <summary>
        /// Tells the user whether the result will be live, linked, or linked because a key is
        /// missing. It is set in the constructor and on table selection.
        /// </summary>
        private string _tableMessage;

        public string TableMessage
        {
            get { return _tableMessage; }
            set
            {
                if (value == _tableMessage) return;
                _tableMessage = value;
                OnPropertyChanged(nameof(TableMessage));
            }
        }

        /// <summary>
        /// Hint text bound in XAML. CanExecuteSubmitCommand sets it to a reason when disabled and
        /// to an empty string when enabled.
        /// </summary>
        private string _okMessage;

        public string OkMessage
        {
            get { return _okMessage; }
            set
            {
                if (value == _okMessage) return;
                _okMessage = value;
                OnPropertyChanged(nameof(OkMessage));
            }
        }

        /// <summary>
        /// True only for a table that is not linked and has a key. This gives the same result as
        /// DynamicEnabled.
        /// </summary>
        public bool EnableDynamic
        {
            get
            {
                return KeyColumn != null && !TableDef.Linked.GetValueOrDefault(false);
            }
        }


        private void ComboBoxSourceTables_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reacts only when exactly one item was added to the selection.
            if (sender is ComboBox && e.AddedItems.Count == 1)
            {
                UpdateInfo();
            }
        }

        private void SaveDialogSettings()
        {
        }

        private void RestoreDialogSettings()
        {
            UpdateInfo();
        }

        private void UpdateInfo()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The setters pass the property name explicitly, and CallerMemberName fills it in only
            // when no name is given.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void BuildAggregationQuery_OnKeyUp(object sender, KeyEventArgs e)
        {
            // Only a plain F1, with no modifier keys, opens help. The key is then marked handled
            // so it does not bubble further.
            if (e.Key == Key.F1 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                ExecuteHelp.Execute(null);
                e.Handled = true;
            }
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {

        }

        private void ComboBoxStringsAdv_OnDropDownOpened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Static, so the guard is shared by every instance of this dialog, not only the current
        /// one.
        /// </summary>
        private static bool _inSelChanged;

        /// <summary>
        /// Rebuilt in UpdateSpatialRelationSelected. It holds spatial join conditions, and the
        /// first one could set the relation.
        /// </summary>
        private List<ConditionBase> JoinSuggestions { get; } = new List<ConditionBase>();

        /// <summary>
        /// True once a table is chosen in the Location group. The schema handler resets it to
        /// false.
        /// </summary>
        private bool _tableIsSelected;

        public bool TableIsSelected
        {
            get { return _tableIsSelected; }
            set
            {
                if (value == _tableIsSelected) return;
                _tableIsSelected = value;
                OnPropertyChanged(nameof(TableIsSelected));
            }
        }

        private void ComboBoxLocationLabelTable_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Receives the SRID of the other table's geometry column through the ref argument.
            var srid = 0;
            // Setting SelectedTable = null below raises this handler again, so this flag stops the
            // handler from running inside itself.
            if (_inSelChanged) return;
            try
            {
                _inSelChanged = true;


                if (SelectedTable != null)
                {
                    TableIsSelected = true;
                    // The other table's column lists and key are reset before being rebuilt, so
                    // nothing from a previously selected table remains.
                    TableColumns.Clear();
                    TableNumericColumns.Clear();
                    TableKeyColumn = null;
                    // Column numbers start at 1 here and are assigned directly. The constructor
                    // instead counts from 0 and adds 1.
                    var columnIndex = (short)1;
                    var s = MICore.Instance.CoreController.GetConnectionTableCols(_controller.Handle(), SelectedSchema, SelectedTable.Alias, out var colCount);

                    // The other table's key column name, matched by exact string equality in the
                    // loop below.
                    var otherColKeyColumnName = _controller.GetTableKeyColumn(SelectedSchema, SelectedTable.Alias);

                    // A new definition for the other table, holding its name, owner and qualifier.
                    // Its SRID is filled below, and its row filter is set through the filter
                    // button.
                    var dbmsTableDef = new DBMSOpenMultipleTablesDialog.DBMSTableDef()
                    {
                        TableName = SelectedTable.Alias,
                        OwnerName = SelectedSchema,
                        QualName = TableDef.QualName,
                    };

                    _selectedTableDef = dbmsTableDef;
                    foreach (var col in s)
                    {
                        var c = new Column(null);

                        c.Name = col.Name;
                        c.Editable = true;
                        c.Num = columnIndex++;
                        if (col.Type == (int)ColumnType.Geometry)
                        {
                            c.Type = ColumnType.Object;
                            if (_selectedTableDef.Srid < 1)
                            {
                                // The lookup uses Connection.Handle, while the column list above
                                // came from the controller's handle.
                                MICore.Instance.CoreController.GetConnectionTableSrid(Connection.Handle, _selectedTableDef.OwnerName, _selectedTableDef.TableName, col.Name, ref srid);
                                _selectedTableDef.Srid = srid;
                            }
                        }
                        else
                        {
                            c.Type = ColumnTypeExtension.FromAllTypeType(col.Type);
                        }

                        var colDC = new TableColumnDataContext(null, c);
                        // Geometry columns are kept out of TableColumns, so they cannot be picked
                        // as labels or as the group column. The last geometry column found is the
                        // one used in the join.
                        if (col.Type == (int)ColumnType.Geometry)
                        {
                            TableHasGeometry = true;
                            TableGeometryColumn = colDC;
                        }
                        else
                        {
                            TableColumns.Add(colDC);
                        }

                        if (col.Type != (int)ColumnType.Geometry)
                        {
                            switch ((ColumnType)col.Type)
                            {
                                case ColumnType.Float:
                                case ColumnType.Integer:
                                case ColumnType.SmallInt:
                                case ColumnType.Double:
                                case ColumnType.Decimal:
                                    TableNumericColumns.Add(colDC);
                                    break;
                            }
                        }

                        // The other table's key becomes the group column by default, since
                        // grouping by location is keyed on it.
                        if (c.Name == otherColKeyColumnName)
                        {
                            TableKeyColumn = colDC;
                            // Preselects the key as the group column, so aggregation by location
                            // starts with a valid group.
                            GroupByColumn = TableKeyColumn;
                        }
                    }
                    // The message is chosen from the other table's key and from whether this table
                    // is linked.
                    if (TableKeyColumn == null && !TableDef.Linked.GetValueOrDefault(false))
                    {
                        TableMessage =
                            Properties.Resources.About_TableMessage_LinkedNoTableKey;
                    }
                    else if (TableDef.Linked.GetValueOrDefault(false))
                    {
                        TableMessage =
                            Properties.Resources.About_TableMessage_Linked;
                    }
                    else
                    {
                        TableMessage =
                            Properties.Resources.About_TableMessage_Live;
                    }

                    // Runs only after a table was selected, so Table and SelectedTable can be
                    // compared.
                    UpdateSpatialRelationSelected();
                }

                // Tables with a different SRID cannot be joined, so such a table is rejected and
                // removed from the list. This also runs when SelectedTable is null.
                if (TableDef.Srid != _selectedTableDef?.Srid)
                {
                    MessageBox.Show(Properties.Resources.BuildAggregationQuery_Srid_NotCompatible, Properties.Resources.BuildAggregationQuery_Dialog_Title);
                    Tables.Remove(_selectedTable);
                    SelectedTable = null;
                }


            }
            catch (Exception e1)
            {
                Console.WriteLine(e1);
            }
            finally
            {
                // Reset in finally, so an exception in the handler does not leave the guard stuck
                // on.
                _inSelChanged = false;
            }
        }

        private void UpdateSpatialRelationSelected()
        {
            // Suggestions apply only when two different tables are involved.
            if (Table != null && SelectedTable != null && Table != SelectedTable)
            {
                // The list is cleared just before the count check, so the suggested relation is
                // never applied.
                JoinSuggestions.Clear();

                if (JoinSuggestions.Count > 0)
                {
                    if (JoinSuggestions[0] is RdbSpatialJoinHelper.SpatialExprCondition spatialJoin)
                    {
                        SpatialRelationControl.SelectedRelation = spatialJoin.SpatialRelation;

                    }
                }
            }
        }

        private void ComboBoxLocationLabelSchema_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The table list for the chosen schema comes from the controller. Every selection
                // that depends on the old schema is cleared before the list is refilled.
                var l = _controller.GetTables(SelectedSchema);
                Tables.Clear();
                SelectedTable = null;
                TableKeyColumn = null;
                SelectedLabelColumns.Clear();

                TableIsSelected = false;
                TableColumns.Clear();
                TableNumericColumns.Clear();

                if (l != null)
                {
                    foreach (var table in l)
                    {
                        // Only tables other than this one are offered, and only when they share
                        // its geography flag and SRID (or have no SRID). GeometryTypes below 4 is
                        // also required.
                        if (TableDef.TableName != table.TableName &&
                            table.GeometryTypes < 4 && TableDef.IsGeography == table.IsGeography)
                        {
                            // Example: this table has SRID 4326. Candidates with 4326 or with an
                            // SRID below 1 are listed, and a candidate with 3857 is skipped.
                            if (TableDef.Srid == table.Srid || table.Srid < 1)
                                Tables.Add(new RdbTableDataContext(table, null));
                        }
                    }
                    // A sort description is added on every schema change, so repeated changes
                    // stack duplicate descriptions.
                    ComboBoxLocationLabelTable.Items.SortDescriptions.Add(new SortDescription("Alias", ListSortDirection.Ascending));
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine(e1);
            }
        }

        /// <summary>
        /// Choosing a group column makes sure some return geometry is selected, because By column
        /// mode cannot submit without one.
        /// </summary>
        private void ComboBoxGroupByColumn_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only fills an empty choice. A return option the user already picked is left alone.
            if (!ReturnAggregatedCentroid && !ReturnAggregatedGeometry)
            {
                ReturnAggregatedCentroid = true;
            }
        }

        private void ButtonRowFilter_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // When the filter dialog returns true, this table's filter tooltip is refreshed
                // and its row count is copied into the displayed table context.
                if (_controller != null && _controller.ShowRowFilterDialog(TableDef))
                {

                    OnPropertyChanged(nameof(RowFilterToolTip));
                    Table.RowCount = TableDef.RowCount;
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine(e1);
            }
        }

        private void ButtonTableRowFilter_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Edits the other table's definition, so its filtered row count and tooltip are
                // refreshed. BuildQuery later reads that filter's text.
                if (_controller != null && _controller.ShowRowFilterDialog(SelectedTableDef))
                {
                    OnPropertyChanged(nameof(TableRowFilterToolTip));
                    SelectedTable.RowCount = SelectedTableDef.RowCount;
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine(e1);
            }
        }

        private void ButtonFixed_OnClick(object sender, RoutedEventArgs e)
        {
            // Clicking Fixed/Dynamic changes which stored level LevelOffset returns, so the slider
            // and label are refreshed.
            OnPropertyChanged(nameof(LevelOffset));
        }
    }

}
