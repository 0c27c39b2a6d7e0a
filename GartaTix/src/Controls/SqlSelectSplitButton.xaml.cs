/*
 * Builds a ribbon split button whose two dropdowns list pinned (favorite) scripts and recently run
 * scripts, and wires the commands that run, save, rename, pin, edit or open those scripts. Both
 * lists are rebuilt from the application's script collection by UpdateItemSource when the control
 * loads, each time a dropdown opens, and after any command that changes a script's saved state.
 * Clicking a list item runs the script through the shared static ExecuteScript, which also logs a
 * usage event. Several commands change a script's output flags, run it, and then put the flags
 * back. A small RecentItem class with change notification is also declared here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using TeltaTro.Application;
using TeltaTro.Constants;
using TeltaTro.MelsaNex.SolvoVio;
using TeltaTro.Types;
using GartaTix.Properties;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix.Controls
{
    /// <summary>
    /// Interaction logic for SqlSelectSplitButton.xaml.
    /// </summary>
    public partial class SqlSelectSplitButton : IDisposable
    {
        #region Commands
        /// <summary>
        /// Gets or sets the command executed when a dynamic menu item is clicked in the SQL Select dropdowns..
        /// </summary>
        /// <value>
        /// The recent item click.
        /// </value>
        public ICommand RecentItemNoViewClick { get; internal set; }

        /// <summary>
        /// Gets or sets the command executed when a dynamic menu item is clicked in the SQL Select dropdowns..
        /// </summary>
        /// <value>
        /// The recent item click.
        /// </value>
        public ICommand RecentItemClickSave { get; internal set; }

        /// <summary>
        /// Gets or sets the command executed when a dynamic menu item is clicked in the SQL Select dropdowns..
        /// </summary>
        /// <value>
        /// The recent item click.
        /// </value>
        public ICommand RecentItemClickRename { get; internal set; }

        /// <summary>
        /// Gets or sets the command executed when a dynamic menu item is clicked in the SQL Select dropdowns..
        /// </summary>
        /// <value>
        /// The recent item click.
        /// </value>
        public ICommand RecentItemFavoriteClick { get; internal set; }

        /// <summary>
        /// Gets or sets the command executed when a dynamic menu item is clicked in the SQL Select dropdowns..
        /// </summary>
        /// <value>
        /// The recent item click.
        /// </value>
        public ICommand RecentItemEditClick { get; internal set; }

        /// <summary>
        /// Gets or sets the command executed when a dynamic menu item is clicked in the SQL Select dropdowns..
        /// </summary>
        /// <value>
        /// The recent item click.
        /// </value>
        public ICommand RecentItemCurrentMapClick { get; internal set; }

        /// <summary>
        /// Gets or sets the command executed when a dynamic menu item is clicked in the SQL Select dropdowns..
        /// </summary>
        /// <value>
        /// The recent item click.
        /// </value>
        public ICommand RecentItemBrowserClick { get; internal set; }

        /// <summary>Opens the shell's select-by-attribute dialog (the one the core opens through the shell).</summary>
        public ICommand SelectByAttributeClick { get; internal set; }

        /// <summary>Opens the shell's select-by-location dialog.</summary>
        public ICommand SelectByLocationClick { get; internal set; }

        /// <summary>
        /// Gets or sets the command executed when a dynamic menu item is clicked in the SQL Select dropdowns..
        /// </summary>
        /// <value>
        /// The recent item click.
        /// </value>
        public readonly ICommand RecentItemAutoClick = new DelegateCommand<object>(parameter =>
        {
            // This lambda is a field initializer, so it can only reach static members; that is why
            // ExecuteScript is static and this command exists before any constructor runs.
            var item = parameter as ITeltaTroScript;

            // Parameters that are not scripts, including null, are ignored without any message.
            if (item != null)
            {
                try
                {
                    ExecuteScript(item);
                }
                catch (Exception ex)
                {
                    // Errors are reported through a note command instead of a message box. Quotes
                    // in the message are doubled so the text stays inside a single quoted literal.
                    TeltaTroApplication.Instance.RunMapBasicCommand("note \"" + ex.Message.Replace("\"", "\"\"") + "\"");
                }
            }
        });
        #endregion

        /// <summary>
        /// Cache for MruListItemWidth; null until the first read.
        /// </summary>
        private static double? _mruListItemWidth;

        /// <summary>
        /// Width of list entries, read once from a resource string. It falls back to 300 when the
        /// resource does not parse, so "250" yields 250 and "abc" yields 300; every later read
        /// returns the cached value.
        /// </summary>
        public static double MruListItemWidth
        {
            get
            {
                if (!_mruListItemWidth.HasValue)
                {
                    double width;
                    // Double.TryParse here uses the current culture, so a decimal separator in the
                    // resource must match that culture to be accepted.
                    _mruListItemWidth = Double.TryParse(Properties.Resources.QueryList_Length, out width) ? width : 300;
                }

                return _mruListItemWidth.Value;
            }
        }

        /// <summary>
        /// Runs a script and records a usage event. A null script does nothing. Exceptions from the
        /// run itself reach the caller, which is why every command wraps this call in its own
        /// try/catch.
        /// </summary>
        public static void ExecuteScript(ITeltaTroScript query)
        {
            if (query != null)
            {
                // Execution happens before logging, so a failed run throws out before any usage
                // event is sent.
                TeltaTroApplication.Instance.ExecuteScript(query);
                // Logging failures are swallowed so that telemetry can never make a successful run
                // look like it failed.
                try
                {
                    UsageLogger.LogGenericEvent("SQL_RECENT_SCRIPT_EXECUTE",
                        new Dictionary<string, string>()
                        {
                            {"ScriptType", (("{0}")).FormatInvariant(query.ScriptType)},
                            {"ScriptText", query.ScriptText},
                            {"Favorite", (("{0}")).FormatInvariant(query.Favorite)},
                            {"MapOutput", (("{0}")).FormatInvariant(query.MapOutput)},
                            {"BrowseOutput", (("{0}")).FormatInvariant(query.BrowseOutput)},
                            {"FindOutput", (("{0}")).FormatInvariant(query.FindOutput)},
                            {"Saved", (("{0}")).FormatInvariant(!string.IsNullOrWhiteSpace(query.FilePath))},
                        }
                    );
                }
                catch
                {
                    // no-op
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlSelectSplitButton"/> class.
        /// </summary>
        public SqlSelectSplitButton()
        {
            // Runs the script with browse, map and find output all switched off. The original
            // flags are saved first and restored in the finally block, so the stored script keeps
            // its own settings even when the run throws.
            RecentItemNoViewClick = new DelegateCommand<object>(parameter =>
            {
                var item = parameter as ITeltaTroScript;
                if (item != null)
                {
                    try
                    {
                        bool showBrowse = item.BrowseOutput;
                        bool showMap = item.MapOutput;
                        bool showFind = item.FindOutput;
                        item.BrowseOutput = false;
                        item.MapOutput = false;
                        item.FindOutput = false;
                        try
                        {
                            ExecuteScript(item);
                        }
                        finally
                        {
                            item.BrowseOutput = showBrowse;
                            item.MapOutput = showMap;
                            item.FindOutput = showFind;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            });

            // Runs the script with map output forced on and browse output off. FindOutput is left
            // untouched and keeps whatever value the script has.
            RecentItemCurrentMapClick = new DelegateCommand<object>(parameter =>
            {
                var item = parameter as ITeltaTroScript;
                if (item != null)
                {
                    try
                    {
                        bool showBrowse = item.BrowseOutput;
                        bool showMap = item.MapOutput;
                        item.BrowseOutput = false;
                        item.MapOutput = true;
                        try
                        {
                            ExecuteScript(item);
                        }
                        finally
                        {
                            item.BrowseOutput = showBrowse;
                            item.MapOutput = showMap;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            });

            // Saves the script, then rebuilds both lists so the entries reflect the saved file
            // path and tooltip.
            RecentItemClickSave = new DelegateCommand<object>(parameter =>
            {
                var item = parameter as ITeltaTroScript;
                if (item != null)
                {
                    try
                    {
                        item.Save();
                        UpdateItemSource(FavoriteScripts.Items, RecentItemAutoClick, true);
                        UpdateItemSource(RecentScripts.Items, RecentItemAutoClick, false);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            });

            // Lets the user choose a new file path for the script through the application's input
            // dialog, then renames it to the file name without its extension.
            RecentItemClickRename = new DelegateCommand<object>(parameter =>
            {
                var item = parameter as ITeltaTroScript;
                if (item != null)
                {
                    try
                    {
                        var dialogTitle = Properties.Resources.SqlSelectSplitButton_RenameScriptDialog_Title;
                        // The evaluated result is used as the folder for scripts that have never
                        // been saved.
                        var miquery = TeltaTroApplication.Instance.EvalMapBasicCommand("GetPreferencePath$(PREFERENCE_PATH_MIQUERY)");
                        // A script without a file path gets a proposed path built from that folder
                        // plus its name, so a script named Roads is offered as Roads.mis in that
                        // folder.
                        var fullFilePath = string.IsNullOrWhiteSpace(item.FilePath) ? System.IO.Path.Combine(miquery, item.Name + ".mis") : item.FilePath;

                        var dialogOptions = new Dictionary<string, object>();
                        dialogOptions.Add("Description", string.Format(Properties.Resources.SqlSelectSplitButton_RenameScriptDialog_Description, fullFilePath));
                        dialogOptions.Add("Height", 200);
                        dialogOptions.Add("Width", 500);
                        dialogOptions.Add("SizeToContent", "Manual");

                        // One input field of type FileSave; the dialog's chosen path is read back
                        // from this same dictionary's "Value" entry after the dialog closes.
                        TeltaTroDictionary<string, object> fileInput = new TeltaTroDictionary<string, object>();
                        fileInput.Add("Name", "vFilePath");
                        fileInput.Add("Prompt", Properties.Resources.SqlSelectSplitButton_RenameScriptDialog_SelectFile_Label);
                        fileInput.Add("Type", "FileSave");
                        fileInput.Add("Value", fullFilePath);
                        fileInput.Add("Extension", "mis");
                        fileInput.Add("HelpText", Properties.Resources.SqlSelectSplitButton_RenameScriptDialog_SelectFile_HelpText);

                        var inputItems = new List<TeltaTroDictionary<string, object>>();
                        inputItems.Add(fileInput);

                        // Nothing changes when the dialog returns false.
                        if (TeltaTroApplication.Instance.Input(dialogTitle, inputItems, dialogOptions))
                        {
                            var filepath = fileInput["Value"].ToString();
                            // Captured before FilePath is overwritten, because afterwards every
                            // script would appear to have a file.
                            var wasInExistence = !string.IsNullOrWhiteSpace(item.FilePath);
                            item.FilePath = filepath;
                            // For a chosen path ending in Roads.mis, the new name is Roads.
                            item.Name = Path.GetFileNameWithoutExtension(filepath);
                            // Only scripts that already had a file are written to the new path; a
                            // never-saved script is renamed in memory only.
                            if (wasInExistence)
                            {
                                item.Save();
                            }

                            UpdateItemSource(FavoriteScripts.Items, RecentItemAutoClick, true);
                            UpdateItemSource(RecentScripts.Items, RecentItemAutoClick, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            });

            // Toggles the pinned state and saves it, then rebuilds both lists so the script moves
            // between the favorite and recent dropdowns.
            RecentItemFavoriteClick = new DelegateCommand<object>(parameter =>
            {
                var item = parameter as ITeltaTroScript;
                if (item != null)
                {
                    try
                    {
                        item.Favorite = !item.Favorite;
                        item.Save();
                        UpdateItemSource(FavoriteScripts.Items, RecentItemAutoClick, true);
                        UpdateItemSource(RecentScripts.Items, RecentItemAutoClick, false);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            });

            // Runs the script with browse output forced on and map output off, restoring both
            // flags afterwards. FindOutput is left as the script has it.
            RecentItemBrowserClick = new DelegateCommand<object>(parameter =>
            {
                var item = parameter as ITeltaTroScript;
                if (item != null)
                {
                    try
                    {
                        bool showBrowse = item.BrowseOutput;
                        bool showMap = item.MapOutput;
                        item.BrowseOutput = true;
                        item.MapOutput = false;
                        try
                        {
                            ExecuteScript(item);
                        }
                        finally
                        {
                            item.BrowseOutput = showBrowse;
                            item.MapOutput = showMap;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            });

            // Opens the script by name through a command URI; the script's name is appended
            // unchanged to the URI path.
            RecentItemEditClick = new DelegateCommand<object>(parameter =>
            {
                var item = parameter as ITeltaTroScript;
                if (item != null)
                {
                    try
                    {
                        TeltaTroApplication.Instance.ProcessCommandUri("GartaTix://command:window/sql/show/" + item.Name);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            });

            // The window the split button sits on owns the dialogs.
            SelectByAttributeClick = new DelegateCommand<object>(parameter => MICore.Instance.MIApplication?.ShowSelectByAttributeDialog(new WindowInteropHelper(Window.GetWindow(this)).Handle, false));
            // The null-conditional call means these commands do nothing when no application object
            // is available.
            SelectByLocationClick = new DelegateCommand<object>(parameter => MICore.Instance.MIApplication?.ShowSelectByLocationDialog(new WindowInteropHelper(Window.GetWindow(this)).Handle, null, false));

            // The commands above are assigned before the XAML is loaded, so any binding made
            // during InitializeComponent already finds them set.
            InitializeComponent();
            // The lists are filled on Loaded rather than in the constructor, so that the resources
            // the items look up are reachable.
            Loaded += SqlSelectSplitButton_Loaded;
            Unloaded += SqlSelectSplitButton_Unloaded;
        }

        /// <summary>
        /// Unloading runs the same unsubscribe step that Dispose runs.
        /// </summary>
        private void SqlSelectSplitButton_Unloaded(object sender, RoutedEventArgs e)
        {
            Unsubscribe();
        }

        private void Unsubscribe()
        {
        }

        /// <summary>
        /// Fills both dropdowns when the control is first shown.
        /// </summary>
        private void SqlSelectSplitButton_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateItemSource(FavoriteScripts.Items, RecentItemAutoClick, true);
            UpdateItemSource(RecentScripts.Items, RecentItemAutoClick, false);
        }

        /// <summary>
        /// Standard dispose pattern: the managed cleanup runs once, and finalization is suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set once disposal has run so that repeated Dispose calls return early.
        /// </summary>
        protected bool _disposed;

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

        /// <summary>
        /// Maximum number of entries in the favorite list.
        /// </summary>
        private const int FavoriteLimit = 100;
        /// <summary>
        /// Maximum number of entries in the recent list.
        /// </summary>
        private const int RecentLimit = 10;

        /// <summary>
        /// Static, so the too-many-favorites warning is raised at most once per process across
        /// every instance of this control.
        /// </summary>
        private static bool Notified = false;

        /// <summary>
        /// Clears one dropdown and refills it from a snapshot of the application's scripts. When
        /// favorite is true it keeps pinned scripts up to FavoriteLimit. When it is false it keeps
        /// unpinned scripts that have been accessed since creation, up to RecentLimit. Each entry
        /// becomes a RibbonMenuItem bound to the given command.
        /// </summary>
        private void UpdateItemSource(ItemCollection collection, ICommand command, bool favorite)
        {
            collection.Clear();
            var count = 0;
            // Takes a snapshot array so sorting and iteration do not touch the live collection.
            var items = TeltaTroApplication.Instance.Scripts.ToArray();
            if (!favorite)
            {
                // Only the recent list is sorted; favorites keep the order of the application's
                // collection.
                Array.Sort(items, new ScriptComparer());
            }
            // OfType passes only TeltaTroScript instances, so other script implementations never
            // appear in either list.
            foreach (TeltaTroScript query in items.OfType<TeltaTroScript>())
            {
                if (query != null)
                {
                    // The limit is checked before the favorite filter. Once 100 items are added,
                    // the next script in the array, pinned or not, stops the loop and raises the
                    // warning.
                    if (favorite && count >= FavoriteLimit)
                    {
                        if (!Notified)
                        {
                            TeltaTroApplication.Instance.Notifications.AddNotification(new NotificationObject
                            {
                                Title = Properties.Resources.PinnedStatement_WarningTitle,
                                Message = string.Format(Properties.Resources.PinnedStatement_WarningMessage, FavoriteLimit),
                                Type = NotificationType.Warning,
                                AddToList = true,
                                Owner = "GartaTix"
                            });
                            Notified = true;
                        }
                        break;
                    }
                    // With RecentLimit 10, the eleventh qualifying script ends the loop without
                    // any notice.
                    if (!favorite && count >= RecentLimit)
                    {
                        break;
                    }

                    if (favorite && !query.Favorite)
                    {
                        continue;
                    }
                    // Pinned scripts belong only to the favorite list. Scripts whose LastAccessed
                    // equals Created are also left out.
                    if (!favorite && (query.Favorite == true || query.LastAccessed == query.Created))
                    {
                        continue;
                    }

                    // Each optional tooltip line carries its own trailing newline, so missing
                    // parts leave no blank lines.
                    var scriptDescription = "";
                    if (!string.IsNullOrWhiteSpace(query.Description))
                    {
                        scriptDescription = query.Description + "\n";
                    }
                    var scriptFile = "";
                    if (!string.IsNullOrWhiteSpace(query.FilePath))
                    {
                        scriptFile = query.FilePath + "\n";
                    }
                    var scriptVariables = "";
                    if (query.HasVariables)
                    {
                        scriptVariables = query.VariableNames + "\n";
                    }
                    // Scripts with variables get "..." after their name, so Roads becomes
                    // "Roads...".
                    var nameSuffix = query.HasVariables ? "..." : "";

                    // The script serves as DataContext, CommandParameter and Tag, so the item's
                    // command receives the script itself.
                    var item = new RibbonMenuItem()
                    {
                        Header = query.Name + nameSuffix,
                        ToolTip = query.Name + "\n" + scriptDescription + scriptFile + scriptVariables + "\n" + query.ScriptTextWithoutVariables,
                        Style = this.FindResource("QueryRibbonMenuItemStyle") as Style,
                        DataContext = query,
                        Command = command,
                        Margin = new Thickness(0, 0, 0, 3),
                        CommandParameter = query,
                        IconBarEnabled = true,
                        Name = TeltaTroExtensibilityImpl.GetControlValidName(query.Name),
                        UseLayoutRounding = true,
                        Tag = query,
                    };
                    // Attaches the help id shared by all entries in these lists.
                    item.SetValue(TeltaTroControlCustomPropertiesExtended.ContextHelpIdProperty, TeltaTroConstants.RecentQueriesHelpId);
                    // Picks an icon by script type. A script type not listed in the switch leaves
                    // the URI empty, and any failure while building the image sets Icon to null,
                    // so the script still shows up in the list.
                    try
                    {
                        var imageUri = "";
                        switch (query.ScriptType)
                        {
                            case ScriptType.TeltaTro:
                                imageUri = @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_savedquery.png";
                                break;
                            case ScriptType.Insert:
                                imageUri = @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_insert.png";
                                break;
                            case ScriptType.Update:
                                imageUri = @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_update.png";
                                break;
                            case ScriptType.Delete:
                                imageUri = @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_delete.png";
                                break;
                            case ScriptType.Script:
                                imageUri = @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Table\sqlQueryBuilderPanel_script.png";
                                break;
                            case ScriptType.Python:
                                imageUri = @"pack://application:,,,/TeltaTro.StyleResources;component/Images\Window\python_16x16.png";
                                break;
                        }

                        var image = new Image()
                        {
                            Source = new BitmapImage(new Uri(imageUri, UriKind.RelativeOrAbsolute))
                        };
                        item.Icon = image;
                    }
                    catch (Exception)
                    {
                        item.Icon = null;
                    }

                    // Display formatting mode gives sharper text at small menu font sizes.
                    TextOptions.SetTextFormattingMode(item, TextFormattingMode.Display);
                    collection.Add(item);
                    // Counts only items that were actually added, which is what the two limits are
                    // measured against.
                    count++;
                }
            }
        }

        /// <summary>
        /// Turns the split button back on whenever it becomes disabled, so the dropdowns stay
        /// usable.
        /// </summary>
        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is SplitButton button && !button.IsEnabled)
            {
                button.IsEnabled = true;
            }
        }

        /// <summary>
        /// Rebuilds both lists each time a dropdown opens, so scripts added or changed elsewhere
        /// appear. It then moves keyboard focus to this control.
        /// </summary>
        private void SqlSelectSplitButton_OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A sender that is not a SplitButton makes this cast throw; the empty catch below
                // absorbs that and any error while building the lists.
                if (((SplitButton)d).IsDropDownOpen)
                {
                    UpdateItemSource(FavoriteScripts.Items, RecentItemAutoClick, true);
                    UpdateItemSource(RecentScripts.Items, RecentItemAutoClick, false);

                    Keyboard.Focus(this);
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Bindable item with change notification. Each setter raises PropertyChanged only when the new
    /// value differs from the stored one.
    /// </summary>
    public class RecentItem : INotifyPropertyChanged
    {
        private string _name;

        private object _tag;
        private string _header;
        private string _toolTip;
        private string _keyTip;
        private string _imageUri;
        private bool _isTab;
        private bool _isWor;

        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged();
                }
            }
        }

        public object Tag
        {
            get { return _tag; }
            set
            {
                // For the object-typed Tag this is a reference comparison, so a different instance
                // with equal content still raises the event.
                if (value != _tag)
                {
                    _tag = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Header
        {
            get { return _header; }
            set
            {
                if (value != _header)
                {
                    _header = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                if (value != _toolTip)
                {
                    _toolTip = value;
                    OnPropertyChanged();
                }
            }
        }

        public string KeyTip
        {
            get { return _keyTip; }
            set
            {
                if (value != _keyTip)
                {
                    _keyTip = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ImageUri
        {
            get { return _imageUri; }
            set
            {
                if (value != _imageUri)
                {
                    _imageUri = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsTab
        {
            get { return _isTab; }
            set
            {
                if (value != _isTab)
                {
                    _isTab = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsWor
        {
            get { return _isWor; }
            set
            {
                if (value != _isWor)
                {
                    _isWor = value;
                    OnPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the name of the calling property, so setters call this without
        /// arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
