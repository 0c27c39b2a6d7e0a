/*
 * Builds the ribbon split button's drop-down lists of recent files and open connections from two
 * static RecentItem collections that all instances share. The static Events_OnMruListChanged and
 * Events_ConnectionListChanged handlers refill those collections in one batch, choosing icons, key
 * tips and tooltips through CreateMenuItem. Each loaded instance listens for CollectionChanged and
 * rebuilds its RibbonMenuItems through UpdateItemSource. Picking an item runs a command that hands
 * the item's Tag to the application: an MRU index plus an open preference, or a connection string.
 * Both static collections must be assigned before any instance loads, unloads or is disposed,
 * because every handler uses them directly.
 */
using TeltaTro.Application;
using TeltaTro.Constants;
using TeltaTro.Types;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ApplicationCommands = TeltaTro.Commands.ApplicationCommands;

namespace GartaTix.Controls
{
    /// <summary>
    /// Interaction logic for FileOpenGallerySplitButton.xaml
    /// </summary>
    public partial class FileOpenGallerySplitButton : IDisposable
    {

        #region Fields

        /// <summary>
        /// Pack URI prefix for the MRU and connection icons; the list handlers append a relative
        /// image path to it.
        /// </summary>
        private const String ImageBaseUri = @"pack://application:,,,/TeltaTro.StyleResources;component/Images/";
        /// <summary>
        /// Shared by every instance and filled only by the static list-changed handlers; instances
        /// read it when they rebuild their menus.
        /// </summary>
        internal static FastObservableCollection<RecentItem> _recentFilesList;
        internal static FastObservableCollection<RecentItem> _openConnectionsList;

        /// <summary>
        /// Cache for MruListItemWidth; it stays null until the first read parses the resource.
        /// </summary>
        private static double? _mruListItemWidth;
        protected bool _disposed = false;
        #endregion

        #region [ Design - time constructor - required by WPF Designer ]

        /// <summary>
        /// Default constructor for the control.
        /// Creates the recent item commands and hooks the load and unload events.
        /// </summary>
        public FileOpenGallerySplitButton()
        {
            // Each command passes the clicked item's MRU index, taken from its integer Tag,
            // together with a different open preference. RecentItemAutoClick is a field
            // initializer, so it already exists before this constructor runs.
            RecentItemNewMapClick = new DelegateCommand<int>(parameter => TeltaTroApplication.Instance.HandleMruPick(parameter, ConstantsC.PrefOpenNewMapper()));
            RecentItemNoViewClick = new DelegateCommand<int>(parameter => TeltaTroApplication.Instance.HandleMruPick(parameter, ConstantsC.PrefOpenNoView()));
            RecentItemCurrentMapClick = new DelegateCommand<int>(parameter => TeltaTroApplication.Instance.HandleMruPick(parameter, ConstantsC.PrefOpenAddToMapper()));
            RecentItemBrowserClick = new DelegateCommand<int>(parameter => TeltaTroApplication.Instance.HandleMruPick(parameter, ConstantsC.PrefOpenBrowser()));
            RecentItemOpenWorkspace = new DelegateCommand<int>(parameter => TeltaTroApplication.Instance.HandleMruPick(parameter, ConstantsC.PrefOpenWor()));
            RecentItemAddWorkspace = new DelegateCommand<int>(parameter => TeltaTroApplication.Instance.HandleMruPick(parameter, ConstantsC.PrefAddWor()));

            InitializeComponent();
            // Loaded can fire again after Unloaded, so subscribing on load and removing the
            // handlers on unload keeps each instance to one subscription at a time.
            Loaded += FileOpenGallerySplitButton_Loaded;
            Unloaded += FileOpenGallerySplitButton_Unloaded;
        }         

        private void FileOpenGallerySplitButton_Unloaded(object sender, RoutedEventArgs e)
        {
            Unsubscribe();
        }

        private void Unsubscribe()
        {
            // Removing a handler that was never added has no effect, so a call after Unloaded,
            // such as Dispose, is harmless.
            _recentFilesList.CollectionChanged -= recentFilesList_CollectionChanged;
            _openConnectionsList.CollectionChanged -= openConnectionsList_CollectionChanged;
        }

