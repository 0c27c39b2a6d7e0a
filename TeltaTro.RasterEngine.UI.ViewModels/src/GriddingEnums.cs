namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>Gridding methods; the byte values are those of the GriddingMethods selector.</summary>
    public enum GriddingMethodType : byte
    {
        Idw = 0,
        RadialBasisFunction = 1,
        MinimumCurvature = 2,
        Stamping = 3,
        NearestNeighbour = 4,
        NaturalNeighbour = 5,
        DataDensity = 6,
        DataDensityMean = 7
    }

    /// <summary>Heatmap methods of the HeatmapMethods selector.</summary>
    public enum HeatmapConstants : byte
    {
        DataDensity = 0,
        DataDensityMean = 1,
        DataDensityDistance = 2,
        DataDensityWeight = 3
    }

    /// <summary>Search shapes of the GriddingSearchModes selector.</summary>
    public enum SearchMode : byte
    {
        Square = 0,
        Circle = 1,
        Ellipse = 2
    }

    /// <summary>Units of distance parameters of the ParameterUnitTypes selector.</summary>
    public enum GriddingParameterUnitType : byte
    {
        CellUnit = 0,
        MapUnit = 1
    }

    /// <summary>The gridding tools opened by the 020 ribbon commands.</summary>
    public enum GridCreationMethodTypes
    {
        Interpolation,
        AssignmentExpression,
        Heatmap,
        LidarAnalysis,
        LidarAnalysis_Elevation
    }

    /// <summary>Kinds of input files of multi-file gridding.</summary>
    public enum RasterInterpolationInputFileType
    {
        ASCII,
        TAB,
        LAS,
        RASTER
    }

    /// <summary>LAS point filter rule and return rule codes (values of the LasFilterRuleVM selectors).</summary>
    public static class Grid
    {
        public static class GridLasFilterRule
        {
            public const int All = 0;
            public const int LasClassCode = 1;
            public const int Percentile = 2;
            public const int Surface = 3;
            public const int Intensity = 4;
            public const int ScanAngle = 5;
            public const int BitFlag = 6;
            public const int Line = 7;
        }

        public static class GridLasReturnFilterRule
        {
            public const int All = 0;
            public const int Return = 1;
            public const int Range = 2;
            public const int ReturnCount = 3;
            public const int ReturnSetCount = 4;
            public const int ReturnCountRange = 5;
            public const int ReturnSetCountRange = 6;
        }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    /// <summary>Surfaces of the slope/aspect tool.</summary>
    public enum GridType
    {
        Slope,
        Aspect,
        Curvature
    }
}
