/*
 * Backs an editor window for writing, checking, running and saving query and script text against
 * the open tables of the application's catalog, or against a database connection for the
 * DbmsSelect script type. Edits flow through CurrentScriptText into CurrentScript. The text is
 * parsed with SqlParser, and SetParsedSql turns the parsed statements into SelectedTables, which
 * then drive the join suggestions and the table, column and variable lists offered by
 * AddGenericIntellisenseItems. Catalog, selection, table-change and preference events keep Tables,
 * the selection-based entry and the per-type quick-insert TextItems current, and they reparse the
 * text when a table it mentions appears or disappears. For database scripts, SetScript and
 * SetConnection keep the script's connection string, toolkit and owner schema in step with
 * CurrentConnection and CurrentSchema, and status from fetching, parsing and checking is shown
 * through MessageText and MessageColor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.Application;
using static TeltaTro.Commands.HelpCommands;
using TeltaTro.Constants;
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.Controls.Properties;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.SolvoVio;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using TeltaTro.StringResources;
using GartaTix;
using Microsoft.Win32;
using Syncfusion.Windows.Shared;
using static TeltaTro.Commands.MapBasicCommand;
using ColumnType = TeltaTro.Types.Data.ColumnType;
using Table = TeltaTro.Types.Data.Table;

namespace TeltaTro.Controls.ViewModels
{
    partial class SqlScriptBuilderViewModel : IntellisenseEditorModelBase
    {
        /// <summary>
        /// Placeholder name for a script that has no real name yet. GenerateName,
        /// SaveScriptCommandExecuted and OnScriptExecuted test names against it with StartsWith, so
        /// numbered copies such as the placeholder plus ".1" also count as unnamed.
        /// </summary>
        private static readonly string UnNamedScript = Resources.QueryBuilder_Unnamed_Script;

        /// <summary>
        /// Usage counters that LogEvents reports and then resets to zero after each script run.
        /// </summary>
        internal int LastTablesDropdownOpenCount;
        internal int LastColumnsDropdownOpenCount;
        internal int LastJoinsDropdownOpenCount;
        internal int LastOperatorsDropdownOpenCount;
        internal int LastAggregatorsDropdownOpenCount;
        internal int LastFunctionsDropdownOpenCount;
        internal int LastValuesDropdownOpenCount;
        internal int LastRecentTokensPanelClickCount;

        private string _currentNewCommandParameter;
        private string _currentNewImageSource;
        private string _valueExpression;
        private string _areaUnit;
        private string _distanceUnit;
        private TextItem _areaUnitTextItem;
        private TextItem _distanceUnitTextItem;
        private Connection _currentConnection;
        private string _currentSchema;
        /// <summary>
        /// Maximum number of recent items of one item type that AddTextItem keeps in TextItems;
        /// AddDefaultTextItems also uses it to cap the tables it seeds.
        /// </summary>
        private const int ItemLimit = 5;
        /// <summary>
        /// While true, catalog and selection changes do not reparse the script text.
        /// </summary>
        private bool _scriptRunning;

        /// <summary>
        /// The constructor turns this off when the configured RowCountWarnLimit is zero or
        /// negative; the setter raises a change only when the value really changes.
        /// </summary>
        public bool LargeTableWarning
        {
            get => _largeTableWarning;
            set
            {
                if (value == _largeTableWarning) return;
                _largeTableWarning = value;
                OnPropertyChanged(nameof(LargeTableWarning));
            }
        }

        public bool OutputTableAuto
        {
            get => _outputTableAuto;
            set
            {
                if (value == _outputTableAuto) return;
                _outputTableAuto = value;
                OnPropertyChanged(nameof(OutputTableAuto));
            }
        }

        /// <summary>
        /// Makes a connection current for database scripts. It copies the connection details into
        /// the script, loads or reuses the schema list, and picks the requested schema or a
        /// fallback. It returns early, with no notification, for the connection already held and
        /// for null.
        /// </summary>
        public void SetConnection(Connection connection, string schema)
        {
            if (_currentConnection == connection)
                return;
            // The previous connection is kept so the code below can tell whether the cached schema
            // list belongs to a different connection string.
            var conn = _currentConnection;
            _currentConnection = connection;
            // A null connection is stored without notifying and without touching the script or the
            // schemas.
            if (_currentConnection == null)
                return;
            if (CurrentScript != null)
            {
                // The script records the connection string and toolkit, so SetScript can find or
                // reopen the same connection when the script is loaded again.
                CurrentScript.Connection = _currentConnection.OriginalConnectionString;
                CurrentScript.ToolKit = _currentConnection.ToolKit;
            }
            RdbQuoteChar = _currentConnection.QuoteChar;
            // Schemas are refetched when the previous connection's original string differs from
            // the one now in the script, or when no schemas are loaded yet. Otherwise the cached
            // list is reused and only the requested schema is picked.
            if (conn?.OriginalConnectionString != CurrentScript?.Connection || Schemas.Count == 0)
            {
                Schemas.Clear();
                if (CurrentScript?.Connection != null)
                {
                    var cnt = 0;
                    var where = 0;
                    var found = false;
                    MessageColor = Brushes.Black;
                    MessageText = string.Format(Resources.QueryBuilder_Dbms_Fetching_Schemas, _currentConnection?.ConnectionString);
                    // Drains any errors already pending in the core, so CheckForErrors afterwards
                    // reports only failures from the schema fetch.
                    MICore.Instance.CoreController.GetAndClearErrors();
                    var answer = MICore.Instance.CoreController.GetConnectionSchemas(CurrentConnection.Handle);
                    CheckForErrors();
                    if (answer != null)
                    {
                        foreach (var item in answer)
                        {
                            Schemas.Add(item);
                            // With duplicate schema names the last match wins, because the loop
                            // does not stop at the first one.
                            if (schema == item)
                            {
                                where = cnt;
                                found = true;
                            }
                            cnt++;
                        }
                    }
                    // Schema choice is the requested schema if it is listed, else the first one,
                    // else an empty string. For example, schemas [public, gis] with schema "gis"
                    // selects index 1, and a null schema selects "public".
                    if (Schemas.Count > 0 && !found)
                    {
                        CurrentSchema = Schemas[0];
                    }
                    else if (Schemas.Count > 0)
                    {
                        CurrentSchema = Schemas[where];
                    }
                    else
                    {
                        CurrentSchema = "";
                    }
                }
            }
            else
            {
                // This branch is reached only with a non-empty Schemas list, so Schemas[where] is
                // in range whether or not the requested schema was found.
                var cnt = 0;
                var where = 0;
                var found = false;
                foreach (string item in Schemas)
                {
                    if (schema == item)
                    {
                        where = cnt;
                        found = true;
                    }
                    cnt++;
                }
                if (Schemas.Count > 0 && !found)
                {
                    CurrentSchema = Schemas[0];
                }
                else
                {
                    CurrentSchema = Schemas[where];
                }
            }
            // Raised on both paths, after CurrentSchema has already been updated.
            OnPropertyChanged(nameof(CurrentConnection));
        }

        /// <summary>
        /// Read-only here; SetConnection changes it and raises the notification for it.
        /// </summary>
        public Connection CurrentConnection => _currentConnection;

        /// <summary>
        /// Setting the schema also writes it to CurrentScript.Owner. SetScript reads Owner back to
        /// restore the schema when the script is loaded again.
        /// </summary>
        public string CurrentSchema
        {
            get => _currentSchema;
            set
            {
                if (_currentSchema == value)
                    return;
                _currentSchema = value;
                if (CurrentScript != null)
                {
                    CurrentScript.Owner = _currentSchema;
                }
                OnPropertyChanged(nameof(CurrentSchema));
            }
        }

        /// <summary>
        /// The application's script collection, taken at construction. NewScriptCommandExecuted
        /// inserts and removes entries in it and reads entries by name.
        /// </summary>
        public ITeltaTroScripts Scripts { get; }

        /// <summary>
        /// Python scripts work with every table in Tables. Other types see only the tables that the
        /// parsed text names, held in SelectedTables.
        /// </summary>
        public Collection<TableDataContext> CurrentTableCollection => CurrentScript?.ScriptType == ScriptType.Python ? Tables : SelectedTables;

        public event EventHandler ScriptExecuted;
        /// <summary>
        /// Carries a caret offset counted back from the end of a new script's text, sent by
        /// NotifyCaretEndPositionChanged.
        /// </summary>
        public event EventHandler<int> CaretEndPositionChanged;

        /// <summary>
        /// The constructor replaces this initial value with 50000, or with the RowCountWarnLimit
        /// application setting when that setting parses.
        /// </summary>
        public int RowCountWarnLimit { get; set; } = 10000;

        /// <summary>
        /// Identifier quote character of the current connection. SetConnection sets it, and it is
        /// passed to GenerateName to strip quotes from database table names.
        /// </summary>
        public string RdbQuoteChar { get; set; } = "";

        /// <summary>
        /// Quick-insert items shown for the current script type. They are refilled from
        /// _textItemLists whenever the script changes, the defaults are restored or a unit
        /// preference changes.
        /// </summary>
        public ObservableCollectionEx<TextItem> TextItems { get; } = new ObservableCollectionEx<TextItem>();

        /// <summary>
        /// One quick-insert list per script type, built by AddDefaultTextItems. AddTextItem shares
        /// table items across the Select, Insert, Update, Delete, Script and Python lists, but not
        /// DbmsSelect.
        /// </summary>
        readonly Dictionary<ScriptType, List<TextItem>> _textItemLists = new Dictionary<ScriptType, List<TextItem>>();

        /// <summary>
        /// Tables that the current parsed text refers to. SetParsedSql fills it through
        /// SelectTable, and ClearSelectedTables empties it.
        /// </summary>
        public Collection<TableDataContext> SelectedTables { get; } = new Collection<TableDataContext>();

        /// <summary>
        /// Whitespace-normalized text of the script most recently loaded or run. OnScriptExecuted
        /// uses it to tell whether the current script was edited since then.
        /// </summary>
        string _lastScriptText = "";

        /// <summary>
        /// Distinct values of an expression, collected by GetColumnValues and sorted by the
        /// expression's type.
        /// </summary>
        public ObservableCollectionEx<string> Values { get; } = new ObservableCollectionEx<string>();

        string _messageText = "";
        Brush _messageColor = Brushes.Green;
        private bool _largeTableWarning = true;
        private bool _outputTableAuto = true;

        /// <summary>
        /// Subscribes to condition, selection, session-preference and table-change events and
        /// creates the commands. It reads the unit preferences, seeds the quick-insert lists, and
        /// then applies the row-count warning limit from the application configuration.
        /// </summary>
        public SqlScriptBuilderViewModel(ITeltaTroApplication application, ICatalog catalog) : base(application, catalog)
        {
            Scripts = application.Scripts;
            JoinSuggestions = new ObservableCollectionEx<ConditionBase>();
            Conditions = new ObservableCollectionEx<ConditionBase>();
            Conditions.CollectionChanged += Conditions_CollectionChanged;
            Application.Events.SelectionChanged += Events_SelectionChanged;
            MICore.Instance.EventBroker.ManagedSessionPreferenceChanged += EventBrokerOnManagedSessionPreferenceChanged;
            MICore.Instance.EventBroker.TableChanged += EventBroker_TableChanged;

            CheckSyntaxCommand = new DelegateCommand(CheckSyntaxCommandExecuted, o => true);
            ExecuteScriptCommand = new RelayCommand(ExecuteScriptCommandExecuted, ExecuteScriptCommandCanExecute);
            SaveScriptCommand = new DelegateCommand(SaveScriptCommandExecuted, o => true);
            NewScriptCommand = new DelegateCommand(NewScriptCommandExecuted, o => true);
            RegisterRdbTableCommand = new RelayCommand(RegisterRdbTableCommandExecuted, RegisterRdbTableCommandCanExecute);

            SqlWindowHelpCommand = new DelegateCommand(SqlWindowHelpCommandExecuted, o => true);
            MapBasicReferenceHelpCommand = new DelegateCommand(MapBasicReferenceHelpCommandExecuted, o => true);
            MapBasicUserGuideHelpCommand = new DelegateCommand(MapBasicUserGuideHelpCommandExecuted, o => true);
            ExtensibilityReferenceHelpCommand = new DelegateCommand(ExtensibilityReferenceHelpCommandExecuted, o => true);

            CurrentNewImageSource = @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_savedquery.png";
            CurrentNewCommandParameter = "Select";
            // The units must be read before AddDefaultTextItems, which builds its two unit literal
            // items from these fields.
            _distanceUnit = ProPrefHelper.GetProPrefDistanceUnit();
            _areaUnit = ProPrefHelper.GetProPrefAreaUnit();

            AddDefaultTextItems();
            RowCountWarnLimit = 50000;
            // A missing or non-numeric setting keeps 50000 and leaves LargeTableWarning unchanged.
            // A setting of 0 or below turns the warning off.
            if (int.TryParse(ConfigurationManager.AppSettings["RowCountWarnLimit"], out var val))
            {
                RowCountWarnLimit = val;
                LargeTableWarning = RowCountWarnLimit > 0;
            }
        }

        /// <summary>
        /// Enabled only for a database select with non-blank text.
        /// </summary>
        private bool RegisterRdbTableCommandCanExecute(object obj)
        {
            return CurrentScript?.ScriptType == ScriptType.DbmsSelect && !string.IsNullOrWhiteSpace(CurrentScript.ScriptText);
        }

        private void RegisterRdbTableCommandExecuted(object obj)
        {

        }

        /// <summary>
        /// Refreshes the icon of a table entry when the core reports a mappability or WMS change.
        /// The entry is found by exact alias equality, and an alias with no entry is ignored.
        /// </summary>
        private void EventBroker_TableChanged(object sender, TablePropertyChangeEventArgs args)
        {
            if (args != null)
            {
                var mask = args.GetTableProperties();
                if (Table.HasTablePropertyMask(mask, Table.TABLE_PROP_CHANGE.TABLE_CHANGED_IS_MAPPABLE))
                {
                    var atdc = Tables.FirstOrDefault(x => x.Alias == args.GetTableAlias());
                    if (atdc != null)
                    {
                        atdc.OnPropertyChanged(nameof(atdc.ImageSource));
                    }
                }
                else if (Table.HasTablePropertyMask(mask,
                             Table.TABLE_PROP_CHANGE.TABLE_LOCAL_WMS_CHANGED)
                         || Table.HasTablePropertyMask(mask,
                             Table.TABLE_PROP_CHANGE.TABLE_WMS_SERVER_DATA_CHANGED))
                {
                    var atdc = Tables.FirstOrDefault(x => x.Alias == args.GetTableAlias());
                    if (atdc != null)
                    {
                        // WMS changes also rebuild the entry's object column before its icon is
                        // refreshed.
                        atdc.UpdateObjColumn();
                        atdc.OnPropertyChanged(nameof(atdc.ImageSource));
                    }
                }
            }
        }

        /// <summary>
        /// When the session's area or distance unit preference changes, the two unit literal items
        /// are renamed in place with the new unit quoted as their value. TextItems is then refilled
        /// from the current type's list, or the Select list when there is no script. For example, a
        /// new unit named km gives Name km and Value "km" with the quotes.
        /// </summary>
        private void EventBrokerOnManagedSessionPreferenceChanged(object sender,
            ManagedSessionPreferencesChangedEventArgs args)
        {
            try
            {
                var refreshList = false;
                var s = ProPrefHelper.GetProPrefAreaUnit();
                var d = ProPrefHelper.GetProPrefDistanceUnit();
                if (_areaUnitTextItem != null && s != _areaUnit)
                {
                    _areaUnit = s;
                    refreshList = true;
                    _areaUnitTextItem.Name = _areaUnit;
                    _areaUnitTextItem.Value = "\"" + _areaUnit + "\"";
                }

                if (_distanceUnitTextItem != null && _distanceUnit != d)
                {
                    _distanceUnit = d;
                    refreshList = true;
                    _distanceUnitTextItem.Name = _distanceUnit;
                    _distanceUnitTextItem.Value = "\"" + _distanceUnit + "\"";
                }

                if (refreshList)
                {
                    TextItems.Clear();
                    TextItems.AddRange(_textItemLists[CurrentScript?.ScriptType ?? ScriptType.Select]);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The exception is written to the console and then rethrown to whoever raised the
                // event.
                throw;
            }
        }

        /// <summary>
        /// Wraps every catalog table except explicit raster, object reference and thematic tables.
        /// OnCatalogTableCollectionChanged filters the same three types, so both paths agree.
        /// </summary>
        protected override void SetupModel()
        {
            Tables = new ObservableCollectionEx<TableDataContext>(Catalog.Tables.Where(t => t.TableType != TableType.ExplicitRaster && t.TableType != TableType.ObjectReference && t.TableType != TableType.Thematic).Select(x => new TableDataContext(x)));
        }

        /// <summary>
        /// Keeps Tables and SelectedTables in step with catalog changes. It reparses the script
        /// text when a removed or added table's alias appears in it, so the selection and the join
        /// suggestions follow.
        /// </summary>
        protected override void OnCatalogTableCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var parseIt = false;
            // An empty catalog clears both collections and forces a reparse, so SelectedTables and
            // the join suggestions drop every table.
            if (Catalog.Tables.Count == 0)
            {
                parseIt = true;
                SelectedTables.Clear();
                Tables.Clear();
            }
            if (e.OldItems != null)
            {
                foreach (ITable oldItem in e.OldItems)
                {
                    // Removed tables are matched by alias, ignoring case, and are taken out of
                    // SelectedTables too.
                    var tdc = Tables.FirstOrDefault(x => string.Compare(x.Table.Alias, oldItem.Alias, StringComparison.OrdinalIgnoreCase) == 0);
                    if (tdc != null)
                    {
                        Tables.Remove(tdc);
                        SelectedTables.Remove(tdc);
                        // A reparse is needed only if the script text contains the alias as a
                        // case-insensitive substring, so alias T1 also matches text that mentions
                        // T12.
                        if (CurrentScriptText != null && CurrentScriptText.ToLower().Contains(tdc.Alias.ToLower()))
                        {
                            parseIt = true;
                        }
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (ITable newItem in e.NewItems)
                {
                    (newItem as Table)?.Init();
                    if (newItem.TableType != TableType.ExplicitRaster && newItem.TableType != TableType.ObjectReference && newItem.TableType != TableType.Thematic)
                    {
                        var tdc = new TableDataContext(newItem);
                        Tables.Add(tdc);
                        // Query tables are listed in Tables but are not added as recent-table
                        // quick-insert items.
                        if (newItem.TableType != TableType.Query)
                        {
                            AddRecentTableTextItem(tdc);
                        }
                        if (CurrentScriptText != null && CurrentScriptText.ToLower().Contains(tdc.Alias.ToLower()))
                        {
                            parseIt = true;
                        }
                    }
                }
            }
            // No reparse happens while a script is running or while the core reports a current
            // program handle. Parse failures are only written to the console.
            if (parseIt && !_scriptRunning && MICore.Instance.CoreController.GetCurrentMbProgramHandle() == UIntPtr.Zero)
            {
                try
                {
                    SetParsedSql(ParseSql(CurrentScriptText));
                    // A change notification under the name StartSyntaxTimer follows each
                    // successful reparse.
                    OnPropertyChanged("StartSyntaxTimer");
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
            // Raised on every catalog change, so views bound to CurrentTableCollection read it
            // again.
            OnPropertyChanged(nameof(CurrentTableCollection));
        }

        /// <summary>
        /// Replaces the single selection-based table entry whenever the selection changes. It does
        /// nothing while the core reports a current program handle.
        /// </summary>
        private void Events_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MICore.Instance.CoreController.GetCurrentMbProgramHandle() != UIntPtr.Zero)
                return;
            var parseIt = false;

            // At most one SelectionTableDataContext is removed, and the loop stops right after the
            // removal, so the enumeration of Tables does not continue over a changed collection.
            foreach (var tdc in Tables)
            {
                if (tdc is SelectionTableDataContext)
                {
                    Tables.Remove(tdc);
                    SelectedTables.Remove(tdc);
                    if (CurrentScriptText != null && CurrentScriptText.ToLower().Contains(tdc.TableAlias.ToLower()))
                    {
                        parseIt = true;
                    }
                    break;
                }
            }

            if (Catalog != null)
            {
                var count = Catalog.SelectionCount();
                // A new entry is added only for a non-empty selection that the catalog marks as
                // new, with RowCount set to the selection count.
                if (count > 0 && Catalog.IsSelectionNew)
                {
                    var table = Catalog.SelectionBaseTable();
                    if (table != null)
                    {
                        var tdc = new SelectionTableDataContext(table) { RowCount = count };
                        Tables.Add(tdc);
                        if (CurrentScriptText != null && CurrentScriptText.ToLower().Contains(tdc.TableAlias.ToLower()))
                        {
                            parseIt = true;
                        }
                    }
                }
            }
            // The program handle is not checked again here, because the method already returned
            // when one was present.
            if (parseIt && !_scriptRunning)
            {
                try
                {
                    SetParsedSql(ParseSql(CurrentScriptText));
                    OnPropertyChanged("StartSyntaxTimer");
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
        }

        /// <summary>
        /// Supplies autocomplete entries for the table, query-table, column, join-suggestion and
        /// variable groups, and passes any other group to the base class. Any exception ends the
        /// method silently, keeping whatever was already added to listToUpdate.
        /// </summary>
        public override void AddGenericIntellisenseItems(IntellisenseItemGroup itemType, ICollection<AutoCompleteItem> listToUpdate, int token, ScriptType scriptType = ScriptType.Select, string[] defineFilters = null)
        {
            try
            {
                if (itemType == IntellisenseItemGroup.SelectedTables || itemType == IntellisenseItemGroup.AllTables)
                {
                    // For database selects the all-tables group comes from RdbTables; the
                    // selected-tables group always uses SelectedTables.
                    var tables = (itemType == IntellisenseItemGroup.AllTables) ? Tables : SelectedTables;
                    if (CurrentScript?.ScriptType == ScriptType.DbmsSelect && itemType == IntellisenseItemGroup.AllTables)
                    {
                        tables = RdbTables;
                    }

                    if (tables != null)
                    {
                        // SortedList orders the entries by display name. A second table with the
                        // same display name makes Add throw, and the empty catch at the end then
                        // leaves listToUpdate without any of this group's items.
                        var sortedList = new SortedList(tables.Count);
                        foreach (var tdc in tables)
                        {
                            // The display text appends the query alias as: alias as "q". Database
                            // tables insert their qualified name; local tables insert the same
                            // text that is displayed.
                            var aci = new AutoCompleteItem
                            {
                                DisplayName = String.IsNullOrWhiteSpace(tdc.QueryAlias) ? tdc.TableAlias : tdc.TableAlias + " as \"" + tdc.QueryAlias + "\"",
                                Template = (tdc is RdbTableDataContext) ? tdc.QualifiedName : String.IsNullOrWhiteSpace(tdc.QueryAlias) ? tdc.TableAlias : tdc.TableAlias + " as \"" + tdc.QueryAlias + "\"",
                                CursorPosition = 0,
                                Description = tdc.Description,
                                Token = token,
                                TokenColor = GetSyntaxColor(itemType)
                            };
                            sortedList.Add(aci.DisplayName, aci);
                        }

                        listToUpdate.AddRange(sortedList.Values.Cast<AutoCompleteItem>());
                    }
                }
                else if (itemType == IntellisenseItemGroup.AllQueryTables)
                {
                    if (Tables != null)
                    {
                        // Only query-type tables are offered here, by alias or together with their
                        // query alias.
                        var tables = Tables.Where(x => x.Table.TableType == TableType.Query).ToList();
                        var sortedList = new SortedList(tables.Count);
                        foreach (var tdc in tables)
                        {
                            var aci = new AutoCompleteItem
                            {
                                DisplayName = String.IsNullOrWhiteSpace(tdc.QueryAlias) ? tdc.TableAlias : tdc.TableAlias + " as \"" + tdc.QueryAlias + "\"",
                                Template = String.IsNullOrWhiteSpace(tdc.QueryAlias) ? tdc.TableAlias : tdc.TableAlias + " as \"" + tdc.QueryAlias + "\"",
                                CursorPosition = 0,
                                Description = tdc.Description,
                                Token = token,
                                TokenColor = GetSyntaxColor(itemType)
                            };
                            sortedList.Add(aci.DisplayName, aci);
                        }

                        listToUpdate.AddRange(sortedList.Values.Cast<AutoCompleteItem>());
                    }
                }
                else if (itemType == IntellisenseItemGroup.AllTablesExcludingSelected)
                {
                    if (Tables != null && SelectedTables != null)
                    {
                        // Offers tables not yet named in the text; for database selects the
                        // candidates come from RdbTables instead.
                        var tables = Tables.Except(SelectedTables).ToList();
                        if (CurrentScript?.ScriptType == ScriptType.DbmsSelect)
                        {
                            tables = RdbTables.Except(SelectedTables).ToList();
                        }
                        var sortedList = new SortedList(tables.Count);
                        foreach (var tdc in tables)
                        {
                            var aci = new AutoCompleteItem
                            {
                                DisplayName = String.IsNullOrWhiteSpace(tdc.QueryAlias) ? tdc.TableAlias : tdc.TableAlias + " as \"" + tdc.QueryAlias + "\"",
                                Template = (tdc is RdbTableDataContext) ? tdc.QualifiedName : String.IsNullOrWhiteSpace(tdc.QueryAlias) ? tdc.TableAlias : tdc.TableAlias + " as \"" + tdc.QueryAlias + "\"",
                                CursorPosition = 0,
                                Description = tdc.Description,
                                Token = token,
                                TokenColor = GetSyntaxColor(itemType)
                            };
                            sortedList.Add(aci.DisplayName, aci);
                        }

                        listToUpdate.AddRange(sortedList.Values.Cast<AutoCompleteItem>());
                    }
                }
                else if (itemType == IntellisenseItemGroup.SelectedTableColumns || itemType == IntellisenseItemGroup.AllTableColumns)
                {
                    var tables = itemType == IntellisenseItemGroup.AllTableColumns ? Tables : SelectedTables;
                    if (tables != null)
                    {
                        foreach (var tableCols in tables)
                        {
                            foreach (var tcdc in tableCols.Columns)
                            {
                                // Non-Select script types skip table-type column entries. A Select
                                // over more than one table, and any table-type entry, displays the
                                // alias. Select scripts always insert the alias, while other types
                                // insert the bare column name.
                                if (scriptType == ScriptType.Select || tcdc.ColType != TableColExprType.Table)
                                {
                                    {
                                        var aci = new AutoCompleteItem
                                        {
                                            DisplayName = ((scriptType == ScriptType.Select && tables.Count > 1) || tcdc.ColType == TableColExprType.Table) ? tcdc.Alias : tcdc.Column.Name,
                                            Template = (scriptType == ScriptType.Select || tcdc.ColType == TableColExprType.Table) ? tcdc.Alias : tcdc.Column.Name,
                                            CursorPosition = 0,
                                            Description = string.Format(Resources.QueryBuilder_Column_Intellisense_Description_Format, tcdc.Column.Name, tcdc.Column.Type, tcdc.Column.Width, tcdc.Column.Indexed),
                                            Token = token,
                                            TokenColor = GetSyntaxColor(itemType)
                                        };
                                        listToUpdate.Add(aci);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (itemType == IntellisenseItemGroup.JoinSuggestion && SelectedTables.Count >= 2)
                {
                    // Join suggestions are offered only when at least two tables are selected,
                    // with their expression as both text and template and with token 0.
                    foreach (var ci in JoinSuggestions)
                    {
                        var aci = new AutoCompleteItem
                        {
                            DisplayName = ci.Expression,
                            Template = ci.Expression,
                            Token = 0
                        };
                        listToUpdate.Add(aci);
                    }
                }
                else if (itemType == IntellisenseItemGroup.Variables && CurrentScript?.Variables?.Count > 0)
                {
                    // Script variables are offered by name with their help text, only when the
                    // current script defines at least one.
                    foreach (var varDef in CurrentScript.Variables)
                    {
                        var aci = new AutoCompleteItem
                        {
                            DisplayName = varDef.Name,
                            Template = varDef.Name,
                            Description = varDef.HelpText,
                            Token = token,
                            TokenColor = GetSyntaxColor(itemType)
                        };
                        listToUpdate.Add(aci);
                    }
                }
                else
                {
                    // Any other group is handled by the base class.
                    base.AddGenericIntellisenseItems(itemType, listToUpdate, token, scriptType, defineFilters);
                }
            }
            catch (Exception)
            {
            }
        }

        public ICommand CheckSyntaxCommand { get; }

        public ICommand ExecuteScriptCommand { get; }

        public ICommand SaveScriptCommand { get; }

        public ICommand SqlWindowHelpCommand { get; }

        public ICommand MapBasicReferenceHelpCommand { get; }

        public ICommand MapBasicUserGuideHelpCommand { get; }

        public ICommand ExtensibilityReferenceHelpCommand { get; }

        public ICommand RegisterRdbTableCommand { get; }

        /// <summary>
        /// The last template chosen by NewScriptCommandExecuted, starting as Select. The setter
        /// always raises a change.
        /// </summary>
        public string CurrentNewCommandParameter
        {
            get => _currentNewCommandParameter;
            set
            {
                _currentNewCommandParameter = value;
                OnPropertyChanged(nameof(CurrentNewCommandParameter));
            }
        }

        /// <summary>
        /// Icon of the last template chosen. Like the parameter above, it is set on every new
        /// script and always raises a change.
        /// </summary>
        public string CurrentNewImageSource
        {
            get => _currentNewImageSource;
            set
            {
                _currentNewImageSource = value;
                OnPropertyChanged(nameof(CurrentNewImageSource));
            }
        }

        public ICommand NewScriptCommand { get; }

        private void CheckSyntaxCommandExecuted(object param)
        {
            CheckSyntax(CurrentScriptText);
        }

        /// <summary>
        /// A script can run when its text is non-blank and, for a database select, when a
        /// connection is set.
        /// </summary>
        private bool ExecuteScriptCommandCanExecute(object param)
        {
            return CurrentScript != null && !string.IsNullOrWhiteSpace(CurrentScript.ScriptText) &&
                (CurrentScript.ScriptType != ScriptType.DbmsSelect ||
                 (CurrentScript.ScriptType == ScriptType.DbmsSelect && CurrentConnection != null));
        }

        private void NotifyScriptExecuted()
        {
            ScriptExecuted?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyCaretEndPositionChanged(int caretPositionFromEnd)
        {
            CaretEndPositionChanged?.Invoke(this, caretPositionFromEnd);
        }

        private void SqlWindowHelpCommandExecuted(object param)
        {
            ContextHelp.Execute(ConstantsC.SqlWindowHelpId(), true);
        }

        /// <summary>
        /// Opens an existing file through Process.Start. A missing file or a launch failure is
        /// reported in a message box rather than thrown. The messages come from the localized
        /// string table, whose ^0 and ^1 markers become {0} and {1} so string.Format can insert the
        /// path and the error text.
        /// </summary>
        public static void LaunchFile(string file)
        {
            try
            {
                if (System.IO.File.Exists(file))
                {
                    Process.Start(file);
                }
                else
                {
                    MessageBox.Show(
                        String.Format(StringURL.GetString(1611).Replace("^0", "{0}"), file), miui.Properties.Resources.Message_Caption, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    String.Format(StringURL.GetString(1620).Replace("^0", "{0}").Replace("^1", "{1}"), file, ex.Message),
                    miui.Properties.Resources.Message_Caption, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Looks first at the MAPBASICEXE environment variable, then at the default value of the
        /// executable's App Paths registry key, then at a fixed install path. The fixed path is
        /// returned even when nothing exists there, so callers check the file themselves.
        /// </summary>
        private string FindMapBasic()
        {
            string location = null;
            location = Environment.GetEnvironmentVariable("MAPBASICEXE");

            // File.Exists returns false for a null path, so an unset variable falls through to the
            // registry.
            if (System.IO.File.Exists(location))
            {
                return location;
            }

            var key = Registry.LocalMachine.OpenSubKey(
                       @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\mapbasic.exe");
            // A missing key gives null through the conditional access, and location keeps the
            // environment value.
            var value = key?.GetValue(null);

            if (value != null)
            {
                location = value.ToString();
            }

            if (!System.IO.File.Exists(location))
            {
                location = @"C:\Program Files\TeltaTro\MapBasic\mapbasic.exe";
            }

            return location;
        }

        /// <summary>
        /// Looks for the reference help executable in the folder of the located executable. If it
        /// is absent, it falls back to a PDF under the application's Documentation folder, and
        /// LaunchFile reports if that is missing too.
        /// </summary>
        private void MapBasicReferenceHelpCommandExecuted(object param)
        {
            var file = Path.Combine(Path.GetDirectoryName(FindMapBasic()) ?? "", "MapBasicHelp.exe");
            if (System.IO.File.Exists(file))
            {
                LaunchFile(file);
            }
            else
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory ?? "", @"Documentation\MapBasicReference.pdf");

                LaunchFile(file);
            }
        }

        private void MapBasicUserGuideHelpCommandExecuted(object param)
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory ?? "", @"Documentation\MapBasicUserGuide.pdf");

            LaunchFile(file);
        }

        private void ExtensibilityReferenceHelpCommandExecuted(object param)
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory ?? "", @"Documentation\ExtensibilityReferenceHelp.exe");

            LaunchFile(file);
        }

        private void LogEvents(string executionTime)
        {
            // Sends three usage events after a run: dropdown open counts, recent-token clicks, and
            // details of CurrentScript with the given execution time.
            UsageLogger.LogGenericEvent("SQL_WINDOW_DROPDOWN_LAST_OPEN_COUNT", 
                new Dictionary<string, string>{
                    {"Tables", string.Format("{0}",LastTablesDropdownOpenCount)},
                    {"Columns", string.Format("{0}",LastColumnsDropdownOpenCount)},
                    {"Joins", string.Format("{0}",LastJoinsDropdownOpenCount)},
                    {"Operators", string.Format("{0}",LastOperatorsDropdownOpenCount)},
                    {"Aggregates", string.Format("{0}",LastAggregatorsDropdownOpenCount)},
                    {"Functions", string.Format("{0}",LastFunctionsDropdownOpenCount)},
                    {"Values", string.Format("{0}",LastValuesDropdownOpenCount)}});
            // Counters are reset after each report, so the next run's event covers only activity
            // since this one.
            LastTablesDropdownOpenCount = LastColumnsDropdownOpenCount = LastJoinsDropdownOpenCount =
                LastOperatorsDropdownOpenCount = LastAggregatorsDropdownOpenCount = LastFunctionsDropdownOpenCount =
                    LastValuesDropdownOpenCount = 0;

            UsageLogger.LogGenericEvent("SQL_WINDOW_RECENT_TOKEN_CLICK_COUNT",
                    new Dictionary<string, string> { { "Count", string.Format("{0}", LastRecentTokensPanelClickCount) } });
            LastRecentTokensPanelClickCount = 0;

            // The third event describes the executed script, including its full text and whether
            // it has a file path.
            UsageLogger.LogGenericEvent("SQL_WINDOW_SCRIPT_EXECUTE",
                new Dictionary<string, string> {
                    {"ExecutionTime", executionTime??string.Empty},
                    {"ScriptLanguage", CurrentScript.ScriptType == ScriptType.Python ? "Python" : "MapBasic"??""},
                    {"ScriptType", TypeName(CurrentScript.ScriptType)},
                    {"ScriptText", CurrentScript.ScriptText},
                    {"Favorite", string.Format("{0}",CurrentScript.Favorite)},
                    {"MapOutput", string.Format("{0}",CurrentScript.MapOutput)},
                    {"BrowseOutput", string.Format("{0}",CurrentScript.BrowseOutput)},
                    {"FindOutput", string.Format("{0}",CurrentScript.FindOutput)},
                    {"Saved", string.Format("{0}",!string.IsNullOrWhiteSpace(CurrentScript.FilePath))}});
        }

        private void SaveScriptCommandExecuted(object param)
        {
            try
            {
                // Editor text is copied into the script first, so the saved copy matches what is
                // shown.
                UpdateScript();

                if (string.IsNullOrWhiteSpace(CurrentScript.Name))
                {
                    MessageBox.Show(Resources.SQL_Window_ScriptName_Empty, Resources.SQL_Window_SaveScript,
                        MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // A placeholder-named script gets a generated name, made unique within
                // Application.Scripts, before it is saved.
                if (CurrentScript.Name.StartsWith(UnNamedScript))
                {
                    GenerateName(this.Application.Scripts, CurrentScript, false, RdbQuoteChar);
                }

                using (new WaitCursor())
                {
                    SaveScript(CurrentScript);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(Resources.SQL_Window_ScriptSave_Error, ex.Message), Resources.SQL_Window_SaveScript, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Groups a saved script under its own name, raising ScriptGroup only when the group
        /// changes. It then tags the script with the application name Sql, saves it and notifies
        /// that CurrentScript changed.
        /// </summary>
        public void SaveScript(ITeltaTroScript script)
        {
            if (script.Group != script.Name)
            {
                script.Group = script.Name;
                OnPropertyChanged("ScriptGroup");
            }
            script.Application = "Sql";
            script.Save();
            OnPropertyChanged(nameof(CurrentScript));
        }

        /// <summary>
        /// Creates a script from the template named by param, puts it first in Scripts and makes it
        /// current. A placeholder script left from before is either renamed or dropped. Failures
        /// are shown through MessageText in red.
        /// </summary>
        private void NewScriptCommandExecuted(object param)
        {
            try
            {
                var newScript = new TeltaTroScript();
                CurrentNewCommandParameter = param.ToString();
                int where = 0;
                // Each template sets the type, starting text and button icon. A parameter that
                // matches no case leaves the script with its default type and text.
                switch (param.ToString().ToLower())
                {
                    case "select":
                        newScript.ScriptType = ScriptType.Select;
                        // where is a caret offset counted from the end. This template is 31
                        // characters long, and 31 - 16 = 15 puts the caret just after "From ".
                        newScript.ScriptText = "Select *\r\nFrom \r\nInto Selection";
                        where = 16;
                        newScript.BrowseOutput = true;
                        CurrentNewImageSource =
                            @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_savedquery.png";
                        break;
                    case "insert":
                        newScript.ScriptType = ScriptType.Insert;
                        newScript.ScriptText = "Insert Into ";
                        CurrentNewImageSource =
                            @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_insert.png";
                        newScript.BrowseOutput = true;
                        break;
                    case "update":
                        newScript.ScriptType = ScriptType.Update;
                        newScript.ScriptText = "Update \r\nSet ";
                        CurrentNewImageSource =
                            @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_update.png";
                        newScript.BrowseOutput = true;
                        break;
                    case "delete":
                        newScript.ScriptType = ScriptType.Delete;
                        newScript.ScriptText = "Delete From ";
                        CurrentNewImageSource =
                            @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_delete.png";
                        newScript.BrowseOutput = true;
                        break;
                    case "script":
                    case "mapbasic":
                        newScript.ScriptType = ScriptType.Script;
                        newScript.ScriptText = "";
                        CurrentNewImageSource =
                            @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_script.png";
                        break;
                    case "python":
                        newScript.ScriptType = ScriptType.Python;
                        newScript.ScriptText = "";
                        CurrentNewImageSource =
                            @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Window\python_16x16.png";
                        break;
                    case "dbmsselect":
                        newScript.ScriptType = ScriptType.DbmsSelect;
                        // The database template is 26 characters long, and 26 - 11 = 15 again
                        // lands just after "From ".
                        newScript.ScriptText = "Select *\r\nFrom \r\nLimit 100";
                        where = 11;
                        newScript.BrowseOutput = true;
                        CurrentNewImageSource =
                            @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Application\openDbms_16x16.png";
                        break;
                }

                // An existing placeholder script is kept only if it was edited, and it is renamed
                // to the first free numbered name. When only the placeholder itself exists the
                // loop yields placeholder.1, and with placeholder.1 also taken it yields
                // placeholder.2. An unedited one is removed after the new script is inserted.
                var existing = Scripts[UnNamedScript];
                var dontDelete = false;
                if (existing != null)
                {
                    dontDelete = true;
                    if (existing.IsModified)
                    {
                        var num = 1;
                        var name = UnNamedScript;
                        while (Scripts[name] != null)
                        {
                            name = UnNamedScript + "." + num++.ToString(CultureInfo.InvariantCulture);
                        }
                        existing.Name = name;
                        dontDelete = false;
                    }
                }

                newScript.Name = UnNamedScript;
                Scripts.Insert(0, newScript);
                // The new script starts unmodified, with LastAccessed equal to Created, so a later
                // New can discard it if it is never edited.
                newScript.LastAccessed = newScript.Created;
                newScript.IsModified = false;
                CurrentScript = newScript;
                if (dontDelete)
                {
                    Scripts.Remove(existing);
                }
                // The caret offset and the SetFocusToTextBox notification are sent after
                // CurrentScript is set, so they apply to the new text.
                NotifyCaretEndPositionChanged(where);
                OnPropertyChanged("SetFocusToTextBox");
            }
            catch (Exception ex)
            {
                MessageText = ex.Message;
                MessageColor = Brushes.Red;
            }
        }

        /// <summary>
        /// Records a run in the script history. The first run only names and groups the script and
        /// sets the baseline text. Later runs either reuse an existing entry with the same
        /// normalized text or insert a named clone at the head of Application.Scripts.
        /// </summary>
        private void OnScriptExecuted(ITeltaTroScript script, bool firstTime)
        {
            if (script == null)
                return;

            var title = script;
            // A placeholder-named script is named from its content first, so history entries get a
            // readable name.
            if (script.Name.StartsWith(UnNamedScript))
            {
                GenerateName(this.Application.Scripts, script, false, RdbQuoteChar);
            }

            if (firstTime && string.IsNullOrWhiteSpace(script.Group))
            {
                script.Group = script.Name;
            }

            // Whitespace runs collapse to single spaces before comparing, so "Select *", a line
            // break and "From  T" equals "Select * From T".
            string sql = Regex.Replace(script.ScriptText, @"\s+", " ").Trim();
            if (!firstTime)
            {
                // Scripts are searched from most recently accessed, and the first entry whose
                // normalized text equals this run's text decides what happens.
                var ordered = Scripts.OrderByDescending(sc => sc.LastAccessed);
                foreach (var iTeltaTroScript in ordered)
                {
                    string check = "";
                    if (iTeltaTroScript.ScriptText != null)
                        check = Regex.Replace(iTeltaTroScript.ScriptText, @"\s+", " ").Trim();

                    if (string.Compare(check, sql, StringComparison.InvariantCulture) == 0)
                    {
                        // When the match is the current script and its text differs from the text
                        // of the last run, its parent (or the match itself) becomes the clone's
                        // title, and the search stops to fall through to cloning.
                        if (iTeltaTroScript == CurrentScript && string.Compare(_lastScriptText, sql, StringComparison.InvariantCulture) != 0)
                        {
                            title = (iTeltaTroScript as TeltaTroScript)?.Parent ?? iTeltaTroScript;
                            break;
                        }
                        // Otherwise the matching entry is reused. It takes the executed script's
                        // LastAccessed, is named if it is still blank, and no clone is added.
                        if (iTeltaTroScript != script)
                        {
                            iTeltaTroScript.LastAccessed = script.LastAccessed;
                        }
                        if (string.IsNullOrWhiteSpace(iTeltaTroScript.Name))
                        {
                            GenerateName(this.Application.Scripts, iTeltaTroScript, false, RdbQuoteChar);
                        }
                        return;
                    }
                }
            }

            var newScript = script as TeltaTroScript;
            if (newScript != null)
            {
                // Takes the current editor text, so a rerun with unchanged text matches the
                // current script above and adds no new history entry.
                _lastScriptText = Regex.Replace(CurrentScriptText, @"\s+", " ").Trim();
                if (!firstTime)
                {
                    // Later runs add a clone linked to title through Parent. Forced naming gives
                    // the clone the parent's name and group plus a numeric suffix, such as
                    // parent.1.
                    var clone = newScript.Clone();
                    clone.Parent = title;
                    GenerateName(this.Application.Scripts, clone, true, RdbQuoteChar);
                    this.Application.Scripts.Insert(0, clone);
                    script.LastAccessed = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Items added to the top-level Conditions list are detached from any Parent condition.
        /// </summary>
        private void Conditions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e?.NewItems != null)
            {
                foreach (object item in e.NewItems)
                {
                    if (item is Condition cond)
                        cond.Parent = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds every per-type list, dropping recent-table items added since, and then shows
        /// the current type's list.
        /// </summary>
        public void RestoreTextItemToDefault()
        {
            AddDefaultTextItems();
            TextItems.Clear();
            TextItems.AddRange(_textItemLists[CurrentScript?.ScriptType ?? ScriptType.Select]);
        }

        /// <summary>
        /// Records the use of a quick-insert item. It bumps an existing item with the same name,
        /// or, with manage set, evicts the least used item of the same type before adding a new
        /// one.
        /// </summary>
        public void AddTextItem(TextItem item, bool manage = true)
        {
            // An item whose Name is already shown is not added; the existing one gets its use
            // count and last-used time bumped instead.
            foreach (var t in TextItems)
            {
                if (t.Name == item.Name)
                {
                    t.TimesUsed++;
                    t.LastUsed = DateTime.Now;
                    return;
                }
            }
            if (manage)
            {
                // Items of the same type are ranked by TimesUsed and then LastUsed, both
                // descending, and the last one is removed once five or more are present. Uses of
                // 4, 3, 3, 2 and 1 drop the item used once; between equal counts, the older one
                // goes.
                var sorted = TextItems.Where(t => t.ItemType == item.ItemType).OrderByDescending(t => t.TimesUsed).ThenByDescending(t2 => t2.LastUsed).ToList();
                if (sorted.Count >= ItemLimit)
                {
                    TextItems.Remove(sorted[sorted.Count - 1]);
                    // An evicted table item is removed from all six shared lists; any other
                    // evicted item leaves only the current type's list.
                    if (item.ItemType == IntellisenseItemGroup.SelectedTables)
                    {
                        _textItemLists[ScriptType.Select].Remove(sorted[sorted.Count - 1]);
                        _textItemLists[ScriptType.Insert].Remove(sorted[sorted.Count - 1]);
                        _textItemLists[ScriptType.Update].Remove(sorted[sorted.Count - 1]);
                        _textItemLists[ScriptType.Delete].Remove(sorted[sorted.Count - 1]);
                        _textItemLists[ScriptType.Script].Remove(sorted[sorted.Count - 1]);
                        _textItemLists[ScriptType.Python].Remove(sorted[sorted.Count - 1]);
                    }
                    else if (CurrentScript != null)
                        _textItemLists[CurrentScript.ScriptType].Remove(sorted[sorted.Count - 1]);
                }
            }

            // A new item starts with one use and the current time, which places it ahead of older
            // unused items in the next ranking.
            item.TimesUsed++;
            item.LastUsed = DateTime.Now;
            TextItems.Add(item);

            // Table items are shared by every script type except DbmsSelect; other items join only
            // the current type's list.
            if (item.ItemType == IntellisenseItemGroup.SelectedTables)
            {
                _textItemLists[ScriptType.Select]?.Add(item);
                _textItemLists[ScriptType.Insert]?.Add(item);
                _textItemLists[ScriptType.Update]?.Add(item);
                _textItemLists[ScriptType.Delete]?.Add(item);
                _textItemLists[ScriptType.Script]?.Add(item);
                _textItemLists[ScriptType.Python]?.Add(item);
            }
            else if (CurrentScript != null)
            {
                _textItemLists[CurrentScript.ScriptType]?.Add(item);
            }
        }

        /// <summary>
        /// Stores a parse result, aligns the script type with it, and rebuilds SelectedTables from
        /// the tables named in its clauses. A null argument changes nothing.
        /// </summary>
        public void SetParsedSql(Sql sql)
        {
            if (sql != null)
            {
                LastParsedSql = sql;
                // The script type follows the parsed statement type unless the text is blank or
                // the script is Python or DbmsSelect, which keep their type.
                if (CurrentScript != null && CurrentScript.ScriptType != LastParsedSql.ScriptType && !string.IsNullOrWhiteSpace(sql.Text) && CurrentScript.ScriptType != ScriptType.Python && CurrentScript.ScriptType != ScriptType.DbmsSelect)
                {
                    CurrentScript.ScriptType = LastParsedSql.ScriptType;
                    OnPropertyChanged("CurrentScript");
                    OnPropertyChanged(nameof(CurrentTableCollection));
                }

                try
                {
                    // The previous selection and its lookup entries are dropped before tables are
                    // selected again from the parsed clauses.
                    ClearSelectedTables();

                    // Select and Script texts take tables from each select's From clause, Insert
                    // from Into, Delete from From, and Update from its table clause; other types
                    // select nothing.
                    if (LastParsedSql.ScriptType == ScriptType.Select || LastParsedSql.ScriptType == ScriptType.Script)
                    {
                        foreach (var stmt in LastParsedSql.SelectStatements)
                        {
                            if (stmt.From != null)
                            {
                                foreach (var tbl in stmt.From.Tables)
                                {
                                    SelectTable(tbl.Name, tbl.Alias);
                                }
                            }
                        }
                    }
                    else if (LastParsedSql.ScriptType == ScriptType.Insert)
                    {
                        foreach (var stmt in LastParsedSql.InsertStatements)
                        {
                            if (stmt.Into != null)
                            {
                                foreach (var tbl in stmt.Into.Tables)
                                {
                                    SelectTable(tbl.Name, tbl.Alias);
                                }
                            }
                        }
                    }
                    else if (LastParsedSql.ScriptType == ScriptType.Delete)
                    {
                        foreach (var stmt in LastParsedSql.DeleteStatements)
                        {
                            if (stmt.From != null)
                            {
                                foreach (var tbl in stmt.From.Tables)
                                {
                                    SelectTable(tbl.Name, tbl.Alias);
                                }
                            }
                        }
                    }
                    else if (LastParsedSql.ScriptType == ScriptType.Update)
                    {
                        foreach (var stmt in LastParsedSql.UpdateStatements)
                        {
                            if (stmt.Table != null)
                            {
                                foreach (var tbl in stmt.Table.Tables)
                                {
                                    SelectTable(tbl.Name, tbl.Alias);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The finally block raises the change notifications and recomputes join
                    // suggestions even if selecting a table throws.
                    OnPropertyChanged("SelectedTables");
                    OnPropertyChanged(nameof(CurrentTableCollection));
                    UpdateJoinSuggestions();
                }
            }
        }

        /// <summary>
        /// Plain append used while seeding defaults, without the duplicate check and eviction of
        /// the public overload.
        /// </summary>
        private void AddTextItem(List<TextItem> list, TextItem item)
        {
            list.Add(item);
        }

        /// <summary>
        /// Offers a table added to the catalog as a recent-table item. It goes through the managed
        /// AddTextItem, so it may evict the least used table item.
        /// </summary>
        private void AddRecentTableTextItem(TableDataContext tdc)
        {
            var item = new TextItem
            {
                Name = tdc.TableAlias,
                ItemType = IntellisenseItemGroup.SelectedTables,
                Color = GetSyntaxColor(IntellisenseItemGroup.SelectedTables),
                Value = tdc
            };

            AddTextItem(item);
        }

        /// <summary>
        /// Rebuilds all seven per-type lists from scratch: keywords and operators per statement
        /// kind, the two unit literals for Select, script starters, Python helpers and database
        /// keywords. It then adds recent tables to the non-database lists.
        /// </summary>
        private void AddDefaultTextItems()
        {
            _textItemLists[ScriptType.Select] = new List<TextItem>();
            var list = _textItemLists[ScriptType.Select];

            foreach (var text in "As;Object;Where;Cross Join;Group By;Order By;Into;NoSelect;Hide;Desc;Limit".Split(new[] { ';' }))
            {
                AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.SelectStmtKeywords, Color = GetSyntaxColor(IntellisenseItemGroup.SelectStmtKeywords), Name = text, Value = text });
            }
            foreach (var name in "And;Or;Not;Like".Split(new[] { ';' }))
            {
                // Operator items take their inserted text from the Operators map, keyed by the
                // display name.
                AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Operators, Color = GetSyntaxColor(IntellisenseItemGroup.Operators), Name = name, Value = Operators[name] });
            }
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Color = GetSyntaxColor(IntellisenseItemGroup.Keywords), Name = "(...)", Value = "()" });
            // The unit literals are kept in fields so a preference change can rename them in
            // place; their values are the unit names in double quotes.
            _distanceUnitTextItem = new TextItem { ItemType = IntellisenseItemGroup.Literals, Color = GetSyntaxColor(IntellisenseItemGroup.Literals), Name = _distanceUnit, Value = "\"" + _distanceUnit + "\"" };
            AddTextItem(list, _distanceUnitTextItem);
            _areaUnitTextItem = new TextItem { ItemType = IntellisenseItemGroup.Literals, Color = GetSyntaxColor(IntellisenseItemGroup.Literals), Name = _areaUnit, Value = "\"" + _areaUnit + "\"" };
            AddTextItem(list, _areaUnitTextItem);

            _textItemLists[ScriptType.Insert] = new List<TextItem>();
            list = _textItemLists[ScriptType.Insert];

            foreach (var text in "Insert;Into;Values;Select;From;DropIndex;Auto;On;Off".Split(new[] { ';' }))
            {
                AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.InsertStmtKeywords, Color = GetSyntaxColor(IntellisenseItemGroup.InsertStmtKeywords), Name = text, Value = text });
            }

            _textItemLists[ScriptType.Update] = new List<TextItem>();
            list = _textItemLists[ScriptType.Update];
            foreach (var text in "Update;Set;Where;RowId;DropIndex;Auto;On;Off".Split(new[] { ';' }))
            {
                AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.UpdateStmtKeywords, Color = GetSyntaxColor(IntellisenseItemGroup.UpdateStmtKeywords), Name = text, Value = text });
            }
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Operators, Color = GetSyntaxColor(IntellisenseItemGroup.Operators), Name = "And", Value = Operators["And"] });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Operators, Color = GetSyntaxColor(IntellisenseItemGroup.Operators), Name = "Or", Value = Operators["Or"] });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Color = GetSyntaxColor(IntellisenseItemGroup.Keywords), Name = "(...)", Value = "()" });

            _textItemLists[ScriptType.Delete] = new List<TextItem>();
            list = _textItemLists[ScriptType.Delete];

            foreach (var text in "Delete;Object;From;Where;RowId;DropIndex;Auto;On;Off".Split(new[] { ';' }))
            {
                AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.DeleteStmtKeywords, Color = GetSyntaxColor(IntellisenseItemGroup.DeleteStmtKeywords), Name = text, Value = text });
            }

            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Operators, Color = GetSyntaxColor(IntellisenseItemGroup.Operators), Name = "And", Value = Operators["And"] });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Operators, Color = GetSyntaxColor(IntellisenseItemGroup.Operators), Name = "Or", Value = Operators["Or"] });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Color = GetSyntaxColor(IntellisenseItemGroup.Keywords), Name = "(...)", Value = "()" });

            _textItemLists[ScriptType.Script] = new List<TextItem>();
            list = _textItemLists[ScriptType.Script];
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Color = GetSyntaxColor(IntellisenseItemGroup.Keywords), Name = "Select...", Value = "Select * From " });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Color = GetSyntaxColor(IntellisenseItemGroup.Keywords), Name = "Insert...", Value = "Insert Into " });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Color = GetSyntaxColor(IntellisenseItemGroup.Keywords), Name = "Update...", Value = "Update Set " });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Color = GetSyntaxColor(IntellisenseItemGroup.Keywords), Name = "Delete...", Value = "Delete From " });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Color = GetSyntaxColor(IntellisenseItemGroup.Keywords), Name = "Dim", Value = "Dim" });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Color = GetSyntaxColor(IntellisenseItemGroup.Keywords), Name = "UnDim", Value = "UnDim" });

            _textItemLists[ScriptType.Python] = new List<TextItem>();
            list = _textItemLists[ScriptType.Python];
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Name = "pro", Color = Colors.Blue, Value = "pro" });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Keywords, Name = "proUtil", Color = Colors.Blue, Value = "proUtil" });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Functions, Name = "do", Color = Colors.MidnightBlue, Value = "do('')" });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Functions, Name = "eval", Color = Colors.MidnightBlue, Value = "eval('')" });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Functions, Name = "input", Color = Colors.MidnightBlue, Value = "input('')" });
            AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.Functions, Name = "print", Color = Colors.MidnightBlue, Value = "print('')" });

            // DbmsSelect gets keywords only. No table items are seeded into it here or shared into
            // it by AddTextItem.
            _textItemLists[ScriptType.DbmsSelect] = new List<TextItem>(); 
            list = _textItemLists[ScriptType.DbmsSelect];

            foreach (var text in "As;Distinct;Where;Group By;Order By;Into;Desc;Limit;\"object\";within;current_mapper;selection".Split(new[] { ';' }))
            {
                AddTextItem(list, new TextItem { ItemType = IntellisenseItemGroup.SelectStmtKeywords, Color = GetSyntaxColor(IntellisenseItemGroup.SelectStmtKeywords), Name = text, Value = text });
            }

            // Tables are walked in reverse, so the most recently added come first. Because cnt is
            // tested after it is incremented, the loop stops only once cnt reaches 6, so up to six
            // tables get through.
            var cnt = 0;
            var reversed = Tables.ToList();
            reversed.Reverse();
            foreach (var tdc in reversed)
            {
                if (tdc.Table.TableType != TableType.ExplicitRaster && tdc.Table.TableType != TableType.ObjectReference &&
                    tdc.Table.TableType != TableType.Thematic && tdc.Table.TableType != TableType.Query)
                {
                    var item = new TextItem
                    {
                        Name = tdc.TableAlias, ItemType = IntellisenseItemGroup.SelectedTables,
                        Color = GetSyntaxColor(IntellisenseItemGroup.SelectedTables),
                        Value = tdc
                    };
                    AddTextItem(_textItemLists[ScriptType.Select], item);
                    AddTextItem(_textItemLists[ScriptType.Script], item);
                    // Read-only tables are offered only for Select and Script, not for Insert,
                    // Update or Delete.
                    if (!tdc.Table.IsReadOnly)
                    {
                        AddTextItem(_textItemLists[ScriptType.Insert], item);
                        AddTextItem(_textItemLists[ScriptType.Update], item);
                        AddTextItem(_textItemLists[ScriptType.Delete], item);
                    }
                    cnt++;
                    if (cnt > ItemLimit)
                        break;
                }
            }
        }

        /// <summary>
        /// The setter stores the text through SetCurrentScriptText and pushes it into
        /// CurrentScript; it raises no change notification itself.
        /// </summary>
        public string CurrentScriptText
        {
            get => _currentScriptText;
            set => SetCurrentScriptText(value);
        }
        private void SetCurrentScriptText(string value, bool updateInScript = true)
        {
            // Null on either side skips the comparison: the value is stored but not copied into
            // the script.
            if (value == null || _currentScriptText == null)
            {
                _currentScriptText = value;
                return;
            }
            var newCheck = Regex.Replace(value, @"\s+", " ").Trim();
            var lastCheck = Regex.Replace(_currentScriptText, @"\s+", " ").Trim();
            // Edits that change only whitespace, such as adding a blank line, leave both the
            // stored text and the script as they were.
            if (string.Compare(lastCheck, newCheck, StringComparison.InvariantCulture) != 0)
            {
                _currentScriptText = value;
                if (updateInScript)
                    UpdateScript();
            }
        }

        string _currentScriptText;
        ITeltaTroScript _currentScript;
        /// <summary>
        /// Reading returns the stored script; setting goes through SetScript, which loads the
        /// script's connection, text, items and variables.
        /// </summary>
        public ITeltaTroScript CurrentScript
        {
            get => _currentScript;
            set => SetScript(value);
        }

        /// <summary>
        /// Never returns null: blank text or a parser exception gives an empty Sql object.
        /// </summary>
        public Sql ParseSql(string sql)
        {
            var sqlParsed = new Sql();
            if (!string.IsNullOrWhiteSpace(sql))
            {
                try
                {
                    sqlParsed = SqlParser.Parse(sql);
                }
                catch { }
            }
            return sqlParsed;
        }

        /// <summary>
        /// Makes a script current. For database scripts it first finds, reopens or defaults the
        /// connection and schema. It then loads the text without writing it back, switches the
        /// quick-insert list, and runs the variable setup. The three change notifications are
        /// raised in every case, including null.
        /// </summary>
        private void SetScript(ITeltaTroScript script)
        {
            _currentScript = script;
            if (script == null)
            {
                CurrentScriptText = null;
            }
            else
            {
                if (script.ScriptType == ScriptType.DbmsSelect)
                {
                    var found = false;
                    // The stored connection string is matched against open connections. Switching
                    // connection also restores the saved owner schema, while staying on the same
                    // connection only applies a non-empty owner.
                    foreach (var conn in Connections)
                    {
                        if (conn.OriginalConnectionString == script.Connection)
                        {
                            found = true;
                            if (CurrentConnection?.OriginalConnectionString != script.Connection)
                            {
                                SetConnection(conn, script.Owner);
                                break;
                            }
                            else if (!string.IsNullOrEmpty(script.Owner) && CurrentSchema != script.Owner)
                            {
                                CurrentSchema = script.Owner;
                                break;
                            }
                            break;
                        }
                    }
                    // When no open connection matches, one is reopened from the script's toolkit
                    // and connection string, added to Connections and selected. Errors from the
                    // attempt are shown through CheckForErrors.
                    if (!found && !string.IsNullOrWhiteSpace(script.ToolKit) && !string.IsNullOrWhiteSpace(script.Connection))
                    {
                        MICore.Instance.CoreController.GetAndClearErrors();
                        var conn = MICore.Instance.CoreController.OpenConnection(script.ToolKit, script.Connection);
                        if (conn != null)
                        {
                            Connections.Add(conn);
                            SetConnection(conn, script.Owner);
                        }
                        CheckForErrors();
                    }
                }
                // A database script that still has no connection falls back to the first open
                // connection and the first schema listed for it.
                if (CurrentScript?.ScriptType == ScriptType.DbmsSelect && CurrentConnection == null && Connections.Count > 0)
                {
                    SetConnection(Connections[0], null);
                }
                else if (CurrentScript?.ScriptType == ScriptType.DbmsSelect && CurrentConnection != null && string.IsNullOrEmpty(script.Connection))
                {
                    SetConnection(CurrentConnection, CurrentSchema);
                }
                // The text is loaded without writing back to the script, and its normalized form
                // becomes the baseline that OnScriptExecuted compares against.
                SetCurrentScriptText(script.ScriptText, false);
                _lastScriptText = Regex.Replace(CurrentScriptText, @"\s+", " ").Trim();
                try
                {
                    TextItems.Clear();
                    TextItems.AddRange(_textItemLists[CurrentScript?.ScriptType ?? ScriptType.Select]);
                    // Each variable's default is evaluated in turn, and a failure leaves that
                    // value unchanged; then the declarations and the setters are run. Any other
                    // failure in this block is swallowed, and the notifications below are still
                    // raised.
                    if (script.HasVariables)
                    {
                        foreach (var varDef in script.Variables)
                        {
                            try
                            {
                                varDef.Value = CommandController.EvalMapBasicCommand(varDef.DefaultValueExpr);
                            }
                            catch { }
                        }
                        CommandController.RunMapBasicCommand(script.VariableDeclarations);
                        CommandController.RunMapBasicCommand(script.VariableSetters);
                    }
                }
                catch { }
            }
            OnPropertyChanged(nameof(CurrentScript));
            OnPropertyChanged(nameof(CurrentScriptText));
            OnPropertyChanged(nameof(CurrentTableCollection));
        }

        /// <summary>
        /// The setter always raises a change, even for the same text; MessageColor below behaves
        /// the same way.
        /// </summary>
        public string MessageText
        {
            get => _messageText;
            set
            {
                _messageText = value;
                OnPropertyChanged(nameof(MessageText));
            }
        }

        public Brush MessageColor
        {
            get => _messageColor;
            set
            {
                _messageColor = value;
                OnPropertyChanged(nameof(MessageColor));
            }
        }

        /// <summary>
        /// Validates text and reports the result through MessageText and MessageColor. It returns
        /// false only for a rule or syntax failure.
        /// </summary>
        public bool CheckSyntax(string sql)
        {
            if (CurrentScript?.ScriptType == ScriptType.DbmsSelect)
            {
                // Database selects are not sent to the catalog, and only two text rules apply.
                // Native output rejects the text "object" within, and other outputs reject the
                // word limit anywhere in the text as a plain substring.
                if (CurrentScript.DMBSOutputType == "Native" && CurrentScript.ScriptText.ToLower().Contains("\"object\" within"))
                {
                    MessageText = Resources.QueryBuilder_SyntaxCheck_KeywordsNotAllowed_Message;
                    MessageColor = Brushes.DarkRed;
                    return false;
                }
                if (CurrentScript.ScriptText.ToLower().Contains("limit") && CurrentScript.DMBSOutputType != "Native")
                {
                    MessageText = Resources.QueryBuilder_SyntaxCheck_LimitNotAllowed_Message;
                    MessageColor = Brushes.DarkRed;
                    return false;
                }
                MessageText = "";
                MessageColor = Brushes.Green;
                return true;
            }
            using (new WaitCursor())
            {
                try
                {
                    string errorMessage;
                    int currIndex;

                    // Other types go to Catalog.VerifySqlSyntax, and the error position it reports
                    // is not used. An exception shows its message, but the method still returns
                    // true.
                    if (!Catalog.VerifySqlSyntax(sql, out errorMessage, out currIndex))
                    {
                        MessageText = errorMessage;
                        MessageColor = Brushes.DarkRed;
                        return false;
                    }
                    MessageText = Resources.QueryBuilder_SyntaxCheck_Valid_Message;
                    MessageColor = Brushes.Green;
                }
                catch (Exception e)
                {
                    MessageText = e.Message;
                    MessageColor = Brushes.DarkRed;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the editor text into the script only when it is a TeltaTroScript; other
        /// implementations keep their text.
        /// </summary>
        private void UpdateScript()
        {
            if (CurrentScript is TeltaTroScript script)
            {
                script.ScriptText = CurrentScriptText;
            }
        }

        public ObservableCollectionEx<ConditionBase> JoinSuggestions { get; }

        public ObservableCollectionEx<ConditionBase> Conditions { get; }

        /// <summary>
        /// Rebuilds JoinSuggestions from the tables currently in SelectedTables.
        /// </summary>
        private void UpdateJoinSuggestions()
        {
            JoinSuggestions.Clear();
            var spatialList = new List<ConditionBase>();
            var attribList = new List<ConditionBase>();
            var tables = SelectedTables;
            // Every ordered pair of distinct selected tables is tried, so both directions are
            // generated and three tables give six pairs. Spatial joins need both tables mappable
            // and use the current distance unit preference.
            foreach (var table1 in tables)
            {
                foreach (var table2 in tables)
                {
                    if (table1 != table2 && table1.Table != null && table2.Table != null)
                    {
                        if (table1.Table.IsMappable && table2.Table.IsMappable)
                        {
                            SpatialJoinHelper.GenerateSpatialJoins(table1, table2, spatialList, ProPrefHelper.GetProPrefDistanceUnit(), true, true);
                        }
                        AttributeJoinHelper.GenerateAttributeJoins(table1, table2, attribList);
                    }
                }
            }
            try
            {
                // Spatial candidates are thinned with RemoveAllButFirst on the within-distance
                // kind. Then at most ten spatial and ten attribute suggestions are added, spatial
                // first, and a failure keeps whatever was added so far.
                SpatialJoinHelper.RemoveAllButFirst(spatialList, SpatialJoinHelper.IsWithinADistance);
                JoinSuggestions.AddRange(SpatialJoinHelper.CreateRankedList(spatialList, 10));
                JoinSuggestions.AddRange(AttributeJoinHelper.CreateRankedList(attribList, 10));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns a condition tree into text. An expression condition returns its own text, and a
        /// group joins its sub-conditions with its operator inside parentheses, so sub-conditions a
        /// and b with operator And give "(a And b)", with nesting repeating this. A group whose
        /// Conditions holds one entry returns its first sub-condition without parentheses, and any
        /// other condition type gives an empty string.
        /// </summary>
        private string BuildConditionClause(ConditionBase condition)
        {
            if (condition is ExprCondition expr)
            {
                return expr.Expression;
            }
            else if (condition is Condition cond)
            {
                if (cond.Conditions.Count == 1)
                {
                    return BuildConditionClause(cond.SubConditions[0]);
                }
                var firstTime = true;
                var rv = "(";
                foreach (var subCond in cond.SubConditions)
                {
                    if (!firstTime)
                    {
                        rv += string.Format(" {0} ", cond.Operator);
                    }
                    firstTime = false;
                    rv += BuildConditionClause(subCond);
                }
                rv += ")";
                return rv;
            }
            return "";
        }

        /// <summary>
        /// Built only from the first top-level entry of Conditions, and empty when there is none.
        /// </summary>
        public string WhereClause
        {
            get
            {
                if (Conditions.Count > 0)
                {
                    return BuildConditionClause(Conditions[0]);
                }
                return "";
            }
        }

        /// <summary>
        /// Iterates a copy, so SelectedTables is not changed during the loop. For tables with a
        /// query alias, the alias key and each alias.column key are removed from LookupTable. The
        /// finally resets IsSelected even if a removal throws, and the exception still propagates.
        /// </summary>
        private void ClearSelectedTables()
        {
            foreach (var tbl in SelectedTables.ToArray())
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(tbl.QueryAlias))
                    {
                        LookupTable.Remove(tbl.QueryAlias);
                        foreach (var col in tbl.Columns)
                        {
                            LookupTable.Remove(tbl.QueryAlias + "." + col.Column.Name);
                        }
                    }
                }
                finally
                {
                    tbl.IsSelected = false;
                }
            }
            SelectedTables.Clear();
        }

        /// <summary>
        /// Resolves a parsed table name. It tries a local table by alias, ignoring case, then a
        /// database table by qualified name, which returns. Last it tries the literal name
        /// Selection, matched case-sensitively, against the selection entry. A name that matches
        /// both a local and a database table selects both.
        /// </summary>
        internal void SelectTable(string name, string queryAlias = null)
        {
            var tdc = Tables.FirstOrDefault(x => x.TableAlias.Equals(name, StringComparison.OrdinalIgnoreCase));
            TableDataContext atdc;

            if (tdc != null)
            {
                SelectTable(tdc, true, queryAlias);
            }
            atdc = RdbTables.FirstOrDefault(x => x.QualifiedName.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (atdc != null)
            {
                SelectTable(atdc, true, queryAlias);
                return;
            }

            if (name == "Selection")
            {
                foreach (var ti in Tables)
                {
                    if (ti is SelectionTableDataContext)
                    {
                        SelectTable(ti, true, queryAlias);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a table to SelectedTables or removes it, keeping IsSelected and QueryAlias in step
        /// with that membership.
        /// </summary>
        void SelectTable(TableDataContext table, bool add, string queryAlias = null)
        {
            if (add)
            {
                if (!SelectedTables.Contains(table))
                {
                    SelectedTables.Add(table);
                    if (table is RdbTableDataContext rtdc)
                    {
                        // Database tables fetch their columns only when first selected, using the
                        // current connection, schema and quote character. A coordinate system
                        // found on the table is copied to the script.
                        if (!rtdc.Columns.Any())
                        {
                            MessageColor = Brushes.Black;
                            MessageText = string.Format(Resources.QueryBuilder_Dbms_Fetching_Columns, rtdc.Alias);
                            rtdc.GetColumns(CurrentConnection.Handle, CurrentSchema, RdbQuoteChar);
                            MessageText = "";
                            if (!string.IsNullOrEmpty(rtdc.CoordSysName))
                            {
                                CurrentScript.CoordSys = rtdc.CoordSysName;
                            }

                            // The row count uses the current culture's digit grouping, so 12345
                            // shows as 12,345 under en-US.
                            var rowCountString = rtdc.RowCount.ToString("N0", CultureInfo.CurrentCulture);
                            MessageText =
                                string.Format(
                                    Resources.QueryBuilder_GetColumns_Message_Format,
                                    rowCountString, rtdc.Columns.Count());
                        }
                    }
                }
                {
                    // This block runs whether or not the table was already selected, so selecting
                    // it again updates its query alias.
                    table.IsSelected = true;
                    table.QueryAlias = queryAlias;
                }
            }
            else
            {
                SelectedTables.Remove(table);
                table.IsSelected = false;
            }

        }

        public void ClearError()
        {
            MessageText = "";
            MessageColor = Brushes.Green;
        }

        /// <summary>
        /// Reads and clears the core's pending error text. Non-blank text is shown in red;
        /// otherwise the message is reset to empty and green. Callers drain stale errors with
        /// GetAndClearErrors before the core call they check.
        /// </summary>
        public void CheckForErrors()
        {
            var error = MICore.Instance.CoreController.GetAndClearErrors();
            if (!string.IsNullOrWhiteSpace(error))
            {
                MessageText = error;
                MessageColor = Brushes.Red;
            }
            else
            {
                ClearError();
            }
        }

        /// <summary>
        /// Fills Values with distinct values of expr read row by row from one table, stopping after
        /// wanted new values, maxTimeMilliseconds or an error. It returns true only when the end of
        /// the table was reached. nextRowId tells the caller where to continue.
        /// </summary>
        public bool GetColumnValues(string expr, string filter, long firstRowId, out int exprType, out long nextRowId, out long rowsAdded, long wanted = 100, bool clear = true, long maxTimeMilliseconds = 2000)
        {
            long added = 0;
            nextRowId = -1;
            var finished = false;

            // Values is kept when continuing a page, that is with clear false and firstRowId of 1
            // or more, so new values merge with those already shown.
            if (clear || firstRowId < 1)
            {
                Values.Clear();
            }
            exprType = 0;
            if (CurrentTableCollection.Count > 0 && !string.IsNullOrWhiteSpace(expr))
            {
                expr = expr.Trim();

                var existing = Values.ToList();
                var exprInfo = new ExprInfo();
                var rowId = firstRowId;
                // The source table is the first table whose alias followed by a dot appears in the
                // expression, or else the first table in CurrentTableCollection.
                var sourceTable = CurrentTableCollection[0];
                foreach (var t in CurrentTableCollection)
                {
                    if (expr.ToLower().Contains(t.Alias.ToLower() + "."))
                    {
                        sourceTable = t;
                        break;
                    }
                }
                var alias = sourceTable.TableAlias;
                if (!string.IsNullOrWhiteSpace(sourceTable.QueryAlias))
                {
                    // A query-alias prefix is rewritten to the table alias, so fetch and
                    // evaluation use the same alias; q.Name becomes States.Name for query alias q
                    // on table States.
                    expr = Regex.Replace(expr, sourceTable.QueryAlias + "\\.", alias + ".", RegexOptions.IgnoreCase);
                }

                // An expression without a dot is prefixed with the alias before it is evaluated.
                var exprContainsTablePrefix = expr.Contains(".");
                if (!string.IsNullOrEmpty(filter))
                {
                    filter = filter.ToLower();
                }

                var needsExit = false;
                var startTime = System.DateTime.UtcNow;
                // Each pass fetches row rowId, stops at the end of the table, or else evaluates
                // the expression and keeps a new matching value. nextRowId is the row after the
                // last one fetched, so starting at 1, one pass fetches row 1 and leaves nextRowId
                // at 2.
                do
                {
                    nextRowId = rowId + 1;
                    try
                    {
                        CommandController.RunMapBasicCommand(string.Format("fetch rec {0} from {1}", rowId, alias));
                        var eot = CommandController.EvalMapBasicCommand("EOT(" + alias + ")", false);
                        rowId++;
                        // EOT returns "T" past the last row. Only this case makes the method
                        // return true.
                        if (eot == "T")
                        {
                            finished = true;
                            needsExit = true;
                        }
                        else
                        {
                            var val = CommandController.EvalMapBasicCommand(exprContainsTablePrefix ? expr : alias + "." + expr ?? "", false, false, exprInfo);
                            // The filter is a case-insensitive substring test, and values already
                            // present are skipped so Values stays distinct.
                            if ((string.IsNullOrEmpty(filter) || val.ToLower().Contains(filter)))
                            {
                                if (!existing.Contains(val))
                                {
                                    existing.Add(val);
                                    if (++added >= wanted)
                                    {
                                        needsExit = true;
                                    }
                                }
                            }
                        }

                        var currTime = System.DateTime.UtcNow;
                        var timeSpan = currTime - startTime;
                        if (timeSpan.TotalMilliseconds > maxTimeMilliseconds)
                        {
                            needsExit = true;
                        }

                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        needsExit = true;
                    }

                }
                while (!needsExit);

                exprType = exprInfo.ExprType;
                var exprTypeEnum = (ColumnType)exprType;
                // Values are sorted by type: floating and decimal values as invariant-culture
                // doubles, other numeric types as longs, anything else as strings. If any value
                // fails to parse, the collected order stays.
                if (ColumnHelper.IsDouble(exprTypeEnum) || exprTypeEnum == ColumnType.Decimal)
                {
                    try
                    {
                        existing = existing.OrderBy(c => double.Parse(c, CultureInfo.InvariantCulture)).ToList();
                    }
                    catch { }
                }
                else if (ColumnHelper.IsNumeric(exprTypeEnum))
                {
                    try
                    {
                        existing = existing.OrderBy(c => long.Parse(c)).ToList();
                    }
                    catch { }
                }
                else
                {
                    existing.Sort();
                }
                Values.Clear();
                foreach (var val in existing)
                {
                    Values.Add(val);
                }
            }
            // rowsAdded counts only the new distinct values from this call, not those kept from
            // earlier pages.
            rowsAdded = added;
            return finished;
        }

        /// <summary>
        /// Set by GetExprValueBasedOnSelectedTables to the trimmed expression; changes are raised
        /// only when the text differs.
        /// </summary>
        public string ValueExpression
        {
            get => _valueExpression;
            set
            {
                if (_valueExpression == value) return;
                _valueExpression = value;
                OnPropertyChanged(nameof(ValueExpression));
            }
        }

        /// <summary>
        /// Last non-null parse result passed to SetParsedSql.
        /// </summary>
        public Sql LastParsedSql { get; private set; }

        /// <summary>
        /// Samples up to maxRowsToFetch rows of the selected tables and returns the distinct values
        /// of expr in first-seen order.
        /// </summary>
        public IList<string> GetExprValueBasedOnSelectedTables(string expr, out int exprType, long maxRowsToFetch = 20)
        {
            exprType = 0;
            if (SelectedTables.Count > 0 && !string.IsNullOrWhiteSpace(expr))
            {
                expr = expr.Trim();
                ValueExpression = expr;
                var newList = new List<string>();
                // The row count is capped by the smallest selected table, so tables of 500 and 8
                // rows with the default 20 read only rows 1 to 8.
                foreach (var ti in SelectedTables)
                {
                    maxRowsToFetch = Math.Min(ti.RowCount, maxRowsToFetch);
                }
                var exprInfo = new ExprInfo();
                for (var rowId = 1; rowId <= maxRowsToFetch; rowId++)
                {
                    string alias = string.Empty;
                    // The same row number is fetched from every selected table, and query-alias
                    // prefixes are rewritten as each table is visited. An unprefixed expression is
                    // evaluated against the last table's alias.
                    foreach (var ti in SelectedTables)
                    {
                        alias = ti.TableAlias;

                        CommandController.RunMapBasicCommand(string.Format("fetch rec {0} from {1}", rowId, alias));
                        if (!string.IsNullOrWhiteSpace(ti.QueryAlias))
                        {
                            expr = Regex.Replace(expr, ti.QueryAlias + "\\.", alias + ".", RegexOptions.IgnoreCase);
                        }
                    }
                    var exprContainsTablePrefix = expr.Contains(".");
                    {
                        var result = CommandController.EvalMapBasicCommand(exprContainsTablePrefix ? expr : alias + "." + expr ?? "", false, false, exprInfo);
                        // Results are kept distinct, in first-seen order, and exprType below is
                        // read from the evaluations.
                        if (!newList.Contains(result))
                        {
                            newList.Add(result);
                        }
                    }
                }
                exprType = exprInfo.ExprType;
                return newList;
            }
            // Returns null, not an empty list, when no table is selected or expr is blank.
            return null;
        }

        bool _disposedValue;

        /// <summary>
        /// Clears SelectedTables only when disposing managed state, detaches the selection and
        /// table-change handlers once, and always calls the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        SelectedTables.Clear();
                    }
                    Application.Events.SelectionChanged -= Events_SelectionChanged;
                    MICore.Instance.EventBroker.TableChanged -= EventBroker_TableChanged;
                }
                finally
                {
                    _disposedValue = true;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives a script a unique name in list. It derives the name from a parent, from the tables
        /// and targets in the text, or from the type name, then adds a numeric suffix until the
        /// name is free. It fills a blank group with that name.
        /// </summary>
        public static void GenerateName(ITeltaTroScripts list, ITeltaTroScript script, bool force = false, string quoteChar = "")
        {
            var name = script.Name;
            // Only blank or placeholder names are regenerated unless force is set; any name still
            // goes through the uniqueness loop below.
            if (force || string.IsNullOrWhiteSpace(name) || name.StartsWith(UnNamedScript))
            {
                // A clone with a Parent takes the parent's name and group, so history copies show
                // up as numbered siblings.
                if ((script as TeltaTroScript)?.Parent != null)
                {
                    name = ((TeltaTroScript)script).Parent.Name;
                    script.Group = ((TeltaTroScript)script).Parent.Group;
                }
                else
                {
                    name = TypeName(script.ScriptType);
                    if (!string.IsNullOrWhiteSpace(script.ScriptText))
                    {
                        try
                        {
                            // Line breaks become spaces, so the name fragments come out on one
                            // line.
                            var scriptText = script.ScriptText.Replace("\r\n", "  ").Trim();
                            switch (script.ScriptType)
                            {
                                case ScriptType.Select:
                                case ScriptType.DbmsSelect:
                                    Sql sqlParsed = null;
                                    try
                                    {
                                        if(!string.IsNullOrWhiteSpace(scriptText))
                                            sqlParsed = SqlParser.Parse(scriptText);
                                    }
                                    catch { }
                                    // A select name is the type name plus the From tables joined
                                    // with underscores, then " into X" unless the Into target is
                                    // Selection or blank. Tables States and Cities into Big give
                                    // the type name followed by " States_Cities into Big".
                                    // Database selects drop the type name and strip the quote
                                    // character from the table names.
                                    if (sqlParsed != null && sqlParsed.SelectStatements?.Count > 0)
                                    {
                                        var stmt = sqlParsed.SelectStatements[0];
                                        var names = new List<string>();
                                        if (stmt.From?.Tables != null)
                                        {
                                            foreach (var tbl in stmt.From?.Tables)
                                            {
                                                if (script.ScriptType == ScriptType.DbmsSelect)
                                                {
                                                    name = "";
                                                    names.Add(tbl.Name.Replace(quoteChar, ""));
                                                }
                                                else
                                                {
                                                    names.Add(tbl.Name);
                                                }
                                            }
                                        }
                                        var into = stmt.Into?.ClauseText;

                                        if (names.Count > 0)
                                        {
                                            if (!string.IsNullOrEmpty(name))
                                            {
                                                name += " ";
                                            }
                                            name += string.Join("_", names);
                                        }
                                        if (string.Compare(into, "Selection", StringComparison.OrdinalIgnoreCase) != 0 && !string.IsNullOrWhiteSpace(into))
                                        {
                                            name += " into " + into;
                                        }
                                    }
                                    break;
                                case ScriptType.Update:
                                    // An update name appends words 2 and 4, so "Update States Set
                                    // Pop = 0" appends " States.Pop". The add column form takes
                                    // tokens 3, 4, 6 and 9 after splitting on spaces, parentheses
                                    // and double quotes. Too few words throws, and the catch keeps
                                    // the type name alone.
                                    if (scriptText.ToLower().StartsWith("update"))
                                    {
                                        var parts = scriptText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                        name += (" " + parts[1] + "." + parts[3]);
                                    }
                                    else if (scriptText.ToLower().StartsWith("add column"))
                                    {
                                        var parts = scriptText.Split(new[] { " ", "(", ")", "\"" },
                                            StringSplitOptions.RemoveEmptyEntries);
                                        name += (" " + parts[2] + "." + parts[3] + " from " + parts[5] + "." + parts[8]);
                                    }
                                    break;
                                case ScriptType.Insert:
                                    // An insert name appends words 2 and 3, so "Insert Into
                                    // States" appends " Into States".
                                    if (scriptText.ToLower().StartsWith("insert into "))
                                    {
                                        var parts = scriptText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                        name += (" " + parts[1] + " " + parts[2]);
                                    }
                                    break;
                                case ScriptType.Delete:
                                    // "Delete From States" appends " From States", and the object
                                    // form skips the word object, so "Delete Object From T"
                                    // appends " From T".
                                    if (scriptText.ToLower().StartsWith("delete from"))
                                    {
                                        var parts = scriptText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                        name += (" " + parts[1] + " " + parts[2]);
                                    }
                                    else if (scriptText.ToLower().StartsWith("delete object from"))
                                    {
                                        var parts = scriptText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                        name += (" " + parts[2] + " " + parts[3]);
                                    }
                                    break;
                            }
                        }
                        catch { }
                    }
                }
            }

            // Any path that left the name blank falls back to the type name.
            if (string.IsNullOrWhiteSpace(name))
            {
                name = TypeName(script.ScriptType);
            }

            // Suffixes always build on the base name, so with Name and Name.1 taken the result is
            // Name.2, never Name.1.1.
            var num = 1;
            var orig = name;
            while (list[name] != null)
            {
                name = orig + "." + num++.ToString(CultureInfo.InvariantCulture);
            }
            script.Name = name;
            // A blank group defaults to the final unique name.
            if (string.IsNullOrWhiteSpace(script.Group))
            {
                script.Group = script.Name;
            }
        }

        /// <summary>The name declared first for the type's value: Select, Update, Delete and Script share their values with other names.</summary>
        private static string TypeName(ScriptType type) => typeof(ScriptType).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).First(f => (ScriptType)f.GetValue(null) == type).Name;
    }
}
