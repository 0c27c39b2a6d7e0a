/*
 * Holds the style and settings model of a 3D map layer: its extent, the terrain height decoder,
 * height placement, raster preparation steps, label font and label settings, theme bins and
 * themes, and editable extra layer properties. Every class follows one pattern: a private field, a
 * property whose setter returns early when the new value equals the stored one, and a protected
 * OnPropertyChanged that raises PropertyChanged with the calling property's name, so bound panels
 * refresh only on a real change. A few [JsonIgnore] properties are aliases or computed views over
 * stored fields. They announce both names so that panels bound to either name refresh, while JSON
 * keeps only the stored fields.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using TeltaTro.Types;

namespace TeltaTro.ThreeD.Api
{
    /// <summary>
    /// Extent of a layer in longitude/latitude degrees.
    /// </summary>
    public class Bounds : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// All four edges start at 0. The setters store any value and never reorder or compare the
        /// edges, so a caller gets back exactly the Left/Right and Top/Bottom it stored.
        /// </summary>
        private double _left;
        private double _top;
        private double _right;
        private double _bottom;

        public double Left
        {
            get => _left;
            set
            {
                // double.Equals, unlike ==, treats NaN as equal to NaN, so storing NaN twice
                // raises the event only once. 0.0 and -0.0 compare equal, so switching between
                // them raises nothing and keeps the old sign.
                if (value.Equals(_left)) return;
                _left = value;
                OnPropertyChanged();
            }
        }

        public double Top
        {
            get => _top;
            set
            {
                if (value.Equals(_top)) return;
                _top = value;
                OnPropertyChanged();
            }
        }

        public double Right
        {
            get => _right;
            set
            {
                if (value.Equals(_right)) return;
                _right = value;
                OnPropertyChanged();
            }
        }

        public double Bottom
        {
            get => _bottom;
            set
            {
                if (value.Equals(_bottom)) return;
                _bottom = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raised only after the field has been written, so a handler that reads the property back
        /// sees the new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName makes the compiler pass the calling property's name, so a setter's
        /// plain OnPropertyChanged() announces that property. Passing a name explicitly is how a
        /// setter announces a second, dependent property. With no subscribers, the null-conditional
        /// call does nothing.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Turns a terrain image's RGB into heights: height = R*rScaler + G*gScaler + B*bScaler + offset (JSON keys as deck.gl names them).
    /// </summary>
    public class ElevationDecoder : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Worked example of the defaults in the summary's formula: a pixel with R=128, G=0, B=0
        /// gives 128*256 + 0*1 + 0/256 - 32768 = 0. A pixel with R=128, G=1, B=128 gives 32768 + 1
        /// + 0.5 - 32768 = 1.5. So with these defaults, G moves height in steps of 1 and B in steps
        /// of 1/256.
        /// </summary>
        private double _rScaler = 256.0;
        private double _gScaler = 1.0;
        private double _bScaler = 1.0 / 256.0;
        private double _offset = -32768;

        /// <summary>
        /// Newtonsoft.Json uses property names as keys by default, so these lower-case names are
        /// the serialized keys, and renaming them changes what is written and read.
        /// </summary>
        public double rScaler
        {
            get => _rScaler;
            set
            {
                // The same double.Equals comparison as in Bounds, so NaN is treated as unchanged
                // and 0.0 versus -0.0 raises nothing.
                if (value.Equals(_rScaler)) return;
                _rScaler = value;
                OnPropertyChanged();
            }
        }

        public double gScaler
        {
            get => _gScaler;
            set
            {
                if (value.Equals(_gScaler)) return;
                _gScaler = value;
                OnPropertyChanged();
            }
        }

        public double bScaler
        {
            get => _bScaler;
            set
            {
                if (value.Equals(_bScaler)) return;
                _bScaler = value;
                OnPropertyChanged();
            }
        }

        public double offset
        {
            get => _offset;
            set
            {
                if (value.Equals(_offset)) return;
                _offset = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// One event carries all four scaler and offset changes. Each change is identified by its
        /// lower-case property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// How a layer's features are placed in height: absolute, relative to the terrain or draped on it, and extruded by an expression.
    /// </summary>
    public class Height : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Absolute starts true and the other two mode flags start false, so a new Height reports
        /// HeightMode "Absolute". HeightScale starts at 1, while Extrude and Is3D start false.
        /// </summary>
        private bool _absolute = true;
        private bool _relativeToTerrain;
        private bool _drape;
        private bool _extrude;
        /// <summary>
        /// HeightExpression starts null. The setter stores any text without parsing it.
        /// </summary>
        private string _heightExpression;
        private double _heightScale = 1;
        private bool _is3D;
        private string _color;

        public bool Absolute
        {
            get => _absolute;
            set
            {
                // Each of the three mode flags raises its own name and then HeightMode, because
                // HeightMode has no field of its own and is computed from these flags.
                if (value == _absolute) return;
                _absolute = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(HeightMode));
            }
        }

        public bool RelativeToTerrain
        {
            get => _relativeToTerrain;
            set
            {
                // Like Absolute, this raises HeightMode as well, because the computed mode may
                // change with this flag.
                if (value == _relativeToTerrain) return;
                _relativeToTerrain = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(HeightMode));
            }
        }

        public bool Drape
        {
            get => _drape;
            set
            {
                // Like the other two mode flags, this raises HeightMode, since Drape is the last
                // flag the HeightMode getter tests.
                if (value == _drape) return;
                _drape = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(HeightMode));
            }
        }

        public bool Extrude
        {
            get => _extrude;
            set
            {
                // Extrude is not one of the mode flags, so changing it leaves HeightMode alone and
                // raises only Extrude.
                if (value == _extrude) return;
                _extrude = value;
                OnPropertyChanged();
            }
        }

        public string HeightExpression
        {
            get => _heightExpression;
            set
            {
                if (value == _heightExpression) return;
                _heightExpression = value;
                OnPropertyChanged();
            }
        }

        public double HeightScale
        {
            get => _heightScale;
            set
            {
                // HeightScale uses double.Equals like the other doubles. It is stored unclamped,
                // so 0 or negative values are kept as given.
                if (value.Equals(_heightScale)) return;
                _heightScale = value;
                OnPropertyChanged();
            }
        }

        public bool Is3D
        {
            get => _is3D;
            set
            {
                if (value == _is3D) return;
                _is3D = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The height mode the layer panel picks (see HeightModes): "Absolute", "RelativeToTerrain"
        /// or "Drape". It reads and sets the three flags the page writers use, in the order they
        /// test them.
        /// </summary>
        [JsonIgnore]
        public string HeightMode
        {
            // The getter tests the flags in a fixed priority, so when more than one is true the
            // first wins: Absolute and Drape both true read as "Absolute". With all three false it
            // returns null, which matches none of the HeightModes strings.
            get
            {
                if (Absolute) return "Absolute";
                if (RelativeToTerrain) return "RelativeToTerrain";
                if (Drape) return "Drape";
                return null;
            }
            set
            {
                // This compares with the computed mode, not the raw flags. With Absolute and Drape
                // both true, assigning "Absolute" returns here and Drape stays true.
                if (value == HeightMode) return;
                // Each flag is set to whether it names the value, so a listed mode leaves exactly
                // one flag true, and anything else, null included, clears all three. Trace from
                // "Absolute" to "Drape": Absolute goes false and raises Absolute and HeightMode,
                // which now reads null. RelativeToTerrain is already false and raises nothing.
                // Drape goes true and raises Drape and HeightMode, which now reads "Drape".
                // Listeners can therefore see a brief null.
                Absolute = value == "Absolute";
                RelativeToTerrain = value == "RelativeToTerrain";
                Drape = value == "Drape";
            }
        }

        /// <summary>The choices of HeightMode.</summary>
        public static string[] HeightModes { get; } = { "Absolute", "RelativeToTerrain", "Drape" };

        public string Color
        {
            get => _color;
            set
            {
                // String == compares characters ordinally, so an equal string in a new instance
                // raises nothing, while a change only of case does raise.
                if (value == _color) return;
                _color = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The steps that prepare a raster for the page (reproject to Web Mercator, render, clip the null border, encode heights to RGB, tile).
    /// </summary>
    public class RasterProcessing : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Every step starts off except EncodeToRgb, so a new RasterProcessing asks only for
        /// heights to be encoded to RGB.
        /// </summary>
        private bool _usingMiRaster;
        private bool _reProject;
        private bool _render;
        private bool _clipNulls;
        private bool _needBounds;
        private bool _encodeToRgb = true;
        private bool _generateTiles;
        /// <summary>
        /// RasterHandler and CoordSys are free text, null until set. Because null equals null,
        /// assigning null to a fresh instance raises nothing.
        /// </summary>
        private string _rasterHandler;
        private string _coordSys;

        public bool UsingMiRaster
        {
            get => _usingMiRaster;
            set
            {
                if (value == _usingMiRaster) return;
                _usingMiRaster = value;
                OnPropertyChanged();
            }
        }

        public bool ReProject
        {
            get => _reProject;
            set
            {
                // Each step flag is stored on its own. Turning one on does not turn on any step
                // before or after it.
                if (value == _reProject) return;
                _reProject = value;
                OnPropertyChanged();
            }
        }

        public bool Render
        {
            get => _render;
            set
            {
                if (value == _render) return;
                _render = value;
                OnPropertyChanged();
            }
        }

        public bool ClipNulls
        {
            get => _clipNulls;
            set
            {
                if (value == _clipNulls) return;
                _clipNulls = value;
                OnPropertyChanged();
            }
        }

        public bool NeedBounds
        {
            get => _needBounds;
            set
            {
                if (value == _needBounds) return;
                _needBounds = value;
                OnPropertyChanged();
            }
        }

        public bool EncodeToRgb
        {
            get => _encodeToRgb;
            set
            {
                if (value == _encodeToRgb) return;
                _encodeToRgb = value;
                OnPropertyChanged();
            }
        }

        public bool GenerateTiles
        {
            get => _generateTiles;
            set
            {
                if (value == _generateTiles) return;
                _generateTiles = value;
                OnPropertyChanged();
            }
        }

        public string RasterHandler
        {
            get => _rasterHandler;
            set
            {
                if (value == _rasterHandler) return;
                _rasterHandler = value;
                OnPropertyChanged();
            }
        }

        public string CoordSys
        {
            get => _coordSys;
            set
            {
                if (value == _coordSys) return;
                _coordSys = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// One event reports all nine settings. A listener tells them apart by the property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Label font; colours are "R,G,B" text as the page writers put them into arrays.
    /// </summary>
    public class LabelFont : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Size and Style are held as text, not numbers, so "9" and "09" count as different values
        /// and each raises a change. The defaults are "Arial", "9", "0" and a ForegroundColor of
        /// "0,0,0".
        /// </summary>
        private string _name = "Arial";
        private string _size = "9";
        private string _style = "0";
        private string _foregroundColor = "0,0,0";
        /// <summary>
        /// The background and border colours start as empty strings, not null. Each has its own
        /// Selected flag, and setting a colour does not change its flag, nor does setting a flag
        /// change its colour.
        /// </summary>
        private string _backgroundColor = "";
        private bool _backgroundColorSelected;
        private string _borderColor = "";
        private bool _borderColorSelected;
        /// <summary>
        /// BorderSize is the only double here. It starts at 1 and uses double.Equals for its
        /// unchanged check.
        /// </summary>
        private double _borderSize = 1;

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

        public string Size
        {
            get => _size;
            set
            {
                if (value == _size) return;
                _size = value;
                OnPropertyChanged();
            }
        }

        public string Style
        {
            get => _style;
            set
            {
                if (value == _style) return;
                _style = value;
                OnPropertyChanged();
            }
        }

        public string ForegroundColor
        {
            get => _foregroundColor;
            set
            {
                if (value == _foregroundColor) return;
                _foregroundColor = value;
                OnPropertyChanged();
            }
        }

        public string BackgroundColor
        {
            get => _backgroundColor;
            set
            {
                // Moving between "" and null counts as a change, since string == treats them as
                // different.
                if (value == _backgroundColor) return;
                _backgroundColor = value;
                OnPropertyChanged();
            }
        }

        public bool BackgroundColorSelected
        {
            get => _backgroundColorSelected;
            set
            {
                if (value == _backgroundColorSelected) return;
                _backgroundColorSelected = value;
                OnPropertyChanged();
            }
        }

        public string BorderColor
        {
            get => _borderColor;
            set
            {
                if (value == _borderColor) return;
                _borderColor = value;
                OnPropertyChanged();
            }
        }

        public bool BorderColorSelected
        {
            get => _borderColorSelected;
            set
            {
                if (value == _borderColorSelected) return;
                _borderColorSelected = value;
                OnPropertyChanged();
            }
        }

        public double BorderSize
        {
            get => _borderSize;
            set
            {
                if (value.Equals(_borderSize)) return;
                _borderSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A LabelFont raises its own events. An owner holding it hears about these edits only
        /// through its own subscription to this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The drawing style of a theme bin (and the base of a layer's style). Colours are "R,G,B" or "R,G,B,A" text.
    /// </summary>
    public class ThemeStyle : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Filled and Stroked start true. FillColor is "0,0,255" and LineColor "0,0,0" in the
        /// "R,G,B" form, LineThickness is 1 and SymbolSize 10. The symbol strings and
        /// FillBackgroundColor start null, and SymbolRotation starts at 0.
        /// </summary>
        private bool _filled = true;
        private bool _stroked = true;
        private string _fillPattern = "2";
        private string _fillColor = "0,0,255";
        private string _fillBackgroundColor;
        private string _linePattern = "2";
        private string _lineColor = "0,0,0";
        private double _lineThickness = 1;
        private string _symbolClause;
        private string _symbolShape;
        private string _symbolType;
        private string _symbolStyle;
        private double _symbolSize = 10;
        private double _symbolRotation;
        private bool _customSymbol;
        private string _customSymbolName;
        /// <summary>
        /// Size is the System.Drawing struct, so the default is 0 by 0 and the value is copied on
        /// every read and assignment.
        /// </summary>
        private Size _customSymbolImageSize;

        public bool Filled
        {
            get => _filled;
            set
            {
                if (value == _filled) return;
                _filled = value;
                OnPropertyChanged();
            }
        }

        public bool Stroked
        {
            get => _stroked;
            set
            {
                if (value == _stroked) return;
                _stroked = value;
                OnPropertyChanged();
            }
        }

        public string FillPattern
        {
            get => _fillPattern;
            set
            {
                if (value == _fillPattern) return;
                _fillPattern = value;
                OnPropertyChanged();
            }
        }

        public string FillColor
        {
            get => _fillColor;
            set
            {
                if (value == _fillColor) return;
                _fillColor = value;
                OnPropertyChanged();
            }
        }

        public string FillBackgroundColor
        {
            get => _fillBackgroundColor;
            set
            {
                if (value == _fillBackgroundColor) return;
                _fillBackgroundColor = value;
                OnPropertyChanged();
            }
        }

        public string LinePattern
        {
            get => _linePattern;
            set
            {
                if (value == _linePattern) return;
                _linePattern = value;
                OnPropertyChanged();
            }
        }

        public string LineColor
        {
            get => _lineColor;
            set
            {
                if (value == _lineColor) return;
                _lineColor = value;
                OnPropertyChanged();
            }
        }

        public double LineThickness
        {
            get => _lineThickness;
            set
            {
                if (value.Equals(_lineThickness)) return;
                _lineThickness = value;
                OnPropertyChanged();
            }
        }

        public string SymbolClause
        {
            get => _symbolClause;
            set
            {
                if (value == _symbolClause) return;
                _symbolClause = value;
                OnPropertyChanged();
            }
        }

        public string SymbolShape
        {
            get => _symbolShape;
            set
            {
                if (value == _symbolShape) return;
                _symbolShape = value;
                OnPropertyChanged();
            }
        }

        public string SymbolType
        {
            get => _symbolType;
            set
            {
                if (value == _symbolType) return;
                _symbolType = value;
                OnPropertyChanged();
            }
        }

        public string SymbolStyle
        {
            get => _symbolStyle;
            set
            {
                if (value == _symbolStyle) return;
                _symbolStyle = value;
                OnPropertyChanged();
            }
        }

        public double SymbolSize
        {
            get => _symbolSize;
            set
            {
                if (value.Equals(_symbolSize)) return;
                _symbolSize = value;
                OnPropertyChanged();
            }
        }

        public double SymbolRotation
        {
            get => _symbolRotation;
            set
            {
                if (value.Equals(_symbolRotation)) return;
                _symbolRotation = value;
                OnPropertyChanged();
            }
        }

        public bool CustomSymbol
        {
            get => _customSymbol;
            set
            {
                if (value == _customSymbol) return;
                _customSymbol = value;
                OnPropertyChanged();
            }
        }

        public string CustomSymbolName
        {
            get => _customSymbolName;
            set
            {
                if (value == _customSymbolName) return;
                _customSymbolName = value;
                OnPropertyChanged();
            }
        }

        public Size CustomSymbolImageSize
        {
            get => _customSymbolImageSize;
            set
            {
                // Size's == compares Width and Height together, so changing either raises
                // CustomSymbolImageSize. Editing the Width of a value read from here changes only
                // that copy, and it must be assigned back to take effect.
                if (value == _customSymbolImageSize) return;
                _customSymbolImageSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Shared with LayerStyle, which derives from this class, so one subscription on a layer
        /// style hears both inherited and layer-only properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so that LayerStyle's setters can raise changes through this same event.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A layer's own style, its zoom range and its themes.
    /// </summary>
    public class LayerStyle : ThemeStyle
    {
        /// <summary>
        /// Defaults: Visible is true, StyleType "Vector", Opacity 1, and Brightness and Contrast
        /// 50. The zoom range runs from 0 to 0, Grayscale, Wireframe and ZoomLayered are false, and
        /// the remaining strings are null.
        /// </summary>
        private bool _visible = true;
        private string _styleType = "Vector";
        private double _opacity = 1;
        private string _zoomUnit;
        private double _minZoom;
        private double _maxZoom;
        private bool _zoomLayered;
        private int _brightness = 50;
        private int _contrast = 50;
        private bool _grayscale;
        private bool _wireframe;
        private string _symbolSizeScale;
        private string _symbolShapeOrientation;
        private string _symbolTranslation;
        private string _highlightColor;
        private string _lineWidthUnits;
        private string _tintColor;
        private string _transparentColor;
        /// <summary>
        /// The themes collection is created here, so a new layer has an empty, non-null Themes.
        /// </summary>
        private ObservableCollectionEx<Theme> _themes = new ObservableCollectionEx<Theme>();

        /// <summary>Shape used when a symbol clause cannot be read: the filled circle of the TeltaTro symbol set.</summary>
        public static string DefaultSymbolShape => "TeltaTro3:34";


        public bool Visible
        {
            get => _visible;
            set
            {
                if (value == _visible) return;
                _visible = value;
                OnPropertyChanged();
            }
        }

        public string StyleType
        {
            get => _styleType;
            set
            {
                if (value == _styleType) return;
                // StyleType is free text. These setters accept any value, not only "Vector".
                _styleType = value;
                OnPropertyChanged();
            }
        }

        public double Opacity
        {
            get => _opacity;
            set
            {
                // Opacity is stored as given, with no clamp to the 0 to 1 range its default
                // suggests.
                if (value.Equals(_opacity)) return;
                _opacity = value;
                OnPropertyChanged();
            }
        }

        public string ZoomUnit
        {
            get => _zoomUnit;
            set
            {
                if (value == _zoomUnit) return;
                _zoomUnit = value;
                OnPropertyChanged();
            }
        }

        public double MinZoom
        {
            get => _minZoom;
            set
            {
                // MinZoom and MaxZoom are set independently. These setters do not keep MinZoom at
                // or below MaxZoom.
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

        public bool ZoomLayered
        {
            get => _zoomLayered;
            set
            {
                if (value == _zoomLayered) return;
                _zoomLayered = value;
                OnPropertyChanged();
            }
        }

        public int Brightness
        {
            get => _brightness;
            set
            {
                // Brightness and Contrast are ints compared with ==, starting at 50. Any int is
                // stored, with no range check here.
                if (value == _brightness) return;
                _brightness = value;
                OnPropertyChanged();
            }
        }

        public int Contrast
        {
            get => _contrast;
            set
            {
                if (value == _contrast) return;
                _contrast = value;
                OnPropertyChanged();
            }
        }

        public bool Grayscale
        {
            get => _grayscale;
            set
            {
                if (value == _grayscale) return;
                _grayscale = value;
                OnPropertyChanged();
            }
        }

        public bool Wireframe
        {
            get => _wireframe;
            set
            {
                if (value == _wireframe) return;
                _wireframe = value;
                OnPropertyChanged();
            }
        }

        public string SymbolSizeScale
        {
            get => _symbolSizeScale;
            set
            {
                if (value == _symbolSizeScale) return;
                _symbolSizeScale = value;
                OnPropertyChanged();
            }
        }

        public string SymbolShapeOrientation
        {
            get => _symbolShapeOrientation;
            set
            {
                if (value == _symbolShapeOrientation) return;
                _symbolShapeOrientation = value;
                OnPropertyChanged();
            }
        }

        public string SymbolTranslation
        {
            get => _symbolTranslation;
            set
            {
                if (value == _symbolTranslation) return;
                _symbolTranslation = value;
                OnPropertyChanged();
            }
        }

        public string HighlightColor
        {
            get => _highlightColor;
            set
            {
                if (value == _highlightColor) return;
                _highlightColor = value;
                OnPropertyChanged();
            }
        }

        public string LineWidthUnits
        {
            get => _lineWidthUnits;
            set
            {
                if (value == _lineWidthUnits) return;
                _lineWidthUnits = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The point type the layer panel picks (see PointTypes); the writers read it as
        /// SymbolType ("circle" or "icon"; with labels they add "+text").
        /// </summary>
        [JsonIgnore]
        public string PointType
        {
            // PointType has no field of its own. It reads and writes the inherited SymbolType, and
            // [JsonIgnore] keeps the value serialized only once, under SymbolType.
            get => SymbolType;
            set
            {
                // A real change goes through SymbolType's setter, which raises SymbolType, and
                // then this setter raises PointType through CallerMemberName. Assigning the
                // current value returns before either event.
                if (value == SymbolType) return;
                SymbolType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The choices of PointType: the symbol types the symbol clause parser gives.</summary>
        public static string[] PointTypes { get; } = { "circle", "icon" };

        public string TintColor
        {
            get => _tintColor;
            set
            {
                // TintColor and TransparentColor start null and are stored as given text.
                if (value == _tintColor) return;
                _tintColor = value;
                OnPropertyChanged();
            }
        }

        public string TransparentColor
        {
            get => _transparentColor;
            set
            {
                if (value == _transparentColor) return;
                _transparentColor = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollectionEx<Theme> Themes
        {
            get => _themes;
            set
            {
                // The static Equals returns true for the same instance or for two nulls, and
                // otherwise defers to the collection's own Equals. Swapping in another collection
                // raises Themes, while adding or removing themes inside the collection does not
                // raise it here.
                if (Equals(value, _themes)) return;
                _themes = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// One bin of a theme: a single value or a range, and its style.
    /// </summary>
    public class ThemeBin : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Every bin carries both a single Value and a range. Value starts null and the range runs
        /// from 0 to 0, and neither is checked against the other.
        /// </summary>
        private string _value;
        private double _rangeStart;
        private double _rangeEnd;
        /// <summary>
        /// Each bin creates its own ThemeStyle, so editing one bin's style never changes another's.
        /// </summary>
        private ThemeStyle _style = new ThemeStyle();

        public string Value
        {
            get => _value;
            set
            {
                if (value == _value) return;
                _value = value;
                OnPropertyChanged();
            }
        }

        public double RangeStart
        {
            get => _rangeStart;
            set
            {
                // RangeStart and RangeEnd are set independently, with no check that the start lies
                // below the end.
                if (value.Equals(_rangeStart)) return;
                _rangeStart = value;
                OnPropertyChanged();
            }
        }

        public double RangeEnd
        {
            get => _rangeEnd;
            set
            {
                if (value.Equals(_rangeEnd)) return;
                _rangeEnd = value;
                OnPropertyChanged();
            }
        }

        public ThemeStyle Style
        {
            get => _style;
            set
            {
                // Replacing Style raises Style here. Edits made inside the ThemeStyle raise only
                // on that object's own event, not on the bin's.
                if (Equals(value, _style)) return;
                _style = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A theme taken from the map: ranges, unique values or graduated symbols on one expression.
    /// </summary>
    public class Theme : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults: Visible is true, VaryStyleBy "All", BinCount 0 and RoundBy 0. The text
        /// settings start null.
        /// </summary>
        private string _id;
        private string _name;
        private string _type;
        private string _expression;
        /// <summary>
        /// BinCount is stored apart from Bins. Setting it does not add or remove bins.
        /// </summary>
        private int _binCount;
        private bool _visible = true;
        private bool _ignoreZerosOrNull;
        private double _roundBy;
        private string _distributionMethod;
        private string _varyStyleBy = "All";
        private string _graduationMethodVaryBy;
        private bool _showNegativeValueSymbol;
        private double _valueAtMax;
        /// <summary>
        /// Bins is a plain List, so adding or removing bins raises no event. Only assigning a
        /// different list raises Bins.
        /// </summary>
        private List<ThemeBin> _bins = new List<ThemeBin>();
        /// <summary>
        /// DefaultStyle and NegativeSymbolStyle start as two separate ThemeStyle instances with
        /// ThemeStyle's defaults, so editing one leaves the other alone.
        /// </summary>
        private ThemeStyle _defaultStyle = new ThemeStyle();
        private ThemeStyle _negativeSymbolStyle = new ThemeStyle();

        public string Id
        {
            get => _id;
            set
            {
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

        public string Expression
        {
            get => _expression;
            set
            {
                if (value == _expression) return;
                _expression = value;
                OnPropertyChanged();
            }
        }

        public int BinCount
        {
            get => _binCount;
            set
            {
                if (value == _binCount) return;
                _binCount = value;
                OnPropertyChanged();
            }
        }

        public bool Visible
        {
            get => _visible;
            set
            {
                if (value == _visible) return;
                _visible = value;
                OnPropertyChanged();
            }
        }

        public bool IgnoreZerosOrNull
        {
            get => _ignoreZerosOrNull;
            set
            {
                if (value == _ignoreZerosOrNull) return;
                _ignoreZerosOrNull = value;
                OnPropertyChanged();
            }
        }

        public double RoundBy
        {
            get => _roundBy;
            set
            {
                if (value.Equals(_roundBy)) return;
                _roundBy = value;
                OnPropertyChanged();
            }
        }

        public string DistributionMethod
        {
            get => _distributionMethod;
            set
            {
                if (value == _distributionMethod) return;
                _distributionMethod = value;
                OnPropertyChanged();
            }
        }

        public string VaryStyleBy
        {
            get => _varyStyleBy;
            set
            {
                if (value == _varyStyleBy) return;
                _varyStyleBy = value;
                OnPropertyChanged();
            }
        }

        public string GraduationMethodVaryBy
        {
            get => _graduationMethodVaryBy;
            set
            {
                if (value == _graduationMethodVaryBy) return;
                _graduationMethodVaryBy = value;
                OnPropertyChanged();
            }
        }

        public bool ShowNegativeValueSymbol
        {
            get => _showNegativeValueSymbol;
            set
            {
                if (value == _showNegativeValueSymbol) return;
                _showNegativeValueSymbol = value;
                OnPropertyChanged();
            }
        }

        public double ValueAtMax
        {
            get => _valueAtMax;
            set
            {
                // ValueAtMax starts at 0 and uses double.Equals, like the other doubles.
                if (value.Equals(_valueAtMax)) return;
                _valueAtMax = value;
                OnPropertyChanged();
            }
        }

        public List<ThemeBin> Bins
        {
            get => _bins;
            set
            {
                // Bins, DefaultStyle and NegativeSymbolStyle use the static Equals, so they raise
                // only when a different instance, or null, is assigned.
                if (Equals(value, _bins)) return;
                _bins = value;
                OnPropertyChanged();
            }
        }

        public ThemeStyle DefaultStyle
        {
            get => _defaultStyle;
            set
            {
                if (Equals(value, _defaultStyle)) return;
                _defaultStyle = value;
                OnPropertyChanged();
            }
        }

        public ThemeStyle NegativeSymbolStyle
        {
            get => _negativeSymbolStyle;
            set
            {
                if (Equals(value, _negativeSymbolStyle)) return;
                _negativeSymbolStyle = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// One extra layer setting written into the page as a deck.gl/MapLibre property (Key: Value), with the prompt and editor type the layer panel shows.
    /// </summary>
    public class LayerProperty : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// The text settings start null and Hidden starts false. The setters store whatever the
        /// layer panel or loader gives.
        /// </summary>
        private string _key;
        private string _value;
        private string _outputType;
        private string _inputType;
        private string _prompt;
        private string _helpText;
        private bool _hidden;
        private string _extensions;
        private string _group;
        private string _defaultValue;
        /// <summary>
        /// Choices starts as an empty list and Properties as an empty collection. Either can later
        /// be set to null through its setter, a case that CreateDeepCopy handles.
        /// </summary>
        private List<string> _choices = new List<string>();
        private ObservableCollectionEx<LayerProperty> _properties = new ObservableCollectionEx<LayerProperty>();

        /// <summary>A copy of this property and its sub-properties, so a dialog can edit it without touching the layer.</summary>
        public LayerProperty CreateDeepCopy()
        {
            // MemberwiseClone copies every field: strings and bools carry over as they are, and
            // reference fields are shared. The following steps replace the shared reference fields
            // the copy must own.
            var copy = (LayerProperty)MemberwiseClone();
            // Inside the class, a field-like event can be assigned directly. Clearing it stops
            // changes made to the copy from reaching handlers subscribed to the original.
            copy.PropertyChanged = null;
            // Strings are immutable, so a new list holding the same strings lets the copy's
            // choices be edited apart from the original's. A null list stays null.
            copy._choices = _choices == null ? null : new List<string>(_choices);
            // The copy always gets a fresh collection, even when the original's is null, so a
            // copied property never has null Properties.
            copy._properties = new ObservableCollectionEx<LayerProperty>();
            // Each sub-property is copied by this same method, so the whole tree is copied at
            // every depth. A property with two children, each holding one child, yields five new
            // objects.
            if (_properties != null)
                foreach (var p in _properties)
                    copy._properties.Add(p.CreateDeepCopy());
            // The original is left untouched, and nothing writes the copy's edits back, so
            // applying them is up to the caller.
            return copy;
        }


        public string Key
        {
            get => _key;
            set
            {
                if (value == _key) return;
                _key = value;
                OnPropertyChanged();
            }
        }

        public string Value
        {
            get => _value;
            set
            {
                if (value == _value) return;
                _value = value;
                OnPropertyChanged();
            }
        }

        public string OutputType
        {
            get => _outputType;
            set
            {
                if (value == _outputType) return;
                _outputType = value;
                OnPropertyChanged();
            }
        }

        public string InputType
        {
            get => _inputType;
            set
            {
                if (value == _inputType) return;
                _inputType = value;
                OnPropertyChanged();
            }
        }

        public string Prompt
        {
            get => _prompt;
            set
            {
                if (value == _prompt) return;
                _prompt = value;
                OnPropertyChanged();
            }
        }

        public string HelpText
        {
            get => _helpText;
            set
            {
                if (value == _helpText) return;
                _helpText = value;
                OnPropertyChanged();
            }
        }

        public bool Hidden
        {
            get => _hidden;
            set
            {
                if (value == _hidden) return;
                _hidden = value;
                OnPropertyChanged();
            }
        }

        public string Extensions
        {
            get => _extensions;
            set
            {
                if (value == _extensions) return;
                _extensions = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Extensions under the name the variable editor binds (Property.Extension).</summary>
        [JsonIgnore]
        public string Extension
        {
            // Extension has no field of its own. Both names read and write the stored Extensions,
            // and a change is announced only as Extensions, because the write passes through that
            // setter.
            get => Extensions;
            set => Extensions = value;
        }

        /// <summary>The value a new property of this input type starts with.</summary>
        public string DefaultValue
        {
            // DefaultValue is stored as plain text, like Value. Setting it does not change Value.
            get => _defaultValue;
            set
            {
                if (value == _defaultValue) return;
                _defaultValue = value;
                OnPropertyChanged();
            }
        }

        public string Group
        {
            get => _group;
            set
            {
                if (value == _group) return;
                _group = value;
                OnPropertyChanged();
            }
        }

        public List<string> Choices
        {
            get => _choices;
            set
            {
                // Choices and Properties compare instances with the static Equals. Adding or
                // removing items inside the existing list or collection raises nothing here.
                if (Equals(value, _choices)) return;
                _choices = value;
                OnPropertyChanged();
            }
        }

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
        /// Each property, sub-properties included, raises on its own event. A listener on a parent
        /// does not hear edits made to its children.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Label settings of a layer, taken from the map layer's label settings.
    /// </summary>
    public class LabelProperties : CrossAppDomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults: the halo is off, with colour "255,255,255" and width 2. Opacity is 1, Maxwidth
        /// 12, the baseline Center and the anchor Middle. Position and LabelWordBreak have no
        /// initializer, so they start at their enums' 0 members, Center and BreakWord.
        /// </summary>
        private bool _autoLabel;
        private string _labelExpression;
        /// <summary>
        /// The font starts as its own instance. The Color and BackgroundColor aliases below write
        /// into it.
        /// </summary>
        private LabelFont _labelFont = new LabelFont();
        private bool _halo;
        private string _haloColor = "255,255,255";
        private double _haloWidth = 2;
        private double _opacity = 1;
        private LabelPosition _position;
        /// <summary>
        /// Without this initializer the field would start at 0, which is Top.
        /// </summary>
        private AlignmentBaseLine _lableAlignmentBaseLineLabel = AlignmentBaseLine.Center;
        private Anchor _labelAnchor = Anchor.Middle;
        private WordBreak _labelWordBreak;
        private double _maxwidth = 12;
        private double _labelOffsetX;
        private double _labelOffsetY;
        private int _labelLines;
        private double _rotation;
        private bool _abbreviation;
        private bool _allowCallouts;
        private bool _allowDuplicates;
        private bool _allowOverlap;
        private bool _autoPosition;
        private bool _autoSizes;
        private bool _labelCurvedBestPosition;
        private bool _labelCurvedFallback;
        private int _labelCurvedOverhangPercentage;
        private int _labelOrientation;
        private int _maxLabelCount;
        private bool _partialLableObjects;
        private int _positionRetry;
        private bool _suppressIfNoFit;

        /// <summary>Label position around the anchor point, numbered as MapBasic numbers them (centre 0, then top-left to bottom-right).</summary>
        public enum LabelPosition
        {
            /// <summary>
            /// The numbering is implicit: Center 0, TopLeft 1, Top 2, TopRight 3, Left 4, Right 5,
            /// BottomLeft 6, Bottom 7 and BottomRight 8. Inserting or reordering members changes
            /// every number after the change.
            /// </summary>
            Center,
            TopLeft,
            Top,
            TopRight,
            Left,
            Right,
            BottomLeft,
            Bottom,
            BottomRight
        }

        public enum AlignmentBaseLine
        {
            /// <summary>
            /// Top is 0, Center 1 and Bottom 2.
            /// </summary>
            Top,
            Center,
            Bottom
        }

        public enum Anchor
        {
            /// <summary>
            /// Start is 0, Middle 1 and End 2. _labelAnchor is set to Middle explicitly, or it
            /// would start at Start.
            /// </summary>
            Start,
            Middle,
            End
        }

        public enum WordBreak
        {
            /// <summary>
            /// BreakWord is 0, so it is the starting value of _labelWordBreak, which has no
            /// initializer.
            /// </summary>
            BreakWord,
            BreakAll
        }


        public bool AutoLabel
        {
            get => _autoLabel;
            set
            {
                if (value == _autoLabel) return;
                _autoLabel = value;
                OnPropertyChanged();
            }
        }

        public string LabelExpression
        {
            get => _labelExpression;
            set
            {
                if (value == _labelExpression) return;
                _labelExpression = value;
                OnPropertyChanged();
            }
        }

        public LabelFont LabelFont
        {
            get => _labelFont;
            set
            {
                // Replacing the font raises LabelFont. Edits made directly on the font raise only
                // on the font's own event.
                if (Equals(value, _labelFont)) return;
                _labelFont = value;
                OnPropertyChanged();
            }
        }

        public bool Halo
        {
            get => _halo;
            set
            {
                if (value == _halo) return;
                _halo = value;
                OnPropertyChanged();
            }
        }

        public string HaloColor
        {
            get => _haloColor;
            set
            {
                if (value == _haloColor) return;
                _haloColor = value;
                OnPropertyChanged();
                // HaloColor also raises OutlineColor, because OutlineColor has no field and reads
                // HaloColor. Setting OutlineColor comes back through here, so both names are
                // announced whichever one is set.
                OnPropertyChanged(nameof(OutlineColor));
            }
        }

        public double HaloWidth
        {
            get => _haloWidth;
            set
            {
                if (value.Equals(_haloWidth)) return;
                _haloWidth = value;
                OnPropertyChanged();
            }
        }

        public double Opacity
        {
            get => _opacity;
            set
            {
                if (value.Equals(_opacity)) return;
                _opacity = value;
                OnPropertyChanged();
            }
        }

        public LabelPosition Position
        {
            get => _position;
            set
            {
                // Enum == compares the underlying numbers, so assigning the same position raises
                // nothing.
                if (value == _position) return;
                _position = value;
                OnPropertyChanged();
                // Placement is an alias of Position, so both names are announced on every real
                // change.
                OnPropertyChanged(nameof(Placement));
            }
        }

        /// <summary>Position under the name the layer panel binds (label placement).</summary>
        [JsonIgnore]
        public LabelPosition Placement
        {
            get => Position;
            set => Position = value;
        }

        /// <summary>The label text colour the layer panel binds; the writers read it from LabelFont.ForegroundColor.</summary>
        [JsonIgnore]
        public string Color
        {
            // The null-conditional read means that with LabelFont set to null, Color reads as null
            // instead of throwing.
            get => LabelFont?.ForegroundColor;
            set
            {
                // A null font is first replaced with a new LabelFont, which raises LabelFont, so
                // the write has somewhere to go. The new font starts with its own defaults, so
                // Name and Size become "Arial" and "9".
                if (LabelFont == null) LabelFont = new LabelFont();
                // The font's setter ignores an unchanged colour, but the next line raises Color on
                // every assignment, even a repeated one. On a real change the order is
                // ForegroundColor on the font's event, then Color on this one.
                LabelFont.ForegroundColor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The label background colour the layer panel binds; the writers read it from LabelFont.BackgroundColor.</summary>
        [JsonIgnore]
        public string BackgroundColor
        {
            get => LabelFont?.BackgroundColor;
            set
            {
                // The same null-font fallback as Color: a null LabelFont is replaced with a new
                // one before BackgroundColor is written into it.
                if (LabelFont == null) LabelFont = new LabelFont();
                LabelFont.BackgroundColor = value;
                // Like Color, this raises BackgroundColor even when the font kept its old value.
                // The font's own event fires first, and only on a real change.
                OnPropertyChanged();
            }
        }

        /// <summary>The label outline colour the layer panel binds; the writers draw the outline from HaloColor.</summary>
        [JsonIgnore]
        public string OutlineColor
        {
            // Reads and writes go straight through HaloColor, so the stored value and its JSON key
            // stay HaloColor.
            get => HaloColor;
            set => HaloColor = value;
        }

        /// <summary>
        /// LableAlignmentBaseLineLabel is the serialized name of the baseline setting, and renaming
        /// the property changes its JSON key.
        /// </summary>
        public AlignmentBaseLine LableAlignmentBaseLineLabel
        {
            get => _lableAlignmentBaseLineLabel;
            set
            {
                if (value == _lableAlignmentBaseLineLabel) return;
                _lableAlignmentBaseLineLabel = value;
                OnPropertyChanged();
            }
        }

        public Anchor LabelAnchor
        {
            get => _labelAnchor;
            set
            {
                if (value == _labelAnchor) return;
                _labelAnchor = value;
                OnPropertyChanged();
            }
        }

        public WordBreak LabelWordBreak
        {
            get => _labelWordBreak;
            set
            {
                if (value == _labelWordBreak) return;
                _labelWordBreak = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Maxwidth starts at 12 and is stored unclamped.
        /// </summary>
        public double Maxwidth
        {
            get => _maxwidth;
            set
            {
                if (value.Equals(_maxwidth)) return;
                _maxwidth = value;
                OnPropertyChanged();
            }
        }

        public double LabelOffsetX
        {
            get => _labelOffsetX;
            set
            {
                // LabelOffsetX and LabelOffsetY start at 0 and accept negative values as given.
                if (value.Equals(_labelOffsetX)) return;
                _labelOffsetX = value;
                OnPropertyChanged();
            }
        }

        public double LabelOffsetY
        {
            get => _labelOffsetY;
            set
            {
                if (value.Equals(_labelOffsetY)) return;
                _labelOffsetY = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// LabelLines starts at 0. These setters store any int, negatives included.
        /// </summary>
        public int LabelLines
        {
            get => _labelLines;
            set
            {
                if (value == _labelLines) return;
                _labelLines = value;
                OnPropertyChanged();
            }
        }

        public double Rotation
        {
            get => _rotation;
            set
            {
                // Rotation starts at 0 and is stored as given. Values outside one turn are not
                // wrapped here.
                if (value.Equals(_rotation)) return;
                _rotation = value;
                OnPropertyChanged();
            }
        }

        public bool Abbreviation
        {
            get => _abbreviation;
            set
            {
                if (value == _abbreviation) return;
                _abbreviation = value;
                OnPropertyChanged();
            }
        }

        public bool AllowCallouts
        {
            get => _allowCallouts;
            set
            {
                if (value == _allowCallouts) return;
                _allowCallouts = value;
                OnPropertyChanged();
            }
        }

        public bool AllowDuplicates
        {
            get => _allowDuplicates;
            set
            {
                if (value == _allowDuplicates) return;
                _allowDuplicates = value;
                OnPropertyChanged();
            }
        }

        public bool AllowOverlap
        {
            get => _allowOverlap;
            set
            {
                if (value == _allowOverlap) return;
                _allowOverlap = value;
                OnPropertyChanged();
            }
        }

        public bool AutoPosition
        {
            get => _autoPosition;
            set
            {
                if (value == _autoPosition) return;
                _autoPosition = value;
                OnPropertyChanged();
            }
        }

        public bool AutoSizes
        {
            get => _autoSizes;
            set
            {
                if (value == _autoSizes) return;
                _autoSizes = value;
                OnPropertyChanged();
            }
        }

        public bool LabelCurvedBestPosition
        {
            get => _labelCurvedBestPosition;
            set
            {
                if (value == _labelCurvedBestPosition) return;
                _labelCurvedBestPosition = value;
                OnPropertyChanged();
            }
        }

        public bool LabelCurvedFallback
        {
            get => _labelCurvedFallback;
            set
            {
                if (value == _labelCurvedFallback) return;
                _labelCurvedFallback = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// LabelCurvedOverhangPercentage is an int stored as given, not limited to 0 to 100 by this
        /// setter.
        /// </summary>
        public int LabelCurvedOverhangPercentage
        {
            get => _labelCurvedOverhangPercentage;
            set
            {
                if (value == _labelCurvedOverhangPercentage) return;
                _labelCurvedOverhangPercentage = value;
                OnPropertyChanged();
            }
        }

        public int LabelOrientation
        {
            get => _labelOrientation;
            set
            {
                if (value == _labelOrientation) return;
                _labelOrientation = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// MaxLabelCount and PositionRetry start at 0, and the setters accept any int.
        /// </summary>
        public int MaxLabelCount
        {
            get => _maxLabelCount;
            set
            {
                if (value == _maxLabelCount) return;
                _maxLabelCount = value;
                OnPropertyChanged();
            }
        }

        public bool PartialLableObjects
        {
            get => _partialLableObjects;
            set
            {
                if (value == _partialLableObjects) return;
                _partialLableObjects = value;
                OnPropertyChanged();
            }
        }

        public int PositionRetry
        {
            get => _positionRetry;
            set
            {
                if (value == _positionRetry) return;
                _positionRetry = value;
                OnPropertyChanged();
            }
        }

        public bool SuppressIfNoFit
        {
            get => _suppressIfNoFit;
            set
            {
                if (value == _suppressIfNoFit) return;
                _suppressIfNoFit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A single event carries every label setting, the Placement, Color, BackgroundColor and
        /// OutlineColor aliases included, each under its own name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
