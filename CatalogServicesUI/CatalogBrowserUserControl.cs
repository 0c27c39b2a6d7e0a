/*
 * Searches an OGC catalogue (CSW) and pages through the records it finds, inside a host
 * application that owns the map windows. FilterPanel holds the catalogue, search text and extent
 * choices. NewSearch turns them into a filter and saves the server and filter, and Page repeats
 * that saved query at any start position through one Discovery. Each returned record is wrapped in
 * a provider's IRecordViewer, which the results list shows. Extents are asked of the host through
 * the Retrieve* events, and their boxes come back later through the On* handlers. Record windows
 * walk the current page through ResultsRecordBrowser, which also sends edits and deletes to the
 * catalogue.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LANVARIO.Ogc.Csw.Client;
using LANVARIO.Ogc.Filter;
using LANVARIO.Ogc.Ows;
using SchemaProviderDefinitions;

namespace CatalogServicesUI
{
    /// <summary>
    /// The search panel: catalogue, search text and the extent to search in (anywhere, a map
    /// window's extent or the selection's).
    /// </summary>
    public class FilterPanel : UserControl
    {
        /// <summary>The entry of the extent list that stands for the current selection.</summary>
        public static readonly MapperWindowInfo SelectionDummyMapperWindow = new MapperWindowInfo(-1, Properties.Resources.CB_SELECTION);

        /// <summary>
        /// ID 0 marks "anywhere". SelectedExtent turns it into null, and SetMappers keeps it
        /// because it only removes IDs above 0.
        /// </summary>
        private static readonly MapperWindowInfo AnywhereDummyMapperWindow = new MapperWindowInfo(0, Properties.Resources.CB_ANYWHERE);

        internal readonly ComboBox Catalogs = new ComboBox();
        internal readonly TextBox SearchText = new TextBox();
        internal readonly ComboBox Extents = new ComboBox();
        internal readonly Button SearchButton = new Button { Content = Properties.Resources.CB_SEARCH, Margin = new Thickness(0, 8, 0, 0) };
        internal readonly Button ServersButton = new Button { Content = Properties.Resources.CB_SERVERS, Margin = new Thickness(0, 8, 0, 0) };
        internal readonly Button OptionsButton = new Button { Content = Properties.Resources.CB_OPTIONS, Margin = new Thickness(0, 4, 0, 0) };
        /// <summary>
        /// The list always starts with the two dummy entries (IDs 0 and -1). Map windows are told
        /// apart from them by a positive ID.
        /// </summary>
        internal readonly ObservableCollection<MapperWindowInfo> ExtentChoices = new ObservableCollection<MapperWindowInfo>();

        public FilterPanel()
        {
            // Index 0 must be the anywhere entry, since the browser resets the choice with
            // SelectedIndex = 0.
            ExtentChoices.Add(AnywhereDummyMapperWindow);
            ExtentChoices.Add(SelectionDummyMapperWindow);
            Extents.ItemsSource = ExtentChoices;
            Extents.SelectedIndex = 0;
            // Raising Click runs the same handler the browser put on SearchButton, so Enter and
            // the button start an identical search.
            SearchText.KeyDown += (s, e) => { if (e.Key == Key.Enter) SearchButton.RaiseEvent(new RoutedEventArgs(Button.ClickEvent)); };
            StackPanel panel = new StackPanel { Margin = new Thickness(6) };
            panel.Children.Add(new Label { Content = Properties.Resources.CB_CATALOG });
            panel.Children.Add(Catalogs);
            panel.Children.Add(new Label { Content = Properties.Resources.CB_SEARCHTEXT });
            panel.Children.Add(SearchText);
            panel.Children.Add(new Label { Content = Properties.Resources.CB_EXTENT });
            panel.Children.Add(Extents);
            panel.Children.Add(SearchButton);
            panel.Children.Add(ServersButton);
            panel.Children.Add(OptionsButton);
            Content = panel;
        }

        /// <summary>The chosen extent's window, or null for anywhere.</summary>
        internal MapperWindowInfo SelectedExtent
        {
            get
            {
                MapperWindowInfo m = Extents.SelectedItem as MapperWindowInfo;
                // Only the anywhere entry becomes null. The selection entry is returned as is, so
                // callers that need a real map window also check for an ID above 0.
                return m == AnywhereDummyMapperWindow ? null : m;
            }
        }

        /// <summary>Replaces the map windows of the extent list, keeping the choice when it is still there.</summary>
        internal void SetMappers(IEnumerable<MapperWindowInfo> mappers)
        {
            // The choice is read before the list changes, because removing the selected item can
            // clear the combo's selection.
            MapperWindowInfo selected = Extents.SelectedItem as MapperWindowInfo;
            // Counts down so RemoveAt does not shift entries the loop has still to visit. Entries
            // with ID 0 or -1 stay.
            for (int i = ExtentChoices.Count - 1; i >= 0; i--)
                if (ExtentChoices[i].ID > 0)
                    ExtentChoices.RemoveAt(i);
            foreach (MapperWindowInfo m in mappers)
                ExtentChoices.Add(m);
            // Keeps the old item if Contains still finds it, else the first entry with its ID,
            // else anywhere. A null choice looks up ID 0, which is anywhere. Setting SelectedItem
            // can raise SelectionChanged and so ask the host for that extent.
            Extents.SelectedItem = selected != null && ExtentChoices.Contains(selected) ? selected : FindMapper(selected == null ? 0 : selected.ID) ?? AnywhereDummyMapperWindow;
        }

        /// <summary>
        /// Returns the first entry with the ID, so 0 finds the anywhere entry and -1 the selection
        /// entry.
        /// </summary>
        internal MapperWindowInfo FindMapper(int id)
        {
            foreach (MapperWindowInfo m in ExtentChoices)
                if (m.ID == id)
                    return m;
            return null;
        }
    }

    /// <summary>
    /// The catalogue browser: searches a catalogue by text and extent, pages through the records
    /// (shown by the schema providers), opens a record's details and links, and draws a record's
    /// extent on the chosen map window through the host.
    /// </summary>
    public class CatalogBrowserUserControl : UserControl
    {
        private readonly FilterPanel _filterPanel = new FilterPanel();
        private readonly ListBox _results = new ListBox();
        private readonly TextBlock _status = new TextBlock { Margin = new Thickness(4) };
        private readonly Button _previous = new Button { Content = Properties.Resources.CB_PREVIOUS, MinWidth = 75, IsEnabled = false };
        private readonly Button _next = new Button { Content = Properties.Resources.CB_NEXT, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0), IsEnabled = false };
        private readonly Button _details = new Button { Content = Properties.Resources.CB_DETAILS, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
        private readonly Button _showBounds = new Button { Content = Properties.Resources.CB_SHOWBOUNDS, Margin = new Thickness(4, 0, 0, 0) };
        private readonly Grid _layout = new Grid();
        /// <summary>
        /// Bound to the results list. ResultsRecordBrowser indexes into it directly, so it must
        /// stay in page order.
        /// </summary>
        private readonly ObservableCollection<IRecordViewer> _records = new ObservableCollection<IRecordViewer>();
        private Servers _servers;
        private Discovery _discovery;
        /// <summary>
        /// Saved by NewSearch so that Previous and Next repeat the same query even after the
        /// panel's catalogue, text or extent change.
        /// </summary>
        private Server _searchServer;
        private IFilter _searchFilter;
        /// <summary>
        /// 1-based CSW start position of the page shown.
        /// </summary>
        private int _startPosition = 1;
        private int _matched;
        /// <summary>
        /// The server's NextRecord for the page shown, used as the start of the following page.
        /// </summary>
        private int _nextRecord;
        private DisplayMode _displayMode = DisplayMode.Normal;
        private double _searchPanelWidth = 200.0;

        public event RetrieveMapperListEventHandler RetrieveMapperList;
        public event RetrieveMapperBBoxEventHandler RetrieveMapperBBox;
        public event RetrieveSelectionBBoxEventHandler RetrieveSelectionBBox;
        public event SetMapperWindowAsFrontEventHandler SetMapperWindowAsFront;

        public CatalogBrowserUserControl()
        {
            // Used both as MaxRecords and as the step back for Previous.
            PageSize = 25;
            _results.ItemsSource = _records;
            // Each record shows in the control its provider built for it.
            FrameworkElementFactory presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            // Each item shows the control in the viewer's UserControl property, so the look of a
            // record comes from its schema provider.
            presenter.SetBinding(ContentPresenter.ContentProperty, new System.Windows.Data.Binding("UserControl"));
            _results.ItemTemplate = new DataTemplate { VisualTree = presenter };
            _results.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            _results.MouseDoubleClick += (s, e) => ShowSelectedDetails();

            // Passes the panel's current values. NewSearch reports a missing catalogue instead of
            // searching.
            _filterPanel.SearchButton.Click += (s, e) => NewSearch(_filterPanel.Catalogs.SelectedItem as Server, _filterPanel.SearchText.Text);
            _filterPanel.ServersButton.Click += (s, e) => EditServers();
            _filterPanel.OptionsButton.Click += (s, e) => { if (ShowOptionsDialogDelegate != null) ShowOptionsDialogDelegate(); };
            // The extent list is only refilled if the host answers with OnUpdateMapperList or
            // UpdateMapperList.
            _filterPanel.Extents.DropDownOpened += (s, e) => { if (RetrieveMapperList != null) RetrieveMapperList(this, new RetrieveMapperListEventArgs()); };
            _filterPanel.Extents.SelectionChanged += (s, e) => RequestExtent();
            // Clamps at 1. With a page size of 25, start 26 goes back to 1, and start 10 also goes
            // to 1 rather than to -15.
            _previous.Click += (s, e) => Page(Math.Max(1, _startPosition - PageSize));
            // Uses the start the server reported instead of adding PageSize, so the step follows
            // what the server actually returned.
            _next.Click += (s, e) => Page(_nextRecord);
            _details.Click += (s, e) => ShowSelectedDetails();
            _showBounds.Click += (s, e) => DrawSelectedBounds();

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4) };
            foreach (Button b in new[] { _previous, _next, _details, _showBounds })
                buttons.Children.Add(b);
            DockPanel resultsPanel = new DockPanel();
            DockPanel.SetDock(_status, Dock.Top);
            resultsPanel.Children.Add(_status);
            DockPanel.SetDock(buttons, Dock.Bottom);
            resultsPanel.Children.Add(buttons);
            // A DockPanel fills its remaining space with its last child, so the list must be added
            // after the status and the buttons.
            resultsPanel.Children.Add(_results);

            // ApplyLayout finds the results at child index 1, so the filter panel must be added
            // first.
            _layout.Children.Add(_filterPanel);
            _layout.Children.Add(resultsPanel);
            Content = _layout;
            ApplyLayout();
        }

        #region Properties

        public Servers Servers
        {
            get { return _servers; }
            set
            {
                _servers = value;
                _filterPanel.Catalogs.ItemsSource = value;
                // Picks the first catalogue only when nothing is chosen yet, so setting the list
                // again keeps the user's choice. A null list just empties the combo.
                if (value != null && value.Count > 0 && _filterPanel.Catalogs.SelectedItem == null)
                    _filterPanel.Catalogs.SelectedIndex = 0;
            }
        }

        public LaunchUrlDelegate LaunchUrlDelegate { get; set; }

        public DistributionOptionActionsDelegate DistributionOptionActionsDelegate { get; set; }

        public DrawBoundsOnMapDelegate DrawBoundsOnMap { get; set; }

        public ShowOptionsDialogDelegate ShowOptionsDialogDelegate { get; set; }

        /// <summary>Records asked for per page.</summary>
        public int PageSize { get; set; }

        /// <summary>The host window that owns the browser's windows.</summary>
        public IntPtr OwnerHWnd { get; set; }

        public double SearchPanelWidth
        {
            get { return _searchPanelWidth; }
            // The width only takes effect in Normal mode. Accordion stacks the panels and ignores
            // it.
            set { _searchPanelWidth = value; ApplyLayout(); }
        }

        /// <summary>Normal puts the search panel beside the results, Accordion above them.</summary>
        public DisplayMode DisplayMode
        {
            get { return _displayMode; }
            set
            {
                if (_displayMode == value)
                    return;
                _displayMode = value;
                ApplyLayout();
            }
        }

        #endregion

        #region Host events

        public void OnUpdateMapperBBox(object sender, UpdateBBoxEventArgs e)
        {
            if (e == null || e.MapperWindow == null)
                return;
            MapperWindowInfo known = _filterPanel.FindMapper(e.MapperWindow.ID);
            // A positive ID not yet in the list is added as it comes from the host, so a box can
            // arrive before the mapper list does.
            if (known == null && e.MapperWindow.ID > 0)
            {
                _filterPanel.ExtentChoices.Add(e.MapperWindow);
                known = e.MapperWindow;
            }
            // Copies the new box into the entry already listed, which NewSearch reads when the
            // next search starts. An ID of 0 updates the anywhere entry, whose box searches never
            // use.
            if (known != null)
                known.BBox = e.MapperWindow.BBox;
        }

        public void OnUpdateSelectionBBox(object sender, UpdateBBoxEventArgs e)
        {
            // The selection entry is static, so every browser instance shares this box.
            if (e != null && e.MapperWindow != null)
                FilterPanel.SelectionDummyMapperWindow.BBox = e.MapperWindow.BBox;
        }

        public void OnUpdateMapperList(object sender, UpdateMapperListEventArgs e)
        {
            if (e != null && e.MapperWindows != null)
                UpdateMapperList(e.MapperWindows);
        }

        public void OnMapperWindowClosed(object sender, MapperWindowClosedEventArgs e)
        {
            if (e == null || e.MapperWindow == null)
                return;
            MapperWindowInfo known = _filterPanel.FindMapper(e.MapperWindow.ID);
            // Only map windows are removed. The dummy entries with ID 0 or -1 never go.
            if (known != null && known.ID > 0)
            {
                // The choice moves to anywhere before the entry goes. RequestExtent then returns
                // at once, because anywhere has no extent.
                if (_filterPanel.Extents.SelectedItem == known)
                    _filterPanel.Extents.SelectedIndex = 0;
                _filterPanel.ExtentChoices.Remove(known);
            }
        }

        public void OnUpdateFrontWindow(object sender, MapperWindowClosedEventArgs e)
        {
            if (e == null || e.MapperWindow == null || e.MapperWindow.ID <= 0)
                return;
            // Treats a new front window like a box update, so it is added to the extent list if it
            // is missing there.
            OnUpdateMapperBBox(sender, new UpdateBBoxEventArgs(e.MapperWindow, true));
        }

        public void OnErrorRaised(object sender, ErrorRaisedEventArgs e)
        {
            // The format gets the error code, the function name and the message, in that order.
            if (e != null)
                MessageBox.Show(string.Format(Properties.Resources.CB_ERROR, e.ErrorCode, e.FunctionName, e.ErrorMessage), Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>Replaces the map windows offered as search extents.</summary>
        public void UpdateMapperList(List<MapperWindowInfo> mapperWindows)
        {
            // A null list is treated as empty, so it removes all map windows and leaves the two
            // dummy entries.
            _filterPanel.SetMappers(mapperWindows ?? new List<MapperWindowInfo>());
        }

        #endregion

        #region Searching

        /// <summary>
        /// Searches the catalogue (the chosen one when null) for the text (all records when empty).
        /// </summary>
        public void SearchForText(Server server, string text)
        {
            // A null server keeps the chosen catalogue, and null text keeps the box's text. An
            // empty string clears the text, which searches without a text filter.
            if (server != null)
                _filterPanel.Catalogs.SelectedItem = server;
            if (text != null)
                _filterPanel.SearchText.Text = text;
            NewSearch(_filterPanel.Catalogs.SelectedItem as Server, _filterPanel.SearchText.Text);
        }

        private void NewSearch(Server server, string text)
        {
            // Without a catalogue only the status changes. The previous results and the saved
            // query stay as they were.
            if (server == null)
            {
                _status.Text = Properties.Resources.CB_NOCATALOG;
                return;
            }
            List<IFilter> parts = new List<IFilter>();
            if (!string.IsNullOrEmpty(text))
            {
                // The record type comes from the capabilities, which are read here on first use.
                try
                {
                    // Reading RecordTypeName can load the capabilities, so a network or parse
                    // failure surfaces here and is reported like a failed search.
                    parts.Add(SchemaViewerFactory.CreateTextFilter(server.RecordTypeName, text));
                }
                catch (Exception ex)
                {
                    SearchFailed(ex);
                    return;
                }
            }
            MapperWindowInfo extent = _filterPanel.SelectedExtent;
            // An extent whose box has not come back from the host yet is skipped, and the search
            // then runs anywhere.
            if (extent != null && extent.BBox != null)
            {
                BoundingBox b = extent.BBox;
                parts.Add(new BBox(new PropertyName("ows", "BoundingBox", Common.OWS_NAMESPACE_URI), b.LowerCornerXY.X, b.LowerCornerXY.Y, b.UpperCornerXY.X, b.UpperCornerXY.Y, b.CoordinateReferenceSystem));
            }
            _searchServer = server;
            // No parts gives no constraint, which returns all records. One part is used as is, and
            // two are joined by And. For example, text plus a map window's box gives And(text
            // filter, BBox).
            _searchFilter = parts.Count == 0 ? null : parts.Count == 1 ? parts[0] : new And(parts);
            // Dropped so Page builds a new Discovery for the server of this search instead of
            // reusing the last one.
            _discovery = null;
            Page(1);
        }

        private void Page(int startPosition)
        {
            // Nothing to page before the first successful NewSearch. Starts below 1 are ignored.
            if (_searchServer == null || startPosition < 1)
                return;
            // The cursor in use before is restored in finally, so a failed request does not leave
            // the wait cursor on.
            Cursor previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // Built once per search from the server's URL, capabilities and the configured
                // timeouts, then reused for every page and by the record windows.
                if (_discovery == null)
                    _discovery = new Discovery(new OGC_Service(_searchServer.Url, _searchServer.Capabilities, ConfigurationData.TimeoutConfigurationData));
                GetRecordsRequest request = _discovery.CreateGetRecordsRequest();
                request.TypeNames = _searchServer.RecordTypeName;
                // The namespace comes from the record type name, so providers must know the
                // server's type name for paging to work.
                request.TypeNamesNamespace = SchemaViewerFactory.GetRecordTypeNamespace(request.TypeNames);
                request.ElementSetName = ElementSetType.summary;
                request.ConstraintLanguageValue = ConstraintLanguage.Filter;
                request.FilterConstraint = _searchFilter;
                request.StartPosition = startPosition;
                request.MaxRecords = PageSize;
                // Any failure, whether transport, server exception or parse, lands in the catch,
                // which clears the page.
                GetRecordsResponse response = _discovery.GetRecords(request);
                ShowResults(startPosition, response.SearchResults);
            }
            catch (Exception ex)
            {
                SearchFailed(ex);
            }
            finally
            {
                Mouse.OverrideCursor = previous;
            }
        }

        private void SearchFailed(Exception ex)
        {
            // The results and paging buttons are cleared together, so Previous or Next cannot page
            // a query that has just failed.
            _records.Clear();
            _status.Text = string.Format(Properties.Resources.CB_SEARCHFAILED, ex.Message);
            _previous.IsEnabled = _next.IsEnabled = false;
        }

        private void ShowResults(int startPosition, SearchResults results)
        {
            _records.Clear();
            // One SchemaInfo per page, shared by all the page's viewers and by the detail fetches
            // made from them.
            SchemaInfo schemaInfo = new SchemaInfo(_searchServer);
            foreach (Record record in results.Records)
            {
                // Records no provider can show are left out, so the list can hold fewer items than
                // the server returned.
                IRecordViewer viewer = SchemaViewerFactory.GetViewerForRecord(ElementSetType.summary.ToString(), record.RawValue, schemaInfo);
                if (viewer == null)
                    continue;
                viewer.CatalogServer = _searchServer;
                _records.Add(viewer);
            }
            _startPosition = startPosition;
            _matched = results.NumberOfRecordsMatched;
            _nextRecord = results.NextRecord;
            // The range comes from the server's count. Start 26, 25 returned and 60 matched gives
            // the arguments 26, 50 and 60.
            _status.Text = results.NumberOfRecordsReturned == 0 ? Properties.Resources.CB_NORECORDS
                : string.Format(Properties.Resources.CB_RESULTS, startPosition, startPosition + results.NumberOfRecordsReturned - 1, _matched);
            _previous.IsEnabled = startPosition > 1;
            // Next needs a NextRecord beyond this page and within the matches. With start 51 and
            // 60 matched, a NextRecord of 0 or of 61 disables it.
            _next.IsEnabled = _nextRecord > startPosition && _nextRecord <= _matched;
        }

        private void RequestExtent()
        {
            // Anywhere needs no box from the host.
            MapperWindowInfo extent = _filterPanel.SelectedExtent;
            if (extent == null)
                return;
            // The selection's box arrives later through OnUpdateSelectionBBox.
            if (extent == FilterPanel.SelectionDummyMapperWindow)
            {
                if (RetrieveSelectionBBox != null)
                    RetrieveSelectionBBox(this, new RetrieveBBoxEventArgs(extent));
            }
            else
            {
                // Brings the window to the front and then asks for its box, which comes back
                // through OnUpdateMapperBBox.
                if (SetMapperWindowAsFront != null)
                    SetMapperWindowAsFront(this, new RetrieveBBoxEventArgs(extent));
                if (RetrieveMapperBBox != null)
                    RetrieveMapperBBox(this, new RetrieveBBoxEventArgs(extent));
            }
        }

        #endregion

        #region Records

        private void ShowSelectedDetails()
        {
            int index = _results.SelectedIndex;
            // The Discovery exists once a search has paged, and the record window needs it to
            // fetch the full record.
            if (index < 0 || _discovery == null)
                return;
            string json;
            // The browser starts at the selected row, so the window can step through this page.
            // Passing true fetches the full record before showing it.
            ShowDetailRecord(_discovery, _records[index], new ResultsRecordBrowser(this, index), SetOwner, DrawBoundsOnMap,
                new DelegateDistributionInfoLauncher(LaunchUrlDelegate, DistributionOptionActionsDelegate), true, out json);
        }

        private void DrawSelectedBounds()
        {
            IRecordViewer viewer = _results.SelectedItem as IRecordViewer;
            MapperWindowInfo mapper = _filterPanel.SelectedExtent;
            // Only a real map window (ID above 0) can be drawn on, so anywhere and the selection
            // do nothing.
            if (viewer == null || DrawBoundsOnMap == null || mapper == null || mapper.ID <= 0)
                return;
            // A record with no bounding box clears the drawing instead of drawing.
            DrawBoundsOnMap(mapper, viewer.BoundingBox, viewer.BoundingBox == null ? DrawBoundsType.Clear : DrawBoundsType.Draw);
        }

        private void SetOwner(Window window)
        {
            // Uses the WPF window holding this control when there is one, else the host's HWND.
            // With neither, the window has no owner.
            Window owner = Window.GetWindow(this);
            if (owner != null)
                window.Owner = owner;
            else if (OwnerHWnd != IntPtr.Zero)
                new System.Windows.Interop.WindowInteropHelper(window).Owner = OwnerHWnd;
        }

        private void EditServers()
        {
            if (_servers == null)
                return;
            ServersWindow win = new ServersWindow();
            // The dialog edits the same Servers object that fills the catalogue combo.
            win.Servers = _servers;
            SetOwner(win);
            win.ShowDialog();
        }

        /// <summary>
        /// The record in full (GetRecordById in the record's detail schema, else its own), or the
        /// record itself when the catalogue cannot be asked or has no viewer for the answer.
        /// </summary>
        public static IRecordViewer GetDetailRecord(Discovery discovery, IRecordViewer record, out string json)
        {
            json = string.Empty;
            // Without a service or an ID there is nothing to ask for, so the summary record is
            // shown instead.
            if (record == null || discovery == null || discovery.Service == null || string.IsNullOrEmpty(record.ID))
                return record;
            // The detail schema wins when set. CurrentAs sets it from the server, so an empty one
            // falls back to the summary's own schema.
            string schema = string.IsNullOrEmpty(record.DetailOutputSchema) ? record.OutputSchema : record.DetailOutputSchema;
            GetRecordByIdResponse response = discovery.GetRecordById(ElementSetType.full, schema, new[] { record.ID });
            // Only the first returned record is used. An empty answer keeps the summary.
            if (response == null || response.Records.Count == 0)
                return record;
            // Reuses the summary's SchemaInfo so the providers see the same server information.
            // Otherwise one is built from the record's server.
            ISchemaInfo schemaInfo = record.SchemaInfo ?? new SchemaInfo(record.CatalogServer);
            IRecordViewer detail = SchemaViewerFactory.GetViewerForRecord(ElementSetType.full.ToString(), response.Records[0].RawValue, schemaInfo);
            if (detail == null)
                return record;
            detail.CatalogServer = record.CatalogServer;
            if (detail.SchemaInfo == null)
                detail.SchemaInfo = schemaInfo;
            json = response.Records[0].RawValue;
            return detail;
        }

        /// <summary>
        /// Opens a record window for the record (fetched in full first when getRecord is set, through the browser,
        /// in the catalogue's detail schema when a provider knows one of its record types).
        /// </summary>
        public static void ShowDetailRecord(Discovery discovery, IRecordViewer record, IRecordBrowser browser, SetWindowOwnerDelegate setWindowOwner,
            DrawBoundsOnMapDelegate drawBoundsOnMap, IDistributionInfoLauncher launcher, bool getRecord, out string json)
        {
            json = string.Empty;
            IRecordViewer detail = record;
            try
            {
                // Only the record's server is read here. The record that is fetched is the
                // browser's current one.
                Server server = record == null ? null : record.CatalogServer as Server;
                // CurrentAs stores the server's detail schema on the record before fetching, so
                // later fetches of that record use it too. Errors from the GetRecordById request
                // are caught below.
                if (getRecord)
                    detail = browser.CurrentAs(server == null ? null : server.DetailOutputSchema);
            }
            catch (Exception ex)
            {
                // When the fetch fails, no window opens.
                MessageBox.Show(ex.Message, Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // The window is modeless, so several record windows can be open at once. Each keeps
            // its own browser position.
            RecordDetailWindow window = new RecordDetailWindow(browser, detail, launcher);
            if (setWindowOwner != null)
                setWindowOwner(window);
            window.Show();
        }

        #endregion

        private void ApplyLayout()
        {
            // Null only while there are fewer than two children, which can happen if a setter runs
            // before the constructor has added them.
            UIElement results = _layout.Children.Count > 1 ? _layout.Children[1] : null;
            // Both definition lists are cleared so that switching modes leaves no column or row of
            // the other layout behind.
            _layout.RowDefinitions.Clear();
            _layout.ColumnDefinitions.Clear();
            if (_displayMode == DisplayMode.Normal)
            {
                // The search panel gets a fixed width (200 by default) and the results take the
                // rest.
                _layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(_searchPanelWidth) });
                _layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                Grid.SetRow(_filterPanel, 0); Grid.SetColumn(_filterPanel, 0);
                if (results != null) { Grid.SetRow(results, 0); Grid.SetColumn(results, 1); }
            }
            else
            {
                // In Accordion the panel takes its natural height and the results fill the space
                // below.
                _layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                _layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                Grid.SetRow(_filterPanel, 0); Grid.SetColumn(_filterPanel, 0);
                if (results != null) { Grid.SetRow(results, 1); Grid.SetColumn(results, 0); }
            }
        }

        /// <summary>
        /// Walks the records of the current page from a record window; edits and deletes go to
        /// the catalogue (CSW transactions) when it is editable.
        /// </summary>
        private class ResultsRecordBrowser : IRecordBrowser
        {
            private readonly CatalogBrowserUserControl _owner;
            /// <summary>
            /// An index into the owner's current page, not a copy of the record, so a new page or a
            /// delete changes what it points at.
            /// </summary>
            private int _index;

            public ResultsRecordBrowser(CatalogBrowserUserControl owner, int index)
            {
                _owner = owner;
                _index = index;
            }

            private IRecordViewer Record
            {
                // Null when the index is outside the page, for example after the list shrinks.
                get { return _index >= 0 && _index < _owner._records.Count ? _owner._records[_index] : null; }
            }

            public void ViewDetails()
            {
                string json;
                ShowDetailRecord(_owner._discovery, Record, this, _owner.SetOwner, _owner.DrawBoundsOnMap,
                    new DelegateDistributionInfoLauncher(_owner.LaunchUrlDelegate, _owner.DistributionOptionActionsDelegate), true, out json);
            }

            public IRecordViewer CurrentAs(string outputSchema)
            {
                IRecordViewer record = Record;
                if (record == null)
                    return null;
                // Sets the schema on the page's own viewer, so the choice stays with the record
                // for later fetches.
                record.DetailOutputSchema = outputSchema;
                string json;
                return GetDetailRecord(_owner._discovery, record, out json);
            }

            public IRecordViewer Current
            {
                get
                {
                    string json;
                    return GetDetailRecord(_owner._discovery, Record, out json);
                }
            }

            public bool SupportsNextPrev()
            {
                return true;
            }

            public bool Next()
            {
                // Moves only within the page already loaded. It never fetches the next page.
                if (_index + 1 >= _owner._records.Count)
                    return false;
                _index++;
                return true;
            }

            public bool Previous()
            {
                if (_index <= 0)
                    return false;
                _index--;
                return true;
            }

            public bool CanEditRecord()
            {
                IRecordViewer record = Record;
                Server server = record == null ? null : record.CatalogServer as Server;
                // Editing needs a server marked editable and a provider that accepts this record
                // and its schema.
                return server != null && server.CanEdit && SchemaViewerFactory.CanEditRecord(record, record.SchemaInfo);
            }

            public void Save(IRecordViewer record, string newXml)
            {
                // Sends the edited XML as a CSW update through the search's Discovery.
                new Manager(_owner._discovery).Update(newXml);
            }

            public IRecordViewer GetEditor()
            {
                IRecordViewer detail = Current;
                if (detail == null)
                    return null;
                // The editor is built from the full record, not the summary, so every field can be
                // edited.
                IRecordViewer editor = SchemaViewerFactory.GetEditorForRecord(detail, detail.SchemaInfo ?? new SchemaInfo(detail.CatalogServer));
                if (editor == null)
                {
                    MessageBox.Show(string.Format(Properties.Resources.RV_NOEDITORFOUND, detail.OutputSchema), Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Information);
                    return null;
                }
                editor.CatalogServer = detail.CatalogServer;
                return editor;
            }

            public bool Delete()
            {
                IRecordViewer record = Record;
                if (record == null || record.ID == null)
                    return false;
                if (MessageBox.Show(Properties.Resources.RV_CONFIRMDELETEMESSAGE, Properties.Resources.RV_CONFIRMDELETE, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return false;
                try
                {
                    // Deletes by a filter that makes Identifier equal to the record's ID, sent
                    // with POST. The server returns how many records it removed.
                    int count = new Manager(_owner._discovery).DeleteByFilter(LANVARIO.Ogc.Ows.Client.ProtocolMethod.Post,
                        LANVARIO.Ogc.Filter.Utilities.CreatePropertyIsEqualToFilter(record.ID, "Identifier", null));
                    if (count == 0)
                    {
                        MessageBox.Show(Properties.Resources.RV_NORECORDSDELETED, Properties.Resources.RV_DELETEFAILED, MessageBoxButton.OK, MessageBoxImage.Information);
                        return false;
                    }
                    // Removing the record shifts the rest up, so the index then points at the next
                    // record, or at none if it was the last.
                    _owner._records.Remove(record);
                    // The deleted count is put in front of the message text.
                    MessageBox.Show(count + Properties.Resources.RV_DELETESUCCESS, Properties.Resources.RV_DELETESUCCEEDED, MessageBoxButton.OK, MessageBoxImage.Information);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.RV_DELETEFAILED, MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// Hands a record window's link actions to the host's delegates.
    /// </summary>
    public class DelegateDistributionInfoLauncher : IDistributionInfoLauncher
    {
        private readonly LaunchUrlDelegate _launch;
        private readonly DistributionOptionActionsDelegate _actions;

        public DelegateDistributionInfoLauncher(LaunchUrlDelegate launch, DistributionOptionActionsDelegate actions)
        {
            _launch = launch;
            _actions = actions;
        }

        public void LaunchUrl(IDistributionInfo info, IRecordViewer viewer, bool saveOnly)
        {
            if (_launch != null)
                _launch(info, viewer, saveOnly);
        }

        public int GetActions(IDistributionInfo info)
        {
            // Returns -1 when the host gave no delegate.
            return _actions == null ? -1 : _actions(info);
        }
    }
}
