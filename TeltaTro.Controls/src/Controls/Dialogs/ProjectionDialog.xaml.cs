/*
 * Shows a modal WPF dialog for choosing a coordinate system. The list is built from a dictionary
 * whose keys are row numbers as strings and whose values are (category, description, projection
 * string) tuples. Favorites and Recents are static, so they last across dialog instances within
 * the process; they are copied into one FullList, shown grouped by Category, in the order
 * favorites, then recents, then the dictionary entries. Preferences are read into Favorites and
 * Recents on the first Loaded and written back on Closing. Submitting stores the chosen row in Row
 * and moves it to the head of Recents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls.Annotations;
using TeltaTro.Controls.Models;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// Interaction logic for ProjectionDialog.xaml
    /// </summary>
    internal partial class ProjectionDialog : WpfModalDialog, INotifyPropertyChanged
    {
        /// <summary>
        /// Caps Recents; an insert that would make 11 entries drops the last, oldest, entry.
        /// </summary>
        private const int MaxRecentsAllowed = 10;
        private RoutedCommand _submitCommand;
        /// <summary>
        /// These three statics are shared by every instance: the first dialog opened keeps its XAML
        /// size, and later ones reuse the size saved in ProjectionDlg_Closing.
        /// </summary>
        private static bool _wndInitDefault;
        private static double _windowHeight;
        private static double _windowWidth;

        /// <summary>
        /// Keys must parse as integers (Int32.Parse throws otherwise); values that are not
        /// three-string tuples are skipped in ProjectionDialog_OnLoaded.
        /// </summary>
        private IDictionary<string, object> _dictionary;
        /// <summary>
        /// Only used to supply the projection string for the "custom projection" placeholder when
        /// Row is -1.
        /// </summary>
        private IMap _mostRecentMap;
        /// <summary>
        /// Default view over FullList; _defaultFilter passes every ProjectionModel and is restored
        /// whenever a search is cleared.
        /// </summary>
        private ListCollectionView _defaultView;
        private Predicate<object> _defaultFilter;
        

        public static int DialogHelpId => ConstantsC.ProjectionDialogHelpId();
        public ObservableCollection<ProjectionModel> FullList { get; set; }

        /// <summary>
        /// row is the current selection; -1 marks a projection not in the dictionary. DataContext
        /// is set before InitializeComponent so XAML bindings resolve against this dialog, and
        /// SearchBoxLabel is wired after it because named elements exist only then.
        /// </summary>
        public ProjectionDialog(string title, IDictionary<string, object> dictionary, int row, IMap mostRecentMap = null)
        {
            _dictionary = dictionary;
            Row = row;
            _mostRecentMap = mostRecentMap;
            FullList = new ObservableCollection<ProjectionModel>();
            // ExecuteHelp is static, so each new dialog replaces the command used by every
            // instance.
            ExecuteHelp = new RelayCommand(o =>
            {
                HelpCommands.ContextHelp.Execute(DialogHelpId, true);
            });
            DataContext = this;
            InitializeComponent();
            SearchBoxLabel.Target = SearchBoxUserControl.SearchBox;
            if (!String.IsNullOrEmpty(title))
            {
                Title = title;
            }
            // CanExecuteSubmitCommand disables submit when nothing or the -1 placeholder is
            // selected.
            CommandBindings.Add(new CommandBinding(SubmitCommand, ExecutedSubmitCommand, CanExecuteSubmitCommand));
        }

        /// <summary>
        /// Raises PropertyChanged on set so a bound tooltip updates.
        /// </summary>
        private string _disabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_Enabled;

        public string DisabledToolTip
        {
            get => _disabledToolTip;
            set
            {
                _disabledToolTip = value;
                OnPropertyChanged(nameof(DisabledToolTip));
            }
        }

        public static ICommand ExecuteHelp { get; private set; }
        /// <summary>
        /// Created lazily once per dialog, so the command binding added in the constructor and any
        /// XAML use refer to the same instance.
        /// </summary>
        public ICommand SubmitCommand => _submitCommand ?? (_submitCommand = new RoutedCommand());

        /// <summary>
        /// Sets the style of dialog to remove maximise and minimise buttons.
        /// </summary>
        private void SetDialogStyle()
        {
            //Remove the maximise and minimise buttons
            HWND windowHandle = new HWND(new System.Windows.Interop.WindowInteropHelper(this).Handle);
            // Needs a real window handle, so this only works once the window source exists; the
            // mask clears the maximise and minimise bits and keeps every other style bit.
            var style = NativeMethods.GetWindowLong(windowHandle, GWL.GWL_STYLE);
            style &= ~(NativeConstants.WS_MAXIMIZEBOX | NativeConstants.WS_MINIMIZEBOX);

            NativeMethods.SetWindowLong(windowHandle, GWL.GWL_STYLE, style);
        }

        //Resize the window to match the size of the last time it was run in this context
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The first instance in the process keeps its default size; every later one restores
            // the height and width stored by the previous Closing, before the base handler runs.
            if (!_wndInitDefault)
            {
                //The first time the window is opened we just use the default values and then store that.
                _wndInitDefault = true;
            }
            else
            {
                //The next time the window is opened we set it to be the same as the last time it was opened on this run.
                Height = _windowHeight;
                Width = _windowWidth;
            }
            base.OnSourceInitialized(e);
        }

        /// <summary>
        /// Static, so preferences are read from ProPrefs only once per process, on the first
        /// Loaded.
        /// </summary>
        private static bool _prefLoaded = false;

        /// <summary>
        /// Both lists hold copies whose Category is the Favorites or Recents resource name, so
        /// grouping by Category places them in their own groups.
        /// </summary>
        public static List<ProjectionModel> Favorites { get; set; } = new List<ProjectionModel>();
        public static List<ProjectionModel> Recents { get; set; } = new List<ProjectionModel>();

        /// <summary>
        /// Per-instance list of dictionary entries in dictionary order; SyncFavorite looks up row n
        /// at index n - 1 and checks the Row before changing it.
        /// </summary>
        public List<ProjectionModel> ProjectionsList { get; set; } = new List<ProjectionModel>();

        public int Row { get; set; }

        /// <summary>
        /// FullList indexes of the last recent and last favorite; -1 means the section is empty.
        /// For example, 2 favorites give _lastFavoriteIndex 1.
        /// </summary>
        private int _lastRecentIndex = -1;
        private int _lastFavoriteIndex = -1;
        /// <summary>
        /// Set on load when Row exists in the dictionary but not in Recents; ExecutedSubmitCommand
        /// adds it to Recents before the new choice.
        /// </summary>
        private ProjectionModel _lastUsedProjection = null;

        /// <summary>
        /// Adds a Recents-category copy of item unless a recent with the same Row already exists,
        /// so Recents stays unique by Row. The copy goes to the front of Recents and directly after
        /// the favorites in FullList. For example, with favorites at FullList 0 and 1, it is
        /// inserted at index 2.
        /// </summary>
        private void SyncRecents(ProjectionModel item, bool isFav = false)
        {
            if (item != null && Recents.FirstOrDefault(x => x.Row == item.Row) == null)
            {
                ProjectionModel newRecent = new ProjectionModel()
                {
                    Category = Properties.Resources.ProjectionDialog_Category_Recents,
                    Description = item.Description,
                    IsExpanded = true,
                    Row = item.Row,
                    PrjString = item.PrjString,
                    OrigCategory = item.OrigCategory,
                    IsFavorite = isFav
                };
                Recents.Insert(0, newRecent);
                _lastRecentIndex++;
                // When the insert pushes Recents past 10, the last entry is removed from Recents
                // and the recents end index goes back by one.
                if (Recents.Count > MaxRecentsAllowed)
                {
                    Recents.RemoveAt(Recents.Count - 1);
                    _lastRecentIndex--;
                }
                FullList.Insert(_lastFavoriteIndex >= 0 ? _lastFavoriteIndex + 1 : 0, newRecent);
            }
        }

        /// <summary>
        /// A -1 placeholder returns without closing. Otherwise the previous projection is recorded
        /// first and the new choice second, so the choice ends up at the head of Recents: last used
        /// row 5 then chosen row 12 gives Recents [12, 5, ...]. With nothing selected the dialog
        /// still closes with Row unchanged.
        /// </summary>
        private void ExecutedSubmitCommand(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (ListBoxCsys.SelectedItem is ProjectionModel selectedItem)
                {
                    //If it's the placeholder "Custom Projection" title bail out
                    if (selectedItem.Row == -1) return; 

                    // Make sure we declare the last used projection in the recents.
                    if (_lastUsedProjection != null) { SyncRecents(_lastUsedProjection); }
                    Row = selectedItem.Row;
                    SyncRecents(selectedItem);
                }

                // Reports success to the code that showed the modal dialog; an exception instead
                // shows a warning and leaves the dialog open.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, miui.Properties.Resources.Message_Caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            // e is null when the double-click handler calls this method directly.
            if (e != null)
                e.Handled = true;
        }

        private void CanExecuteSubmitCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled for any selected item except the -1 placeholder.
            e.CanExecute = ListBoxCsys.SelectedItem != null;
            if (ListBoxCsys.SelectedItem is ProjectionModel selectedItem)
                e.CanExecute = !(selectedItem.Row == -1); //placeholder - this is not selectable.
        }

        /// <summary>
        /// Hides the base class event; INotifyPropertyChanged listeners on this dialog receive this
        /// one, raised by OnPropertyChanged.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// F1 with no modifiers opens help, Ctrl+C copies the selected projection string, and
        /// Shift+F and Shift+R jump to the first favorite and first recent. If there is nothing to
        /// act on, the key is left unhandled.
        /// </summary>
        private void ProjectionDialog_OnKeyUp(object sender, KeyEventArgs e)
        {
            // HELP
            if (e.Key == Key.F1 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                ExecuteHelp.Execute(null);
                e.Handled = true;
                return;
            }

            // COPY TO CLIPBOARD 
            if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                if (ListBoxCsys.SelectedItem is ProjectionModel item
                    && item.PrjString != null)
                {
                    try
                    {
                        Clipboard.SetText(item.PrjString);
                    }
                    catch
                    {
                        //Must pre-handle to avoid whole app from crashing if clipboard setting fails.
                    }
                    e.Handled = true;
                    return;
                }
            }
            // TO FIRST FAVOURITE 
            else if (e.Key == Key.F && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                ProjectionModel item = Favorites?.FirstOrDefault();
                if (item != null)
                {
                    e.Handled = true;
                    item.IsExpanded = true;
                    // Moves the view's current item, scrolls it into view and focuses the list, so
                    // the arrow keys in ListBoxCsys_KeyDown continue from that item.
                    ListBoxCsys.Items.MoveCurrentTo(item);
                    ListBoxCsys.ScrollIntoView(item);
                    ListBoxCsys.Focus();
                    return;
                }
            }
            // TO FIRST RECENT 
            else if (e.Key == Key.R && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                ProjectionModel item = Recents?.FirstOrDefault();
                
                if (item != null)
                {
                    e.Handled = true;
                    item.IsExpanded = true;
                    ListBoxCsys.Items.MoveCurrentTo(item);
                    ListBoxCsys.ScrollIntoView(item);
                    ListBoxCsys.Focus();
                }
            }

        }

        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds FullList in order: favorites, recents, an optional placeholder, then every
        /// dictionary entry. It then merges preferences on the first run, sets up grouping and
        /// filtering, and finally selects and scrolls to the current Row.
        /// </summary>
        private void ProjectionDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            FullList.Clear();

            ProjectionModel selectedCsys = null;
            ProjectionModel selectedCategoryStart = null;
            // A favorite matching Row wins the selection, and its group start is the first
            // favorite.
            foreach (ProjectionModel item in Favorites)
            {
                if (item.Row == Row)
                {
                    selectedCsys = item;
                }
                FullList.Add(item);
            }
            if (selectedCsys != null && Favorites.Count > 0)
            {
                selectedCategoryStart = Favorites[0];
            }

            // For example, 3 favorites give 2 and none gives -1, so recents start at FullList
            // index _lastFavoriteIndex + 1.
            _lastFavoriteIndex = Favorites.Count - 1;
            bool selectedCsysFound = false;

            foreach (ProjectionModel item in Recents)
            {
                FullList.Add(item);
                item.IsExpanded = true;

                if (item.Row == Row)
                {
                    selectedCsysFound = true;
                }
                // Recents copies are marked as favorites when a favorite with the same Row exists.
                if (Favorites.FirstOrDefault(x => x.Row == item.Row) != null)
                {
                    item.IsFavorite = true;
                }
            }

            //Add a placeholder to the head of the collection if the last selection isn't in recents.
            ProjectionModel customProjectionModel = null;
            // A placeholder is built whenever Row is not among the recents but is inserted only
            // for Row -1. For any other row it just collects the entry's details below and becomes
            // _lastUsedProjection.
            if (!selectedCsysFound)
            {
                customProjectionModel = new ProjectionModel()
                {
                    Category = Properties.Resources.ProjectionDialog_Category_Recents,
                    IsExpanded = true,
                    IsFavorite = Favorites.FirstOrDefault(x => x.Row == Row) != null,
                    Row = Row
                };
                if (Row == -1)
                {
                    Recents.Insert(0, customProjectionModel);
                    FullList.Insert(_lastFavoriteIndex + 1, customProjectionModel);
                }
            }

            // For example, 2 favorites and 3 recents give 2 + 2 = 4, so FullList[4] is the last
            // recent. A placeholder inserted above is counted among the recents.
            _lastRecentIndex = Recents.Count - 1;
            if (_lastFavoriteIndex >= 0)
            {
                _lastRecentIndex += _lastFavoriteIndex + 1;
            }

            ProjectionModel firstInCategory = null;
            string lastCategory = "";
            foreach (var item in _dictionary)
            {
                // The tuple holds category, description and projection string in that order.
                if (!(item.Value is Tuple<string, string, string> tuple)) continue;
                
                int row = Int32.Parse(item.Key);

                ProjectionModel csys = new ProjectionModel()
                {
                    Row = row,
                    Category = tuple.Item1,
                    Description = tuple.Item2,
                    PrjString = string.IsNullOrWhiteSpace(tuple.Item3) ? null : tuple.Item3,
                    IsFavorite = Favorites.Exists(x => x.Row == row),
                    OrigCategory = tuple.Item1
                };

                // Only searched when no favorite matched. It tracks the first item of each run of
                // equal categories, assuming a category's entries are consecutive. For entries
                // (A,1), (A,2), (B,3) and Row 2, the group start is row 1.
                if (selectedCsys == null)
                {
                    if (csys.Category != lastCategory)
                    {
                        firstInCategory = csys;
                        lastCategory = csys.Category;
                    }
                    if (csys.Row == Row)
                    {
                        selectedCsys = csys;
                        selectedCategoryStart = firstInCategory;
                    }
                }

                // Gives a non-custom placeholder the dictionary entry's description, projection
                // string and original category.
                if (customProjectionModel != null && customProjectionModel.Row == row)
                {
                    customProjectionModel.Description = csys.Description;
                    customProjectionModel.PrjString = csys.PrjString;
                    customProjectionModel.OrigCategory = csys.OrigCategory;
                }

                ProjectionsList.Add(csys);
                FullList.Add(csys);
            }

            _lastUsedProjection = null;
            if (customProjectionModel != null)
            {
                if (customProjectionModel.Row == -1)
                {
                    //The most recent selection is not a CSys that exists in the dictionary (-1).
                    //So we must check the map, if it's not null, and advise the user that the 
                    //projection has been modified. We can apply the styling by MVVM trigger in
                    // the dialog.
                    customProjectionModel.Description = Properties.Resources.ProjectionDialog_CustomProjection;
                    customProjectionModel.PrjString = null;

                    if (_mostRecentMap != null)
                    {
                        // For Row -1 the placeholder's projection string comes from the map when
                        // one was given, otherwise it stays null and Closing will not save it.
                        customProjectionModel.PrjString = _mostRecentMap.CoordSysPrjString;
                    }
                }
                else
                {
                    _lastUsedProjection = customProjectionModel;
                }
            }

            // Runs after ProjectionsList is filled because preferences are matched against those
            // items. The finally block sets the flag even when loading throws, so there is no
            // retry.
            if (!_prefLoaded) //Always load the prefs from file on first run
            {
                try
                {
                    LoadPreferences();
                    bool selectedSet = false;
                    // If the current row became a favorite during loading, its favorite copy is
                    // selected and the favorites group is used as its start.
                    foreach (ProjectionModel csys in Favorites)
                    {
                        if (csys.Row == Row)
                        {
                            selectedCsys = csys;
                            selectedSet = true;
                        }
                    }
                    if (selectedSet && selectedCsys != null && Favorites.Count > 0)
                    {
                        selectedCategoryStart = Favorites[0];
                    }
                }
                finally
                {
                    _prefLoaded = true;
                }
            }
            
            var proj = FullList;
            if (proj!=null)
            {
                // The Category grouping is added only when none is present, so the group
                // description is not added twice.
                _defaultView = (ListCollectionView)CollectionViewSource.GetDefaultView(proj);
                if(_defaultView?.IsLiveSorting == false)
                {
                   SetDefaultFilter();

                    _defaultView.IsLiveFiltering = true;
                    // The default filter hides anything that is not a ProjectionModel.
                    _defaultView.Filter = _defaultFilter;

                    if(_defaultView.LiveGroupingProperties.Count==0)
                    {
                        _defaultView.LiveGroupingProperties.Add("Category");
                        var groupDescription = new PropertyGroupDescription("Category");
                        _defaultView.GroupDescriptions?.Add(groupDescription);
                        _defaultView.Refresh();
                    }
                }
            }

            // The ListBox displays FullList through the default view configured above.
            ListBoxCsys.ItemsSource = proj;
            // Must follow ItemsSource so that Items.IndexOf can find the selected item.
            ExpandLastUsed(selectedCsys, selectedCategoryStart);
            
            // Clears any application-wide cursor override so the normal arrow shows.
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Saved entries are escaped "prjstring|EPSG" strings. Wrapping one in an element and
        /// reading its Text unescapes it, and the result is compared case-insensitively with each
        /// dictionary projection. A matched entry is removed from the preference list so it is used
        /// only once, and the loop stops once both lists are empty.
        /// </summary>
        private void LoadPreferences()
        {
            foreach (var item in ProjectionsList)
            {
                try
                {
                    int initIdxRecent = ProPrefs.MapWindow.RecentProj.FindIndex(x =>
                        SecurityElement.FromString("<x>" + x + "</x>").Text.Equals(
                            String.Format("{0}|{1}", item.PrjString, item.EPSG),
                            StringComparison.OrdinalIgnoreCase));
                    int initIdxFav = ProPrefs.MapWindow.FavoriteProj.FindIndex(x =>
                        SecurityElement.FromString("<x>" + x + "</x>").Text.Equals(
                            String.Format("{0}|{1}", item.PrjString, item.EPSG),
                            StringComparison.OrdinalIgnoreCase));

                    if (initIdxRecent != -1)
                    {
                        ProPrefs.MapWindow.RecentProj.RemoveAt(initIdxRecent);
                        // Recents are added in dictionary order, each at the front, so the entry
                        // later in the dictionary ends up first.
                        SyncRecents(item, initIdxFav != -1);
                    }

                    if (initIdxFav != -1)
                    {
                        ProPrefs.MapWindow.FavoriteProj.RemoveAt(initIdxFav);
                        item.IsFavorite = true;
                        // IsFavorite is set first because SyncFavorite adds a favorite only when
                        // the flag is true.
                        SyncFavorite(item);
                    }

                    if (ProPrefs.MapWindow.RecentProj.Count == 0 && ProPrefs.MapWindow.FavoriteProj.Count == 0)
                    {
                        break;
                    }
                }
                catch
                {
                    //swallow any exception related to string parsing
                }
            }
        }

        /// <summary>
        /// If no item was chosen earlier, the recent with the current Row is selected. Scrolling is
        /// queued on the dispatcher so it runs after the new items and expansion state have been
        /// laid out; UpdateLayout then creates containers before ScrollIntoView.
        /// </summary>
        private void ExpandLastUsed(ProjectionModel selectedCsys, ProjectionModel selectedCategoryStart)
        {
            foreach (ProjectionModel item in Recents)
            {
                item.IsExpanded = true;
                if (selectedCsys == null && item.Row == Row)
                {
                    ListBoxCsys.SelectedItem = item;
                }
            }

            foreach (ProjectionModel item in Favorites)
            {
                item.IsExpanded = true;
            }

            if (selectedCsys != null)
            {
                // Selected both by view index and by item, so the same object is selected even if
                // it appears in more than one section.
                ListBoxCsys.SelectedIndex = ListBoxCsys.Items.IndexOf(selectedCsys);
                ListBoxCsys.SelectedItem = selectedCsys;
                if (selectedCategoryStart != null)
                {
                    selectedCategoryStart.IsExpanded = true;
                    ListBoxCsys.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ListBoxCsys.Focus();
                        ListBoxCsys.UpdateLayout();
                        if (ListBoxCsys.SelectedItem != null)
                        {
                            ListBoxCsys.Items.MoveCurrentTo(selectedCsys);
                            ListBoxCsys.ScrollIntoView(ListBoxCsys.SelectedItem);
                        }
                    }));
                }
            }
        }

        #region Filtered Search
        private void SetDefaultFilter()
        {
            // Accepts every ProjectionModel and rejects anything else.
            _defaultFilter = new Predicate<object>(item =>{
                if(!(item is ProjectionModel))
                    return false;
                else
                    return true;
                });
        }

        /// <summary>
        /// Filter the projection list based on a list of string based search terms.
        /// </summary>
        /// <param name="searchterms"></param>
        public void SearchProjectionList(string[] searchterms)
        {
            // A null array leaves the current filter in place. Terms are expected in lower case,
            // since Category and Description are lowered before the substring test.
            if (searchterms != null)
            {
                _defaultView.Filter = item =>
                    {
                        var vitem = item as ProjectionModel;

                        if (vitem == null)
                        {
                            return false;
                        }
                        
                        // Each evaluation first collapses items outside Favorites and Recents;
                        // matching items are expanded again below.
                        if (vitem.Category != Properties.Resources.ProjectionDialog_Category_Recents
                            && vitem.Category !=Properties.Resources.ProjectionDialog_Category_Favorites)
                        {
                            vitem.IsExpanded = false;
                        }

                        // allow multiple search terms to be searched.
                        var searchMatches =
                            searchterms.Any(
                                y =>
                                !string.IsNullOrWhiteSpace(y) && (vitem.Category.ToLower().Contains(y) || vitem.Description.ToLower().Contains(y)));

                        // Expand and highlight if we match partial search terms.
                        if (searchMatches)
                        {
                            vitem.IsExpanded = true;
                        }

                        return searchMatches;
                    };
            }
        }

        /// <summary>
        /// Restores the accept-all filter; expansion flags set during the search stay as they are.
        /// </summary>
        public void ClearSearch()
        {
            _defaultView.Filter = _defaultFilter;
        }

        #endregion

        #region Filtered Search Events

        /// <summary>
        /// Splits on single spaces; runs of spaces produce empty terms, which the filter ignores
        /// because they are blank.
        /// </summary>
        private void SearchBoxUserControl_OnSearch(object sender, RoutedEventArgs e)
        {

            var senderUserControl = sender as SearchBoxUserControl;

            if (senderUserControl != null && senderUserControl.SearchTermsBox.HasText)
            {
                // Do a filtered search on the search terms.
                var terms =
                    senderUserControl.SearchTermsBox.Text.ToLower()
                        .Split(new[] { ' ' });
                SearchProjectionList(terms);
            }
            else
            {
                ClearSearch();
            }

        }

        /// <summary>
        /// Emptying the text box restores the full list at once, without waiting for the search
        /// event.
        /// </summary>
        private void SearchBoxUserControl_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var senderUserControl = sender as SearchBoxUserControl;

            if (senderUserControl != null)
                if (senderUserControl.SearchTermsBox.Text.Length == 0) // Clear the search results if cleared
                {
                    _defaultView.Filter = _defaultFilter;
                }
        }

        #endregion

        /// <summary>
        /// Submits only when the click hit an element whose Tag is a ProjectionModel; e is passed
        /// as null to the submit handler.
        /// </summary>
        private void ListBoxCsys_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e?.OriginalSource is FrameworkElement element && element.Tag is ProjectionModel)
            {
                // Make sure this is an item and not padding in item control
                ExecutedSubmitCommand(sender, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps Favorites and FullList in step with proj.IsFavorite, matching by Row. Adding
        /// appends a Favorites-category copy to Favorites and places it at the end of the favorites
        /// section of FullList. Removing happens only when a copy exists; the copy is searched for
        /// in FullList[0.._lastFavoriteIndex]. Either way, the dictionary entry and any recent with
        /// that Row get the new flag.
        /// </summary>
        private void SyncFavorite(ProjectionModel proj)
        {
            ProjectionModel favRef = Favorites.FirstOrDefault(x => x.Row == proj.Row);
            if (favRef==null && proj.IsFavorite)
            {
                ProjectionModel newFav = new ProjectionModel()
                {
                    Category = Properties.Resources.ProjectionDialog_Category_Favorites,
                    Description = proj.Description,
                    IsFavorite = true,
                    IsExpanded = true,
                    Row = proj.Row,
                    PrjString = proj.PrjString,
                    OrigCategory = proj.OrigCategory
                };
                Favorites.Add(newFav);

                // The index is incremented before the insert, so the new favorite lands right
                // after the old last favorite and pushes the recents down by one.
                _lastFavoriteIndex++;

                FullList.Insert(_lastFavoriteIndex, newFav);

                //Set the IsFavorite from the full list - ie other areas that have access to this item.
                if (ProjectionsList[proj.Row - 1].Row == proj.Row)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    ProjectionsList[proj.Row - 1].IsFavorite = true;
                }

                ProjectionModel recentRef = Recents.FirstOrDefault(x => x.Row == proj.Row);
                if (recentRef != null) { recentRef.IsFavorite = true; }
            }
            else if (!proj.IsFavorite && Favorites.Remove(favRef))
            {
                // Find the item in the full list.
                int count = 0;
                bool match = false;
                // For example, favorites with rows 7 and 9 at FullList 0 and 1: unfavoriting row 9
                // stops at count 1, removes that entry and lowers _lastFavoriteIndex to 0.
                while (count <= _lastFavoriteIndex)
                {
                    if (FullList[count].Row == favRef.Row)
                    {
                        match = true;
                        break;
                    }
                    else
                        count++;
                }
                if (match)
                {
                    FullList[count].IsFavorite = false;
                    int rowIdx = FullList[count].Row;

                    //Set the IsFavorite from the full list - ie other areas that have access to this item.
                    if (ProjectionsList[rowIdx - 1].Row == rowIdx)
                    {
                        // ReSharper disable once PossibleNullReferenceException
                        ProjectionsList[rowIdx - 1].IsFavorite = false;
                    }

                    ProjectionModel recentRef = Recents.FirstOrDefault(x => x.Row == rowIdx);
                    if (recentRef != null) { recentRef.IsFavorite = false; }

                    FullList.RemoveAt(count);
                    _lastFavoriteIndex--;
                }
            }
        }

        /// <summary>
        /// Works from any section because SyncFavorite matches by Row, not by object.
        /// </summary>
        private void CheckBoxFavorite_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button senderButton)
            {
                // Box item from Favorites
                if (senderButton.DataContext is ProjectionModel proj)
                {
                    proj.IsFavorite = !proj.IsFavorite;
                    SyncFavorite(proj);
                }
            }
        }

        /// <summary>
        /// Copies a group expander's state to every model in the group, so per-item expansion
        /// follows the group header.
        /// </summary>
        private void SyncExpanded(object sender)
        {
            if (sender is Expander expander)
            {
                var item = expander?.Content as ItemsPresenter;
                if (item?.DataContext is IEnumerable<ProjectionModel> enumerable)
                {
                    foreach (var model in enumerable)
                    {
                        model.IsExpanded = expander.IsExpanded;
                    }
                }
            }
        }

        private void CsysGroupExpander_Expanded(object sender, RoutedEventArgs e)
        {
            SyncExpanded(sender);
        }

        private void CsysGroupExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            SyncExpanded(sender);
        }

        /// <summary>
        /// Saves the window size for the next OnSourceInitialized, then rewrites both preference
        /// lists as escaped "prjstring|EPSG" strings that LoadPreferences unescapes. Items without
        /// a projection string are skipped.
        /// </summary>
        private void ProjectionDlg_Closing(object sender, CancelEventArgs e)
        {
            _windowHeight = Height;
            _windowWidth = Width;

            ProPrefs.MapWindow.FavoriteProj.Clear();
            foreach (ProjectionModel item in Favorites)
            {
                if (!String.IsNullOrWhiteSpace(item.PrjString))
                {
                    ProPrefs.MapWindow.FavoriteProj.Add(SecurityElement.Escape(String.Format("{0}|{1}", item.PrjString, item.EPSG)));
                }
            }

            //Remove the choose recents choose a csys placeholder:
            var placeholder = Recents.FirstOrDefault(x => x.Row == -1);
            if (placeholder != null){
                Recents.Remove(placeholder);
            }

            ProPrefs.MapWindow.RecentProj.Clear();
            foreach (ProjectionModel item in Recents)
            {
                if (!String.IsNullOrWhiteSpace(item.PrjString))
                {
                    ProPrefs.MapWindow.RecentProj.Add(SecurityElement.Escape(String.Format("{0}|{1}", item.PrjString, item.EPSG)));
                }
            }


            _mostRecentMap = null;
            _lastUsedProjection = null;
        }

        /// <summary>
        /// Handles Up and Down only when the ListBox itself raised the event, not an item inside
        /// it. It moves the view's current item, expands it and scrolls to it; marking the event
        /// handled stops the default navigation from also running.
        /// </summary>
        private void ListBoxCsys_KeyDown(object sender, KeyEventArgs e)
        {
            if (e?.OriginalSource != null && e.OriginalSource == ListBoxCsys)
            {
                if (e.Key == Key.Down)
                {
                    e.Handled = true;
                    ListBoxCsys.Items.MoveCurrentToNext();
                    // ReSharper disable once PossibleNullReferenceException
                    if (ListBoxCsys.Items.CurrentItem is ProjectionModel next)
                    {
                        next.IsExpanded = true;
                    }
                    ListBoxCsys.UpdateLayout();
                    ListBoxCsys.ScrollIntoView(ListBoxCsys.Items.CurrentItem);
                }
                else if (e.Key == Key.Up)
                {
                    e.Handled = true;
                    ListBoxCsys.Items.MoveCurrentToPrevious();
                    // ReSharper disable once PossibleNullReferenceException
                    if (ListBoxCsys.Items.CurrentItem is ProjectionModel next)
                    {
                        next.IsExpanded = true;
                    }
                    ListBoxCsys.UpdateLayout();
                    ListBoxCsys.ScrollIntoView(ListBoxCsys.Items.CurrentItem);
                }
            }
        }

    }
}