        private void FileOpenGallerySplitButton_Loaded(object sender, RoutedEventArgs e)
        {
            // Only a control with no DataContext of its own gets a default; StartWithTables picks
            // whether the main button opens tables or workspaces.
            if(DataContext == null)
            {
                if (StartWithTables)
                {
                    DataContext = ApplicationCommands.OpenTable;
                    Command = ApplicationCommands.OpenTable;
                }
                else
                {
                    DataContext = ApplicationCommands.OpenWorkspace;
                    Command = ApplicationCommands.OpenWorkspace;
                }
            }

            // Both menus are rebuilt before subscribing, so items added while the control was
            // unloaded still appear.
            UpdateItemSource(RecentFiles.Items, _recentFilesList, RecentItemAutoClick, ListType.MRU);
            UpdateItemSource(OpenConnections.Items, _openConnectionsList, ConnectionItemClick, ListType.Connection);

            _recentFilesList.CollectionChanged += recentFilesList_CollectionChanged;
            _openConnectionsList.CollectionChanged += openConnectionsList_CollectionChanged;
        }

        #endregion

        #region Properties

        public bool StartWithTables { get; set; }

        public static double MruListItemWidth
        {
            get
            {
                if(!_mruListItemWidth.HasValue)
                {
                    double width;
                    // A resource that does not parse falls back to 300; for example, "abc" gives a
                    // width of 300, and that value stays cached for the rest of the process.
                    _mruListItemWidth = double.TryParse(Properties.Resources.MruList_PathText_Length, out width) ? width : 300;
                }

                return _mruListItemWidth.Value;
            }
        }

        public ICommand RecentItemAutoClick = new DelegateCommand<int>(parameter => TeltaTroApplication.Instance.HandleMruPick(parameter, ConstantsC.PrefOpenAuto()));
        public ICommand RecentItemNewMapClick { get; internal set; }
        public ICommand RecentItemNoViewClick { get; internal set; }
        public ICommand RecentItemCurrentMapClick { get; internal set; }
        public ICommand RecentItemBrowserClick { get; internal set; }
        public ICommand RecentItemOpenWorkspace { get; internal set; }
        public ICommand RecentItemAddWorkspace { get; internal set; }
        public ICommand ConnectionItemClick = new DelegateCommand<string>(tag => TeltaTroApplication.Instance.HandleConnectionPick(tag));
        #endregion

