// Stand-in for the host's TeltaTro.Types object model (served by the native engine): layer display settings and
// thematic-layer properties (the values the engine reports for a layer; the stand-in keeps what is set).
using System;
using System.Collections.Generic;

namespace TeltaTro.Types.Data
{
    /// <summary>How a layer's own style is overridden.</summary>
    public enum DisplayMode
    {
        Off = 0,
        Default = Off,
        OverrideStyle,
        OverrideThemes,
        Graphic,
    }

    public enum ZoomUnit
    {
        mi,
        km,
        m,
        ft,
        @in,
        cm,
        mm,
        yd,
        nmi,
    }

    public enum RangeDistributionMethodType
    {
        EqualCount,
        EqualRanges,
        NaturalBreak,
        StandardDeviation,
        Quantile,
        Custom,
    }

    public enum ThemeVaryStyle
    {
        All,
        Color,
        Size,
        None,
    }

    public enum GraduationMethodVaryBy
    {
        SquareRoot,
        Constant,
        Logarithmic,
    }

    /// <summary>A theme layer's kind, named as the 3D page writer reads it (ThemeType.ToString(), in lower case).</summary>
    public enum ThemeLayerKind
    {
        None,
        Ranges,
        Unique,
        Graduated,
        DotDensity,
        BarChart,
        PieChart,
        Grid,
    }

    /// <summary>MapBasic style clauses ("Pen (1,2,0)", "Brush (2,16777215,16777215)", "Symbol (…)", "Font (…)").</summary>
    public partial class ThemeStyle
    {
        public string PenClause { get; set; }
        public string LineClause { get; set; }
        public string BrushClause { get; set; }
        public string SymbolClause { get; set; }
        public string FontClause { get; set; }
    }

    /// <summary>The zoom range in which a layer shows.</summary>
    public partial class ZoomRange
    {
        public ZoomUnit Unit { get; set; } = ZoomUnit.mi;
        public double MinZoom { get; set; }
        public double MaxZoom { get; set; }
    }

    /// <summary>A layer's display settings.</summary>
    public partial interface ILayerDisplayProperties
    {
        ZoomRange ZoomRange { get; }
        int Translucency { get; }
    }

    /// <summary>Display settings of a vector layer.</summary>
    public partial interface IDisplayLayerDisplayProperties : ILayerDisplayProperties
    {
        DisplayMode LayerDisplayMode { get; }
        ThemeStyle StyleOverride { get; }
    }

    /// <summary>Display settings of a raster layer.</summary>
    public partial interface IRasterLayerDisplayProperties : ILayerDisplayProperties
    {
        int Brightness { get; }
        int Contrast { get; }
        bool Grayscale { get; }
    }

    /// <summary>Plain display settings record (vector and raster).</summary>
    public partial class LayerDisplayProperties : IDisplayLayerDisplayProperties, IRasterLayerDisplayProperties
    {
        public ZoomRange ZoomRange { get; set; } = new ZoomRange();
        public int Translucency { get; set; }
        public DisplayMode LayerDisplayMode { get; set; }
        public ThemeStyle StyleOverride { get; set; } = new ThemeStyle();
        public int Brightness { get; set; } = 50;
        public int Contrast { get; set; } = 50;
        public bool Grayscale { get; set; }
    }

    /// <summary>Properties common to all themes.</summary>
    public partial interface IThemeProperties
    {
        IList<string> ThemeExpression { get; }
        bool IgnoreZerosOrNull { get; }
    }

    public partial interface IRangeThemeProperties : IThemeProperties
    {
        ThemeStyle DefaultStyle { get; }
        double RoundBy { get; }
        RangeDistributionMethodType RangeDistributionMethodType { get; }
        ThemeVaryStyle VaryStyle { get; }
    }

    public partial interface IIndividualValueThemeProperties : IThemeProperties
    {
        ThemeStyle DefaultStyle { get; }
        ThemeVaryStyle VaryStyle { get; }
    }

    public partial interface IGraduatedSymbolThemeProperties : IThemeProperties
    {
        ThemeStyle SymbolStyleClause { get; }
        ThemeStyle NegativeSymbolStyleClause { get; }
        GraduationMethodVaryBy MethodVaryBy { get; }
        bool ShowNegativeValueSymbol { get; }
        double ValueAtMax { get; }
    }

    /// <summary>Plain theme properties record.</summary>
    public partial class ThemeProperties : IRangeThemeProperties, IIndividualValueThemeProperties, IGraduatedSymbolThemeProperties
    {
        public IList<string> ThemeExpression { get; } = new List<string>();
        public bool IgnoreZerosOrNull { get; set; }
        public ThemeStyle DefaultStyle { get; set; } = new ThemeStyle();
        public double RoundBy { get; set; }
        public RangeDistributionMethodType RangeDistributionMethodType { get; set; }
        public ThemeVaryStyle VaryStyle { get; set; }
        public ThemeStyle SymbolStyleClause { get; set; } = new ThemeStyle();
        public ThemeStyle NegativeSymbolStyleClause { get; set; } = new ThemeStyle();
        public GraduationMethodVaryBy MethodVaryBy { get; set; }
        public bool ShowNegativeValueSymbol { get; set; }
        public double ValueAtMax { get; set; }
    }

    /// <summary>The range of a range-theme bin.</summary>
    public partial class ThemeRange
    {
        public double MinRange { get; set; }
        public double MaxRange { get; set; }
        public ThemeStyle StyleClause { get; set; } = new ThemeStyle();
    }

    /// <summary>The value of an individual-value-theme bin.</summary>
    public partial class ThemeValue
    {
        public string Value { get; set; }
        public ThemeStyle StyleClause { get; set; } = new ThemeStyle();
    }
}
