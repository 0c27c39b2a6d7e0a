/*
 * Holds the editable description of a 3D view's layers and declares the contracts of the code that
 * fills and renders it. Every property setter compares the incoming value with its backing field
 * and raises PropertyChanged only when they differ, so bound views see one event per real change.
 * CallerMemberName supplies the property name to OnPropertyChanged, except in the extension
 * helpers, which pass it explicitly. ElevationSource inherits all of this and only adds terrain
 * fields plus a fixed layer type. The interfaces take a MapVisualizationModel: handlers create or
 * extend one in place and report success as a bool, and page writers turn one into HTML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TeltaTro.Types;

namespace TeltaTro.ThreeD.Api
{
    /// <summary>
    /// One layer of a 3D view: its deck.gl/MapLibre layer type, data source, style, height, labels
    /// and extra properties. A new layer gets a fresh Id; a loaded one keeps the Id in the file.
    /// </summary>
    public class LayerModel : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Each construction draws a new GUID in its default hyphenated form, so two new layers
        /// never share an Id; assigning Id afterwards replaces it and raises PropertyChanged like
        /// any other setter.
        /// </summary>
        private string _id = Guid.NewGuid().ToString();
        private string _name;
        private string _threeDLayerType;
        private Datasource _primaryDatasource;
        /// <summary>
        /// The nested settings objects and collections start as new instances, so a fresh layer
        /// returns non-null values from these getters; the setters have no null check, though, so a
        /// caller can still store null.
        /// </summary>
        private LayerStyle _style = new LayerStyle();
        private Height _height = new Height();
        private LabelProperties _labelProperties = new LabelProperties();
        private RasterProcessing _rasterProcessing = new RasterProcessing();
        private ObservableCollectionEx<LayerProperty> _properties = new ObservableCollectionEx<LayerProperty>();
        private List<string> _extensions = new List<string>();
        /// <summary>
        /// Bounds alone among the object fields starts null; code reading it must allow for a layer
        /// whose bounds were never set.
        /// </summary>
        private Bounds _bounds;
        private string _boundsOverride;
        private bool _overrideBounds;
        private bool _isMask;
        private bool _useMask;
        /// <summary>
        /// Selectable and DepthTest start true and the other flags false, so a new layer is
        /// pickable and depth-tested unless turned off.
        /// </summary>
        private bool _selectable = true;
        private bool _depthTest = true;
        private bool _showToolTipOnHover;
        private string _toolTipHtml;
        /// <summary>
        /// Defaults to true, so cached data is treated as a full GeoJSON document until this is
        /// cleared.
        /// </summary>
        private bool _outputGeoJson = true;

        public string Id
        {
            get => _id;
            set
            {
                // String == compares contents ordinally, so assigning equal text or null over null
                // returns early and raises no event.
                if (value == _id) return;
                _id = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (value == _name) return;
                _name = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The deck.gl class the page writers create ("GeoJsonLayer", "TileLayer", "BitmapLayer",
        /// "TerrainLayer", "ColumnLayer", "ScenegraphLayer"...).
        /// </summary>
        public string ThreeDLayerType
        {
            get => _threeDLayerType;
            set
            {
                if (value == _threeDLayerType) return;
                _threeDLayerType = value;
                OnPropertyChanged();
            }
        }

        public Datasource PrimaryDatasource
        {
            get => _primaryDatasource;
            set
            {
                // The static object.Equals treats two nulls as equal and otherwise uses the
                // value's own Equals, which is reference identity unless Datasource overrides it;
                // reassigning the same instance therefore raises nothing.
                if (Equals(value, _primaryDatasource)) return;
                _primaryDatasource = value;
                OnPropertyChanged();
            }
        }

        public LayerStyle Style
        {
            get => _style;
            set
            {
                if (Equals(value, _style)) return;
                _style = value;
                OnPropertyChanged();
            }
        }

        public Height Height
        {
            get => _height;
            set
            {
                if (Equals(value, _height)) return;
                _height = value;
                OnPropertyChanged();
            }
        }

        public LabelProperties LabelProperties
        {
            get => _labelProperties;
            set
            {
                if (Equals(value, _labelProperties)) return;
                _labelProperties = value;
                OnPropertyChanged();
            }
        }

        public RasterProcessing RasterProcessing
        {
            get => _rasterProcessing;
            set
            {
                if (Equals(value, _rasterProcessing)) return;
                _rasterProcessing = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only replacing the whole collection is reported here; items added, removed or edited
        /// inside it raise nothing from this class, since no handler is attached to the collection.
        /// </summary>
        public ObservableCollectionEx<LayerProperty> Properties
        {
            get => _properties;
            set
            {
                if (Equals(value, _properties)) return;
                _properties = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// deck.gl extension constructors written into the layer ("new MaskExtension()",
        /// "new _TerrainExtension()"...).
        /// </summary>
        public List<string> Extensions
        {
            // Calling Add or Remove on the returned list directly changes it without any
            // PropertyChanged; AddExtension and RemoveExtension exist to raise the event and, for
            // Add, to block duplicates.
            get => _extensions;
            set
            {
                if (Equals(value, _extensions)) return;
                _extensions = value;
                OnPropertyChanged();
            }
        }

        public Bounds Bounds
        {
            get => _bounds;
            set
            {
                if (Equals(value, _bounds)) return;
                _bounds = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The bounds literal last written for the layer; written as it stands when OverrideBounds
        /// is set.
        /// </summary>
        public string BoundsOverride
        {
            get => _boundsOverride;
            set
            {
                // Like the other string setters, this compares text, so writing back the same
                // literal after regenerating a page does not notify listeners.
                if (value == _boundsOverride) return;
                _boundsOverride = value;
                OnPropertyChanged();
            }
        }

        public bool OverrideBounds
        {
            get => _overrideBounds;
            set
            {
                if (value == _overrideBounds) return;
                _overrideBounds = value;
                OnPropertyChanged();
            }
        }

        public bool IsMask
        {
            get => _isMask;
            set
            {
                if (value == _isMask) return;
                _isMask = value;
                OnPropertyChanged();
            }
        }

        public bool UseMask
        {
            get => _useMask;
            set
            {
                if (value == _useMask) return;
                _useMask = value;
                OnPropertyChanged();
            }
        }

        public bool Selectable
        {
            get => _selectable;
            set
            {
                if (value == _selectable) return;
                _selectable = value;
                OnPropertyChanged();
            }
        }

        public bool DepthTest
        {
            get => _depthTest;
            set
            {
                if (value == _depthTest) return;
                _depthTest = value;
                OnPropertyChanged();
            }
        }

        public bool ShowToolTipOnHover
        {
            get => _showToolTipOnHover;
            set
            {
                if (value == _showToolTipOnHover) return;
                _showToolTipOnHover = value;
                OnPropertyChanged();
            }
        }

        public string ToolTipHtml
        {
            get => _toolTipHtml;
            set
            {
                if (value == _toolTipHtml) return;
                _toolTipHtml = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True when the cached data is a GeoJSON document, false for a bare feature sequence.
        /// </summary>
        public bool OutputGeoJson
        {
            get => _outputGeoJson;
            set
            {
                if (value == _outputGeoJson) return;
                _outputGeoJson = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Adds the extension once; a second add of the same text does nothing.
        /// </summary>
        public void AddExtension(string extension)
        {
            // Null, empty and whitespace-only text is ignored, and Contains uses ordinal,
            // case-sensitive equality, so "new MaskExtension()" and "new maskExtension()" would
            // both be stored.
            if (string.IsNullOrWhiteSpace(extension) || Extensions.Contains(extension))
                return;
            Extensions.Add(extension);
            // The name is given explicitly because CallerMemberName here would supply
            // AddExtension, which no binding listens for.
            OnPropertyChanged(nameof(Extensions));
        }

        public void RemoveExtension(string extension)
        {
            // List.Remove deletes only the first match and returns false when the text is absent,
            // so the event fires only when the list really shrank.
            if (Extensions.Remove(extension))
                OnPropertyChanged(nameof(Extensions));
        }

        /// <summary>
        /// True if a property with this key (ordinal, case-sensitive) is set on the layer and not
        /// hidden, so the page writers leave the generated default out.
        /// </summary>
        public bool HasProperty(string key)
        {
            // A linear scan that stops at the first visible match; a hidden entry with the key
            // does not end the search, so a later visible duplicate still yields true. An empty
            // collection gives false, and Properties must not be null here or the loop throws.
            foreach (var p in Properties)
            {
                if (p.Key == key && !p.Hidden)
                    return true;
            }
            return false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call makes raising the event a no-op while no handler is
            // attached, as during construction.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A terrain source: an RGB-encoded elevation image or tile service (deck.gl TerrainLayer),
    /// with an optional surface texture.
    /// </summary>
    public class ElevationSource : LayerModel
    {
        /// <summary>
        /// New sources start as an "RGBImage" terrain built from a local raster rather than a tile
        /// URL.
        /// </summary>
        private string _type = "RGBImage";
        private string _description;
        private string _attribution;
        private string _uri;
        private bool _tiled;
        private string _textureUri;
        private bool _showTexture = true;
        private string _textureLocalSourceFile;
        private string _textureLocalSourceAlias;
        private double _minZoom;
        /// <summary>
        /// MinZoom starts at 0, MaxZoom at 23 and TileSize at 256, so these are the values written
        /// when a source never sets them.
        /// </summary>
        private double _maxZoom = 23;
        private int _tileSize = 256;
        private string _operation = "terrain+draw";
        /// <summary>
        /// Each source owns its own decoder instance; two sources never share one unless a caller
        /// assigns the same object to both.
        /// </summary>
        private ElevationDecoder _elevationDecoder = new ElevationDecoder();
        /// <summary>
        /// Field and Band are unsigned and both start at 0, so the first field or band is selected
        /// by default.
        /// </summary>
        private uint _field;
        private uint _band;
        private bool _hasMultipleFieldsOrBands;
        private double _nullElevationValue;
        /// <summary>
        /// ElevationScale starts at 1 and ElevationOffset at 0, leaving decoded heights unchanged
        /// until one is edited.
        /// </summary>
        private double _elevationScale = 1;
        private double _elevationOffset;
        private RasterProcessing _surfaceRasterProcessing = new RasterProcessing();

        public ElevationSource()
        {
            // Goes through the inherited setter; the base field starts null, so this raises
            // PropertyChanged, but no handler can be attached yet, so nothing observes it.
            ThreeDLayerType = "TerrainLayer";
        }

        /// <summary>"RGBImage" (a local raster turned into an RGB image) or "RGBTiles" (a tile URL).</summary>
        public string Type
        {
            get => _type;
            set
            {
                if (value == _type) return;
                _type = value;
                OnPropertyChanged();
            }
        }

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

        public string Attribution
        {
            get => _attribution;
            set
            {
                if (value == _attribution) return;
                _attribution = value;
                OnPropertyChanged();
            }
        }

        public string Uri
        {
            get => _uri;
            set
            {
                if (value == _uri) return;
                _uri = value;
                OnPropertyChanged();
            }
        }

        public bool Tiled
        {
            get => _tiled;
            set
            {
                if (value == _tiled) return;
                _tiled = value;
                OnPropertyChanged();
            }
        }

        public string TextureUri
        {
            get => _textureUri;
            set
            {
                if (value == _textureUri) return;
                _textureUri = value;
                OnPropertyChanged();
            }
        }

        public bool ShowTexture
        {
            get => _showTexture;
            set
            {
                if (value == _showTexture) return;
                _showTexture = value;
                OnPropertyChanged();
            }
        }

        public string TextureLocalSourceFile
        {
            get => _textureLocalSourceFile;
            set
            {
                if (value == _textureLocalSourceFile) return;
                _textureLocalSourceFile = value;
                OnPropertyChanged();
            }
        }

        public string TextureLocalSourceAlias
        {
            get => _textureLocalSourceAlias;
            set
            {
                if (value == _textureLocalSourceAlias) return;
                _textureLocalSourceAlias = value;
                OnPropertyChanged();
            }
        }

        public double MinZoom
        {
            get => _minZoom;
            set
            {
                // double.Equals treats NaN as equal to NaN and 0.0 as equal to -0.0, so assigning
                // NaN twice notifies once, and switching 0.0 to -0.0 notifies never.
                if (value.Equals(_minZoom)) return;
                _minZoom = value;
                OnPropertyChanged();
            }
        }

        public double MaxZoom
        {
            get => _maxZoom;
            set
            {
                if (value.Equals(_maxZoom)) return;
                _maxZoom = value;
                OnPropertyChanged();
            }
        }

        public int TileSize
        {
            get => _tileSize;
            set
            {
                if (value == _tileSize) return;
                _tileSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>deck.gl operation of the terrain layer, e.g. "terrain+draw".</summary>
        public string Operation
        {
            get => _operation;
            set
            {
                if (value == _operation) return;
                _operation = value;
                OnPropertyChanged();
            }
        }

        public ElevationDecoder ElevationDecoder
        {
            get => _elevationDecoder;
            set
            {
                if (Equals(value, _elevationDecoder)) return;
                _elevationDecoder = value;
                OnPropertyChanged();
            }
        }

        public uint Field
        {
            get => _field;
            set
            {
                if (value == _field) return;
                _field = value;
                OnPropertyChanged();
            }
        }

        public uint Band
        {
            get => _band;
            set
            {
                if (value == _band) return;
                _band = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A plain stored flag; nothing here derives it from Field or Band, so whoever reads the
        /// raster must set it.
        /// </summary>
        public bool HasMultipleFieldsOrBands
        {
            get => _hasMultipleFieldsOrBands;
            set
            {
                if (value == _hasMultipleFieldsOrBands) return;
                _hasMultipleFieldsOrBands = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Height given to cells with no data when the raster is encoded to RGB.</summary>
        public double NullElevationValue
        {
            get => _nullElevationValue;
            set
            {
                // Same Equals-based comparison as the other double setters, so repeating the
                // current no-data height raises nothing.
                if (value.Equals(_nullElevationValue)) return;
                _nullElevationValue = value;
                OnPropertyChanged();
            }
        }

        public double ElevationScale
        {
            get => _elevationScale;
            set
            {
                if (value.Equals(_elevationScale)) return;
                _elevationScale = value;
                OnPropertyChanged();
            }
        }

        public double ElevationOffset
        {
            get => _elevationOffset;
            set
            {
                if (value.Equals(_elevationOffset)) return;
                _elevationOffset = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Processing of the surface (texture) raster draped on the terrain.</summary>
        public RasterProcessing SurfaceRasterProcessing
        {
            // A separate instance from the inherited RasterProcessing, so surface and elevation
            // rasters are configured independently.
            get => _surfaceRasterProcessing;
            set
            {
                if (Equals(value, _surfaceRasterProcessing)) return;
                _surfaceRasterProcessing = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// The camera kind of the page. Saved views store the number, so the order must stay.
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// With no explicit values the members are numbered 0 to 3 in order; inserting a member
        /// before Orthographic would shift it from 3 and change what stored views load as.
        /// </summary>
        Map,
        Globe,
        FirstPerson,
        Orthographic
    }

    /// <summary>
    /// A page writer: turns a model into an HTML page from a template, and gives the page's
    /// current view literal.
    /// </summary>
    public interface IWebGlProcessor
    {
        /// <summary>
        /// A read-only name each implementation reports about itself; BasePath, by contrast, is
        /// settable by the caller.
        /// </summary>
        string WebGlToolkit { get; }
        string BasePath { get; set; }
        /// <summary>
        /// Writes the page for the given model to htmlFile and reports the outcome as a bool rather
        /// than throwing through this contract.
        /// </summary>
        bool GenerateHtml(MapVisualizationModel model, string htmlFile);
        /// <summary>
        /// addTransition and prefix are passed through to the implementation; callers that omit
        /// prefix get the parameter's default.
        /// </summary>
        string GetCurrentView(MapVisualizationModel model, bool addTransition, string prefix = "");
    }

    /// <summary>
    /// Adds layers of one kind to a model (the add-in finds it by name through MapHandlerFactory).
    /// Returns false if nothing was added because the user cancelled or nothing fit.
    /// </summary>
    public interface I3DMapAddLayerHandler
    {
        string HandlerName { get; }
        /// <summary>
        /// The model is changed in place and only a bool comes back, so a caller must check it
        /// before treating the model as extended; mapWindowId identifies which window the layers
        /// are for.
        /// </summary>
        bool UpdateLayerModel(IGartaTix pro, int mapWindowId, MapVisualizationModel model);
    }

    /// <summary>
    /// Creates a new 3D view model; false if the user cancelled.
    /// </summary>
    public interface I3DMapCreationHandler
    {
        string HandlerName { get; }
        /// <summary>
        /// Receives the known elevation sources alongside the model to fill, so a new view can be
        /// built on one of them; like the add-layer handler it fills the model in place.
        /// </summary>
        bool CreateMapModel(IGartaTix pro, ObservableCollectionEx<ElevationSource> elevationSources, MapVisualizationModel model);
    }
}