        #region Dispose pattern

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// _disposed is set only on the disposing path, so a call with false neither unsubscribes
        /// nor blocks a later Dispose(true).
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                Unsubscribe();
                _disposed = true;
            }
        }
        #endregion

        #region Methods

        private enum ListType
        {
            MRU,
            Connection
        }

        /// <summary>
        /// Clears the menu and builds one RibbonMenuItem per RecentItem, so the menu mirrors the
        /// collection in order. The item's Tag becomes the CommandParameter, which is an index for
        /// MRU entries and a string for connections.
        /// </summary>
        private void UpdateItemSource(ItemCollection collection, IEnumerable<RecentItem> items, ICommand command, ListType listType)
        {
            collection.Clear();
            foreach (var i in items)
            {
                var item = new RibbonMenuItem
                {
                    Header = i.Header,
                    ToolTip = i.ToolTip,
                    Style = FindResource("MruRibbonMenuItemStyle") as Style,
                    DataContext = i,
                    Command = command,
                    Margin = new Thickness(0, 0, 0, 3),
                    CommandParameter = i.Tag,
                    IconBarEnabled = true,
                    Name = i.Name,
                    UseLayoutRounding = true
                };

                int helpId;
                // The context help id depends on the list: recent files and connections each have
                // their own id, and any other type gets 0.
                if(listType == ListType.MRU)
                    helpId = TeltaTroConstants.RecentFilesHelpId;
                else if (listType == ListType.Connection)
                    helpId = TeltaTroConstants.ConnectionsListHelpId;
                else
                    helpId = 0;

                item.SetValue(TeltaTroControlCustomPropertiesExtended.ContextHelpIdProperty, helpId);  
                Image image = null;
                // A null ImageUri, or one that cannot be built into a bitmap, leaves the item
                // without an icon instead of failing the whole rebuild.
                try
                {
                    if (i.ImageUri != null)
                    {
                        image = new Image
                        {
                            Source = new BitmapImage(new Uri(i.ImageUri, UriKind.RelativeOrAbsolute))
                        };
                    }
                }
                catch (Exception)
                {
                    image = null; //if the bitmap image fails to build
                }

                item.Icon = image;
                TextOptions.SetTextFormattingMode(item, TextFormattingMode.Display);
                // The key tip is the prefix plus the item's position, set in CreateMenuItem.
                Ribbon.SetKeyTip(item, i.KeyTip);
                collection.Add(item);
            }
        }

        void openConnectionsList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateItemSource(OpenConnections.Items, _openConnectionsList, ConnectionItemClick, ListType.Connection);
        }

        void recentFilesList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateItemSource(RecentFiles.Items, _recentFilesList, RecentItemAutoClick, ListType.MRU);
        }

        /// <summary>
        /// Sets the split button back to enabled whenever it becomes disabled, so the button stays
        /// usable whatever its command's state.
        /// </summary>
        void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var split = sender as SplitButton;
            if (split != null && split.IsEnabled == false)
            {
                split.IsEnabled = true;
            }
        }

        internal static void Events_OnMruListChanged(object sender, MruListEventArgs mruListEventArgs)
        {
            try
            {
                var i = 0;
                // Notifications are held back while the list is cleared and refilled, and the
                // finally block raises them, so each instance rebuilds its menu once rather than
                // once per entry.
                _recentFilesList.SuspendCollectionChangeNotification();
                _recentFilesList.Clear();
                foreach (var item in mruListEventArgs.Items)
                {
                    string imageUri;
                    // Each pair's outer key becomes the tooltip, its inner key the header, and its
                    // inner value, the file type, picks the icon; types not listed get no icon.
                    switch (item.Value.Value)
                    {
                        case FileType.Table:
                            imageUri = ImageBaseUri + @"Mapping/openTable_16x16.png";
                            break;
                        case FileType.Workspace:
                            imageUri = ImageBaseUri + @"Mapping/newMap_16x16.png";
                            break;
                        case FileType.Tool:
                            imageUri = ImageBaseUri + @"Window/toolManager_16x16.png";
                            break;
                        case FileType.Python:
                            imageUri = ImageBaseUri + @"Window/python_16x16.png";
                            break;
                        default:
                            imageUri = null;
                            break;
                    }

                    // The running index i serves as both the key tip suffix and the Tag, so the
                    // third entry gets key tip prefix + "2" and sends index 2 to HandleMruPick.
                    var entry = CreateMenuItem(item.Value.Key, item.Key, imageUri, i, i,Properties.Resources.Home_OpenGallery_FileKeyTipPrefix, item.Value.Value);
                    entry.Name = "MruFile_" + i;

                    _recentFilesList.Add(entry);

                    i++;
                }
            }
            finally
            {
                _recentFilesList.NotifyChanges();
            }
        }
        
        internal static void Events_ConnectionListChanged(object sender, ConnectionListEventArgs e)
        {
            try
            {
                var i = 0;
                _openConnectionsList.SuspendCollectionChangeNotification();
                _openConnectionsList.Clear();
                // The application's connection list is rebuilt alongside the menu list, so both
                // hold the same entries in the same order.
                TeltaTroApplication.Instance.Connections.Clear();

                foreach (var item in e.Connections)
                {
                    // The connection string serves as header, tooltip and Tag, and every
                    // connection gets the same icon.
                    var entry = CreateMenuItem(item, item,(ImageBaseUri + @"Application/openDbms_16x16.png"), i,
                        item, Properties.Resources.Home_OpenGallery_ConnectionKeyTipPrefix, FileType.Connection);
                    entry.Name = "OpenConnection_" + i;

                    TeltaTroApplication.Instance.Connections.Add(new TeltaTroConnection(item));
                    _openConnectionsList.Add(entry);

                    i++;
                    //truncate to top 10 connections
                    if (i >= 10)
                    {
                        // Returning from inside the try still runs the finally block, so
                        // notifications are raised even when the list stops at ten entries; later
                        // connections are left out of both lists.
                        return;
                    }
                }

            }
            finally
            {
                _openConnectionsList.NotifyChanges();
            }
        }

        private static RecentItem CreateMenuItem(string header, string tooltip, string uri, int itemIndex, object tag, string prefix, FileType type)
        {
            var item = new RecentItem
            {
                Header = header,
                ToolTip = tooltip,
                Tag = tag,
                ImageUri = uri,
                KeyTip = prefix + itemIndex,
                IsTab = (type == FileType.Table),
                IsWor = (type == FileType.Workspace),
            };

          
            // Table entries get three more lines in the tooltip, taken from the MruList_Tab
            // resources.
            if(item.IsTab)
            {
                item.ToolTip = tooltip + "\n" + Properties.Resources.MruList_Tab_TooltipTabbed + "\n" + Properties.Resources.MruList_Tab_TooltipDocked + "\n" + Properties.Resources.MruList_Tab_TooltipFloating;
            }

            return item;
        }

        #endregion

        /// <summary>
        /// When the drop-down opens, keyboard focus moves to this control; any exception from that
        /// call is ignored.
        /// </summary>
        private void FileOpenGallerySplitButton_OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    Keyboard.Focus(this);
                }
            }
            catch (Exception)
            {
                //Do nothing
            }
        }
    }
}
