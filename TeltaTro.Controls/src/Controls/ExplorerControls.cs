/*
 * Builds three explorer panes in code: a search box, a window list and a connection tree. The
 * search box turns its inner text box's input into bubbling routed events raised by the box
 * itself. WindowListControl keeps the last search terms in a field, and ApplyPreferences reads
 * them on every rebuild. SearchWindowList and ClearSearch therefore only set the terms and rebuild
 * the list from the application's windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.Types;

namespace TeltaTro.Controls
{
    /// <summary>
    /// The text box of a search box; knows whether it holds text.
    /// </summary>
    public class SearchTermsTextBox : TextBox
    {
        /// <summary>
        /// HasText is false for null or empty text; whitespace counts as text.
        /// </summary>
        public bool HasText => !string.IsNullOrEmpty(Text);
    }

    /// <summary>
    /// A search box: typing raises <see cref="TextChanged"/>, Enter (or the search button) raises
    /// <see cref="Search"/>, Escape clears the box.
    /// </summary>
    public class SearchBoxUserControl : UserControl
    {
        /// <summary>
        /// Search bubbles, so a parent element can handle it for any search box nested inside it.
        /// </summary>
        public static readonly RoutedEvent SearchEvent =
            EventManager.RegisterRoutedEvent("Search", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SearchBoxUserControl));

        public static readonly RoutedEvent TextChangedEvent =
            EventManager.RegisterRoutedEvent("TextChanged", RoutingStrategy.Bubble, typeof(TextChangedEventHandler), typeof(SearchBoxUserControl));

        public SearchBoxUserControl()
        {
            SearchTermsBox = new SearchTermsTextBox { MinWidth = 100 };
            var searchButton = new Button { Content = "\u2315", Padding = new Thickness(4, 0, 4, 0) };
            var panel = new DockPanel();
            // The button is docked right and added first. The text box is added last, so as the
            // DockPanel's last child it fills the remaining width.
            DockPanel.SetDock(searchButton, Dock.Right);
            panel.Children.Add(searchButton);
            panel.Children.Add(SearchTermsBox);
            Content = panel;

            searchButton.Click += (s, e) => RaiseSearch();
            SearchTermsBox.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    RaiseSearch();
                    // Marking the key handled keeps Enter and Escape from reaching handlers
                    // further up.
                    e.Handled = true;
                }
                else if (e.Key == Key.Escape)
                {
                    SearchTermsBox.Clear();
                    e.Handled = true;
                }
            };
            SearchTermsBox.TextChanged += (s, e) =>
            {
                // The inner text box's own TextChanged is marked handled and raised again as this
                // control's TextChangedEvent, with Source set to the control. Listeners therefore
                // see the search box rather than the inner text box, and UndoAction and Changes
                // are passed through.
                e.Handled = true;
                RaiseEvent(new TextChangedEventArgs(TextChangedEvent, e.UndoAction, e.Changes) { Source = this });
            };
        }

        public SearchTermsTextBox SearchTermsBox { get; }

        /// <summary>The same text box, as the dialogs name it.</summary>
        public SearchTermsTextBox SearchBox => SearchTermsBox;

        public event RoutedEventHandler Search
        {
            add => AddHandler(SearchEvent, value);
            remove => RemoveHandler(SearchEvent, value);
        }

        public event TextChangedEventHandler TextChanged
        {
            add => AddHandler(TextChangedEvent, value);
            remove => RemoveHandler(TextChangedEvent, value);
        }

        private void RaiseSearch()
        {
            RaiseEvent(new RoutedEventArgs(SearchEvent, this));
        }
    }

    /// <summary>
    /// The list of the session's windows; a search keeps the windows whose caption holds a term.
    /// </summary>
    public class WindowListControl : UserControl
    {
        /// <summary>
        /// A null or empty array means no filter.
        /// </summary>
        private string[] _searchTerms;

        public WindowListControl()
        {
            WindowListBox = new ListBox { DisplayMemberPath = "Caption" };
            Content = WindowListBox;
            WindowListBox.MouseDoubleClick += (s, e) =>
            {
                // A double-click activates the selected window through the docking manager.
                // Nothing happens when there is no application instance or the selection is not an
                // IWindowInfo.
                var dockingManager = GartaTixApplication.Instance?.DockingManager;
                if (WindowListBox.SelectedItem is IWindowInfo window && dockingManager != null)
                {
                    dockingManager.ActiveWindow = window;
                }
            };
            // Loaded fires each time the control joins a visual tree, so the list is rebuilt every
            // time.
            Loaded += (s, e) => ApplyPreferences();
        }

        public ListBox WindowListBox { get; }

        private static ITeltaTroApplication Application => GartaTixApplication.ApplicationInstance;

        /// <summary>Shows the windows of the session again (document windows first, newest activation first).</summary>
        public void ApplyPreferences()
        {
            var windows = Application?.Windows;
            // Null windows give an empty list; otherwise the list is a snapshot copy.
            IEnumerable<IWindowInfo> items = windows == null ? Enumerable.Empty<IWindowInfo>() : windows.ToList();
            // Only visible windows are kept. Under descending order true sorts before false, so
            // document windows come first, then the most recently activated.
            items = items.Where(w => w.Visible)
                .OrderByDescending(w => w.IsDocumentWindow)
                .ThenByDescending(w => w.ActivatedTime);
            if (_searchTerms != null && _searchTerms.Length > 0)
            {
                // Matching is case-insensitive through ToLower on both sides, keeps a window when
                // any non-blank term matches, and treats a null caption as empty. For example,
                // terms "log" and " " keep "Event Log", and the blank term matches nothing.
                // Filtering after sorting keeps the order.
                items = items.Where(w => _searchTerms.Any(t => !string.IsNullOrWhiteSpace(t) && (w.Caption ?? string.Empty).ToLower().Contains(t.ToLower())));
            }
            // ToList fixes the result, so the deferred query over _searchTerms is not evaluated
            // again later.
            WindowListBox.ItemsSource = items.ToList();
        }

        /// <summary>Keeps only the windows whose caption holds one of the terms.</summary>
        public void SearchWindowList(string[] searchTerms)
        {
            _searchTerms = searchTerms;
            ApplyPreferences();
        }

        public void ClearSearch()
        {
            _searchTerms = null;
            ApplyPreferences();
        }
    }

    /// <summary>
    /// The tree of the session's open connections.
    /// </summary>
    public class ConnectionListControl : UserControl
    {
        public ConnectionListControl()
        {
            // Each node shows its item's ConnectionString. The items are supplied through
            // ConnectionListTreeView.
            ConnectionListTreeView = new TreeView { DisplayMemberPath = "ConnectionString" };
            Content = ConnectionListTreeView;
        }

        public TreeView ConnectionListTreeView { get; }
    }
}
