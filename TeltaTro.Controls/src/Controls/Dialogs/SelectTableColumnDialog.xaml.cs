using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;

using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.Types.Data;
using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// Dialog to pick one or more columns from a list of columns grouped by table.
    /// SelectedColumns holds the columns chosen on dialog successful completion.
    /// </summary>
    internal partial class SelectTableColumnDialog : WpfWindow, IDisposable
    {
        private ListCollectionView _defaultView;
        private Predicate<object> _defaultFilter;
        private bool _disposedValue;
        /// <summary>
        /// Shared by all instances so the next dialog opens where the last one closed. It stays
        /// false until the first dialog has loaded, so the first opening keeps the XAML size and
        /// centres on its owner.
        /// </summary>
        private static bool _wndInitDefault = false;
        private static double _windowTop;
        private static double _windowLeft;
        private static double _windowHeight;
        private static double _windowWidth;

        private RoutedCommand _submitCommand;

        private List<TableColumnDataContext> _dialogVariables = new List<TableColumnDataContext>();
        private List<TableColumnDataContext> _selectedColumns = new List<TableColumnDataContext>();

        /// <summary>
        /// Constructor - pass in collection of IColumn to build dialog
        /// </summary>
        /// <param name="columnsList"></param>
        public SelectTableColumnDialog(List<IColumn> columnsList)
        {
            //set the datacontext & store collections in the instance
            ProcessVariables(columnsList);
            // DataContext is set before InitializeComponent so the OK button's SubmitCommand
            // binding resolves against this window when the XAML is loaded.
            DataContext = this;

            InitializeComponent();

            // The label's access key (Alt+S) moves focus into the search box, which sits inside
            // the user control.
            SearchBoxLabel.Target = SearchBoxUserControl.SearchBox;
            CommandBindings.Add(new CommandBinding(SubmitCommand, ExecutedSubmitCommand, CanExecuteSubmitCommand));
        }

        #region UI Window Stuff
        /// <summary>
        /// Removes the minimize and maximize boxes from the window style.
        /// </summary>
        private void SetDialogStyle()
        {
            HWND hWnd = new HWND(new WindowInteropHelper(this).Handle);

            // Remove the form of the hWnd while keeping its dropdowns and button bar
            int iWindowLong = NativeMethods.GetWindowLong(hWnd, GWL.GWL_STYLE);

            // Clears only the minimize and maximize bits and keeps every other style flag. This
            // needs a window handle, so it runs from OnSourceInitialized and not from the
            // constructor.
            iWindowLong &= ~(int)(WS.WS_MINIMIZEBOX | WS.WS_MAXIMIZEBOX);
            NativeMethods.SetWindowLong(hWnd, GWL.GWL_STYLE, iWindowLong);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            SetDialogStyle();

            // This is required to make the dialog dockable to a parent window
            Background = System.Windows.SystemColors.ControlBrush;
            Win32Helper.RemoveIcon(this);
            base.OnSourceInitialized(e);
        }

        /// <summary>
        /// Restores the last window position and sets up grouping and filtering of the columns.
        /// </summary>
        private void AddColumnDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // On the first load nothing has been saved yet, and applying the zeroed statics would
            // give a zero-sized window at 0,0.
            if (!_wndInitDefault)
            {
                _wndInitDefault = true;
            }
            else
            {
                this.Top = _windowTop;
                this.Left = _windowLeft;
                this.Height = _windowHeight;
                this.Width = _windowWidth;
            }

            #region groupby and filter code
            var viewSource = _dialogVariables;

            if (viewSource != null)
            {
                _defaultView = CollectionViewSource.GetDefaultView(viewSource) as ListCollectionView;

                // The view is configured only once. A second load of the same list would find it
                // already set up and skip this block.
                if (_defaultView != null && _defaultView.IsLiveSorting == false)
                {
                    SetDefaultFilter();

                    // add filtering to the view
                    _defaultView.IsLiveFiltering = true;
                    // The filter is stored in _defaultFilter so that clearing a search can restore
                    // it. Assigning Filter re-runs it over every item.
                    _defaultView.Filter = _defaultFilter;

                    // add grouping to the view
                    if (_defaultView.LiveGroupingProperties.Count == 0)
                    {
                        // Grouping by TableName gives one bold header per table in the ListBox.
                        // The LiveGroupingProperties check stops a duplicate group description
                        // from being added.
                        _defaultView.LiveGroupingProperties.Add("TableName");
                        PropertyGroupDescription pgd = new PropertyGroupDescription("TableName");
                        _defaultView.GroupDescriptions?.Add(pgd);

                        _defaultView.Refresh();
                    }
                }
            }
            #endregion

            // Binding the raw list also uses its default view, so the filter and grouping set
            // above apply to the ListBox.
            ListBoxColumns.ItemsSource = viewSource;

            // Focus is deferred until after layout, because a focus call made during Loaded may
            // not take effect.
            ListBoxColumns.Dispatcher.BeginInvoke(new Action(() => ListBoxColumns.Focus()));
        }
        #endregion

        /// <summary>
        /// This dialog has a collection of TableColumnDataContext
        /// that have pairs of TableDataContext and IColumn
        /// That is build from the list of IColumn that are passed in
        /// </summary>
        /// <param name="columnsList"></param>
        private void ProcessVariables(List<IColumn> columnsList)
        {
            foreach (var column in columnsList)
            {
                if (column.Table != null)
                {
                    // The "*" wildcard column, and any column without a table, are left out, so
                    // they never appear in the list.
                    if (column.Name != "*")
                    {
                        TableDataContext tableContext = new TableDataContext(column.Table);
                        _dialogVariables.Add(new TableColumnDataContext(tableContext, column));
                    }
                }
            }
        }

        /// <summary>
        /// I can't find how to wire this in using ICommand approach.
        /// So it's simply the buttons Click wire up point that closes the dialog
        /// </summary>
        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Command for Submit. Collects the selected columns and closes the dialog with a positive result.
        /// If there's no selected column, the command can't execute and the dialog stays open.
        /// </summary>
        private void ExecutedSubmitCommand(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // The list is cleared first so a repeated submit does not add duplicates. Items
                // are copied out before Close, since the ListBox selection may not be readable
                // afterwards.
                _selectedColumns.Clear();
                foreach (var sc in ListBoxColumns.SelectedItems)
                {
                    if (sc is TableColumnDataContext tc)
                    {
                        _selectedColumns.Add(tc);
                    }
                }

                // Setting DialogResult closes a window shown with ShowDialog. The explicit Close
                // also covers a window shown modelessly.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, miui.Properties.Resources.Message_Caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            if (e != null)
                e.Handled = true;
        }

        /// <summary>
        /// Used by the SubmitCommand. See ExecutedSubmitCommand
        /// The command can execute when at least one column is selected.
        /// </summary>
        private void CanExecuteSubmitCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Double-click and Enter (IsDefault) both go through this, so an empty selection never
            // submits.
            e.CanExecute = ListBoxColumns.SelectedItems.Count > 0;
        }

        #region Refactored Search Functions
        /// <summary>
        /// Sets the default filter, which shows every column.
        /// </summary>
        private void SetDefaultFilter()
        {
            _defaultFilter = item =>
            {
                if (!(item is TableColumnDataContext)) return false;

                return true;
            };
        }

        /// <summary>
        /// Basic LINQ filtering of collection
        /// </summary>
        /// <param name="searchterms"></param>
        public void SearchColList(string[] searchterms)
        {
            //as above with ctor we don't need filter terms, just use the search term text
            if (searchterms != null)
                _defaultView.Filter = item =>
                {
                    if (item is TableColumnDataContext vitem)
                    {
                        // An item matches if its lowercased Alias contains any one term (OR
                        // logic). The terms are lowercased by the caller. Blank terms, such as
                        // those made by two spaces, never match, so "road  id" matches on "road"
                        // or "id".
                        return searchterms.Any(y =>
                            !String.IsNullOrWhiteSpace(y) &&
                            (vitem.Alias.ToLower().Contains(y)));
                    }

                    return false;
                };
        }


        /// <summary>
        /// clears the filter back to nothing
        /// </summary>
        public void ClearSearch() => _defaultView.Filter = _defaultFilter;
        #endregion

        #region Inner SearchBoxUserControl Binding
        //break on space " " for multiterm search
        // space between names to represent multi-term search.
        // No special chars for specific term to search in.
        void SearchBoxUserControl_OnSearch(object sender, RoutedEventArgs e)
        {
            if (sender is SearchBoxUserControl s && s.SearchTermsBox.HasText)
            {
                string[] terms = s.SearchTermsBox.Text.ToLower().Split(' ');
                SearchColList(terms);
            }
            else
            {
                ClearSearch();
            }
        }

        void SearchBoxUserControl_OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (sender is SearchBoxUserControl s && s.SearchTermsBox.Text.Length == 0)
            {
                // Emptying the box restores the full list straight away, without waiting for a
                // search event.
                _defaultView.Filter = _defaultFilter;
            }
        }
        #endregion

        void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            ListBoxColumns.UnselectAll();
            SearchBoxUserControl.SearchBox.Clear();
            ClearSearch();
        }

        #region IDispose
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // clear dialog variables
                    _dialogVariables.Clear();
                    _selectedColumns.Clear();
                }

                // These fields are set to null when disposing is false as well. After Dispose,
                // SelectedColumns returns null.
                _selectedColumns = null;

                _defaultView = null;
                _defaultFilter = null;
                _dialogVariables = null;
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Save the current position of this window to be reused when the next instance is shown.
        /// </summary>
        private void SelectTableColumnDialog_OnClosing(object sender, CancelEventArgs e)
        {
            // Top, Left, Height and Width are read during Closing, while the window still holds
            // its final bounds.
            _windowTop = this.Top;
            _windowLeft = this.Left;
            _windowHeight = this.Height;
            _windowWidth = this.Width;
        }

        /// <summary>
        /// On Mouse Double Click is used as an alias for pressing the submit button
        /// </summary>
        private void ListBoxColumns_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click calls the command directly because there is no command source. The
            // CanExecute check keeps the empty-selection rule.
            if (SubmitCommand.CanExecute(null))
            {
                SubmitCommand.Execute(null);
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                if (_submitCommand == null)
                    _submitCommand = new RoutedCommand();

                return _submitCommand;
            }
        }

        public IReadOnlyList<TableColumnDataContext> SelectedColumns => _selectedColumns;
    }
}
