/*
 * Shows the registered tables of a map catalog for one connection and lets the user switch owner,
 * unregister rows and copy them as CSV. On load, the catalog is built on a worker thread through
 * the application's uploader object. The UI-thread continuation then binds the owner combo and
 * builds one grid column per catalog column. Owner changes and unregistering also run on worker
 * threads, each bracketed by ToggleWait so the wait dialog and wait cursor stay up until the work
 * ends. Both commands share one can-execute check that requires a selected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using EasyLoaderCore;

namespace WelviVio
{
    public partial class MapCatalogDialog : Window
    {
        private readonly Connection _connection;

        private MapCatalog _mapCatalog;

        /// <summary>
        /// The shortcut gesture comes from a resource string. The static command is shared by every
        /// instance of the dialog, while its binding is added per window on load.
        /// </summary>
        private static readonly RoutedCommand UnregisterTableCommand = new RoutedCommand("UnregisterTableCommand", typeof(MapCatalogDialog), MainWindow.GetGesture(RalnoTec.Properties.Resources.MapCatalogDialog_UnregisterTableCommand_Shortcut));

        /// <summary>
        /// Serves as a data-binding bridge between the UI view (layout) and underlying MapCatalog.
        /// </summary>
        public MapCatalog MapCatalog
        {
            get { return _mapCatalog; }
        }

        public ICommand UnregisterTableButtonCommand
        {
            get { return UnregisterTableCommand; }            
        }

        #region WaitDialog
        private Cursor _currentCursor = System.Windows.Input.Mouse.OverrideCursor;
        private readonly WaitDialogHandler _waitDlgHandler = new WaitDialogHandler();

        /// <summary>
        /// This sets Mouse.OverrideCursor, which shows the wait cursor over the whole application,
        /// and on stop it restores the override that was in effect before.
        /// </summary>
        private void ToggleWait(bool bWait, string waitText = null)
        {
            try
            {
                if (bWait)
                {
                    _currentCursor = System.Windows.Input.Mouse.OverrideCursor; ;
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    _waitDlgHandler.Start(waitText, new WindowInteropHelper(this).Handle);
                }
                else
                {
                    System.Windows.Input.Mouse.OverrideCursor = _currentCursor;
                    _waitDlgHandler.Stop();
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="connection">Current workspace connection object.</param>
        public MapCatalogDialog(Connection connection)
        {
            _connection = connection;
            InitializeComponent();
        }

        private void PopulateGridView()
        {
            // Clearing first keeps a repeated call from adding a second set of columns.
            GridViewRegisTables.Columns.Clear();
            // The rows change on worker threads (owner change, unregister), under their own lock.
            BindingOperations.EnableCollectionSynchronization(MapCatalog.CatalogDataEntry, MapCatalog.CatalogDataEntry);
            ListViewRegisTables.ItemsSource = MapCatalog.CatalogDataEntry;
            
            int i = 0;
            // Each row is one item. Column i binds to the whole row and passes i as the converter
            // parameter, so with columns OWNER and TABLE the second column receives parameter 1.
            foreach (var col in MapCatalog.CatalogColumns)
            {
                GridViewRegisTables.Columns.Add(new GridViewColumn
                {
                    Header = col.ColumnName,
                    DisplayMemberBinding = new Binding
                    {
                        Path = new PropertyPath("."),
                        Converter = new ListIndexToItemConverter(), 
                        ConverterParameter = i
                    }
                });

                i++;
            }
        }

        private void MapCatalogDialog_Loaded(object sender, RoutedEventArgs e)
        {
            CommandBindings.Add(new CommandBinding(UnregisterTableCommand, UnregisterTableButtonCommand_Executed, ListSelectionCommand_CanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, CopyButtonCommand_Executed, ListSelectionCommand_CanExecute));

            ToggleWait(true, RalnoTec.Properties.Resources.WaitText_Connecting);
            Exception initError = null;
            // InitMapCatalog fills _mapCatalog through ref on the worker thread; an exception is
            // kept in initError for the UI continuation to report.
            Task.Run(() =>
            {
                try
                {                   
                    ((App)Application.Current).UploaderObj.InitMapCatalog(_connection, ref _mapCatalog); 
                }
                catch (Exception ex) { initError = ex; }
            }).ContinueWith((_) =>
            {
                try
                {
                    // Without a catalog the dialog stays empty. A message appears only when an
                    // exception was caught, so a null catalog without an exception ends silently.
                    if (_mapCatalog == null || initError != null)
                    {
                        if (initError != null)
                            MessageBox.Show(this, initError.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    // The path starts at the MapCatalog property, so it resolves only when the
                    // combo's data context is this window. Two-way mode writes the picked owner
                    // back to CurrentOwner.
                    ComboOwnerNames.SetBinding(Selector.SelectedValueProperty, new Binding
                    {
                        Path = new PropertyPath("MapCatalog.CurrentOwner"),
                        Mode = BindingMode.TwoWay
                    });

                    ComboOwnerNames.ItemsSource = _mapCatalog.Owners;
                    // The handler is attached after ItemsSource is set, so selection changes made
                    // while the combo is first filled do not start a reload.
                    ComboOwnerNames.SelectionChanged += 
                        new SelectionChangedEventHandler(ComboOwnerNames_SelectionChanged);

                    PopulateGridView();
                }
                finally
                {
                    // The finally block removes the wait state on every path, including the early
                    // return.
                    ToggleWait(false);
                }
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());            

            return;
        }

        private void UnregisterTableButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Selected rows are read on the UI thread and handed to the worker. Any error from the
            // delete is swallowed, and the wait state ends either way.
            var selectedItems = ListViewRegisTables.SelectedItems;

            ToggleWait(true);
            Task.Run(() =>
            {
                try
                {
                    ((App)Application.Current).UploaderObj.DeleteFromMapCatalog(_connection, MapCatalog, selectedItems);
                }
                catch { }
            }).ContinueWith((_) =>
            {
                ToggleWait(false);
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            return;
        }

        private void ListSelectionCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Both unregister and copy use this check, so both are disabled while nothing is
            // selected.
            e.CanExecute = ListViewRegisTables.SelectedItems.Count > 0;
        }
        
        private void CopyButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (var select in ListViewRegisTables.SelectedItems)
                {
                    var textList = select as List<string>;
                    // Only rows that are string lists with one value per catalog column are
                    // copied; other rows are skipped without notice.
                    if (textList != null && textList.Count == MapCatalog.CatalogColumns.Count)
                    {
                       int nCol = 0;
                        // nCol counts values as Select yields them, and ToArray drives Select in
                        // order, so each value meets its own column's type. Columns INTEGER and
                        // VARCHAR2 with the row 42, Main St give 42,"Main St".
                        sb.AppendLine(String.Join(",", textList.Select(x =>
                        {
                            var newX = x.ToString();
                            if (IsDBStringColumn(MapCatalog.CatalogColumns[nCol].ColumnType))
                                newX = Escape(newX);
                            nCol++;
                            return newX;
                        }).ToArray()));
                    }
                }
                // When nothing is copied, the clipboard receives an empty string; clipboard errors
                // are swallowed.
                Clipboard.SetText(sb.ToString());
            }
            catch { }
        }
        
        private void ComboOwnerNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ToggleWait(true);
            // Rows for the current catalog are reloaded on a worker thread. PopulateGridView
            // synchronized the rows collection, so updates from this thread reach the list view.
            Task.Run(() =>
            {
                try
                {
                    ((App)Application.Current).UploaderObj.GetMapCatalogRows(_connection, MapCatalog);
                }
                catch
                {
                }
            }).ContinueWith((_) =>
            {
                ToggleWait(false);
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            return;
        }
        
        private void GridViewColumnHeader_DragDelta(object sender, DragDeltaEventArgs e)
        {
            DependencyObject dObj = sender as DependencyObject;             // Parent: canvas 
            try 
            { 
                // Walks up the visual tree to the nearest Canvas ancestor of the dragged header.
                while (dObj != null) 
                { 
                    dObj = VisualTreeHelper.GetParent(dObj); 
                    if (dObj != null && dObj.GetType() == typeof(System.Windows.Controls.Canvas)) 
                        break; 
                } 
                var canvas = dObj as System.Windows.Controls.Canvas;
                // Width 200, change -60 and MinWidth 150 give 140, which is below the minimum, so
                // the event is marked handled.
                if (canvas != null && ((canvas.ActualWidth + e.HorizontalChange) < canvas.MinWidth))
                { 
                    e.Handled = true; 
                } 
            } 
            catch { }
        }

        /// <summary>
        /// Determines if data type is a DB string. Ignores case when comparing.
        /// </summary>
        private bool IsDBStringColumn(string value)
        {
            bool bResult = false;
            // The match is a substring test that ignores case: VARCHAR2, nvarchar and CHARACTER
            // VARYING count as strings, while CHAR and TEXT do not. A null or blank type gives
            // false.
            if (!String.IsNullOrWhiteSpace(value))
                bResult = (new string[] { "varchar", "character" }).
                            Any(v => value.IndexOf(v, StringComparison.OrdinalIgnoreCase) != -1);

            return bResult;
        }

        /// <summary>
        /// Escapes double-quote characters and encloses in double-quotes.
        /// </summary>
        /// <param name="value">Input string.</param>
        /// <returns>Escaped csv string.</returns>
        private string Escape(string value)
        {
            // 1. Escape quotes with a backslash
            // 2. Enclose in double-quotes

            return "\"" + (value ?? string.Empty).Replace("\"", "\\\"") + "\"";            
        }    
    }
}
