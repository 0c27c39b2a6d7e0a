/*
 * Shows one catalogue record in a WPF window with its distribution links, and moves through,
 * edits, saves and deletes records through an IRecordBrowser. The constructor builds the layout in
 * code and wires each button to the browser. ShowRecord is where a record is installed and the
 * buttons' visibility is reset; ShowCurrent wraps it for navigation, so a failed fetch lets the
 * caller step the browser back. Edit mode swaps the hosted control for the browser's editor, and
 * SaveEdit writes it and then shows the browser's Current record. A static rectangle carries the
 * last window bounds from one window's Closed event to the next window's constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SchemaProviderDefinitions;

namespace CatalogServicesUI
{
    /// <summary>
    /// Shows one record in full with its links; walks, edits and deletes through its
    /// IRecordBrowser. The last position of the window is remembered for the next one.
    /// </summary>
    public class RecordDetailWindow : Window
    {
        /// <summary>
        /// Shared by every window; a width or height of 0 or less means no stored bounds, so the
        /// constructor keeps its 600x700 default and the normal startup location.
        /// </summary>
        private static System.Drawing.Rectangle _position = new System.Drawing.Rectangle(-1, -1, -1, -1);

        private readonly IRecordBrowser _browser;
        private readonly IDistributionInfoLauncher _launcher;
        private readonly ContentControl _recordHost = new ContentControl();
        private readonly ListBox _links = new ListBox { Height = 90 };
        private readonly Button _previous = new Button { Content = Properties.Resources.CB_PREVIOUS, MinWidth = 75 };
        private readonly Button _next = new Button { Content = Properties.Resources.CB_NEXT, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
        private readonly Button _edit = new Button { Content = Properties.Resources.RD_EDIT, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
        private readonly Button _save = new Button { Content = Properties.Resources.RD_SAVE, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0), Visibility = Visibility.Collapsed };
        private readonly Button _delete = new Button { Content = Properties.Resources.RD_DELETE, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
        private IRecordViewer _record;
        /// <summary>
        /// Non-null only between BeginEdit and the next ShowRecord; SaveEdit does nothing while it
        /// is null.
        /// </summary>
        private IRecordViewer _editor;

        public RecordDetailWindow(IRecordBrowser browser, IRecordViewer record, IDistributionInfoLauncher launcher)
        {
            _browser = browser;
            _launcher = launcher;
            Title = Properties.Resources.RD_TITLE;
            Width = 600;
            Height = 700;

            // Open and Save As are held only by their closures; the SelectionChanged handler below
            // sets their state whenever the chosen link changes.
            Button open = new Button { Content = Properties.Resources.RD_OPEN, MinWidth = 75, IsEnabled = false };
            open.Click += (s, e) => Launch(false);
            Button saveAs = new Button { Content = Properties.Resources.RD_SAVEAS, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0), Visibility = Visibility.Collapsed };
            saveAs.Click += (s, e) => Launch(true);
            // The chosen link offers the actions the host gives for it: none at -1, Save As for a web archive (1) only.
            _links.SelectionChanged += (s, e) =>
            {
                IDistributionInfo info = _links.SelectedItem as IDistributionInfo;
                int actions = info == null || _launcher == null ? -1 : _launcher.GetActions(info);
                // With actions 0, Open is enabled and Save As stays collapsed; with 1, both are
                // offered.
                open.IsEnabled = actions >= 0;
                saveAs.Visibility = actions == 1 ? Visibility.Visible : Visibility.Collapsed;
            };
            Button close = new Button { Content = Properties.Resources.RD_CLOSE, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0), IsCancel = true };
            close.Click += (s, e) => Close();
            // The next record comes in the catalogue's detail schema; when the catalogue can't send it the browser steps back to the record shown.
            _previous.Click += (s, e) => { if (_browser.Previous() && !ShowCurrent()) _browser.Next(); };
            _next.Click += (s, e) => { if (_browser.Next() && !ShowCurrent()) _browser.Previous(); };
            _edit.Click += (s, e) => BeginEdit();
            _save.Click += (s, e) => SaveEdit();
            // The window closes only when the browser reports the delete done; otherwise the same
            // record stays shown.
            _delete.Click += (s, e) => { if (_browser.Delete()) Close(); };

            StackPanel linkButtons = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 4, 0, 0) };
            linkButtons.Children.Add(open);
            linkButtons.Children.Add(saveAs);
            StackPanel recordButtons = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 8, 0, 0) };
            // The array order is the left-to-right order of the buttons; Save sits collapsed
            // between Edit and Delete until BeginEdit shows it.
            foreach (Button b in new[] { _previous, _next, _edit, _save, _delete, close })
                recordButtons.Children.Add(b);

            // DockPanel stacks bottom-docked children in the order they are added, so the record
            // buttons are lowest, then the link buttons, the list and its label; the ScrollViewer
            // added last fills the space left.
            DockPanel root = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(recordButtons, Dock.Bottom);
            root.Children.Add(recordButtons);
            DockPanel.SetDock(linkButtons, Dock.Bottom);
            root.Children.Add(linkButtons);
            DockPanel.SetDock(_links, Dock.Bottom);
            root.Children.Add(_links);
            Label linksLabel = new Label { Content = Properties.Resources.RD_LINKS };
            DockPanel.SetDock(linksLabel, Dock.Bottom);
            root.Children.Add(linksLabel);
            root.Children.Add(new ScrollViewer { Content = _recordHost, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
            Content = root;

            // Stored bounds are applied only when both width and height are positive.
            if (_position.Width > 0 && _position.Height > 0)
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                Left = _position.X;
                Top = _position.Y;
                Width = _position.Width;
                Height = _position.Height;
            }
            // Truncates the window's bounds to whole units on close; a width of 600.6 is stored as
            // 600.
            Closed += (s, e) => _position = new System.Drawing.Rectangle((int)Left, (int)Top, (int)ActualWidth, (int)ActualHeight);

            // Runs last because ShowRecord sets the visibility of the buttons created above.
            ShowRecord(record);
        }

        /// <summary>Where the next record window opens (X = left, Y = top).</summary>
        public static void SetWindowPosition(System.Drawing.Rectangle position)
        {
            // Affects only windows constructed afterwards; an open window keeps its place.
            _position = position;
        }

        /// <summary>Where the last record window was (X = left, Y = top); width 0 or less when none.</summary>
        public static System.Drawing.Rectangle GetWindowPosition()
        {
            return _position;
        }

        /// <summary>The detail schema of the shown record's catalogue (Server.DetailOutputSchema), or null.</summary>
        private string DetailOutputSchema
        {
            get
            {
                // Any catalogue server that isn't a Server yields null, so CurrentAs is asked for
                // the record's own schema.
                Server server = _record == null ? null : _record.CatalogServer as Server;
                return server == null ? null : server.DetailOutputSchema;
            }
        }

        private void ShowRecord(IRecordViewer record)
        {
            _record = record;
            _editor = null;
            UserControl control = record == null ? null : record.UserControl;
            // A WPF element can have only one parent, and putting a control that is already shown
            // elsewhere into _recordHost would throw; so a new viewer is built from the record's
            // raw XML.
            if (control != null && (control.Parent != null || System.Windows.Media.VisualTreeHelper.GetParent(control) != null))
            {
                // The record's control already shows elsewhere (in the results list): show a new one.
                IRecordViewer fresh = SchemaViewerFactory.GetViewerForRecord(string.IsNullOrEmpty(record.ViewName) ? "full" : record.ViewName, record.RawValue, record.SchemaInfo);
                // If no provider recognises the record, control is null and the no-viewer text is
                // shown instead.
                control = fresh == null ? null : fresh.UserControl;
            }
            _recordHost.Content = control != null ? (object)control : new TextBlock { Text = Properties.Resources.RD_NOVIEWER };
            _links.ItemsSource = record == null ? null : record.DistributionOptions;
            // The browser is asked again for every record shown; with no browser, navigation, Edit
            // and Delete are all hidden.
            _previous.Visibility = _next.Visibility = _browser != null && _browser.SupportsNextPrev() ? Visibility.Visible : Visibility.Collapsed;
            _edit.Visibility = _browser != null && _browser.CanEditRecord() ? Visibility.Visible : Visibility.Collapsed;
            // Hiding Save here, and clearing _editor above, ends any edit mode whenever a record
            // is shown.
            _save.Visibility = Visibility.Collapsed;
            _delete.Visibility = _browser != null && _browser.CanEditRecord() ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Shows the browser's current record in the detail schema; false, with the error shown as opening a record from the list shows it, when the catalogue can't send it.</summary>
        private bool ShowCurrent()
        {
            try
            {
                // DetailOutputSchema is read from _record, which is still the record shown before
                // the move, so the schema is that record's catalogue's.
                ShowRecord(_browser.CurrentAs(DetailOutputSchema));
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Warning);
                // False tells the Previous/Next handler to step the browser back to the record
                // still shown.
                return false;
            }
        }

        private void Launch(bool saveOnly)
        {
            IDistributionInfo info = _links.SelectedItem as IDistributionInfo;
            // With no link chosen or no launcher there is nothing to launch.
            if (info == null || _launcher == null)
                return;
            _launcher.LaunchUrl(info, _record, saveOnly);
        }

        private void BeginEdit()
        {
            // When the browser offers no editor, the window stays in view mode unchanged.
            IRecordViewer editor = _browser.GetEditor();
            if (editor == null)
                return;
            _editor = editor;
            _recordHost.Content = editor.UserControl;
            _edit.Visibility = Visibility.Collapsed;
            _save.Visibility = Visibility.Visible;
        }

        private void SaveEdit()
        {
            if (_editor == null)
                return;
            // An editor whose control carries a MimdSchema in its Tag has its XML written from
            // that schema; any other editor saves its RawValue as it is.
            MimdSchemaProvider.MimdSchema schema = _editor.UserControl == null ? null : _editor.UserControl.Tag as MimdSchemaProvider.MimdSchema;
            string xml = schema != null ? schema.WriteXML() : _editor.RawValue;
            try
            {
                _browser.Save(_editor, xml);
                // Showing Current after a save leaves edit mode; if Save throws, the editor stays
                // shown so the change can be tried again.
                ShowRecord(_browser.Current);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.RD_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
