/*
 * Implements a WPF query-builder window that turns per-column conditions on one table, or on that
 * table joined to a second one, into a TeltaTro SQL script, checks its syntax, records it in the
 * application's script list and runs it. The constructor and UpdateDialog fill Tables from the
 * catalog, attach catalog and application event handlers and restore earlier state. Changes in the
 * table and join-table combos go through SetTable and SetJoinTable into UpdateInfo, which rebuilds
 * or refreshes the variable model shown by SelectByAttributeControl. A submit runs
 * CreateAndVerifyQuery, then CreateQuery, then ExecuteScript. Static fields carry the last
 * settings, model and window placement across hides and new instances, and Closing cancels the
 * close, detaches the handlers and hides the window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls.Annotations;
using TeltaTro.Controls.Controls;
using TeltaTro.Controls.Models;
using TeltaTro.Controls.Properties;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;

namespace TeltaTro.Controls.Dialogs
{
    // this should be called the Query Builder to be consistent, keep name for backwards compatibility
    internal partial class SelectByAttributeDialog : WpfWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// A score to compare with what GetJoinCondition returns. Only a returned score equal to
        /// this value (1) turns the proposed column pair into a ready-made join through
        /// CreateJoinCondition.
        /// </summary>
        private const int JOIN_NAME = 1;
        /// <summary>
        /// Evaluates to 10. It seeds the score passed by reference to GetJoinCondition and is the
        /// value handed to both CreateRankedList calls.
        /// </summary>
        private const int JOIN_AUTO = JOIN_NAME + 9;
        readonly ITeltaTroApplication _application;
        private readonly ICatalog _catalog;
        
        private RoutedCommand _submitCommand;
        private RoutedCommand _updateExistingQueryCommand;
        
        /// <summary>
        /// These statics outlive any one instance. SaveDialogSettings writes them and
        /// RestoreDialogSettings reads them, so the next dialog reopens with the last table, join,
        /// model, output options and into-table.
        /// </summary>
        private static string _prevTable;
        private static string _prevJoinTable;
        private static ConditionBase _prevJoinCondition;
        private static SelectByAttributeModel _prevModel;
        private static bool _browse = true;
        private static bool _map;
        private static bool _find;
        private static bool _noSelect;
        private static bool _indexOnly;
        private static bool _allRadio = true;
        private static bool _updateExistingQuery;
        private bool _showColumnFunctions;
        /// <summary>
        /// Set by a successful run, so the next table change resets IntoTable to Selection once;
        /// see ComboBoxTables_OnSelectionChanged.
        /// </summary>
        private bool _cleanIntoTableSelection;
        private static bool _emptyBtnState = true;
        /// <summary>
        /// The default into-table name. Several checks compare IntoTable against the same literal
        /// to tell the default selection output apart from a named table.
        /// </summary>
        private static string _intoTable = "Selection";
        private static StyleOverrideMode _styleOverrideMode = StyleOverrideMode.Off;
        private static System.Windows.Media.Color _color = System.Windows.Media.Colors.Blue;

        /// <summary>
        /// The extra Tables entry that stands for the current selection, or null when none is
        /// offered. CreateQuery compares SelectedTable and SelectedJoinTable with it by reference.
        /// </summary>
        private SelectionTableDataContext _selectionTableDataContext;
        private SelectByAttributeModel _model;
        private TableDataContext _selectedTable;
        private string _info;
        /// <summary>
        /// True only while RestoreDialogSettings runs. UpdateSpatialRelationSelected reads it so
        /// that it never auto-selects the placeholder join suggestion during a restore.
        /// </summary>
        private bool _restoring;

        /// <summary>
        /// Registered without metadata, so the bool properties start false and IntoTable starts
        /// null until RestoreDialogSettings or Reset assigns them.
        /// </summary>
        public static readonly DependencyProperty UpdateExistingQueryProperty = DependencyProperty.Register(
            "UpdateExistingQuery", typeof (bool), typeof (SelectByAttributeDialog));

        public static readonly DependencyProperty BrowseOutputProperty = DependencyProperty.Register(
            "BrowseOutput", typeof (bool), typeof (SelectByAttributeDialog));

        public static readonly DependencyProperty MapOutputProperty = DependencyProperty.Register(
            "MapOutput", typeof (bool), typeof (SelectByAttributeDialog));

        public static readonly DependencyProperty FindOutputProperty = DependencyProperty.Register(
            "FindOutput", typeof (bool), typeof (SelectByAttributeDialog));

        public static readonly DependencyProperty NoSelectProperty = DependencyProperty.Register(
            "NoSelect", typeof (bool), typeof (SelectByAttributeDialog));

        public static readonly DependencyProperty IntoTableProperty = DependencyProperty.Register(
            "IntoTable", typeof (string), typeof (SelectByAttributeDialog));

        public static int DialogHelpId
        {
            get
            {
                return ConstantsC.SelectByAttributeHelpId();
            }
        }

        /// <summary>
        /// True once a query ran. The dialog stays open after a run and its Closing hides it instead of
        /// closing it, so the caller reads this rather than a DialogResult.
        /// </summary>
        public bool QueryExecuted { get; private set; }

        public SelectByAttributeModel Model
        {
            get { return _model; }
            set
            {
                _model = value;
                OnPropertyChanged();
            }
        }


        public string MessageText
        {
            get { return _messageText; }
            set
            {
                _messageText = value;
                OnPropertyChanged();
            }
        }

        private string _messageText = "";

        public Brush MessageColor
        {
            get { return _messageColor; }
            set
            {
                _messageColor = value;
                OnPropertyChanged();
            }
        }

        private Brush _messageColor = Brushes.Green;

        private void SetDialogStyle()
        {
            // Reads the current style bits so that every other flag is kept when the masked value
            // is written back. The HWND exists only after the source is initialized, which is why
            // OnSourceInitialized calls this.
            HWND hwnd = new HWND(new WindowInteropHelper(this).Handle);
            int style = NativeMethods.GetWindowLong(hwnd, GWL.GWL_STYLE);
            // remove the minimize and maximize boxes
            style &= ~(NativeConstants.WS_MINIMIZEBOX | NativeConstants.WS_MAXIMIZEBOX);
            NativeMethods.SetWindowLong(hwnd, GWL.GWL_STYLE, style);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // Runs here because the window handle that SetDialogStyle and RemoveIcon work on is
            // first available at this point. The base call comes last.
            SetDialogStyle();
            Background = SystemColors.ControlBrush;
            Win32Helper.RemoveIcon(this);
            base.OnSourceInitialized(e);
        }

        /// <summary>
        /// Reset to null by Dispose; no other code in this class assigns it.
        /// </summary>
        new public static SelectByAttributeDialog INSTANCE;
        private readonly WaitDialogHandler _waitDlgHandler = new WaitDialogHandler();
        /// <summary>
        /// Holds the override cursor that ToggleWait(true) captured, so that ToggleWait(false) can
        /// put it back.
        /// </summary>
        private Cursor _currentCursor = Mouse.OverrideCursor;

        /// <summary>
        /// Join conditions offered for the current table pair. UpdateSpatialRelationSelected
        /// rebuilds and ranks them. RestoreDialogSettings or the placeholder handler may insert a
        /// condition at the top.
        /// </summary>
        public ObservableCollectionEx<ConditionBase> JoinSuggestions { get; } = new ObservableCollectionEx<ConditionBase>();

        private FontStyle _infoFontStyle = FontStyles.Normal;
        private SolidColorBrush _infoFontColor = new SolidColorBrush(Colors.Black);
        
        public SelectByAttributeDialog(ITeltaTroApplication application, ICatalog catalog, bool initSourceWithSelection = false, ITeltaTroScript script = null)
        {
            _catalog = catalog;
            _application = application;

            // Help and Reset are static properties that every constructor assigns again, so the
            // reset delegate acts on the controls of the most recently built instance.
            ExecuteHelp = new RelayCommand(o =>
            {
                HelpCommands.ContextHelp.Execute(DialogHelpId, true);
            });

            ExecuteReset = new RelayCommand(o =>
            {
                // Reset keeps the current index, clears both combos and then selects that index
                // again. Passing through -1 makes the table combo raise SelectionChanged again, so
                // SetTable rebuilds the suggestions and the model for the same table on top of the
                // blank model.
                int i = ComboBoxTables.SelectedIndex;
                SetModel(new SelectByAttributeModel());
                ComboBoxTables.SelectedIndex = -1;
                ComboBoxJoinTables.SelectedIndex = -1;
                SelectedJoinTable = null;
                RadioAll.IsChecked = true;
                RadioAny.IsChecked = false;
                ShowEmptyButton.IsChecked = true;
                ComboBoxTables.Focus();
                ComboBoxTables.SelectedIndex = i;
                IntoTable = ("Selection");
            });

            // FillTables runs before InitializeComponent so that Tables already exists when the
            // XAML bindings first read it. SetModel comes after InitializeComponent because it
            // uses named controls.
            FillTables();
            
            InitializeComponent();
            DataContext = this;
            
            SetModel(new SelectByAttributeModel());

            // Routes both command objects, which their getters create on first use, to this
            // window's execute and can-execute handlers.
            CommandBindings.Add(new CommandBinding(SubmitCommand, ExecutedSubmitCommand, CanExecuteSubmitCommand));
            CommandBindings.Add(new CommandBinding(UpdateExistingQueryCommand, ExecuteUpdateExistingQueryCommand, CanExecuteUpdateExistingQueryCommand));

            Closing += SelectByAttributeDialog_Closing;
            // Passing initializingDlg as true skips the FillTables call inside UpdateDialog, since
            // the tables were filled above.
            UpdateDialog(application, catalog, initSourceWithSelection, script, initializingDlg: true );
           
        }

        /// <summary>
        /// Fills Tables with the catalog's tables other than image, view and information view
        /// tables, and offers the selection.
        /// </summary>
        private void FillTables()
        {
            Tables = new ObservableCollection<TableDataContext>(from table in _catalog.Tables where table.TableType != TableType.Image && table.TableType != TableType.View && table.TableType != TableType.InformationView select new TableDataContext(table));

            // The old selection entry is dropped before OfferSelection decides whether to insert a
            // new one.
            _selectionTableDataContext = null;
            OfferSelection();
        }

        private void OfferSelection()
        {
            // A selection entry is offered only when something is selected, the catalog marks the
            // selection as new and its base table is mappable. The entry goes to index 0 and
            // carries the selection count as RowCount.
            int selectionCount = _catalog.SelectionCount();
            if (selectionCount > 0 && _catalog.IsSelectionNew)
            {
                ITable baseTable = _catalog.SelectionBaseTable();
                if (baseTable != null && baseTable.IsMappable)
                {
                    _selectionTableDataContext = new SelectionTableDataContext(baseTable) { RowCount = selectionCount };
                    Tables.Insert(0, _selectionTableDataContext);
                }
            }
        }

        public void UpdateDialog(ITeltaTroApplication application, ICatalog catalog, bool initSourceWithSelection, ITeltaTroScript script, bool initializingDlg)
        {
            try
            {
                // A dialog that is shown again refills Tables here, which also recreates the
                // selection entry for the current selection.
                if (!initializingDlg)
                {
                    FillTables();
                }
                // These subscriptions, the two combo SelectionChanged handlers and the button
                // Loaded handler below are detached again in SelectByAttributeDialog_Closing.
                _catalog.Tables.CollectionChanged += SelectByAttributeDialog_CollectionChanged;

                application.Events.TableRenamed += Events_TableRenamed;
                application.Events.SelectionChanged += Events_SelectionChanged;
                MICore.Instance.EventBroker.TableChanged += EventBroker_TableChanged;

                // Forces the combo to read its items again, because FillTables may have replaced
                // the Tables collection without a change notification.
                ComboBoxTables.GetBindingExpression(ItemsControl.ItemsSourceProperty).UpdateTarget();
                ComboBoxTables.SelectionChanged += ComboBoxTables_OnSelectionChanged;
                ComboBoxJoinTables.SelectionChanged += ComboBoxSourceTables_OnSelectionChanged;

                SelectByAttributeControl.Catalog = catalog;
                SelectByAttributeControl.Maps = application.Maps;
                SelectByAttributeControl.Windows = application.Windows;
                ShowEmptyButton.IsChecked = _emptyBtnState;
                IsIndexedButton.IsChecked = _indexOnly;
                ButtonApplyQueryColor.Loaded += ButtonApplyQueryColor_OnLoaded;

                // prevIndex stays 0 unless the previous table is looked up. If a stored
                // SelectedTable's alias is no longer present, FirstOrDefault returns null and
                // IndexOf(null) returns -1. The combo is then cleared, and the block below drops
                // the table and starts an empty model.
                int prevIndex = 0;

                //set default selection to the first table
                if (SelectedTable == null && ComboBoxTables.Items.Count == 1)
                {
                    ComboBoxTables.SelectedIndex = 0;
                }
                else if (SelectedTable != null && ComboBoxTables.Items.Count > 0)
                {
                    prevIndex = Tables.IndexOf(Tables.Where(X => X.Alias == SelectedTable.Alias).FirstOrDefault());
                    ComboBoxTables.SelectedIndex = prevIndex;
                }

                if (SelectedTable == null || prevIndex == -1)
                {
                    SelectedTable = null;
                    SetModel(new SelectByAttributeModel());
                }

                // Restores either the state parsed from the script or the statics saved by the
                // last run or cancel.
                RestoreDialogSettings(initSourceWithSelection, script: script);
            }
            catch (Exception ex)
            {
                // A failure anywhere in setup is shown in a message box instead of reaching the
                // caller.
                MessageBox.Show(ex.Message);
            }
        }

        
        private void EventBroker_TableChanged(object sender, TablePropertyChangeEventArgs args)
        {
            if (args != null)
            {
                // Only two kinds of change are handled. A static data change refreshes the icon
                // binding of that table's entry. A column create or delete also reloads the
                // columns and the variables, but only when the changed table is both the selected
                // table and the model's table.
                long tableProperties = args.GetTableProperties();
                if (Table.HasTablePropertyMask(tableProperties, Table.TABLE_PROP_CHANGE.TABLE_STATIC_DATA_CHANGED))
                {
                    var tdc = Tables.FirstOrDefault(x => x.Alias == args.GetTableAlias());
                    if (tdc != null)
                    {
                        tdc.OnPropertyChanged(nameof(tdc.ImageSource));
                    }
                }
                else if (Table.HasTablePropertyMask(tableProperties, Table.TABLE_PROP_CHANGE.TABLE_COLUMN_DELETE) ||
                    Table.HasTablePropertyMask(tableProperties, Table.TABLE_PROP_CHANGE.TABLE_COLUMN_CREATE))
                {
                    // A column is created or deleted, this needs to affect
                    // Known cases: Change Field Type (drop then create new column)
                    // let's just update the selectbyatrtributemodel column list if i am the table
                    var tdc = Tables.FirstOrDefault(x => x.Alias == args.GetTableAlias());
                    if (tdc != null && tdc.Table != null && tdc == SelectedTable && Model.Table == tdc)
                    {
                        // update the columns of TDC
                        tdc.UpdateObjColumn();
                        // re-run the availablevariables to refresh the columns.
                        Model.UpdateVariables();
                        // update the display or whatever
                        tdc.OnPropertyChanged(nameof(tdc.ImageSource));

                    }
                }
            }
        }

        private void Events_SelectionChanged(object sender, TeltaTro.Types.SelectionChangedEventArgs e)
        {
            // While the core reports a current program handle, the selection event is ignored and
            // Tables keeps its current selection entry.
            if (MICore.Instance.CoreController.GetCurrentMbProgramHandle() != UIntPtr.Zero)
            {
                return;
            }

            // update the Tables Collection with the new SelectionTable and count. Remove any existing.
            // Selecting the the selection table is not persisted through catalog changes, so store an seperate selection
            // data context for this purpose.

            // remove any existing
            foreach (var tableDataContext in Tables)
            {
                // Only the first selection entry is removed. The loop breaks right after Remove
                // because enumerating Tables further after changing it would throw.
                if (tableDataContext is SelectionTableDataContext)
                {
                    // If that entry was the selected table, the table and the model are reset
                    // before it is removed, so nothing keeps pointing at a removed entry.
                    if (SelectedTable == tableDataContext)
                    {
                        SetTable(null);
                        SetModel(new SelectByAttributeModel());
                    }
                    Tables.Remove(tableDataContext);
                    break;
                }
            }

            if (_catalog != null)
            {
                OfferSelection();
            }
        }

        private void Events_TableRenamed(object sender, TableRenameEventArgs e)
        {
            // propogate table renamed to any current tables. We could get confused as a query is executed after the rename is done.
            if (Tables.Count > 0 && e != null && !string.IsNullOrEmpty(e.NewTableAlias) && !string.IsNullOrEmpty(e.OldTableAlias))
            {
                // Finds the entry by the new alias, ignoring case, and raises Alias on it so that
                // bound text shows the new name. Entries are not re-sorted or replaced.
                var tableDataContext = Tables.FirstOrDefault(x => string.Compare(x.TableAlias, e.NewTableAlias, StringComparison.OrdinalIgnoreCase) == 0);
                if (tableDataContext != null)
                {
                    tableDataContext.OnPropertyChanged("Alias");
                }
            }
        }

        private void SelectByAttributeDialog_Closing(object sender, CancelEventArgs e)
        {
            // Detaches every handler that UpdateDialog attached.
            _application.Events.TableRenamed -= Events_TableRenamed;
            _application.Events.SelectionChanged -= Events_SelectionChanged;
            MICore.Instance.EventBroker.TableChanged -= EventBroker_TableChanged;

            _catalog.Tables.CollectionChanged -= SelectByAttributeDialog_CollectionChanged;

            ComboBoxTables.SelectionChanged -= ComboBoxTables_OnSelectionChanged;
            ComboBoxJoinTables.SelectionChanged -= ComboBoxSourceTables_OnSelectionChanged;
            ButtonApplyQueryColor.Loaded -= ButtonApplyQueryColor_OnLoaded;

            // Toggle states and window placement go to statics. The next UpdateDialog applies the
            // toggles again and SelectByAttributeDialog_OnLoaded applies the placement again.
            _emptyBtnState = ShowEmptyButton.IsChecked.GetValueOrDefault(false);
            _indexOnly = IsIndexedButton.IsChecked.GetValueOrDefault(false);

            _windowTop = Top;
            _windowLeft = Left;
            _windowHeight = Height;
            _windowWidth = Width;
            
            // Activates the owner so that focus goes back to it when this window is hidden.
            Owner?.Activate();

            // Cancelling turns every close, including the Close call from ButtonCancel, into a
            // hide. The instance and its controls stay alive for the next show.
            e.Cancel = true;

            // we prefer CustomQueryDialogHider, but can use dialog as a single instance.
            Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Tears the dialog down. It clears the table and Tables, and disposes the model unless
        /// that same object is kept in _prevModel for the next restore. It then clears INSTANCE.
        /// </summary>
        public void Dispose()
        {
            SetTable(null);
            Tables.Clear();
            if (_model != _prevModel)
            {
                _model?.Dispose();
            }
            _model = null;
            INSTANCE = null;
        }

        private void SelectByAttributeDialog_CollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            // The catalog should already have updated next the these updates
            
            if (_catalog.Tables.Count == 0)
            {
                // When the catalog has no tables left, everything is cleared before the lists of
                // removed and added items are processed.
                SelectedTable = null;
                Tables.Clear();
                SetModel(new SelectByAttributeModel());
            }

            if (e.OldItems != null)
            {
                // Removed tables are matched by alias, ignoring case. If the removed table was
                // selected, the selection and model are reset before the entry leaves Tables, and
                // a matching join table is cleared afterwards.
                foreach (ITable oldItem in e.OldItems)
                {
                    var tdc = Tables.FirstOrDefault(x => string.Compare(x.Table.Alias, oldItem.Alias, StringComparison.OrdinalIgnoreCase) == 0);
                    if (tdc != null)
                    {
                        if (SelectedTable == tdc)
                        {
                            SetTable(null);
                            SetModel(new SelectByAttributeModel());
                        }
                        Tables.Remove(tdc);

                        if (tdc == SelectedJoinTable)
                        {
                            SetJoinTable(null);
                        }
                    }
                }
            }

            if (e.NewItems != null)
            {
                foreach (ITable newItem in e.NewItems)
                {
                    // A new table is initialized when it is a concrete Table. It is then added at
                    // the end of Tables using the same type filter as FillTables, so image, view
                    // and information-view tables never appear.
                    Table table = newItem as Table;
                    table?.Init();

                    if (newItem.TableType != TableType.Image && newItem.TableType != TableType.InformationView && newItem.TableType != TableType.View)
                    {
                        TableDataContext tdc = new TableDataContext(newItem);
                        Tables.Add(tdc);
                    }
                }
            }
        }

        private void ButtonApplyQueryColor_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Applies the saved style-override mode and color to the button once. The handler
            // detaches itself, so later Loaded events cannot reset a color the user has changed.
            bool rotate = _styleOverrideMode == StyleOverrideMode.Rotate;
            ButtonApplyQueryColor.Reset(_styleOverrideMode, _color, rotate);
            ButtonApplyQueryColor.Loaded -= ButtonApplyQueryColor_OnLoaded;
        }

        /// <summary>
        /// FillTables replaces this collection without a change notification, so UpdateDialog
        /// forces the table combo to read it again.
        /// </summary>
        public ObservableCollection<TableDataContext> Tables { get; set; }

        public static ICommand ExecuteHelp { get; private set; }

        public static ICommand ExecuteReset { get; private set; }

        public ICommand SubmitCommand
        {
            get
            {
                // Created on first access and reused afterwards, so the CommandBinding and the
                // XAML refer to the same command object.
                return _submitCommand ?? (_submitCommand = new RoutedCommand());
            }
        }

        public ICommand UpdateExistingQueryCommand
        {
            get
            {
                return _updateExistingQueryCommand ?? (_updateExistingQueryCommand = new RoutedCommand());
            }
        }
        private void ToggleWait(bool bWait, string waitText = null)
        {
            try
            {
                // Wait mode overrides the cursor for the whole application and starts a wait
                // dialog parented to this window's handle. Exit mode synchronizes the mouse and
                // restores the cursor captured on entry. Any exception is swallowed, so a wait-UI
                // failure cannot abort the work it wraps.
                if (bWait)
                {
                    _currentCursor = Mouse.OverrideCursor;
                    Mouse.OverrideCursor = Cursors.Wait;
                    _waitDlgHandler.Start(waitText, new WindowInteropHelper(this).Handle);
                }
                else
                {
                    Mouse.Synchronize();
                    Mouse.OverrideCursor = _currentCursor;
                    _waitDlgHandler.Stop();
                }
            }
            catch
            {
            }
        }

        private void ExecuteUpdateExistingQueryCommand(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void CanExecuteUpdateExistingQueryCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Starts disabled and is enabled only when every check passes. The into-table must be
            // a valid name other than Selection and name an existing Query table. Its stored query
            // and a newly built non-update script must each parse as a single TeltaTro SQL select
            // with a Where clause.
            e.CanExecute = false;
            if (IntoTableValid && !IntoTable.Equals("Selection", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    // Only allow if the clause matches
                    ITable destinationTable = _catalog.Tables[IntoTable];
                    if (destinationTable != null && destinationTable.TableType == TableType.Query)
                    {
                        string originalQuery = destinationTable.QueryString();
                        if (!string.IsNullOrWhiteSpace(originalQuery))
                        {
                            Sql sqlOriginal = SqlParser.Parse(originalQuery);
                            if (sqlOriginal != null && sqlOriginal.ScriptType == ScriptType.TeltaTroSQL &&
                                sqlOriginal.SelectStatements != null &&
                                sqlOriginal.SelectStatements.Count == 1 &&
                                sqlOriginal.SelectStatements[0].Where != null)
                            {
                                // Builds the current script in its plain Select form, so that its
                                // Select, From and Into clauses can be compared with the stored
                                // query.
                                ITeltaTroScript currentScript = CreateQuery(false);
                                if (currentScript != null)
                                {
                                    Sql sqlCurrent = SqlParser.Parse(currentScript.ScriptText);

                                    if (sqlCurrent != null && sqlCurrent.ScriptType == ScriptType.TeltaTroSQL &&
                                        sqlCurrent.SelectStatements != null &&
                                        sqlCurrent.SelectStatements.Count == 1 &&
                                        sqlCurrent.SelectStatements[0].Where != null)
                                    {
                                        SqlSelectStatement stA = sqlOriginal.SelectStatements[0];
                                        SqlSelectStatement stB = sqlCurrent.SelectStatements[0];

                                        // Select and From are compared with all spaces removed, so
                                        // "Roads.Name, Roads.Pop" equals "Roads.Name,Roads.Pop".
                                        // Neither side may have Group By or Order By, and the Into
                                        // clauses must match exactly. Only the Where clauses may
                                        // differ.
                                        if (stA.Select.ClauseText.Replace(" ", string.Empty) == stB.Select.ClauseText.Replace(" ", string.Empty))
                                        {
                                            if (stA.From?.ClauseText.Replace(" ", string.Empty) == stB.From?.ClauseText.Replace(" ", string.Empty) &&
                                                stA.GroupBy == null && stB.GroupBy == null &&
                                                stA.OrderBy == null && stB.OrderBy == null)
                                            {
                                                if (stA.Into?.ClauseText == stB.Into?.ClauseText)
                                                {
                                                    e.CanExecute = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure while parsing or looking up tables keeps the command disabled.
                    e.CanExecute = false;
                }
            }
        }

        private void ExecutedSubmitCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // A null script means that creating or checking it failed and was already reported, so
            // nothing runs.
            ITeltaTroScript script = CreateAndVerifyQuery();
            if (script != null)
            {
                try
                {
                    var time = DateTime.Now;
                    ToggleWait(true, Properties.Resources.SelectByAttribute_Executing_Message);
                    // The measured time covers only ExecuteScript, which runs while the wait
                    // dialog is showing.
                    ITable tableResult = _application.ExecuteScript(script, false);

                    string friendlyTime = TaskTimeFormatter.FriendlyTimeFormat(DateTime.Now - time);

                    long rowCount;
                    try
                    {
                        // The row count comes from the result table when ExecuteScript returns
                        // one, and from the catalog's selection otherwise. If either call throws,
                        // 0 is shown.
                        rowCount = (tableResult != null) ? tableResult.RowCount() : _application.Catalog.SelectionCount();
                    }
                    catch
                    {
                        rowCount = 0;
                    }
                    
                    // N0 groups digits using the current culture, e.g. 12345 shows as 12,345 in
                    // English. Exactly 1 row picks the singular text, and zero rows are shown in
                    // dark orange.
                    string countString = rowCount.ToString("N0", CultureInfo.CurrentCulture);
                    MessageText = string.Format(rowCount == 1 ? Properties.Resources.QueryBuilder_ScriptExecuted_Message_Format_Singular : Properties.Resources.QueryBuilder_ScriptExecuted_Message_Format_Plural, friendlyTime, countString);
                    MessageColor = (rowCount > 0) ? Brushes.Black : Brushes.DarkOrange;

                    // only inits the IntoTable box after successful execution of a scrit, and there are more than one tables which means there's a selection table.
                    _cleanIntoTableSelection = true;
                    QueryExecuted = true;
                }
                catch (Exception ex)
                {
                    // On a failed run, the status line shows the error resource in dark red and a
                    // modal box shows the exception text. The finally block still clears the wait
                    // UI.
                    MessageText = Properties.Resources.SelectByAttribute_ErrorExecuting_Message;
                    MessageColor = Brushes.DarkRed;
                    
                    MessageBox.Show(ex.Message, Properties.Resources.SelectByAttribute_Error_Running, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    ToggleWait(false);
                }
            }
        }

        private void CanExecuteSubmitCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Submit needs a valid table pair, a valid into-table, a model with no errors and,
            // unless the join toggle is explicitly unchecked, a non-empty join expression. A null
            // IsChecked does not equal false, so an indeterminate toggle also requires the
            // expression.
            e.CanExecute = ValidTableSelection() && IntoTableValid && ((JoinButton.IsChecked == false || !String.IsNullOrEmpty(SelectedJoinCondition?.Expression))) && _model != null && _model.ErrorCount == 0;
        }

        private bool ValidTableSelection()
        {
            // No main table is invalid, and so is the same entry or the same underlying table on
            // both sides. A query table is also rejected when it shares a base table with the
            // other side, e.g. a query on Roads joined with the Roads table. With no join table,
            // the dependency check gets null and passes.
            bool isValid = SelectedTable != null;

            if (isValid && SelectedJoinTable != null)
            {
                if (SelectedTable == SelectedJoinTable ||
                    SelectedTable.Table == SelectedJoinTable.Table)
                {
                    return false;
                }
            }

            if (isValid)
            {
                if (SelectedTable?.Table.TableType == TableType.Query)
                {
                    isValid = !TableDependsOnBaseTables(SelectedTable, SelectedJoinTable);
                }

                if (isValid && SelectedJoinTable?.Table.TableType == TableType.Query)
                {
                    isValid = !TableDependsOnBaseTables(SelectedJoinTable, SelectedTable);
                }
            }

            return isValid;
        }

        /// <summary>
        /// Returns true when both sides share a base table. A query contributes its
        /// comma-separated base-table aliases and a plain table its own alias. Every entry of each
        /// list is compared, ignoring case: "Roads,Towns" against "roads" is dependent, and so is
        /// "Towns,Roads" against "Roads". A null argument or an empty list gives false.
        /// </summary>
        private bool TableDependsOnBaseTables(TableDataContext t1, TableDataContext t2)
        {
            bool isDependent = false;
            if (t1 != null && t2 != null)
            {
                string t1BaseTables = t1.Table.TableType == TableType.Query ? t1.Table.BasetableAliases() : t1.Table.Alias;
                string t2BaseTables = t2.Table.TableType == TableType.Query ? t2.Table.BasetableAliases() : t2.Table.Alias;

                if (!string.IsNullOrEmpty(t1BaseTables) && !string.IsNullOrEmpty(t2BaseTables))
                {
                    string[] t1BaseTableAliases = t1BaseTables.Split(',');
                    string[] t2BaseTableAliases = t2BaseTables.Split(',');

                    if (t1BaseTableAliases.Length > 0 && t2BaseTableAliases.Length > 0)
                    {
                        isDependent = t1BaseTableAliases.Any(a1 => t2BaseTableAliases.Contains(a1, StringComparer.OrdinalIgnoreCase));
                    }
                }
            }
            return isDependent;
        }

        private bool IsQueryUnique(string newScriptText)
        {
            // Compares complete script texts, ignoring case. A duplicate is not added again, but
            // its LastAccessed is refreshed so the existing entry counts as just used.
            foreach (var script in _application.Scripts)
            {
                if (String.Compare(script.ScriptTextComplete, newScriptText,
                    StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    script.LastAccessed = DateTime.Now;
                    return false;
                }
            }
            return true;
        }

        private ITeltaTroScript CreateAndVerifyQuery()
        {
            try
            {
                // Pushes edits still pending in the variable control into the model before the
                // script text is built from it.
                SelectByAttributeControl.PostProcessVariables(null);

                // UpdateExistingQuery selects the Select Update form of the script.
                var script = CreateQuery(UpdateExistingQuery);
                if (script != null)
                {
                    string errorMessage;
                    int errorPosition;

                    // The catalog checks the syntax before anything is stored. Only a valid script
                    // is added to the application's scripts, if it is new, and only then are the
                    // dialog settings saved.
                    if (_catalog.VerifySqlSyntax(script.ScriptText, out errorMessage, out errorPosition))
                    {
                        if (IsQueryUnique(script.ScriptTextComplete))
                        {
                            script.LastAccessed = DateTime.Now;
                            _application.Scripts.Add(script);
                        }
                        SaveDialogSettings();
                        return script;
                    }
                    else
                    {
                        // On a syntax error, the message appears in red italics in the info line
                        // and, through the exception caught below, in a message box. The method
                        // then returns null.
                        InfoFontStyle = FontStyles.Italic;
                        InfoForeground = new SolidColorBrush(Colors.Red);
                        Info = errorMessage;
                        throw new Exception(errorMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        private ITeltaTroScript CreateQuery(bool selectUpdate)
        {
            TeltaTroScript teltaTroScript = new TeltaTroScript();

            if (teltaTroScript != null && SelectedTable != null)
            {
                string fromTables = SelectedTable?.Alias;
                string fromJoinTables = SelectedJoinTable?.Alias;

                // When the selection entry is the main table, the selection is converted to a
                // table at run time and that table's alias replaces the entry's alias in From. The
                // dialog then switches to the Tables entry with that alias, if there is one.
                if (SelectedTable == _selectionTableDataContext)
                {
                    // if we reference the selection, it must be based on what's currently selected at the time of execution.
                    fromTables = _catalog.ConvertSelectionToTable().Alias;
                    TableDataContext selectedTableDataContext = null;
                    int i = 0;
                    // i counts the entries before the match, which gives the combo index of that
                    // entry.
                    foreach (TableDataContext tableDataContext in Tables)
                    {
                        if (tableDataContext.Alias.Equals(fromTables, StringComparison.OrdinalIgnoreCase))
                        {
                            selectedTableDataContext = tableDataContext;
                            break;
                        }
                        ++i;
                    }
                    if (selectedTableDataContext != null)
                    {
                        // update so that when JSQ is startend from SBA, it's not using the erroneous structure
                        SelectedTable = selectedTableDataContext;

                        try
                        {
                            // The handler is detached while the index changes so that SetTable
                            // does not run, since it would clear the join table and rebuild the
                            // model. The finally block attaches it again even if setting the index
                            // throws.
                            ComboBoxTables.SelectionChanged -= ComboBoxTables_OnSelectionChanged;
                            ComboBoxTables.SelectedIndex = i;
                        }
                        finally
                        {
                            ComboBoxTables.SelectionChanged += ComboBoxTables_OnSelectionChanged;
                        }

                        // The join suggestions and the model's table are then updated directly to
                        // match the new entry.
                        UpdateSpatialRelationSelected();

                        Model.Table = selectedTableDataContext;

                        // update the selectionoptions if required
                        if (SelectedTable != null)
                        {
                            CheckBoxMap.IsEnabled = SelectedTable.Table.IsMappable;
                            ButtonApplyQueryColor.IsEnabled = SelectedTable.Table.IsMappable;
                        }
                    }
                }
                else if (SelectedJoinTable != null && SelectedJoinTable == _selectionTableDataContext)
                {
                    // A selection entry used as the join table is converted too, but only its
                    // alias changes; the dialog state stays as it is.
                    fromJoinTables = _catalog.ConvertSelectionToTable().Alias;
                }

                string selectList = fromTables;
                // With RadioAll checked, all is false and the conditions are joined with And.
                // Otherwise all is true and they are joined with Or. Example: conditions c1 and c2
                // give "c1 And c2" in the first case and "c1 Or c2" in the second.
                bool all = (RadioAll.IsChecked == false);
                string logicalOp = all ? "Or" : "And";

                string joinPred = "";
                bool join = false;
                // A join is added only when the toggle is checked and there is both a join alias
                // and a condition. From then lists both tables, e.g. "Roads, Towns", and the
                // condition's expression starts the Where clause.
                if ((JoinButton.IsChecked ?? false) && !(string.IsNullOrEmpty(fromJoinTables)) &&
                    SelectedJoinCondition != null)
                {
                    selectList = selectList + ", " + fromJoinTables;
                    joinPred = SelectedJoinCondition.Expression;
                    join = true;
                }

                teltaTroScript.ScriptType = ((selectUpdate) ? ScriptType.TeltaTroSQLSelectUpdate : ScriptType.TeltaTroSQL);
                teltaTroScript.IsModified = true;
                string whereClause = "";
                string conditions = "";
                bool first = true;

                foreach (SelectByAttributeVariable variable in SelectByAttributeControl.Model.Variables)
                {
                    // A variable contributes only when it has a value, or when its operator needs
                    // no value and is not an exclusion operator.
                    bool isEmpty = string.IsNullOrEmpty(variable.Value?.ToString());

                    // Needed for operators that exclude selections
                    if (variable.Operator != null && variable.Operator.NoValue && !variable.Operator.Exclude)
                    {
                        isEmpty = false;
                    }

                    if (!isEmpty)
                    {
                        // The first condition gets no connective; each later one is prefixed with
                        // " And " or " Or ".
                        string myop = first ? "" : " " + logicalOp + " ";
                        first = false;
                        string value = "";

                        if (!variable.Operator.MultipleValues)
                        {
                            // A single value uses the raw custom text. For column types that need
                            // quotes, and operators that quote strings, it is wrapped in double
                            // quotes and embedded quotes are doubled, so a"b becomes "a""b".
                            value = variable.NonFormattedCustomValue;
                            if (ColumnHelper.NeedsQuotes(variable.ColumnType))
                            {
                                if (variable.Operator.QuoteStrings)
                                {
                                    value = "\"" + value.Replace("\"", "\"\"") + "\"";
                                }
                            }


                        }
                        else
                        {
                            if (!variable.Operator.NoValue)
                            {
                                // Multiple values are quoted the same way, Variant columns
                                // included, and joined with a comma and a space, e.g. A and B give
                                // "A", "B". With no selected values, value stays empty.
                                List<string> stringValues = new List<string>();

                                if (variable?.SelectedStringValues != null)
                                {
                                    foreach (string v in variable?.SelectedStringValues)
                                    {
                                        string vQ = v;
                                        if (ColumnHelper.NeedsQuotes(variable.ColumnType) || variable.ColumnType == ColumnType.Variant)
                                        {
                                            if (variable.Operator.QuoteStrings)
                                            {
                                                vQ = "\"" + vQ.Replace("\"", "\"\"") + "\"";
                                            }
                                        }

                                        stringValues.Add(vQ);
                                    }
                                }

                                if (stringValues.Count > 0)
                                {
                                    value = String.Join(", ", stringValues);
                                }
                            }
                        }

                        // A column on the temporary Selection table is rewritten to the alias of
                        // the converted selection table. If the conversion returns null, the name
                        // Selection is kept.
                        string tableAlias = variable.Column.Table.Alias;
                        if (tableAlias.Equals("Selection", StringComparison.OrdinalIgnoreCase))
                        {
                            // if we are refering to the temporary selection table
                            // get the XTableAlias for it

                            ITable sel = _catalog.ConvertSelectionToTable();
                            if (sel != null)
                            {
                                tableAlias = sel.Alias;
                            }
                        }

                        // Preprocess variables so that any selection is converted to selection table
                        string variablesExpr = variable.ValuesExpr;

                        // Regex.Replace swaps every occurrence of Selection in the expression,
                        // ignoring case, for the alias, e.g. Selection.Name with alias Query1
                        // becomes Query1.Name.
                        if (variablesExpr.StartsWith("Selection.", StringComparison.OrdinalIgnoreCase))
                        {
                            variablesExpr = Regex.Replace(variablesExpr, "Selection", tableAlias, RegexOptions.IgnoreCase);
                        }

                        // The operator's format string gets the column expression as {0}, the
                        // operator text as {1}, the value as {2} and the table alias as {3}.
                        string cond = string.Format(variable.Operator.FormatString, variablesExpr, variable.Operator.Op, value, tableAlias);

                        conditions = conditions + myop + cond;
                    }
                }

                // combine join predicate with the other table(s)
                if (!string.IsNullOrEmpty(joinPred))
                {
                    // With a join, the join predicate comes first. Or-joined conditions are
                    // wrapped in parentheses so the Or cannot loosen the join: P And (c1 Or c2).
                    // And-joined conditions need none: P And c1 And c2.
                    whereClause = " Where " + joinPred;
                    if (!string.IsNullOrEmpty(conditions))
                    {
                        if (all)
                        {
                            whereClause = whereClause + " And (" + conditions + ")";
                        }
                        else
                        {
                            whereClause = whereClause + " And " + conditions;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(conditions))
                {
                    whereClause = " Where " + conditions;
                }

                // need to use the qualify name
                string selClause = "*";

                // default to "" if nothing selected
                string selectClause = "";

                // handle multiple selected sort columns;
                List<string> slist = new List<string>();
                // Counts the selected sort columns only up to 2, since the code below only needs
                // to know whether more than one is selected.
                if (ComboBoxSortColumns.SelectedItems != null)
                {
                    int count = 0;
                    foreach (var itm in ComboBoxSortColumns.SelectedItems)
                    {
                        if (++count > 1)
                        {
                            break;
                        }
                    }

                    foreach (var itm in ComboBoxSortColumns.SelectedItems)
                    {
                        SelectByAttributeVariable sbv = itm as SelectByAttributeVariable;
                        if (sbv != null)
                        {
                            // && binds tighter than ||. The qualified alias is used for any join,
                            // or for plain columns when two or more sort columns are selected.
                            // Otherwise the bare column name is used.
                            if (join || sbv.Column.ColType == FunctionDTType.Column && count > 1)
                            {
                                // need to use qyalified name for Joins or when translate is off
                                slist.Add(sbv.Column.Alias);
                            }
                            else
                            {
                                // need to use no qyalified name for Joins or when translate is off so that sorting
                                // works correctly
                                slist.Add(sbv.Column.Column.Name);
                            }
                        }
                    }
                }

                if (slist.Count > 0)
                {
                    // Example: the sort columns Name and Pop give " Order By Name, Pop".
                    selectClause = " Order By " + string.Join(", ", slist);
                }

                // An into-table of exactly Selection, compared case-sensitively here, adds nothing
                // to the name. Any other name adds " into " plus that name.
                teltaTroScript.Name = string.Format(Properties.Resources.SelectByAttribute_ScriptName, selectList, (IntoTable == "Selection") ? "" : " into " + IntoTable);

                teltaTroScript.Group = (teltaTroScript.Name); // Changed this back to name because 2 tables in the same group SBA/JSQL selection queries are treated as the same query even if everything else is diffrent
                // GenerateName receives the existing scripts together with the new script. If Name
                // is null afterwards, CreateQuery returns null below.
                SqlScriptBuilderViewModel.GenerateName(_application.Scripts, teltaTroScript, false, "");

                teltaTroScript.Application = "SelectByAttribute";

                if (!selectUpdate)
                {
                    // Example: Select * From Roads Where c1 Order By Name Into Selection, with
                    // Noselect appended when NoSelect is set. The update form gives Select Update
                    // For the into-table, followed by the Where clause.
                    teltaTroScript.ScriptText = "Select " + selClause + " From " + selectList + whereClause + selectClause + " Into " + IntoTable + " " + (NoSelect ? "Noselect" : "");
                }
                else
                {
                    teltaTroScript.ScriptText = "Select Update For " + IntoTable + " " + whereClause + " " + (NoSelect ? "Noselect" : "");
                }
                teltaTroScript.BrowseOutput = BrowseOutput;
                teltaTroScript.MapOutput = MapOutput;
                teltaTroScript.FindOutput = FindOutput;
                teltaTroScript.StyleOverrideMode = ButtonApplyQueryColor.StyleOverrideMode;
                // The override color is stored in the native integer form that InteropUtility
                // returns.
                teltaTroScript.StyleOverrideColor = (int)InteropUtility.ClrToNativeColor(ButtonApplyQueryColor.SelectedColor);


                if (teltaTroScript.Name == null)
                {
                    return null;
                }

                return teltaTroScript;

            }
            return null;
        }

        /// <summary>
        /// Finds the two column numbers by Num in each table's column list and builds an
        /// attribute-join condition "a = b" from their aliases, with rank 100. If either column is
        /// missing, or anything throws, it returns null.
        /// </summary>
        private ConditionBase CreateJoinCondition(int col1, int col2)
        {
            try
            {
                TableColumnDataContext c1 = null;
                foreach (var item in SelectedTable.Columns)
                {
                    if (item.Column.Num == col1)
                    {
                        c1 = item;
                        break;
                    }
                }
                TableColumnDataContext c2 = null;
                foreach (var item in SelectedJoinTable.Columns)
                {
                    if (item.Column.Num == col2)
                    {
                        c2 = item;
                        break;
                    }
                }

                if (c1 != null && c2 != null)
                {
                    String expr = c1.Alias + " = " + c2.Alias;
                    ExprCondition c = new ExprCondition();
                    c.Alias1 = SelectedTable.Alias;
                    c.Alias2 = SelectedJoinTable.Alias;
                    c.ConditionType = ConditionType.AttributeJoin;
                    c.FriendlyName = SelectedTable.Table.Columns[col1].Name + " from " + SelectedTable.Alias + " Matches " + SelectedJoinTable.Table.Columns[col2].Name + " from " + SelectedJoinTable.Alias;
                    c.Expression = expr;
                    c.Rank = 100;
                    return c;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }


        private void UpdateSpatialRelationSelected()
        {
            // Runs only with two different tables; otherwise the suggestions and
            // SelectedJoinCondition are left as they are.
            if (SelectedTable != null && SelectedJoinTable != null && SelectedTable != SelectedJoinTable)
            {
                try
                {
                    JoinSuggestions.Clear();
                    SelectedJoinCondition = null;

                    List<ConditionBase> spatialJoins = new List<ConditionBase>();
                    List<ConditionBase> attributeJoins = new List<ConditionBase>();

                    ConditionBase defJoin = null;

                    // default join - one that matches column names.
                    int col1 = 0;
                    // score starts at JOIN_AUTO (10) and is passed by reference. Only a returned
                    // score equal to JOIN_NAME turns the proposed column pair into the default
                    // join.
                    int col2 = 0;
                    int score = JOIN_AUTO;
                    bool found = MICore.Instance.CoreController.GetJoinCondition(SelectedTable.Table.Alias, SelectedJoinTable.Table.Alias, ref col1, ref col2, ref score, false);
                    if (found)
                    {
                        if (score == JOIN_NAME)
                        {
                            defJoin = CreateJoinCondition(col1, col2);
                        }
                    }

                    if (SelectedTable.Table.IsMappable && SelectedJoinTable.Table.IsMappable)
                    {
                        // Spatial joins are generated in both directions, and only when both
                        // tables are mappable.
                        SpatialJoinHelper.GenerateSpatialJoins(SelectedTable, SelectedJoinTable, spatialJoins, ProPrefHelper.GetProPrefDistanceUnit(), false, false);
                        SpatialJoinHelper.GenerateSpatialJoins(SelectedJoinTable, SelectedTable, spatialJoins, ProPrefHelper.GetProPrefDistanceUnit(), false, false);
                    }

                    AttributeJoinHelper.GenerateAttributeJoins(SelectedTable, SelectedJoinTable, attributeJoins);

                    // attributes first, then spatial. This is arbitrary. Doesn't matter because list in sorted by rank
                    JoinSuggestions.AddRange(AttributeJoinHelper.CreateRankedList(attributeJoins, JOIN_AUTO));
                    JoinSuggestions.AddRange(SpatialJoinHelper.CreateRankedList(spatialJoins, JOIN_AUTO));

                    // user defined condition
                    var condition = new ConditionBase() { Expression = "", FriendlyName = "Specify Join Condition...", Rank = -1 };
                    // The placeholder has an empty expression and rank -1.
                    // ComboBoxJoinSuggestions_OnSelectionChanged treats an empty expression as a
                    // request to build a join.
                    JoinSuggestions.Add(condition);

                    if (defJoin != null)
                    {
                        // The first suggestion whose expression equals the default join gets one
                        // extra rank point, so it wins a tie at the top.
                        foreach (var x in JoinSuggestions)
                        {
                            if (x.Expression == defJoin.Expression)
                            {
                                x.Rank = x.Rank + 1;
                                break;
                            }
                        }
                    }

                    // sort by rank, pick the first highest.
                    ConditionBase conditionResult = null;
                    // Because the test is a strict >, the first of several equally ranked items
                    // wins. Starting at -2 lets the rank -1 placeholder be picked when nothing
                    // else exists. While restoring, the start is -1, so the placeholder is never
                    // picked and RestoreDialogSettings can choose.
                    int maxrank = -2;

                    // will select the specified condition below if restoring state
                    if (_restoring)
                    {
                        maxrank = -1;
                    }

                    foreach (var x in JoinSuggestions)
                    {
                        if (x.Rank > maxrank)
                        {
                            maxrank = x.Rank;
                            conditionResult = x;
                        }
                    }

                    // select the max rankedd value
                    if (conditionResult != null)
                    {
                        ComboBoxJoinSuggestions.SelectedItem = conditionResult;
                    }
                }
                catch (Exception e)
                {
                    // The error is written to the console and then rethrown to the caller.
                    Console.WriteLine(e);
                    throw;
                }
            }
        }

        public TableDataContext SelectedTable
        {
            get { return _selectedTable; }
            set
            {
                // Notifies only on a real change, so assigning the same entry again raises
                // nothing.
                if (value != _selectedTable)
                {
                    _selectedTable = value;
                    OnPropertyChanged();
                    
                }
            }
        }

        public ConditionBase SelectedJoinCondition { get; set; }

        private void ComboBoxTables_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                // warning: be very careful with the _restoring flag, it could leave the dialog in an inconsistent state
                // because exceptions canot be raised in this function, which means the finally() condition that resets it is skipped.
                // deal with that in the function that set it.

                using (new WaitCursor())
                {
                    // Only a single added item selects a table, and the column combo then moves to
                    // its first item.
                    if (e.AddedItems.Count == 1)
                    {
                        SetTable(e.AddedItems[0] as TableDataContext);
                        comboBoxColumns.SelectedIndex = 0;
                    }

                    // update the IntoTable, but only the first time the user runs a Selection query and there are
                    // more than 2 tables which means there's a selection table. (only resets the IntoTable if it was cleared due to using a query)
                    if (_cleanIntoTableSelection && ComboBoxTables.Items.Count > 1)
                    {
                        // The first table change after a successful run resets IntoTable and the
                        // static default to Selection once, provided the combo holds more than one
                        // entry.
                        IntoTable = _intoTable = "Selection";
                        _cleanIntoTableSelection = false;
                    }

                    // to deal with the removal of the current selected table.
                    if (cb.SelectedIndex == -1)
                    {
                        // A cleared combo, for example after the selected table was removed, also
                        // clears the table.
                        SetTable(null);
                    }
                }
            }
        }

        private void SetTable(TableDataContext table)
        {
 
            // The order matters. The join table is cleared before the suggestions are recomputed,
            // and UpdateInfo rebuilds or refreshes the model for the new table. Only then does
            // ShowEmpty apply visibility to that model's variables.
            SelectedTable = table;
            OnPropertyChanged("SelectedTable.Columns");
            SelectedJoinTable = null;
            UpdateSpatialRelationSelected();
            UpdateInfo();

           
            if (SelectedTable != null)
            {
                // Map output and the query-color option are available only for mappable tables.
                CheckBoxMap.IsEnabled = SelectedTable.Table.IsMappable;
                ButtonApplyQueryColor.IsEnabled = SelectedTable.Table.IsMappable;
            }

            ShowEmpty();
        }

        private void SetJoinTable(TableDataContext table)
        {
            // A new join table recomputes the suggestions and the info line, then passes the join
            // table to the variable model and lets the control process variables for it.
            SelectedJoinTable = table;
            UpdateSpatialRelationSelected();
           
            UpdateInfo();
            SelectByAttributeControl.Model.JoinTable = SelectedJoinTable;
            SelectByAttributeControl.ProcessVariables(SelectedJoinTable);
        }

        public bool UpdateExistingQuery
        {
            get { return (bool)GetValue(UpdateExistingQueryProperty); }
            set { SetValue(UpdateExistingQueryProperty, value); }
        }

        public bool BrowseOutput
        {
            get { return (bool)GetValue(BrowseOutputProperty); }
            set { SetValue(BrowseOutputProperty, value); }
        }

        public bool MapOutput
        {
            get { return (bool)GetValue(MapOutputProperty); }
            set { SetValue(MapOutputProperty, value); }
        }

        public bool FindOutput
        {
            get { return (bool)GetValue(FindOutputProperty); }
            set { SetValue(FindOutputProperty, value); }
        }

        public string IntoTable
        {
            get { return (string)GetValue(IntoTableProperty); }
            set { SetValue(IntoTableProperty, value); }
        }

        public bool NoSelect
        {
            get { return (bool)GetValue(NoSelectProperty); }
            set { SetValue(NoSelectProperty, value); }
        }

        /// <summary>
        /// A plain private property with no change notification; SetTable, SetJoinTable and Reset
        /// assign it.
        /// </summary>
        private TableDataContext SelectedJoinTable { get; set; }

        public string Info
        {
            get { return _info; }
            set
            {
                _info = value;
                OnPropertyChanged();
            }
        }

        public FontStyle InfoFontStyle
        {
            get { return _infoFontStyle; }
            set
            {
                _infoFontStyle = value;
                OnPropertyChanged();
            }
        }

        public SolidColorBrush InfoForeground
        {
            get { return _infoFontColor; }
            set
            {
                _infoFontColor = value;
                OnPropertyChanged();
            }
        }

        private void ComboBoxSourceTables_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                // The early return when the added table is already the join table prevents a
                // second SetJoinTable for the same entry.
                if (e.AddedItems.Count == 1)
                {
                    TableDataContext table = e.AddedItems[0] as TableDataContext;

                    // avoid recursion, combobox tables selectionchanged should have already handled.
                    if (table == SelectedJoinTable)
                    {
                        return;
                    }
                    SetJoinTable(table);
                }

                // to deal with the removal of the current selected table.
                if (cb.SelectedIndex == -1)
                {
                    SetJoinTable(null);
                }
                
            }
        }

        private void SaveDialogSettings()
        {
            // Stores aliases rather than entries, because FillTables recreates the Tables entries;
            // RestoreDialogSettings finds them again by alias.
            _prevTable = (string)SelectedTable?.Alias.Clone();
            _prevJoinTable = (string)SelectedJoinTable?.Alias.Clone();
            _prevJoinCondition = SelectedJoinCondition;
            // The model object itself is kept so that a reopened dialog can reuse the entered
            // values; Dispose does not dispose it while it is stored here.
            _prevModel = SelectByAttributeControl.Model;

            _browse = BrowseOutput;
            _map = MapOutput;
            _find = FindOutput;
            _noSelect = NoSelect;
            _updateExistingQuery = UpdateExistingQuery;
            _intoTable = (string)IntoTable.Clone();
            // An indeterminate radio button counts as checked.
            _allRadio = RadioAll.IsChecked ?? true;
            _showColumnFunctions = ToggleFunctionsButton.IsChecked ?? false;
            _styleOverrideMode = ButtonApplyQueryColor.StyleOverrideMode;
            // In rotate mode, the button moves on to its next color before the color is stored, so
            // the next query starts with a new color.
            if (_styleOverrideMode == StyleOverrideMode.Rotate)
            {
                ButtonApplyQueryColor.RotateNextColor();
            }
            _color = ButtonApplyQueryColor.SelectedColor;
        }

        
        private void SetModel(SelectByAttributeModel model)
        {
            // The control and this window's Model receive the same object.
            SelectByAttributeControl.Model = model;
            // sets notifaction for property changed control listens to.
            // ok our binding the control to the model through the hostcontrol to allow setting custom variables models
            Model = model;

            var source = model?.Variables;
            if (source != null)
            {
                // Groups the variables live by the alias of their table, so join-table variables
                // form their own group. The guard adds grouping only once per default view, which
                // matters when a stored model's collection comes back.
                var view = (ListCollectionView)CollectionViewSource.GetDefaultView(source);
                if (view != null)
                {
                    if (view.IsLiveSorting == false && view.LiveGroupingProperties.Count == 0)
                    {
                        view.LiveGroupingProperties.Add("Column.Table.Alias");

                        var groupDescription = new PropertyGroupDescription("Column.Table.Alias");
                        view.GroupDescriptions?.Add(groupDescription);
                        // this shouldn't be required, the control should refresh the view on setting the model.
                        view.Refresh();
                    }
                }
            }

            // Applies the functions toggle again to the new model's variables.
            ToggleFunctionsButton_OnClick(this, null);
        }

        private void RestoreDialogSettings(bool initSourceWithSelection, ITeltaTroScript script = null)
        {
            try
            {
                // _restoring changes how UpdateSpatialRelationSelected picks a join suggestion;
                // the finally block clears it even if restoring throws.
                _restoring = true;
                if (script != null)
                {
                    // Given a script, the state is rebuilt from its text. Only a single TeltaTro
                    // SQL select is understood; anything else leaves the current state unchanged.
                    Sql sql = SqlParser.Parse(script.ScriptText);

                    //rebuild state from the script text so we always show the same thing as what will be run
                    if (sql != null && sql.ScriptType == ScriptType.TeltaTroSQL && sql.SelectStatements != null &&
                        sql.SelectStatements.Count == 1)
                    {
                        SqlSelectStatement stmt = sql.SelectStatements[0];

                        // The first From table names the main table. It is matched to Tables by
                        // alias, ignoring case, and i ends as its combo index.
                        string baseTable = stmt.From.Tables[0].Name;
                        TableDataContext fromTable = null;
                        int i = 0;
                        foreach (var tdc in Tables)
                        {
                            if (tdc.Alias.Equals(baseTable, StringComparison.OrdinalIgnoreCase))
                            {
                                fromTable = tdc;
                                break;
                            }
                            ++i;
                        }

                        if (fromTable != null)
                        {
                            SetTable(fromTable);
                            ComboBoxTables.SelectedIndex = i;

                            List<SelectByAttributeVariable> list = new List<SelectByAttributeVariable>();

                            foreach (SqlSelectColumn col in stmt.Select.Columns)
                            {
                                // Unqualified select columns get the main table's alias as a
                                // prefix, e.g. Name becomes Roads.Name, before they are matched to
                                // variable aliases. The matches become the selected columns; with
                                // none, the first column is selected.
                                string colName = !col.Alias.Contains('.') ? fromTable.Alias + "." + col.Alias : col.Alias;
                                foreach (SelectByAttributeVariable variable in SelectByAttributeControl.Model.Variables)
                                {
                                    if (String.Equals(colName, variable.Column.Alias, StringComparison.OrdinalIgnoreCase))
                                    {
                                        list.Add(variable);
                                    }
                                }
                            }
                            
                            if (list.Count > 0)
                            {
                                comboBoxColumns.SelectedItems = list;
                            }
                            else
                            {
                                comboBoxColumns.SelectedIndex = 0;
                            }
                            
                            if (stmt.Where != null)
                            foreach (SqlCondition where in stmt.Where.Conditions)
                            {
                                SqlExpression exp = where.SqlExpression;
                                // Each condition is read as operator, column and value parts;
                                // expressions with fewer than three parts are skipped.
                                if (exp != null && exp.Parts.Length >= 3)
                                {
                                    string op = exp.Parts[0];

                                    string vColAlias = exp.Parts[1];
                                    vColAlias = !vColAlias.Contains('.') ? fromTable.Alias + "." + vColAlias : vColAlias;

                                    // Every double quote is removed from the value, so "A","B"
                                    // becomes A,B, which a multiple-value operator then splits at
                                    // the commas into its selected values.
                                    string value = Regex.Replace(exp.Parts[2], @"""", "");

                                    foreach (SelectByAttributeVariable variable in SelectByAttributeControl.Model.Variables)
                                    {
                                        if (String.Equals(vColAlias, variable.Column.Alias, StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Only the first variable with a matching alias is
                                            // filled, using the first operator whose Op equals the
                                            // parsed operator, ignoring case.
                                            foreach (SqlOperator foundOp in variable.Operators)
                                            {
                                                if (op.Equals(foundOp.Op, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    variable.Operator = foundOp;
                                                    if (!foundOp.MultipleValues)
                                                    {
                                                        variable.Value = value;
                                                    }
                                                    else
                                                    {
                                                        string[] labels = value.Split(',');
                                                        variable.SelectedStringValues.AddRange(labels);
                                                    }
                                                    break;
                                                }
                                            }

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // only restore layer name if same layer is still there
                    if (_prevTable != null)
                    {
                        // The previous model is reused only when the alias, full path and column
                        // count all still match, so its variables line up with the current
                        // columns. It is bound to the new entry before SetModel.
                        foreach (TableDataContext tableDataContext in Tables)
                        {
                            // ensure the table and the underlying variable data is the same people.
                            if (tableDataContext.Alias == _prevTable && _prevModel != null && _prevModel.Table.Alias == tableDataContext.Alias)
                            {
                                if (_prevModel.Table?.Table?.FullPath == tableDataContext.Table?.FullPath)
                                {
                                    if (_prevModel.Table?.Table?.Columns?.Count == tableDataContext.Table?.Columns?.Count)
                                    {
                                        _prevModel.Table = tableDataContext;
                                        SetModel(_prevModel);
                                        ComboBoxTables.SelectedIndex = Tables.IndexOf(tableDataContext);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // When the dialog opens for the selection, the join combo gets index 0, where
                    // OfferSelection inserts the selection entry. Otherwise the previous join
                    // table is found by alias.
                    if (initSourceWithSelection && _selectionTableDataContext != null)
                    {
                        // restore the selection table as the first table in the Tables Collection
                        ComboBoxJoinTables.SelectedIndex = 0;
                    }
                    else if (_prevJoinTable != null)
                    {
                        foreach (TableDataContext tableDataContext in Tables)
                        {
                            if (tableDataContext.Alias == _prevJoinTable)
                            {
                                ComboBoxJoinTables.SelectedIndex = Tables.IndexOf(tableDataContext);
                                break;
                            }
                        }
                    }

                    if (initSourceWithSelection && _selectionTableDataContext != null)
                    {
                        // updates to show the user defined
                        UpdateSpatialRelationSelected();
                    }

                    // A saved join condition is selected again by its expression, and the join
                    // toggle is checked. If no suggestion has that expression, the saved condition
                    // is put back at the top and selected.
                    if (_prevJoinCondition != null)
                    {
                        bool found = false;
                        foreach (var condition in JoinSuggestions)
                        {
                            if (condition.Expression == _prevJoinCondition.Expression)
                            {
                                ComboBoxJoinSuggestions.SelectedIndex = JoinSuggestions.IndexOf(condition);
                                JoinButton.IsChecked = true;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            JoinSuggestions.Insert(0, _prevJoinCondition);
                            ComboBoxJoinSuggestions.SelectedIndex = 0;
                            JoinButton.IsChecked = true;
                        }
                    }

                    // Output options and the into-table are restored only on this path, not when a
                    // script was given.
                    BrowseOutput = _browse;
                    MapOutput = _map;
                    FindOutput = _find;
                    NoSelect = _noSelect;
                    IntoTable = _intoTable;
                    UpdateExistingQuery = _updateExistingQuery;
                }

                // The radio state and the functions toggle are restored on both paths, before the
                // info line and the model are refreshed.
                RadioAll.IsChecked = _allRadio;
                RadioAny.IsChecked = !_allRadio;
                ToggleFunctionsButton.IsChecked = _showColumnFunctions;

                UpdateInfo();
            }
            finally
            {
                _restoring = false;
            }
        }


        private void UpdateInfo()
        {
            // The error text appears only when both tables are set and the pair is invalid.
            // Otherwise the label names the two tables, or shows the placeholder text for a
            // missing one.
            if (SelectedTable != null && SelectedJoinTable != null && !ValidTableSelection())
            {
                InfoFontStyle = FontStyles.Italic;
                InfoForeground = new SolidColorBrush(Colors.Red);
                Info = Properties.Resources.SelectByLocation_Info_Label_Error;
            }
            else
            {
                InfoFontStyle = FontStyles.Normal;
                InfoForeground = new SolidColorBrush(Colors.Black);
                Info = String.Format(Properties.Resources.SelectByLocation_Info_Label,
                    SelectedTable == null
                        ? Properties.Resources.SelectByLocation_Info_Label_Table1
                        : SelectedTable.Alias,
                    SelectedJoinTable == null
                        ? Properties.Resources.SelectByLocation_Info_Label_Table2
                        : SelectedJoinTable.Alias);
            }

            // The model is kept, with only its variables refreshed, when it already belongs to a
            // table with the same alias, full path and column count as the selected one. Any
            // difference, such as an added column, replaces it with a model from CreateModel.
            bool updateModel = true;
            if (SelectedTable != null)
            {
                // updates the control, from the control we can usually rely on the ViewModel inside the control to be up to date
                // there are some cases where we call ProcessVariable to make it up to date, but easis to go via the Control .Model.

                // check the columns and check the tables are the same, model doesnt get rebuilt in those cases, if catalog has a new column or changed column type
                // we want to cache as much as possible as this is called can be called multiple times during conditions being skipped etc.
                if (SelectByAttributeControl.Model?.Table?.Table.Columns != null)
                {
                    // the table aliases must match, otherwise re-pregenerating from an sql may barf with unmapped columns
                    if (SelectByAttributeControl.Model.Table.Alias == SelectedTable.Alias)
                    {
                        if (SelectByAttributeControl.Model?.Table?.Table.FullPath == SelectedTable.Table.FullPath)
                        {
                            if (SelectByAttributeControl.Model?.Table?.Table.Columns.Count == SelectedTable.Table.Columns.Count)
                            {
                                updateModel = false;
                            }
                        }
                    }
                }
            }

            // With no table selected, the model is left unchanged.
            if (SelectedTable != null)
            {
                if (updateModel)
                {
                    SetModel(SelectByAttributeModel.CreateModel(SelectedTable, _catalog, SelectByAttributeControl.Windows, SelectByAttributeControl.Maps));
                }
                else
                {
                    // Updates the variable values depending on the selection state of the underlying columns. (AvailableVariables)
                    Model.UpdateVariables();
                }
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        /// <remarks><see href="http://msdn.microsoft.com/en-us/library/system.componentmodel.inotifypropertychanged.propertychanged.aspx">MSDN Documentation</see></remarks>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <remarks>
        /// <see href="http://msdn.microsoft.com/en-us/library/system.componentmodel.inotifypropertychanged.aspx">MSDN Documentation</see>
        /// <para /> CallerMemberName - look at http://msdn.microsoft.com/en-us/library/system.runtime.compilerservices.callermembernameattribute.aspx
        /// </remarks>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs(propertyName));

        }

        private void SelectByAttributeDialog_OnKeyUp(object sender, KeyEventArgs e)
        {
            // F1 with no modifier keys opens context help for this dialog and marks the key as
            // handled.
            if (e.Key == Key.F1 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                ExecuteHelp.Execute(null);
                e.Handled = true;
            }
        }

        private void CheckBoxNoSelect_OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var c = sender as ToggleButton;
            if (c != null)
            {
                // A disabled checkbox clears its flag, so an option the user can no longer change
                // is not carried into the next script.
                if (!c.IsEnabled)
                {
                    NoSelect = false;
                }
            }
        }

        private void CheckBoxUpdateExisting_OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is ToggleButton c)
            {
                // Disabling the checkbox turns the update form off, so CreateQuery falls back to
                // the plain Select form.
                if (!c.IsEnabled)
                {
                    UpdateExistingQuery = false;
                }

                // The tooltip switches to a text that applies while the option is disabled.
                c.ToolTip = c.IsEnabled ? Properties.Resources.SQL_UpdateExistingQuery : Properties.Resources.SQL_UpdateExistingQuery_Disabled_ToolTip;
            }
        }

        private void CheckBoxFind_OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var c = sender as ToggleButton;
            if (c != null)
            {
                // As with Noselect, disabling Find clears the flag so it does not reach the
                // script.
                if (!c.IsEnabled)
                {
                    FindOutput = false;
                }
            }
        }

        private bool IntoTableValid
        {
            get
            {
                // Requires both a valid identifier and no binding validation errors, as last
                // reported by TextBoxIntoTable_OnError.
                return InteropUtility.IsValidIdentifier(IntoTable) && (!_textBoxIntoTableError);
            }
        }

        private void TextBoxIntoTable_OnError(object sender, ValidationErrorEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                // Reads the current error list instead of the event's action, so the flag clears
                // once the text validates again.
                _textBoxIntoTableError = (Validation.GetErrors(tb).Count > 0);
            }
        }

        private void AddNewButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The columns of both selected tables are collected and passed to the column
                // picker.
                List<IColumn> existing = new List<IColumn>();
                if (SelectedTable != null)
                {
                    foreach (var tableColumn in SelectedTable.Columns)
                    {
                        existing.Add(tableColumn.Column);
                    }
                }
                if (SelectedJoinTable != null)
                {
                    foreach (var tableColumn in SelectedJoinTable.Columns)
                    {
                        existing.Add(tableColumn.Column);
                    }
                }

                var dlg = new SelectTableColumnDialog(existing) { Owner = this };
                // Each picked column is matched by name against the model's main table. It becomes
                // a new variable that takes the current functions toggle, is processed by the
                // control and appended. A column that fails is skipped without a message.
                if (dlg.ShowDialog() == true && dlg.DialogResult == true)
                {
                    foreach (TableColumnDataContext col in dlg.SelectedColumns)
                    {
                        try
                        {
                            var model = SelectByAttributeControl.Model.Table.Columns.FirstOrDefault(x => x.Column.Name == col.Column.Name);
                            if (model != null)
                            {
                                SelectByAttributeVariable variable = SelectByAttributeModel.CreateVariable(model);

                                variable.ShowFunctions = ToggleFunctionsButton.IsChecked ?? false;

                                SelectByAttributeControl.ProcessVariable(variable);

                                SelectByAttributeControl.Model.Variables.Add(variable);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                dlg.Dispose();
            }
            catch
            {
            }
        }

        private void ShowEmpty()
        {
            // recreate the variable values to reflect the runtime column types.
            Model.UpdateVariables();

            // UpdateVariables above runs on the dialog's Model, while this loop walks the
            // control's model; SetModel keeps both pointing at the same object.
            foreach (SelectByAttributeVariable variable in SelectByAttributeControl.Model.Variables)
            {
                // A variable counts as empty when neither Value nor custom text is set. A no-value
                // operator counts as filled, except IsNotBlank on Object or Logical columns, which
                // stays empty.
                bool isempty = String.IsNullOrEmpty(variable.Value?.ToString());
                if (!string.IsNullOrEmpty(variable.NonFormattedCustomValue))
                {
                    isempty = false;
                }

                if (variable.Operator != null && variable.Operator.NoValue == true)
                {
                    if (!((variable.Column.ColType == FunctionDTType.Object || variable.Column.ColType == FunctionDTType.Logical) && variable.Operator?.Op == "IsNotBlank"))
                    {
                        isempty = false;
                    }
                }

                // Variables whose column type is None keep their current visibility.
                if (!(variable.Column?.ColType == FunctionDTType.None))
                {
                    bool clear = ShowEmptyButton.IsChecked == true;
                    bool indexed = IsIndexedButton.IsChecked == true;
                    // Indexed-only mode hides variables on unindexed columns. With show-empty
                    // unchecked, visible variables that are empty are hidden too.
                    variable.Visibility = variable.Column != null && indexed && !variable.Column.Column.Indexed ? Visibility.Collapsed : Visibility.Visible;
                    if (variable.Visibility == Visibility.Visible && isempty && !clear)
                    {
                        variable.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// The window placement that Closing saves and OnLoaded applies again. _wndInitDefault
        /// records that a first load has already happened in this process.
        /// </summary>
        private bool _textBoxIntoTableError;
        private static bool _wndInitDefault;
        private static double _windowTop;
        private static double _windowLeft;
        private static double _windowHeight;
        private static double _windowWidth;

        private void ShowEmptyButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Holding Ctrl while clicking toggles the functions button's visibility, and Shift
            // toggles the join button's, before the usual refresh of empty rows.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                ToggleFunctionsButton.Visibility = ToggleFunctionsButton.Visibility == Visibility.Visible
                    ? Visibility.Collapsed
                    : Visibility.Visible;
            }

            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                if (JoinButton.Visibility == Visibility.Visible)
                {
                    JoinButton.Visibility = Visibility.Collapsed;
                }
                else
                {
                    JoinButton.Visibility = Visibility.Visible;
                }
            }

            SelectByAttributeControl.PostProcessVariables(null);
            ShowEmpty();
        }

        private void JoinButton_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void ComboBoxJoinSuggestions_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox && e.AddedItems.Count == 1)
            {
                ConditionBase item = e.AddedItems[0] as ConditionBase;
                if (item != null)
                {
                    // For the placeholder, the core is asked for a join again, with the last
                    // argument true. A returned name score inserts the built condition at the top
                    // and selects it, which re-enters this handler with a real expression.
                    if (item.Expression == "")
                    {
                        // select attributeJoin or spatialJoin on construct userdefined default join
                        int col1 = 0;
                        int col2 = 0;
                        int score = JOIN_AUTO;
                        bool found = MICore.Instance.CoreController.GetJoinCondition(SelectedTable.Table.Alias, SelectedJoinTable.Table.Alias, ref col1, ref col2, ref score, true);
                        if (found)
                        {
                            if (score == JOIN_NAME)
                            {
                                ConditionBase c = CreateJoinCondition(col1, col2);
                                if (c != null)
                                {
                                    JoinSuggestions.Insert(0, c);
                                    ComboBoxJoinSuggestions.SelectedItem = c;
                                }
                                return;
                            }
                        }
                        // With no default join, the previously selected item is put back, or the
                        // selection is cleared when there was none.
                        if (e.RemovedItems.Count == 1)
                        {
                            ConditionBase removedItem = e.RemovedItems[0] as ConditionBase;
                            if (removedItem != null)
                            {
                                ComboBoxJoinSuggestions.SelectedItem = removedItem;
                                return;
                            }
                        }
                        ComboBoxJoinSuggestions.SelectedIndex = -1;
                        return;
                    }
                    else
                    {
                        // A real condition becomes the join that CreateQuery uses, and the info
                        // line is refreshed.
                        SelectedJoinCondition = item;
                        UpdateInfo();
                    }
                }
            }
        }

        private void ToggleFunctionsButton_OnClick(object sender, RoutedEventArgs e)
        {
            // This will update the visibility of the functions expander inside the control
            foreach (SelectByAttributeVariable variable in SelectByAttributeControl.Model.Variables)
            {
                variable.ShowFunctions = ToggleFunctionsButton.IsChecked ?? false;
            }
        }

        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Settings are saved even on cancel, and the Closing handler turns Close into a hide.
            SaveDialogSettings();
            Close();
        }

        private void SelectByAttributeDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The first load in the process keeps the placement from XAML. Every later load,
            // including in new instances, moves to the placement saved at the last close.
            if (!_wndInitDefault)
            {
                //  to prevent override settings once the window is loaded
                _wndInitDefault = true;
            }
            else
            {
                this.Top = _windowTop;
                this.Left = _windowLeft;
                this.Height = _windowHeight;
                this.Width = _windowWidth;
            }
        }

        private void textBoxIntoTable_MouseEnter(object sender, MouseEventArgs e)
        {
            // The clear button is usable only when the into-table is not already Selection,
            // compared ignoring case, and appears on hover; leaving the grid hides it again.
            if (textBoxIntoTable.Text.Equals("Selection", StringComparison.InvariantCultureIgnoreCase))
            {
                ClearConditionButton.IsEnabled = false;
            }
            else
            {
                ClearConditionButton.IsEnabled = true;
            }

            if (ClearConditionButton.IsEnabled && ClearConditionButton.Visibility != Visibility.Visible)
            {
                ClearConditionButton.Visibility = Visibility.Visible;
            }
        }

        private void ClearConditionButton_Click(object sender, RoutedEventArgs e)
        {
            // Sets the output back to the default Selection table.
            if (!textBoxIntoTable.Text.Equals("Selection", StringComparison.InvariantCultureIgnoreCase))
            {
                IntoTable = "Selection";
            }
        }

        private void IntoTableGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            ClearConditionButton.Visibility = Visibility.Hidden;
        }
    }
}
