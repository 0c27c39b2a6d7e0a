/*
 * MapVisualizationModel is a view definition saved as JSON. It holds its caption and template
 * settings, a DefaultView camera held in a ViewState, and three layer collections: 2D layers, 3D
 * layers and elevation sources. Its lookups, mask helpers and full-view search walk those
 * collections in that fixed order, so the first match in 2D wins over 3D, and 3D over elevation.
 * DeserializeModel restores a model from disk and then assigns ModelFile and CacheLocation, which
 * are never written to the JSON; setting CacheLocation also creates that folder. Most setters skip
 * equal values and raise PropertyChanged so bound panels refresh.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using TeltaTro.Types;
using Newtonsoft.Json;

namespace TeltaTro.ThreeD.Api
{
    public class MapVisualizationModel : TeltaTro.Types.CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// _processor defaults to "jsdeck" and the five match fields to fixed text snippets. These
        /// are ordinary saved properties, so a loaded file replaces them when it carries its own
        /// values.
        /// </summary>
        private string _processor = "jsdeck";
        private string _layersMatch = "layers: []";
        private string _viewStateMatch = "initialViewState: {},";
        private string _viewMatch = "views: []";
        private string _themesMatch = "// themes";
        private string _toolTipMatch = "function getTooltip({ object, layer }) {}";
        /// <summary>
        /// Both selection options start switched on for a new model.
        /// </summary>
        private bool _selectObjectInBaseTable = true;
        private bool _findSelection = true;
        /// <summary>
        /// The collections start empty, not null. The setters accept null, but the lookup and mask
        /// methods below would then throw when they iterate.
        /// </summary>
        private ObservableCollectionEx<LayerModel> _layers2D = new ObservableCollectionEx<LayerModel>();
        private ObservableCollectionEx<LayerModel> _layers3D = new ObservableCollectionEx<LayerModel>();
        private ObservableCollectionEx<ElevationSource> _elevationSources = new ObservableCollectionEx<ElevationSource>();
        private ViewType _viewType;
        private string _caption;
        private string _description;
        private double _version;
        private string _template;
        /// <summary>
        /// DefaultView starts null in a new model; the Orthographic branch of the ViewType setter
        /// dereferences it.
        /// </summary>
        private ViewState _defaultView;
        private bool _controller;
        private bool _infoToolWindow;
        private string _javaScript;
        private string _modelFile;
        private string _cacheLocation;
        private string _elevationCacheLocation;

        /// <summary>
        /// Gets or sets the model file path. Returns local relative path
        /// </summary>
        [JsonIgnore]
        public string ModelFile
        {
            // Reads go through PathUtil.ConvertToLocalPath, while the setter compares and stores
            // the raw text. JsonIgnore keeps the path out of the saved file, so it must be set
            // after loading, as DeserializeModel does.
            get => PathUtil.ConvertToLocalPath(_modelFile);
            set
            {
                if (value == _modelFile) return;
                _modelFile = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the cache location. Returns local relative path
        /// </summary>
        [JsonIgnore]
        public string CacheLocation
        {
            get => PathUtil.ConvertToLocalPath(_cacheLocation);
            set
            {
                if (value == _cacheLocation) return;
                _cacheLocation = value;
                try
                {
                    // The folder is created as soon as the path is assigned, using the raw stored
                    // text rather than the converted path the getter returns. On failure a message
                    // box shows the error and blocks until dismissed. The new path is still kept
                    // and the change is still raised.
                    if (!Directory.Exists(_cacheLocation))
                    {
                        Directory.CreateDirectory(_cacheLocation);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(
                        string.Format(TeltaTro.ThreeD.Api.Properties.Resources.Error_CreatingCache, _cacheLocation,
                            e.Message), TeltaTro.ThreeD.Api.Properties.Resources.IDS_ADDIN_NAME);
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the elevation cache folder location. Returns local relative path
        /// </summary>
        [JsonIgnore]
        public string ElevationCacheLocation
        {
            get => PathUtil.ConvertToLocalPath(_elevationCacheLocation);
            set
            {
                if (value == _elevationCacheLocation) return;
                _elevationCacheLocation = value;
                OnPropertyChanged();
            }
        }

        public string Caption
        {
            get => _caption;
            set
            {
                if (value == _caption) return;
                _caption = value;
                OnPropertyChanged();
                // The first call already carries the name Caption through CallerMemberName, so
                // listeners receive that same name twice per change.
                OnPropertyChanged(nameof(Caption));
            }
        }

        /// <summary>The view's title as the layer panel binds it (Model.Title); it is the Caption.</summary>
        [JsonIgnore]
        public string Title
        {
            // Title keeps no state and raises no event of its own, so a change made through it is
            // announced only as Caption. JsonIgnore keeps it from being saved a second time next
            // to Caption.
            get => Caption;
            set => Caption = value;
        }

        /// <summary>The view's description, edited in the layer panel and saved with the view.</summary>
        public string Description
        {
            get => _description;
            set
            {
                if (value == _description) return;
                _description = value;
                OnPropertyChanged();
            }
        }

        public double Version
        {
            get => _version;
            set
            {
                // double.Equals is used rather than ==, so assigning NaN over a stored NaN counts
                // as no change.
                if (value.Equals(_version)) return;
                _version = value;
                OnPropertyChanged();
            }
        }

        public string Processor
        {
            get => _processor;
            set
            {
                if (value == _processor) return;
                _processor = value;
                OnPropertyChanged();
            }
        }

        public string Template
        {
            get => _template;
            set
            {
                if (value == _template) return;
                _template = value;
                OnPropertyChanged();
            }
        }

        public string JavaScript
        {
            get => _javaScript;
            set
            {
                if (value == _javaScript) return;
                _javaScript = value;
                OnPropertyChanged();
            }
        }

        public string LayersMatch
        {
            get => _layersMatch;
            set
            {
                if (value == _layersMatch) return;
                _layersMatch = value;
                OnPropertyChanged();
            }
        }

        public string ViewStateMatch
        {
            get => _viewStateMatch;
            set
            {
                if (value == _viewStateMatch) return;
                _viewStateMatch = value;
                OnPropertyChanged();
            }
        }

        public string ViewMatch
        {
            get => _viewMatch;
            set
            {
                if (value == _viewMatch) return;
                _viewMatch = value;
                OnPropertyChanged();
            }
        }

        public string ThemesMatch
        {
            get => _themesMatch;
            set
            {
                if (value == _themesMatch) return;
                _themesMatch = value;
                OnPropertyChanged();
            }
        }

        public string ToolTipMatch
        {
            get => _toolTipMatch;
            set
            {
                if (value == _toolTipMatch) return;
                _toolTipMatch = value;
                OnPropertyChanged();
            }
        }

        public ViewState DefaultView
        {
            get => _defaultView;
            set
            {
                if (Equals(value, _defaultView)) return;
                _defaultView = value;
                OnPropertyChanged();
            }
        }

        public ViewType ViewType
        {
            get => _viewType;
            set
            {
                // There is no equality guard here. Assigning the same ViewType still raises
                // PropertyChanged and, for Orthographic, rewrites the target again.
                _viewType = value;
                OnPropertyChanged();

                // For Orthographic, the target becomes the default view's center at zero height,
                // formatted with invariant culture: longitude -73.5 and latitude 40.75 give
                // "[-73.5, 40.75, 0]". DefaultView must be set before this, or the access throws
                // NullReferenceException. Other view types leave target as it was.
                if (_viewType != ViewType.Orthographic) return;
                DefaultView.target = FormattableString.Invariant($"[{DefaultView.longitude}, {DefaultView.latitude}, 0]");
            }
        }

        public bool Controller
        {
            get => _controller;
            set
            {
                if (value == _controller) return;
                _controller = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The name is checked against every 2D layer, 3D layer and elevation source with ordinal,
        /// case-sensitive string equality. A name differing only in case therefore counts as free.
        /// </summary>
        public bool HasLayerName(string name)
        {
            foreach (var layer in Layers2D)
            {
                if (layer.Name == name)
                {
                    return true;
                }
            }

            foreach (var layer in Layers3D)
            {
                if (layer.Name == name)
                {
                    return true;
                }
            }

            foreach (var source in ElevationSources)
            {
                if (source.Name == name)
                {
                    return true;
                }
            }

            return false;
        }

        public bool SelectObjectInBaseTable
        {
            get => _selectObjectInBaseTable;
            set
            {
                if (value == _selectObjectInBaseTable) return;
                _selectObjectInBaseTable = value;
                OnPropertyChanged();
            }
        }

        public bool FindSelection
        {
            get => _findSelection;
            set
            {
                if (value == _findSelection) return;
                _findSelection = value;
                OnPropertyChanged();
            }
        }

        public bool InfoToolWindow
        {
            get => _infoToolWindow;
            set
            {
                if (value == _infoToolWindow) return;
                _infoToolWindow = value;
                OnPropertyChanged();
            }
        }

        public bool HasVisibleElevationSource()
        {
            // Returns true as soon as one elevation source has Style.Visible set; an empty
            // collection gives false.
            foreach (var source in ElevationSources)
            {
                if (source.Style.Visible)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the center of the datasource with the lowest EntireZoomLevel, starting from zoom
        /// 30 at 0, 0. Only a strictly smaller level replaces the current pick, so on a tie the
        /// first layer in 2D, 3D, elevation order wins: levels 12, 8, 8 give zoom 8 with the center
        /// of the first 8. Layers without a PrimaryDatasource are skipped. If none is below 30, the
        /// output stays 30, 0, 0.
        /// </summary>
        public void GetFullView(out double longitude, out double latitude, out double zoom)
        {
            zoom = 30;
            longitude = 0;
            latitude = 0;

            foreach (var layer in Layers2D)
            {
                if (layer.PrimaryDatasource != null)
                {
                    if (layer.PrimaryDatasource.EntireZoomLevel < zoom)
                    {
                        zoom = layer.PrimaryDatasource.EntireZoomLevel;
                        longitude = layer.PrimaryDatasource.CenterX;
                        latitude = layer.PrimaryDatasource.CenterY;
                    }
                }
            }

            foreach (var layer in Layers3D)
            {
                if (layer.PrimaryDatasource != null)
                {
                    if (layer.PrimaryDatasource.EntireZoomLevel < zoom)
                    {
                        zoom = layer.PrimaryDatasource.EntireZoomLevel;
                        longitude = layer.PrimaryDatasource.CenterX;
                        latitude = layer.PrimaryDatasource.CenterY;
                    }
                }
            }

            foreach (var elevationModel in ElevationSources)
            {
                if (elevationModel.PrimaryDatasource != null)
                {
                    if (elevationModel.PrimaryDatasource.EntireZoomLevel < zoom)
                    {
                        zoom = elevationModel.PrimaryDatasource.EntireZoomLevel;
                        longitude = elevationModel.PrimaryDatasource.CenterX;
                        latitude = elevationModel.PrimaryDatasource.CenterY;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first layer with this Id, searching 2D, then 3D, then elevation sources,
        /// which come back typed as LayerModel. No match gives null. If an Id repeats across
        /// collections, the later layers with it are never reached.
        /// </summary>
        public LayerModel GetLayerById(string id)
        {
            foreach (var layer in Layers2D)
            {
                if (layer.Id == id)
                {
                    return layer;
                }
            }

            foreach (var layer in Layers3D)
            {
                if (layer.Id == id)
                {
                    return layer;
                }
            }

            foreach (var layer in ElevationSources)
            {
                if (layer.Id == id)
                {
                    return layer;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets or sets the 2D layers
        /// </summary>
        public ObservableCollectionEx<LayerModel> Layers2D
        {
            get => _layers2D;
            set
            {
                if (Equals(value, _layers2D)) return;
                _layers2D = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the 3D layers
        /// </summary>
        public ObservableCollectionEx<LayerModel> Layers3D
        {
            get => _layers3D;
            set
            {
                if (Equals(value, _layers3D)) return;
                _layers3D = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollectionEx<ElevationSource> ElevationSources
        {
            get => _elevationSources;
            set
            {
                if (Equals(value, _elevationSources)) return;
                _elevationSources = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set the mask layer. Set all other layers to false
        /// </summary>
        /// <param name="id"></param>
        public void SetMaskLayer(string id)
        {
            // Every layer is visited. The one whose Id matches becomes the mask and keeps its
            // Extensions unchanged, and each other layer is unmarked. An id that matches nothing
            // leaves no mask at all, and repeated Ids mark more than one layer.
            foreach (var layer in Layers2D)
            {
                if (layer.Id == id)
                {
                    layer.IsMask = true;
                }
                else
                {
                    layer.IsMask = false;
                    // A 2D or 3D layer gets the "new MaskExtension()" entry only if its UseMask is
                    // set. The Contains check keeps the entry from being added twice on repeated
                    // calls, and this method never removes it.
                    if (layer.UseMask && !layer.Extensions.Contains("new MaskExtension()"))
                    {
                        layer.Extensions.Add("new MaskExtension()");
                    }
                }
            }

            foreach (var layer in Layers3D)
            {
                if (layer.Id == id)
                {
                    layer.IsMask = true;
                }
                else
                {
                    layer.IsMask = false;
                    if (layer.UseMask && !layer.Extensions.Contains("new MaskExtension()"))
                    {
                        layer.Extensions.Add("new MaskExtension()");
                    }
                }
            }

            foreach (var layer in ElevationSources)
            {
                if (layer.Id == id)
                {
                    layer.IsMask = true;
                }
                else
                {
                    layer.IsMask = false;
                    // Elevation sources get the entry without any UseMask check, so every non-mask
                    // elevation source carries it after the call.
                    if (!layer.Extensions.Contains("new MaskExtension()"))
                    {
                        layer.Extensions.Add("new MaskExtension()");
                    }
                }
            }
        }

        /// <summary>
        /// Remove the mask extension from the layer that had it set to true. 
        /// </summary>
        public void ClearMaskLayer()
        {
            // Only the first masked layer found by GetMaskLayerId is cleared, along with any other
            // layer sharing its Id. Only IsMask changes, so "new MaskExtension()" entries added by
            // SetMaskLayer stay in each layer's Extensions. With no mask, the id is null and
            // nothing ends up changed.
            var id = GetMaskLayerId();
            foreach (var layer in Layers2D)
            {
                if (layer.Id == id)
                {
                    layer.IsMask = false;
                }
            }

            foreach (var layer in Layers3D)
            {
                if (layer.Id == id)
                {
                    layer.IsMask = false;
                }
            }

            foreach (var layer in ElevationSources)
            {
                if (layer.Id == id)
                {
                    layer.IsMask = false;
                }
            }
        }

        /// <summary>
        /// Loop through all layers and return the id of the layer that has IsMask set to true. May return null
        /// </summary>
        /// <returns>Layer Id or null</returns>
        public string GetMaskLayerId()
        {
            // The search order is 2D, 3D, then elevation sources, so if several layers are
            // flagged, the earliest one wins.
            foreach (var layer in Layers2D)
            {
                if (layer.IsMask)
                {
                    return layer.Id;
                }
            }

            foreach (var layer in Layers3D)
            {
                if (layer.IsMask)
                {
                    return layer.Id;
                }
            }

            foreach (var layer in ElevationSources)
            {
                if (layer.IsMask)
                {
                    return layer.Id;
                }
            }

            return null;
        }

        /// <summary>
        /// This is public, unlike ViewState's, so code outside the class can raise a notification
        /// for a property name of its choice.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Serializes the given model to a file.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="model"></param>
        public static bool SerializeModel(string file, MapVisualizationModel model)
        {
            // Returns false for a null model and for any exception from serializing or writing.
            // The exception is swallowed, so a caller learns only that saving failed, not why.
            try
            {
                if (model != null)
                {
                    // Writes indented JSON with invariant culture, leaving out the JsonIgnore
                    // paths; WriteAllText replaces any existing file whole.
                    var str = JsonConvert.SerializeObject(model, Formatting.Indented,
                        new JsonSerializerSettings() { Culture = CultureInfo.InvariantCulture });
                    System.IO.File.WriteAllText(file, str);
                    return true;
                }
            }
            catch
            {
                // ignored
            }

            return false;
        }

        /// <summary>
        /// Deserializes the model from file on disk.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static MapVisualizationModel DeserializeModel(string file)
        {
            try
            {
                // Any read or parse exception is swallowed and gives null, as does a file whose
                // JSON is null.
                var textOut = System.IO.File.ReadAllText(file);
                var model = JsonConvert.DeserializeObject<MapVisualizationModel>(textOut,
                    new JsonSerializerSettings() { Culture = CultureInfo.InvariantCulture });
                if (model != null)
                {
                    // ModelFile must be set first because CacheLocation is built from the
                    // directory of its converted path. A ModelFile reading back as
                    // C:\maps\city.json gets C:\maps\_3Dcache, and a path with no directory part
                    // gives a bare relative "_3Dcache". Assigning CacheLocation creates that
                    // folder or shows the error box.
                    model.ModelFile = file;
                    model.CacheLocation = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(model.ModelFile) ?? string.Empty, "_3Dcache");
                    return model;
                }
            }
            catch
            {
                // ignored
            }

            return null;
        }

        /// <summary>
        /// When there's no elevation and terrain source the relative height attributes need to be switched to absolute.
        /// </summary>
        public void CheckForRelativeHeights()
        {
            // Any elevation source at all, visible or not, leaves heights untouched. Without one,
            // every 2D and 3D layer whose height is relative to terrain or draped is switched to
            // Absolute.
            if (ElevationSources.Count > 0)
            {
                return;
            }

            foreach (var layer in Layers2D)
            {
                if (layer.Height.RelativeToTerrain || layer.Height.Drape)
                {
                    layer.Height.Absolute = true;
                }
            }

            foreach (var layer in Layers3D)
            {
                if (layer.Height.RelativeToTerrain || layer.Height.Drape)
                {
                    layer.Height.Absolute = true;
                }
            }
        }
    }

    /// <summary>
    /// ViewState holds the camera position and view limits for one view. Newtonsoft writes its
    /// lowercase property names into the JSON unchanged, and positions such as target and position
    /// are kept as bracketed text, not numbers.
    /// </summary>
    public class ViewState : TeltaTro.Types.CrossAppDomainObject, INotifyPropertyChanged
    {
        private double _zoom;
        private double _latitude;
        private double _longitude;
        private double _fovy = 75;
        private double _near = 0.1;
        private double _far = 1000;
        private double _focalDistance = 1;
        private double _bearing;
        private double _pitch;
        private double _altitude;
        private string _position = "[100, 100, 100]";
        private bool _orthographic;
        private int _maxZoom = 30;
        private string _target = "[0, 0, 0]";
        private int _maxPitch = 180;
        private int _minPitch;
        private int _minZoom;
        private int? _transitionDuration;

        /// <summary>
        /// Latitude of the center of the Map
        /// </summary>
        public double latitude
        {
            get => _latitude;
            set
            {
                // latitude, longitude, bearing, pitch and altitude have no equality guard, so
                // every assignment raises PropertyChanged even when the value is unchanged.
                _latitude = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Longitude of the center of the Map
        /// </summary>
        public double longitude
        {
            get => _longitude;
            set
            {
                _longitude = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// From 0 to maxZoom, on what zoom level the map is showing, together with latitude and longitude defines its main position
        /// </summary>
        public double zoom
        {
            get => _zoom;
            set
            {
                // Negative values are clamped to zero, so -2 is stored as 0. Nothing caps the
                // value at maxZoom or lifts it to minZoom, so 35 is kept as 35.
                _zoom = Math.Max(value, 0);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Maximum increments the zoom can be, Default 30.
        /// </summary>
        public int maxZoom
        {
            get => _maxZoom;
            set
            {
                if (value == _maxZoom) return;
                _maxZoom = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Minimum increments the zoom can be, Default 0.
        /// </summary>
        public int minZoom
        {
            get => _minZoom;
            set
            {
                if (value == _minZoom) return;
                _minZoom = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The bearing (rotation) of the Map, in degrees where North is 0degrees. Value in the range 0 to 360
        /// </summary>
        public double bearing
        {
            get => _bearing;
            set
            {
                _bearing = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The pitch (tilt) of the Map where 0 degrees is looking straight down at the map
        /// </summary>
        public double pitch
        {
            get => _pitch;
            set
            {
                _pitch = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The height in what seems to be near plane units based at the zooms (without considering tilt or camera) that
        /// the camera is placed.
        /// </summary>
        public double altitude
        {
            get => _altitude;
            set
            {
                _altitude = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The axis that zoom and rotation operate about defaults to [0,0,0].
        /// </summary>
        public string target
        {
            get => _target;
            set
            {
                // value.Equals needs a non-null value: assigning null throws
                // NullReferenceException here. The position setter compares with == instead and
                // accepts null.
                if (value.Equals(_target)) return;
                _target = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The max pitch in degrees. Value: 0 - 180, but 90 or higher is not recommended as it may show areas off the globe.
        /// </summary>
        public int maxPitch
        {
            get => _maxPitch;
            set
            {
                if (value == _maxPitch) return;
                _maxPitch = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The min pitch in degrees. Value: 0 - 180, but 90 or higher is not recommended as it may show areas off the globe.
        /// </summary>
        public int minPitch
        {
            get => _minPitch;
            set
            {
                if (value == _minPitch) return;
                _minPitch = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Length of the camera flight to this view in milliseconds; none lets the page work it out ('auto').
        /// </summary>
        public int? transitionDuration
        {
            get => _transitionDuration;
            set
            {
                // == on int? is true when both sides are null, so clearing an already-empty
                // duration raises nothing.
                if (value == _transitionDuration) return;
                _transitionDuration = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Field of view in degrees for the vertical axis. Defaults to 75.
        /// </summary>
        public double fovy
        {
            get => _fovy;
            set
            {
                // The double properties compare with Equals, so reassigning NaN over a stored NaN
                // counts as unchanged and raises nothing.
                if (value.Equals(_fovy)) return;
                _fovy = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///  Distance of near clipping plane. Defaults to 0.1.
        /// </summary>
        public double near
        {
            get => _near;
            set
            {
                if (value.Equals(_near)) return;
                _near = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Distance of far clipping plane. Defaults to 1000.
        /// </summary>
        public double far
        {
            get => _far;
            set
            {
                if (value.Equals(_far)) return;
                _far = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Distance of focal plane, default = 1
        /// </summary>
        public double focalDistance
        {
            get => _focalDistance;
            set
            {
                if (value.Equals(_focalDistance)) return;
                _focalDistance = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///  Default = "[100, 100, 100]"
        /// </summary>
        public string position
        {
            get => _position;
            set
            {
                if (value == _position) return;
                _position = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// whether to use orthographic projection instead
        /// </summary>
        public bool orthographic
        {
            get => _orthographic;
            set
            {
                if (value == _orthographic) return;
                _orthographic = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is protected, so only ViewState and its subclasses can raise its notifications.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
