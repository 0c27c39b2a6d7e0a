/*
 * Code-behind for an explorer panel with four expander sections: maps, tables, windows and
 * connections, each sized by its own grid row. On the first Loaded, it mirrors the layer buttons'
 * enabled state, gives the maps row half the scroll viewer's height, and applies the saved
 * preferences. On every Loaded, it subscribes to Height changes on all four rows, so any resize
 * writes the heights back through SavePreferences; Unloaded removes those subscriptions again. One
 * search box filters the layer tree, table list, window list and connection list together. Alt
 * shortcuts move focus to the sections, move focus to search, or reset the row heights.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.Types;
using TeltaTro.MelsaNex.Dialogs;


namespace TeltaTro.Controls
{
    /// <summary>
    /// Interaction logic for WorkspaceExplorer.xaml
    /// </summary>
    internal partial class WorkspaceExplorer
    {
        /// <summary>
        /// The RowHeight for the Maps section will always be set to 50% of the height of the ScrollViewer that contains it, except in special cases
        /// </summary>
        private GridLength MapSectionHeight => new GridLength(TopScrollViewer.ActualHeight * 0.5);

        public const double MapSectionHeightFactor = 0.5;

        /// <summary>
        /// This is the text GridLength.Auto produces through its converter. ApplyPreferences
        /// compares the saved maps height against it.
        /// </summary>
        public static string GridLengthAutoString => "Auto";

        /// <summary>
        /// Guards the one-time setup in WorkspaceExplorer_OnLoaded, because WPF can raise Loaded
        /// more than once.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// RowDefinition has no height-changed event, so this descriptor attaches callbacks to each
        /// row's Height property.
        /// </summary>
        private readonly DependencyPropertyDescriptor _heightDescriptor = DependencyPropertyDescriptor.FromProperty(RowDefinition.HeightProperty, typeof(RowDefinition));
        /// <summary>
        /// These four fields cache each expander's template toggle button. Each is looked up on the
        /// first Alt shortcut that needs it.
        /// </summary>
        private ToggleButton _mapsExpanderButton;
        private ToggleButton _tablesExpanderButton;
        private ToggleButton _windowsExpanderButton;
        private ToggleButton _connectionsExpanderButton;
        public WorkspaceExplorer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Visibility always comes from the preferences. Saved heights are applied only when
        /// setHeights is true and RememberSectionHeights is set. The empty catch swallows any
        /// failure, such as an unparsable height string: rows assigned before the failure keep
        /// their new values, while later rows and WindowListControl.ApplyPreferences are skipped.
        /// </summary>
        public void ApplyPreferences(bool setHeights = false)
        {
            try
            {
                WorkspaceExplorerPrefs workspaceExplorerPrefs = ProPrefs.WorkspaceExplorer;
                ShowMaps = workspaceExplorerPrefs.ShowMaps;
                ShowTables = workspaceExplorerPrefs.ShowTables;
                ShowWindows = workspaceExplorerPrefs.ShowWindows;
                ShowConnections = workspaceExplorerPrefs.ShowConnections;

                if (setHeights && workspaceExplorerPrefs.RememberSectionHeights)
                {
                    var converter = new GridLengthConverter();
                    // GridLengthConverter parses "120" as 120 pixels, "2*" as a star share, and
                    // "Auto" as GridLength.Auto. A saved "Auto" for the maps row is then replaced
                    // by half the scroll viewer height.
                    var savedHeight = (GridLength)converter.ConvertFromString(workspaceExplorerPrefs.MapsHeight);
                    MapsRowHeight.Height = workspaceExplorerPrefs.MapsHeight.Equals(GridLengthAutoString, StringComparison.InvariantCulture) ? MapSectionHeight : savedHeight;

                    savedHeight = (GridLength)converter.ConvertFromString(workspaceExplorerPrefs.TablesHeight);
                    TablesRowHeight.Height = savedHeight;

                    savedHeight = (GridLength)converter.ConvertFromString(workspaceExplorerPrefs.WindowsHeight);
                    WindowsRowHeight.Height = savedHeight;

                    savedHeight = (GridLength)converter.ConvertFromString(workspaceExplorerPrefs.ConnectionsHeight);
                    ConnectionsRowHeight.Height = savedHeight;
                }

                WindowListControl.ApplyPreferences();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Used by Alt+R. Once the height listeners are attached, each of these assignments also
        /// triggers SavePreferences.
        /// </summary>
        private void ResetHeights()
        {
            MapsRowHeight.Height = MapSectionHeight;
            TablesRowHeight.Height = GridLength.Auto;
            WindowsRowHeight.Height = GridLength.Auto;
            ConnectionsRowHeight.Height = GridLength.Auto;
        }

        /// <summary>
        /// Stores each row height as its GridLength text, for example 150 pixels as "150", Auto as
        /// "Auto" and a star share as "2*". ApplyPreferences can read these values back. If no
        /// preference object exists, nothing is written.
        /// </summary>
        public void SavePreferences()
        {
            WorkspaceExplorerPrefs pref = ProPrefs.WorkspaceExplorer;

            if (pref != null)
            {
                pref.MapsHeight = MapsRowHeight.Height.ToString();
                pref.TablesHeight = TablesRowHeight.Height.ToString();
                pref.WindowsHeight = WindowsRowHeight.Height.ToString();
                pref.ConnectionsHeight = ConnectionsRowHeight.Height.ToString();
            }
        }

        public IWindowList OpenWindowList { get; set; }
        /// <summary>
        /// Used as the full, unfiltered source of the connection tree, and as the set that search
        /// filters.
        /// </summary>
        public IList<IConnection> OpenConnectionList { get; set; }
        public IList<TlvTableDefinition> CurrentTableList { get; set; }

        #region Visibility Properties

        /// <summary>
        /// Each Show property maps true to Visible and false to Collapsed. An expander set to
        /// Hidden reads as false.
        /// </summary>
        public bool ShowMaps
        {
            get => MapsExpander.Visibility == Visibility.Visible;
            set => MapsExpander.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
        public bool ShowTables
        {
            get => TablesExpander.Visibility == Visibility.Visible;
            set => TablesExpander.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
        public bool ShowWindows
        {
            get => WindowsExpander.Visibility == Visibility.Visible;
            set => WindowsExpander.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
        public bool ShowConnections
        {
            get => ConnectionsExpander.Visibility == Visibility.Visible;
            set => ConnectionsExpander.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        /// <summary>
        /// Filtering applies only when the sender is the search control, the layer container is a
        /// TreeView, and the box has text. Otherwise every list is reset.
        /// </summary>
        private void SearchBoxUserControl_OnSearch(object sender, RoutedEventArgs e)
        {
            var searchControl = sender as SearchBoxUserControl;
            var mapContainer = LayerControl.LcLayerContainer as TreeView;

            if (searchControl != null && mapContainer != null && searchControl.SearchTermsBox.HasText)
            {
                // The text is lowercased and split on spaces, with empty entries dropped. For
                // example, "Roads  City" gives ["roads", "city"].
                var searchterms = searchControl.SearchTermsBox.Text.ToLower().Split(new[] { ' ' },
                    StringSplitOptions.RemoveEmptyEntries);
                LayerControl.LcLayerContainer?.FilterItems(searchterms.ToList());
                // The table list receives the raw, unsplit text through its own search box.
                TableList.tbTableSearch.Text= searchControl.SearchTermsBox.Text;
                WindowListControl.SearchWindowList(searchterms);
                // A connection is kept when its lowercased connection string contains any one of
                // the terms.
                ConnectionListControl.ConnectionListTreeView.ItemsSource = OpenConnectionList.Where(x =>searchterms.Any(y => x.ConnectionString.ToLower().Contains(y) && !string.IsNullOrWhiteSpace(y)));
            }
            else
            {
                LayerControl.LcLayerContainer?.FilterItems(null);
                TableList.tbTableSearch.Text=string.Empty;
                WindowListControl.ClearSearch();
                ConnectionListControl.ConnectionListTreeView.ItemsSource = OpenConnectionList;
            }
        }

        /// <summary>
        /// Emptying the box resets only the window and connection lists here. The layer and table
        /// filters stay until the next search.
        /// </summary>
        private void SearchBoxUserControl_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var searchControl = sender as SearchBoxUserControl;

            if (searchControl != null && searchControl.SearchTermsBox.Text.Length == 0)
            {
                WindowListControl.ClearSearch();
                ConnectionListControl.ConnectionListTreeView.ItemsSource = OpenConnectionList;
            }
        }

        #region Button Event Handlers

        /// <summary>
        /// The panel's own toolbar buttons forward to LayerControl's handlers, so both sets of
        /// buttons act the same.
        /// </summary>
        internal void buttonAddLayer_Click(object sender, RoutedEventArgs e)
        {
            LayerControl.buttonAddLayer_Click(sender, e);
        }

        internal void buttonRemoveLayer_Click(object sender, RoutedEventArgs e)
        {
            LayerControl.buttonRemoveLayer_Click(sender, e);
        }

        internal void buttonMoveDown_Click(object sender, RoutedEventArgs e)
        {
            LayerControl.buttonMoveDown_Click(sender, e);
        }

        internal void buttonMoveUp_Click(object sender, RoutedEventArgs e)
        {
            LayerControl.buttonMoveUp_Click(sender, e);
        }

        internal void button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            LayerControl.button_IsEnabledChanged(sender, e);
        }
        #endregion

        private void WorkspaceExplorer_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded, including the first.
            Keyboard.Focus(ExplorerSearchBoxUserControl);

            if (!_loaded)
            {
                // These one-way bindings make the panel's add and remove buttons follow
                // LayerControl's buttons in being enabled or disabled.
                buttonAddLayer.SetBinding(IsEnabledProperty, new Binding
                    { Source = LayerControl.buttonAddLayer, Path = new PropertyPath("IsEnabled"), Mode = BindingMode.OneWay });
                buttonRemoveLayer.SetBinding(IsEnabledProperty, new Binding
                    { Source = LayerControl.buttonRemoveLayer, Path = new PropertyPath("IsEnabled"), Mode = BindingMode.OneWay });

                //Apply preferences now and set heights unless we haven been remembering them
                MapsRowHeight.Height = MapSectionHeight;
                // Heights saved in preferences can override the half-height default set just
                // above. For example, a viewer height of 400 gives the maps row 200 pixels.
                ApplyPreferences(setHeights: true);

                _loaded = true;
            }

            //Attach the after change handlers that listen for height changes - GridSplitters etc
            _heightDescriptor.AddValueChanged(MapsRowHeight, WorkspaceExplorer_OnSectionHeightChanged);
            // The listeners are attached after the initial heights are set, so that first layout
            // does not trigger a save. Each one is paired with a removal in
            // WorkspaceExplorer_OnUnloaded.
            _heightDescriptor.AddValueChanged(TablesRowHeight, WorkspaceExplorer_OnSectionHeightChanged);
            _heightDescriptor.AddValueChanged(WindowsRowHeight, WorkspaceExplorer_OnSectionHeightChanged);
            _heightDescriptor.AddValueChanged(ConnectionsRowHeight, WorkspaceExplorer_OnSectionHeightChanged);
        }

        private void WorkspaceExplorer_OnSectionHeightChanged(object sender, EventArgs eventArgs)
        {
            // A change to any single row, whether from a splitter drag or ResetHeights, rewrites
            // all four stored heights.
            SavePreferences();
        }

        private void WorkspaceExplorer_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Acts only when Alt is pressed without Ctrl or Shift. With Alt held, WPF reports the
            // letter in SystemKey rather than Key, which is why the switch reads SystemKey.
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Alt) && !Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                ToggleButton expanderButton = null;

                switch (e.SystemKey)
                {
                    case Key.M:
                        // The button is found by the name "ExpanderButton" inside the expander. If
                        // the search returns null, it is retried on the next press, and the key is
                        // left unhandled.
                        _mapsExpanderButton ??= ControlUtil.FindChild<ToggleButton>(MapsExpander, "ExpanderButton");

                        expanderButton = _mapsExpanderButton;
                        break;
                    case Key.T:
                        _tablesExpanderButton ??= ControlUtil.FindChild<ToggleButton>(TablesExpander, "ExpanderButton");

                        expanderButton = _tablesExpanderButton;
                        break;
                    case Key.W:
                        _windowsExpanderButton ??= ControlUtil.FindChild<ToggleButton>(WindowsExpander, "ExpanderButton");

                        expanderButton = _windowsExpanderButton;
                        break;
                    case Key.C:
                        _connectionsExpanderButton ??= ControlUtil.FindChild<ToggleButton>(ConnectionsExpander, "ExpanderButton");

                        expanderButton = _connectionsExpanderButton;
                        break;
                    case Key.F:
                        // Alt+F moves focus into the search text box and then sends a command
                        // string to the core controller.
                        Keyboard.Focus(ExplorerSearchBoxUserControl.SearchTermsBox);
                        TeltaTro.Application.MICore.Instance.CoreController.RunMapBasicCommand("run menu command 3204", true, false);

                        e.Handled = true;
                        break;
                    case Key.R:
                        ResetHeights();

                        e.Handled = true;
                        break;
                }

                // Keys outside this switch are left unhandled so other handlers still receive
                // them.
                if (expanderButton != null)
                {
                    Keyboard.Focus(expanderButton);

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Removing the listeners here keeps each Loaded/Unloaded pair from adding duplicate
        /// subscriptions. It also stops saves while the panel is detached.
        /// </summary>
        private void WorkspaceExplorer_OnUnloaded(object sender, RoutedEventArgs e)
        {
            _heightDescriptor.RemoveValueChanged(MapsRowHeight, WorkspaceExplorer_OnSectionHeightChanged);
            _heightDescriptor.RemoveValueChanged(TablesRowHeight, WorkspaceExplorer_OnSectionHeightChanged);
            _heightDescriptor.RemoveValueChanged(WindowsRowHeight, WorkspaceExplorer_OnSectionHeightChanged);
            _heightDescriptor.RemoveValueChanged(ConnectionsRowHeight, WorkspaceExplorer_OnSectionHeightChanged);
        }
    }
}
