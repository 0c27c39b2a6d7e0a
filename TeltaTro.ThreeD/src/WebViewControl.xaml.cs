/*
 * Hosts a WebView2 browser inside a WPF user control, loads a local HTML page into it, and turns
 * the messages that page posts back into changes on the host application. Render creates the
 * browser and its environment on first use, reading options from the assembly's config file, and
 * then navigates to the HTML file or reloads it. When initialization completes, the handler wires
 * up message, context menu, resource and key handling. "viewStateChanged" messages copy camera
 * values into the model's default view and refresh the status bar. "click" messages find the
 * clicked layer by id and run MapBasic commands that show info, select the row and find the
 * selection; the control deletes its HTML file when a different one is rendered and on dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TeltaTro.ThreeD.Api;
using TeltaTro.Types;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json.Linq;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// Interaction logic for WebViewControl.xaml
    /// </summary>
    public partial class WebViewControl : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Backing field for WindowInfo; cleared to null on dispose.
        /// </summary>
        private TeltaTro.Types.IWindowInfo _windowInfo;

        /// <summary>
        /// Compared with the docking manager's active window whenever this control gains keyboard
        /// focus. The setter raises PropertyChanged with the name "Target3DWindowInfo", so
        /// listeners must match that name rather than "WindowInfo".
        /// </summary>
        public TeltaTro.Types.IWindowInfo WindowInfo
        {
            set
            {
                _windowInfo = value;
                OnPropertyChanged("Target3DWindowInfo");
            }
            get => _windowInfo;
        }

        /// <summary>
        /// Stays null until the first Render call creates it, so ExecuteScriptAsync and the focus
        /// handler depend on Render having run.
        /// </summary>
        internal Microsoft.Web.WebView2.Wpf.WebView2 WebView2;
        /// <summary>
        /// Set by the initialization-completed handler only when a CoreWebView2 exists; Render
        /// builds the browser and environment only while this is false.
        /// </summary>
        private bool _initDone;
        /// <summary>
        /// Path of the HTML file currently shown; Render deletes it from disk when a different file
        /// is rendered, and Dispose deletes it too.
        /// </summary>
        private string _sourceFile;
        private IWebGlProcessor _processor;
        private readonly IGartaTix _teltaTroApplication;
        public IWebGlProcessor Processor => _processor;
        public string SourceFile => _sourceFile;
        public AlvoMex_Addin App { get; }
        private readonly MapVisualizationModel _model;

        /// <summary>
        /// While true, "viewStateChanged" messages are dropped, so camera moves in the page leave
        /// the model's default view and status bar unchanged.
        /// </summary>
        public bool IgnoreViewUpdates { get; set; }

        /// <summary>
        /// Only stores dependencies and loads the XAML; no browser exists until Render is called.
        /// </summary>
        public WebViewControl(IGartaTix teltaTroApplication, AlvoMex_Addin app,
            IWebGlProcessor processor, string htmlFile, MapVisualizationModel model)
        {
            _teltaTroApplication = teltaTroApplication;
            App = app;
            _processor = processor;
            _sourceFile = htmlFile;
            _model = model;
            InitializeComponent();
        }

        /// <summary>
        /// Each message is parsed as a JSON object and dispatched on its "type" entry. Any
        /// exception in parsing or dispatch, including a missing "data", "layer" or "mi_id" key, is
        /// swallowed, so a malformed message is simply ignored.
        /// </summary>
        private void WebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            try
            {
                var m = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(e.WebMessageAsJson);
                var msg = m.ToObject<Dictionary<string, object>>();
                if (msg.ContainsKey("type"))
                {
                    if (msg["type"].ToString() == "viewStateChanged")
                    {
                        if (IgnoreViewUpdates)
                        {
                            return;
                        }

                        // A "data" value that is not a JSON object leaves the view untouched.
                        if(msg["data"] is JObject data)
                        {
                            if (_model != null && _model.DefaultView != null)
                            {
                                try
                                {
                                    // Only the listed names are copied and unknown names are
                                    // skipped. A value that cannot be cast to double throws, which
                                    // ends the loop with earlier properties already applied and
                                    // skips the status bar refresh.
                                    foreach(JProperty kvp in data.Properties())
                                    {
                                        switch (kvp.Name)
                                        {
                                            case "latitude":
                                                _model.DefaultView.latitude = (double)kvp.Value;
                                                break;
                                            case "longitude":
                                                _model.DefaultView.longitude = (double)kvp.Value;
                                                break;
                                            case "zoom":
                                                _model.DefaultView.zoom = (double)kvp.Value;
                                                break;
                                            case "pitch":
                                                _model.DefaultView.pitch = (double)kvp.Value;
                                                break;
                                            case "bearing":
                                                _model.DefaultView.bearing = (double)kvp.Value;
                                                break;
                                            case "position":
                                                // Stores the JSON text of the value with CRLF
                                                // removed. For example, an indented array "[\r\n
                                                // 1,\r\n  2\r\n]" becomes "[  1,  2]" on one line,
                                                // keeping the indentation spaces.
                                                _model.DefaultView.position = kvp.Value.ToString().Replace("\r\n", "");
                                                break;
                                            case "fovy":
                                                _model.DefaultView.fovy = (double)kvp.Value;
                                                break;
                                            case "near":
                                                _model.DefaultView.near = (double)kvp.Value;
                                                break;
                                            case "far":
                                                _model.DefaultView.far = (double)kvp.Value;
                                                break;
                                            case "focalDistance":
                                                _model.DefaultView.focalDistance = (double)kvp.Value;
                                                break;
                                            case "target":
                                                _model.DefaultView.target = kvp.Value.ToString().Replace("\r\n", "");
                                                break;
                                        }
                                    }
                                    // Runs once after every property has been applied, so the
                                    // status bar shows the whole new view.
                                    App.SetStatusBarItems(_model);
                                }
                                catch (Exception exception)
                                {
                                    // ignored
                                }
                            }
                        }
                    }
                    else if (msg["type"].ToString() == "click")
                    {
                        // The clicked layer id is matched first against the 2D layers and then
                        // against the 3D layers; both loops always run.
                        var dataview2d = msg["layer"].ToString();
                        foreach (LayerModel layer in _model.Layers2D)
                        {
                            if (layer.Id == dataview2d)
                            {
                                // Each break leaves only the current foreach, so a malformed
                                // object ends the 2D search but the 3D loop still runs.
                                if (!(msg["object"] is JObject jobject)) break;
                                var json = jobject.ToObject<Dictionary<string, object>>();
                                if (json == null) break;
                                if (!(json["properties"] is JObject job)) break;
                                var properties = job.ToObject<Dictionary<string, object>>();
                                if (properties == null) break;
                                // The row id must parse as an invariant-culture integer. For
                                // example, 42 or "42" gives row 42, while "4.5" fails the parse
                                // and ends the search for this list.
                                var miid = properties["mi_id"];
                                if (!long.TryParse(Convert.ToString(miid, CultureInfo.InvariantCulture), NumberStyles.Integer,
                                        CultureInfo.InvariantCulture, out var rowId)) break;

                                // The three actions are chained in order: info window, then
                                // selection, then find. When SelectObjectInBaseTable is false, the
                                // break also skips the find step regardless of FindSelection.
                                if (_model.InfoToolWindow)
                                {
                                    try
                                    {
                                        // The layer's table alias and the parsed row id are
                                        // interpolated into the MapBasic command text; each
                                        // command has its own try so one failure does not stop the
                                        // next step.
                                        _teltaTroApplication.RunMapBasicCommandEx(
                                            $"set window info table {layer.PrimaryDatasource.TableAlias} rec {rowId}", false, true);
                                        _teltaTroApplication.RunMapBasicCommand("set window info show", true);
                                    }
                                    catch (Exception exception)
                                    {
                                        // ignored
                                    }
                                }
                                if (!_model.SelectObjectInBaseTable) break;
                                try
                                {
                                    _teltaTroApplication.RunMapBasicCommandEx(
                                        $"select * from {layer.PrimaryDatasource.TableAlias} where rowid = {rowId}", false, true);
                                }
                                catch (Exception exception)
                                {
                                    // ignored
                                }

                                // The find step runs only after the select command has been
                                // attempted.
                                if (!_model.FindSelection) break;
                                try
                                {
                                    _teltaTroApplication.RunMapBasicCommandEx(
                                        "run menu command 306", false, true);
                                }
                                catch (Exception exception)
                                {
                                    // ignored
                                }
                                break;
                            }
                        }

                        // Repeats the 2D steps for 3D layers, so an id present in both lists
                        // triggers the commands twice.
                        foreach (LayerModel layer in _model.Layers3D)
                        {
                            if (layer.Id == dataview2d)
                            {
                                if (!(msg["object"] is JObject jobject)) break;
                                var json = jobject.ToObject<Dictionary<string, object>>();
                                if (json == null) break;
                                if (!(json["properties"] is JObject job)) break;
                                var properties = job.ToObject<Dictionary<string, object>>();
                                if (properties == null) break;
                                var miid = properties["mi_id"];
                                if (!long.TryParse(Convert.ToString(miid, CultureInfo.InvariantCulture), NumberStyles.Integer,
                                        CultureInfo.InvariantCulture, out var rowId)) break;
                                
                                if (_model.InfoToolWindow)
                                {
                                    try
                                    {
                                        _teltaTroApplication.RunMapBasicCommandEx(
                                            $"set window info table {layer.PrimaryDatasource.TableAlias} rec {rowId}"
                                            , false, true);
                                        _teltaTroApplication.RunMapBasicCommand("set window info show", true);
                                    }
                                    catch (Exception exception)
                                    {
                                        // ignored
                                    }
                                }
                                if (!_model.SelectObjectInBaseTable) break;
                                try
                                {
                                    _teltaTroApplication.RunMapBasicCommandEx(
                                        $"select * from {layer.PrimaryDatasource.TableAlias} where rowid = {rowId}"
                                        , false, true);
                                }
                                catch (Exception exception)
                                {
                                    // ignored
                                }

                                if (!_model.FindSelection) break;
                                try
                                {
                                    _teltaTroApplication.RunMapBasicCommandEx(
                                        "run menu command 306", false, true);
                                }
                                catch (Exception exception)
                                {
                                    // ignored
                                }
                                break;
                            }
                        }

                    }
                }
            }
            catch (Exception exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Queues the work on the dispatcher at ContextIdle priority and returns before the browser
        /// exists. A null argument re-renders the current file.
        /// </summary>
        public void Render(string sourceFile = null)
        {
            if (sourceFile == null)
            {
                sourceFile = _sourceFile;
            }
            this.Dispatcher.InvokeAsync(async () =>
            {
                try
                {
                    if (!_initDone)
                    {
                        // The browser is created in code and added to WebGrid; CoreWebView2 is
                        // only usable after the environment below is attached.
                        WebView2 = new Microsoft.Web.WebView2.Wpf.WebView2();
                        WebView2.CoreWebView2InitializationCompleted += WebView2_CoreWebView2InitializationCompleted;
                        WebGrid.Children.Add(WebView2);
                        // Default user data folder is a subfolder of the temp path named after
                        // this assembly, unless the config overrides it.
                        var userDataFolder =
                            Path.Combine(Path.GetTempPath(),
                                Assembly.GetExecutingAssembly().GetName().Name);
                            
                        // Default browser argument, used when the config has no "WebView2Options"
                        // setting.
                        var options = "--allow-file-access-from-files";
                        string browserExecutableFolder = null;
                        try
                        {
                            // Reads the config file of this assembly rather than the host
                            // executable's. A present but blank setting clears the value: empty
                            // options, or a null folder that lets WebView2 pick its default. A
                            // read error shows a message box and the defaults above are kept.
                            var config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
                            var browserOptions = config.AppSettings.Settings["WebView2Options"];
                            if (browserOptions != null)
                            {
                                options = string.IsNullOrWhiteSpace(browserOptions.Value) ? "" : browserOptions.Value;
                            }

                            var userData = config.AppSettings.Settings["UserDataFolder"];
                            if (userData != null)
                            {
                                userDataFolder = string.IsNullOrWhiteSpace(userData.Value) ? null : userData.Value;
                            }

                            var browser = config.AppSettings.Settings["BrowserExecutableFolder"];
                            if (browser !=null)
                            {
                                browserExecutableFolder = string.IsNullOrWhiteSpace(browser.Value) ? null : browser.Value;
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                        }
                            
                        // Passes the browser arguments with no language or target version and
                        // single sign-on disabled.
                        var cwvo = new CoreWebView2EnvironmentOptions(options, null, null, false);
                        // A null browser folder makes WebView2 use the installed runtime.
                        var env = await CoreWebView2Environment.CreateAsync(browserExecutableFolder,
                            userDataFolder,
                            cwvo);
                        // Navigation below runs only after this await returns, so the browser is
                        // attached before Source is set.
                        await WebView2.EnsureCoreWebView2Async(env);
                    }

                    // A blank or missing file skips navigation, leaving any current page in place.
                    if (!string.IsNullOrWhiteSpace(sourceFile) &&
                        File.Exists(sourceFile))
                    {
                        // Switching to a different file deletes the previous one from disk before
                        // loading the new one.
                        if (!string.IsNullOrWhiteSpace(_sourceFile) &&
                            !_sourceFile.Equals(sourceFile))
                        {
                            File.Delete(_sourceFile);
                            _sourceFile = null;
                        }
                        // Same file and the browser is not on an "about" page, so a reload is
                        // enough instead of a new navigation.
                        if(_sourceFile != null && sourceFile != null &&  WebView2.Source.Scheme != "about" && _sourceFile.Equals(sourceFile))
                        {
                            WebView2.Reload();
                            return;
                        }
                        _sourceFile = sourceFile;
                        // RelativeOrAbsolute accepts both full paths and relative strings.
                        WebView2.Source = new Uri(sourceFile, UriKind.RelativeOrAbsolute);
                    }
                }
                catch (Exception ex)
                {
                    // Failures during creation or navigation are only written to the console.
                    Console.WriteLine(ex.Message);
                }
            }, DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Runs once the CoreWebView2 is ready; a null CoreWebView2 leaves _initDone false and
        /// attaches no handlers.
        /// </summary>
        private void WebView2_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (WebView2.CoreWebView2 != null)
            {
                // Every request from the page carries this user agent.
                WebView2.CoreWebView2.Settings.UserAgent = "GartaTix";
                WebView2.CoreWebView2.ContextMenuRequested += CoreWebView2_ContextMenuRequested;
                WebView2.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = true;
                WebView2.CoreWebView2.Settings.AreDefaultContextMenusEnabled = true;
                _initDone = true;
                WebView2.WebMessageReceived += WebView2_WebMessageReceived;
                // The "*" filter with All contexts routes every resource request through
                // WebResourceRequested.
                WebView2.CoreWebView2.AddWebResourceRequestedFilter("*",
                    CoreWebView2WebResourceContext.All);
                WebView2.CoreWebView2.WebResourceRequested += CoreWebView2_WebResourceRequested;
                WebView2.CoreWebView2.WebResourceResponseReceived += CoreWebView2_WebResourceResponseReceived;
                // Escape inside the browser is forwarded to the add-in.
                WebView2.KeyUp += WebView2OnKeyUp;
            }
        }

        private void WebView2OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                App.EscapePressed();
            }
        }
        
        private void CoreWebView2_WebResourceResponseReceived(object sender, CoreWebView2WebResourceResponseReceivedEventArgs e)
        {
        }

        private void CoreWebView2_WebResourceRequested(object sender, CoreWebView2WebResourceRequestedEventArgs e)
        {
        }

        /// <summary>
        /// Converts XYZ map tile indices to a latitude/longitude box in degrees, taking the north
        /// edge from row y and the south edge from row y+1. For example, at zoom 1, tile (0,0)
        /// gives West -180, East 0, North about 85.0511 and South 0.
        /// </summary>
        private static BoundingBox Tile2BoundingBox(int x, int y, int zoom)
        {
            return new BoundingBox
            {
                North = Tile2Lat(y, zoom),
                South = Tile2Lat(y + 1, zoom),
                West = Tile2Lon(x, zoom),
                East = Tile2Lon(x + 1, zoom)
            };
        }

        private static double Tile2Lon(int x, int z)
        {
            // Splits 360 degrees into 2^z columns. For example, x=1 and z=1 gives 1/2*360-180 = 0.
            return (x / Math.Pow(2.0, z) * 360.0) - 180;
        }

        private static double Tile2Lat(int y, int z)
        {
            // Inverse Web Mercator: n runs from pi at the top row to -pi at the bottom, and
            // atan(sinh(n)) turns that into latitude. For example, y=0 gives about 85.0511
            // degrees.
            var n = Math.PI - (2.0 * Math.PI * y) / Math.Pow(2.0, z);
            return (180.0/Math.PI) * Math.Atan(Math.Sinh(n));
        }

        /// <summary>
        /// Edges are in degrees, filled by Tile2BoundingBox.
        /// </summary>
        class BoundingBox
        {
            public double North { get; set; }
            public double South { get; set; }
            public double East { get; set; }
            public double West { get; set; }
        }

        /// <summary>
        /// Replaces the browser's own menu with a WPF ContextMenu. The deferral keeps the request
        /// open until the menu closes, so a SelectedCommandId chosen by a click is then applied by
        /// WebView2.
        /// </summary>
        private void CoreWebView2_ContextMenuRequested(
            object sender, CoreWebView2ContextMenuRequestedEventArgs args)
        {
            IList<CoreWebView2ContextMenuItem> menuList = args.MenuItems;
            var deferral = args.GetDeferral();
            args.Handled = true;
            var buttons = new ContextMenu();
            buttons.Closed += (ss, ex) =>
            {
                deferral.Complete();
            };
            PopulateContextMenu(args, menuList, buttons);
            buttons.IsOpen = true;
            return;
        }

        /// <summary>
        /// Copies only Command items, so submenus, separators, checkbox and radio items are left
        /// out. A separator is always appended after them, even when no item was copied.
        /// </summary>
        private void PopulateContextMenu(
            CoreWebView2ContextMenuRequestedEventArgs args, IList<CoreWebView2ContextMenuItem> menuList,
            ItemsControl cm)
        {
            for (var i = 0; i < menuList.Count; i++)
            {
                var current = menuList[i];
                if (current.Kind != CoreWebView2ContextMenuItemKind.Command)
                {
                    continue;
                }

                // Removes "&" so access-key markers in the browser labels do not show as text.
                var text = current.Label.Replace("&", "");
                var menuItem = new MenuItem
                {
                    Header = text,
                    InputGestureText = current.ShortcutKeyDescription,
                    IsEnabled = current.IsEnabled
                };

                // current is declared inside the loop, so each click handler captures its own menu
                // item.
                menuItem.Click += (ss, ex) => { args.SelectedCommandId = current.CommandId; };
                cm.Items.Add(menuItem);
            }

            var separator = new Separator();
            cm.Items.Add(separator);
        }

        /// <summary>
        /// Needs WebView2 created by Render first. Being async void, callers cannot await
        /// completion or catch its exceptions.
        /// </summary>
        public async void ExecuteScriptAsync(string js)
        {
            await WebView2.ExecuteScriptAsync(js);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Focus Handling for Docking

        /// <summary>
        /// Makes this control the docking manager's active window when keyboard focus enters it,
        /// assigning only when it differs.
        /// </summary>
        protected override void OnGotKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (WindowInfo != null && _teltaTroApplication.DockingManager.ActiveWindow != WindowInfo)
                _teltaTroApplication.DockingManager.ActiveWindow = WindowInfo;
        }
        #endregion


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // WebView2 is null here if Render has not yet run.
            FocusManager.SetFocusedElement(this, WebView2);
        }

        #region Dispose pattern

        private bool _disposedValue;

        /// <summary>
        /// Detaches handlers, disposes the browser and deletes the current HTML file only when
        /// called with disposing true. The flag makes repeated calls do nothing, and clearing
        /// WindowInfo raises PropertyChanged.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    if (WebView2!= null)
                    {
                        WebView2.CoreWebView2InitializationCompleted -= WebView2_CoreWebView2InitializationCompleted;
                        if (WebView2.CoreWebView2 != null)
                        {
                            WebView2.CoreWebView2.ContextMenuRequested -= CoreWebView2_ContextMenuRequested;
                        }
                        WebView2.Dispose();
                    }
                    if (!string.IsNullOrWhiteSpace(_sourceFile))
                    {
                        File.Delete(_sourceFile);
                    }
                }

                WindowInfo = null;
                WebView2 = null;
                _disposedValue = true;
            }
        }

        /// <summary>
        /// Explicit disposal runs the managed cleanup path, which includes deleting the current
        /// HTML file.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
        }

        #endregion
    }
}
