using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;
using TeltaTro.ThreeD.Api;
using TeltaTro.ThreeD.Properties;
using TeltaTro.Types;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// The 3D view add-in that the host loads for AlvoMex.mbx. It keeps the elevation sources and
    /// folders, handles the messages the MapBasic application sends (see Constants), and for each
    /// 3D view docks a WebViewControl showing the page the writer generates and a LayerControl
    /// editing its model.
    /// </summary>
    public class AlvoMex_Addin : CrossAppDomainObject, IGartaTixAddIn
    {
        private const string ElevationSourcesFileName = "ElevationSources.json";

        /// <summary>Page template of new views (in TemplateFolder).</summary>
        private const string DefaultTemplate = "deckgl.html";

        /// <summary>The deck.gl bundle the template loads; copied next to each page when it is in TemplateFolder.</summary>
        private const string DeckGlLibrary = "deck.gl.min.js";

        private IGartaTix _pro;
        private string _mbxName;
        private readonly List<View3D> _views = new List<View3D>();

        /// <summary>The loaded add-in; set by Initialize.</summary>
        public static AlvoMex_Addin Instance { get; private set; }

        /// <summary>Whether the layer panel lets the user edit layer properties.</summary>
        public static bool AllowEditing { get; set; } = true;

        /// <summary>
        /// Key for the LI tile services. The MapBasic application fills it on request
        /// (GartaTix://command:getliapikey/AlvoMex.mbx/liapitoken).
        /// </summary>
        public static string LiApiToken { get; set; }

        /// <summary>Sets LiApiToken; the form the MapBasic application calls (Declare Method).</summary>
        public static void SetLiApiToken(string token)
        {
            LiApiToken = token;
        }

        /// <summary>Folder of this assembly; the converter's Python310 folder, Templates, Shapes and Help sit in it.</summary>
        public static string ProgramDirectory =>
            Path.GetDirectoryName(typeof(AlvoMex_Addin).Assembly.Location) ?? string.Empty;

        /// <summary>Page templates and scripts the writers read.</summary>
        public static string TemplateFolder => Path.Combine(ProgramDirectory, "Templates");

        /// <summary>glTF shapes offered for scenegraph layers.</summary>
        public static string ShapeFolder => Path.Combine(ProgramDirectory, "Shapes");

        /// <summary>The add-in's settings folder (elevation sources list).</summary>
        public static string SettingsFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeltaTro", "ThreeD");

        /// <summary>Where RGB images built from elevation sources are cached.</summary>
        public static string ElevationSourcesCacheFolder => Path.Combine(SettingsFolder, "ElevationCache");

        /// <summary>Default folder for new 3D views (Documents\3D Views).</summary>
        public static string WorkspaceFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "3D Views");

        /// <summary>The elevation sources offered when a view or terrain layer is created.</summary>
        public ObservableCollectionEx<ElevationSource> ElevationSources { get; private set; } = new ObservableCollectionEx<ElevationSource>();

        /// <summary>The docking window being closed by the add-in, so the layer panel does not reactivate it.</summary>
        public IWindowInfo WindowClosing { get; private set; }

        public void Initialize(IGartaTix teltaTroApplication, string mbxName)
        {
            _pro = teltaTroApplication;
            _mbxName = mbxName;
            Instance = this;
            AddLayerHandler.Pro = teltaTroApplication;
            AddShapeLayerHandler.Pro = teltaTroApplication;
            AddPointColumnLayerHandler.Pro = teltaTroApplication;
            LoadElevationSources();
            CreateRibbon();
        }

        public void Unload()
        {
            foreach (var view in _views.ToList())
                CloseView(view);
            SaveElevationSources();
            if (_tab != null)
                _pro?.Ribbon?.Tabs.Remove(_tab);
            _tab = null;
            if (Instance == this)
                Instance = null;
        }

        /// <summary>
        /// Handles a message of the MapBasic application; argument is the message's text (a file,
        /// a handler name or a window id, see each case). Returns "1" when done, "0" when not.
        /// </summary>
        public static string ProcessMessage(string message, string argument)
        {
            var addIn = Instance;
            if (addIn == null)
                return "0";
            try
            {
                switch (message)
                {
                    case Constants.MiSInitEvent:
                        addIn.LoadElevationSources();
                        return "1";
                    case Constants.MiSUnloadEvent:
                        addIn.Unload();
                        return "1";
                    case Constants.MiSCreateMap:
                        // argument: the map window to take layers from (may be empty)
                        return addIn.CreateNewWindow(ParseWindowId(argument)) ? "1" : "0";
                    case Constants.MiSAddLayer:
                        // argument: the layer handler name, e.g. Window3DAutoAdd
                        return addIn.GalleryItemAdd_Click(argument) ? "1" : "0";
                    case Constants.MiSAddElevSource:
                        return addIn.GalleryItemAdd_Click(MapHandlerFactory.TerrainLayer) ? "1" : "0";
                    case Constants.MiSSerialize:
                        // argument: the file to save the active view to (empty: its own file)
                        return addIn.SaveActiveView(argument) ? "1" : "0";
                    case Constants.MiSDeSerialize:
                        // argument: a saved view (.json) to open
                        return addIn.OpenModel(argument) ? "1" : "0";
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Resources.IDS_ADDIN_NAME);
            }
            return "0";
        }

        private static int ParseWindowId(string text)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id) ? id : 0;
        }

        #region Views

        /// <summary>One open 3D view: its model, page, writer and the two docked controls.</summary>
        private class View3D
        {
            public MapVisualizationModel Model;
            public MapVisualizationViewModel ViewModel;
            public IWebGlProcessor Processor;
            public string HtmlFile;
            public WebViewControl WebView;
            public LayerControl LayerControl;
            public IWindowInfo DocumentWindow;
            public IWindowInfo LayerWindow;
        }

        private View3D FindView(IWindowInfo window)
        {
            if (window == null)
                return ActiveView();
            return _views.FirstOrDefault(v => v.DocumentWindow == window || v.LayerWindow == window ||
                                              v.DocumentWindow?.WindowId == window.WindowId);
        }

        private View3D ActiveView()
        {
            var active = _pro?.DockingManager.ActiveWindow;
            var view = active == null ? null : _views.FirstOrDefault(v => v.DocumentWindow == active || v.LayerWindow == active);
            return view ?? _views.LastOrDefault();
        }

        /// <summary>Creates a view model through the new-window dialog, saves it and opens it.</summary>
        public bool CreateNewWindow(int mapWindowId)
        {
            var model = new MapVisualizationModel { DefaultView = new ViewState { altitude = 1.5 }, Version = 1, Template = DefaultTemplate };
            if (File.Exists(Path.Combine(TemplateFolder, DeckGlLibrary)))
                model.JavaScript = DeckGlLibrary;
            var handler = MapHandlerFactory.GetCreationHandler(MapHandlerFactory.NewWindow);
            if (handler == null)
            {
                MessageBox.Show(Resources.Addin_ErrorGettingHandler, Resources.IDS_ADDIN_NAME);
                return false;
            }
            if (!handler.CreateMapModel(_pro, ElevationSources, model))
                return false;

            model.GetFullView(out var longitude, out var latitude, out var zoom);
            if (zoom < 30)
            {
                model.DefaultView.longitude = longitude;
                model.DefaultView.latitude = latitude;
                model.DefaultView.zoom = zoom;
            }

            if (!MapVisualizationModel.SerializeModel(model.ModelFile, model))
                MessageBox.Show(Resources.Addin_ErrorSavingWindow, Resources.IDS_ADDIN_NAME);
            return OpenView(model);
        }

        /// <summary>Opens a saved view.</summary>
        public bool OpenModel(string file)
        {
            var model = MapVisualizationModel.DeserializeModel(file);
            if (model == null)
            {
                MessageBox.Show(Resources.Deserialize_Error, Resources.IDS_ADDIN_NAME);
                return false;
            }
            if (model.DefaultView == null)
                model.DefaultView = new ViewState();
            // Not saved with the view: elevation images are cached per user.
            model.ElevationCacheLocation = ElevationSourcesCacheFolder;
            model.CheckForRelativeHeights();
            return OpenView(model);
        }

        /// <summary>Saves the active view to file (or to its own file when file is empty).</summary>
        public bool SaveActiveView(string file)
        {
            var view = ActiveView();
            if (view == null)
            {
                MessageBox.Show(Resources.Addin_No3DWindow, Resources.IDS_ADDIN_NAME);
                return false;
            }
            if (!string.IsNullOrWhiteSpace(file))
                view.Model.ModelFile = file;
            if (MapVisualizationModel.SerializeModel(view.Model.ModelFile, view.Model))
                return true;
            MessageBox.Show(Resources.Addin_ErrorSavingWindow, Resources.IDS_ADDIN_NAME);
            return false;
        }

        /// <summary>The page writer a model names: "maplibre", else deck.gl ("jsdeck").</summary>
        public IWebGlProcessor CreateProcessor(string name)
        {
            if (string.Equals(name, "maplibre", StringComparison.OrdinalIgnoreCase))
                return new JavaScriptMapLibreProcessor(_pro, TemplateFolder);
            return new JavaScriptDeckGlProcessor(_pro, TemplateFolder);
        }

        /// <summary>The page shown for a view: next to the model file, so relative data paths resolve.</summary>
        private static string HtmlFileFor(MapVisualizationModel model)
        {
            var folder = Path.GetDirectoryName(model.ModelFile) ?? Path.GetTempPath();
            return Path.Combine(folder, "_" + Path.GetFileNameWithoutExtension(model.ModelFile) + ".html");
        }

        private bool OpenView(MapVisualizationModel model)
        {
            try
            {
                var view = new View3D
                {
                    Model = model,
                    Processor = CreateProcessor(model.Processor),
                    HtmlFile = HtmlFileFor(model)
                };
                if (!view.Processor.GenerateHtml(model, view.HtmlFile))
                    MessageBox.Show(Resources.Addin_ErrorGeneratingHtml, Resources.IDS_ADDIN_NAME);

                view.WebView = new WebViewControl(_pro, this, view.Processor, view.HtmlFile, model);
                view.DocumentWindow = Dock(view.WebView, model.Caption ?? Path.GetFileNameWithoutExtension(model.ModelFile), true);
                view.WebView.WindowInfo = view.DocumentWindow;

                view.ViewModel = new MapVisualizationViewModel(model);
                view.LayerControl = new LayerControl(_pro, this, view.ViewModel, view.DocumentWindow);
                view.LayerWindow = Dock(view.LayerControl, Resources.LayerControl_Caption, false);
                view.LayerControl.WindowInfo = view.LayerWindow;

                _views.Add(view);
                SetStatusBarItems(model);
                view.WebView.Render(view.HtmlFile);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("{0}\n{1}", Resources.Addin_ErrorLoadingWindow, e.Message), Resources.IDS_ADDIN_NAME);
                return false;
            }
        }

        private IWindowInfo Dock(FrameworkElement control, string caption, bool document)
        {
            var insulator = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(control));
            var properties = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("State", document ? "Document" : "Dock"),
                new KeyValuePair<string, string>("SideInDockedMode", "Right"),
                new KeyValuePair<string, string>("CanAutoHide", "false")
            };
            var window = _pro.DockingManager.DockUserControl(insulator, caption, properties);
            if (window != null)
                window.Visible = true;
            return window;
        }

        private void CloseView(View3D view)
        {
            try
            {
                WindowClosing = view.LayerWindow;
                view.LayerWindow?.Close(false);
                WindowClosing = view.DocumentWindow;
                view.DocumentWindow?.Close(false);
                view.WebView?.Dispose();
            }
            finally
            {
                WindowClosing = null;
                _views.Remove(view);
            }
        }

        /// <summary>
        /// Writes the page again from the model and reloads it; with refreshData the cached layer
        /// data is brought up to date first. The model is saved as well.
        /// </summary>
        public void RefreshDocumentWindow(IWindowInfo window, bool refreshData)
        {
            var view = FindView(window);
            if (view == null)
                return;
            try
            {
                if (refreshData)
                    RefreshCachedDataIfNeeded(view.Model);
                if (!view.Processor.GenerateHtml(view.Model, view.HtmlFile))
                {
                    MessageBox.Show(Resources.Addin_ErrorGeneratingHtml, Resources.IDS_ADDIN_NAME);
                    return;
                }
                MapVisualizationModel.SerializeModel(view.Model.ModelFile, view.Model);
                view.WebView.Render(view.HtmlFile);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Resources.IDS_ADDIN_NAME);
            }
        }

        /// <summary>
        /// Exports again every layer whose table is newer than its cached GeoJSON, and rebuilds
        /// elevation images whose source changed.
        /// </summary>
        public void RefreshCachedDataIfNeeded(MapVisualizationModel model)
        {
            var folder = Path.GetDirectoryName(model.ModelFile) ?? string.Empty;
            foreach (var layer in model.Layers2D.Concat(model.Layers3D))
            {
                var ds = layer?.PrimaryDatasource;
                if (ds == null || string.IsNullOrEmpty(ds.CachedDataFilePath) || layer.Style.StyleType?.ToLower() == "raster")
                    continue;
                var source = Path.IsPathRooted(ds.TabFilePath) ? ds.TabFilePath : Path.Combine(folder, ds.TabFilePath);
                var target = Path.Combine(model.CacheLocation, ds.CachedDataFilePath);
                AddLayerHandler.ExportToGeoJson(ds.TableAlias, source, target, false, out _, !layer.OutputGeoJson);
            }
            foreach (var source in model.ElevationSources)
                AddLayerHandler.GenerateElevationSourceImage(source, null, _pro.MainHwnd);
        }

        /// <summary>Moves the page's camera to the model's current view.</summary>
        public void ChangeCurrentView(IWindowInfo window, bool transition)
        {
            var view = FindView(window);
            if (view == null)
                return;
            try
            {
                var js = view.Processor.GetCurrentView(view.Model, transition, "setViewState(") + ");";
                view.WebView.ExecuteScriptAsync(js);
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("{0}\n{1}", Resources.Addin_ErrorChangingView, e.Message), Resources.IDS_ADDIN_NAME);
            }
        }

        /// <summary>Moves the page's camera to a view state literal such as {longitude: 1, latitude: 2, zoom: 3}.</summary>
        public void SetViewState(IWindowInfo window, string state)
        {
            var view = FindView(window);
            view?.WebView.ExecuteScriptAsync("setViewState(" + state + ");");
        }

        /// <summary>Escape in the page stops a running camera flight: the view is set again without transition.</summary>
        public void EscapePressed()
        {
            var view = ActiveView();
            if (view != null)
                ChangeCurrentView(view.DocumentWindow, false);
        }

        /// <summary>Copies the folder of the view's model file to the clipboard.</summary>
        public void CopySourcePath(IWindowInfo window)
        {
            var view = FindView(window);
            if (view?.Model.ModelFile != null)
                Clipboard.SetText(view.Model.ModelFile);
        }

        /// <summary>Shows the camera (centre, zoom, pitch, bearing) in the host's status bar.</summary>
        public void SetStatusBarItems(MapVisualizationModel model)
        {
            var v = model?.DefaultView;
            if (v == null || _pro == null)
                return;
            var text = string.Format(CultureInfo.CurrentCulture, "{0} {1:F5}, {2:F5}  {3} {4:F2}  {5} {6:F1}  {7} {8:F1}",
                Resources.IDS_StatusBar_Center, v.longitude, v.latitude, Resources.IDS_StatusBar_Zoom, v.zoom,
                Resources.IDS_StatusBar_Pitch, v.pitch, Resources.IDS_StatusBar_Bearing, v.bearing);
            try
            {
                _pro.RunMapBasicCommand("Set StatusBar Message \"" + text.Replace("\"", "\"\"") + "\"");
            }
            catch (Exception)
            {
                // the status bar is informational
            }
        }

        /// <summary>
        /// Adds layers with the named handler to the active 3D view, taking them from the most
        /// recent map window, then refreshes the view and its panel.
        /// </summary>
        public bool GalleryItemAdd_Click(string handlerName)
        {
            var view = ActiveView();
            if (view == null)
            {
                MessageBox.Show(Resources.Addin_No3DWindow, Resources.IDS_ADDIN_NAME);
                return false;
            }
            var handler = MapHandlerFactory.GetLayerHandler(handlerName);
            if (handler == null)
            {
                MessageBox.Show(Resources.Addin_ErrorGettingHandler, Resources.IDS_ADDIN_NAME);
                return false;
            }

            var mapWindow = _pro.Windows.OrderByDescending(w => w.ActivatedTime)
                .FirstOrDefault(w => w.WindowType == WindowType.Map);
            if (!handler.UpdateLayerModel(_pro, mapWindow?.WindowId ?? 0, view.Model))
                return false;

            view.ViewModel.Model = view.Model;
            RefreshDocumentWindow(view.DocumentWindow, false);
            return true;
        }

        #endregion

        #region Ribbon

        private IRibbonTab _tab;

        /// <summary>
        /// The 3D tab: new view and open view, the layer kinds that can be added to the active
        /// view, and the elevation sources.
        /// </summary>
        private void CreateRibbon()
        {
            var tabs = _pro?.Ribbon?.Tabs;
            if (tabs == null)
                return;
            _tab = tabs.Add("ThreeDTab", Resources.IDS_3DTabName);

            var windows = _tab.Groups.Add("ThreeDWindowGroup", Resources.IDS_TabWindowsGroup);
            AddButton(windows, "Window3DNew", Resources.IDS_NewWindowCaption, Resources.IDS_NewWindowTTTText,
                () => CreateNewWindow(_pro.Windows.OrderByDescending(w => w.ActivatedTime).FirstOrDefault(w => w.WindowType == WindowType.Map)?.WindowId ?? 0));
            AddButton(windows, "Window3DOpen", Resources.IDS_OpenModel_Label, Resources.IDS_OpenModel_ToolTip, OpenModelFromDialog);

            var layers = _tab.Groups.Add("ThreeDLayersGroup", Resources.IDS_LayersGalleryGroupName);
            AddButton(layers, MapHandlerFactory.AutoAddLayers, Resources.IDS_LayersGalleryMapLayers_Label, Resources.IDS_LayersGalleryMapLayers_ToolTip,
                () => GalleryItemAdd_Click(MapHandlerFactory.AutoAddLayers));
            AddButton(layers, MapHandlerFactory.ShapeLayer, Resources.IDS_LayersGalleryShapeLayer_Label, Resources.IDS_LayersGalleryShapeLayer_ToolTip,
                () => GalleryItemAdd_Click(MapHandlerFactory.ShapeLayer));
            AddButton(layers, MapHandlerFactory.ColumnLayer, Resources.IDS_LayersGalleryColumnLayer_Label, Resources.IDS_LayersGalleryColumnLayer_ToolTip,
                () => GalleryItemAdd_Click(MapHandlerFactory.ColumnLayer));
            AddButton(layers, MapHandlerFactory.TerrainLayer, Resources.IDS_LayersGalleryTerrianLayer_Label, Resources.IDS_LayersGalleryTerrainLayer_ToolTip,
                () => GalleryItemAdd_Click(MapHandlerFactory.TerrainLayer));

            var elevation = _tab.Groups.Add("ThreeDElevationGroup", Resources.IDS_ElevationGroup_Label);
            AddButton(elevation, "Window3DElevationSources", Resources.IDS_ElevationSources_Label, Resources.IDS_ElevationSources_ToolTip, AddElevationSource);
        }

        private static void AddButton(IRibbonControlGroup group, string name, string caption, string toolTip, Action action)
        {
            if (group.Controls.Add(name, caption, ControlType.RibbonButton) is IRibbonButtonControl button)
            {
                button.IsLarge = true;
                button.ToolTip = new TeltaTroRibbonToolTip { ToolTipText = caption, ToolTipDescription = toolTip };
                button.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(action));
            }
        }

        private void OpenModelFromDialog()
        {
            var file = _pro.EvalMapBasicCommandEx("FileOpenDlg(\"" + WorkspaceFolder + "\",\"\",\"JSON\",\"" + Resources.IDS_OpenModel_Label + "\")", true);
            if (!string.IsNullOrEmpty(file))
                OpenModel(file);
        }

        /// <summary>Adds a tile elevation source to the list offered for new views and terrain layers.</summary>
        private void AddElevationSource()
        {
            var source = new ElevationSource { Name = Resources.TiledElevationSource_DefaultName, Type = "RGBTiles", Tiled = true };
            var dlg = new ElevationSourceDialog(_pro, ElevationSources, ElevationSourcesCacheFolder, source, true, true);
            new System.Windows.Interop.WindowInteropHelper(dlg).Owner = _pro.MainHwnd;
            dlg.ShowDialog();
        }

        #endregion

        #region Help and settings

        /// <summary>Opens the help page of a topic (Help\&lt;topic&gt;.htm next to the add-in).</summary>
        public static void OpenHelp(string topic)
        {
            try
            {
                var file = Path.Combine(ProgramDirectory, "Help", (topic ?? "index") + ".htm");
                if (!File.Exists(file))
                    file = Path.Combine(ProgramDirectory, "Help", "index.htm");
                Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("{0}\n{1}", Resources.Addin_ErrorLoadingHelp, e.Message), Resources.IDS_ADDIN_NAME);
            }
        }

        /// <summary>
        /// Reads the elevation sources saved by SaveElevationSources; with none saved, one default
        /// tile source is offered. Its tile address comes from the DefaultElevationSourceUri
        /// setting of the add-in's .config (default: a tile server on this machine).
        /// </summary>
        public void LoadElevationSources()
        {
            ObservableCollectionEx<ElevationSource> sources = null;
            var file = Path.Combine(SettingsFolder, ElevationSourcesFileName);
            try
            {
                if (File.Exists(file))
                    sources = JsonConvert.DeserializeObject<ObservableCollectionEx<ElevationSource>>(File.ReadAllText(file));
            }
            catch (Exception)
            {
                sources = null;
            }

            if (sources == null || sources.Count == 0)
            {
                sources = new ObservableCollectionEx<ElevationSource>
                {
                    new ElevationSource
                    {
                        Name = Resources.DefaultElevationSource_Name,
                        Description = Resources.DefaultElevationSource_Description,
                        Attribution = Resources.DefaultElevationSource_Attribution,
                        Type = "RGBTiles",
                        Tiled = true,
                        Uri = DefaultElevationSourceUri(),
                        MaxZoom = 15
                    }
                };
            }
            ElevationSources = sources;
            try
            {
                Directory.CreateDirectory(ElevationSourcesCacheFolder);
            }
            catch (Exception)
            {
                // reported when an elevation image is built there
            }
        }

        public void SaveElevationSources()
        {
            try
            {
                Directory.CreateDirectory(SettingsFolder);
                File.WriteAllText(Path.Combine(SettingsFolder, ElevationSourcesFileName),
                    JsonConvert.SerializeObject(ElevationSources, Formatting.Indented));
            }
            catch (Exception)
            {
                // the list is rebuilt with the default next time
            }
        }

        private static string DefaultElevationSourceUri()
        {
            try
            {
                var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(typeof(AlvoMex_Addin).Assembly.Location);
                var setting = config.AppSettings.Settings["DefaultElevationSourceUri"];
                if (setting != null && !string.IsNullOrWhiteSpace(setting.Value))
                    return setting.Value;
            }
            catch (Exception)
            {
                // fall back to the local default
            }
            return "http://127.0.0.1/terrain/{z}/{x}/{y}.png";
        }

        #endregion
    }
}
