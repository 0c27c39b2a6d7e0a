using System;
using System.Windows;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Spatial Commands
    /// Note: These values must be in synch with those in SpatialCommands.h in the Common MFC project
    /// </summary>
    [Command(typeof(SpatialCommands))]
    public enum SpatialCommandID
    {
        /// <summary>
        /// Insert Text
        /// </summary>
        InsertText = 1709,

        /// <summary>
        /// Insert Symbol
        /// </summary>
        InsertSymbol = 1711,

        /// <summary>
        /// Insert Line
        /// </summary>
        InsertLine = 1712,

        /// <summary>
        /// Insert Polyline
        /// </summary>
        InsertPolyline = 1713,

        /// <summary>
        /// Insert Polygon
        /// </summary>
        InsertPolygon = 1714,

        /// <summary>
        /// Insert Ellipse
        /// </summary>
        InsertEllipse = 1715,

        /// <summary>
        /// Insert Arc
        /// </summary>
        InsertArc = 1716,

        /// <summary>
        /// Insert Rectangle
        /// </summary>
        InsertRectangle = 1717,

        /// <summary>
        /// Insert Rounded Rectangle
        /// </summary>
        InsertRoundedRectangle = 1718,

        /// <summary>
        /// Buffer
        /// </summary>
        Buffer = 1606,

        /// <summary>
        /// Create Convex Hull
        /// </summary>
        ConvexHull = 1616,

        /// <summary>
        /// Convert To Region
        /// </summary>
        ConvertToRegion = 1607,

        /// <summary>
        /// Convert To Polyline
        /// </summary>
        ConvertToPolyline = 1604,

        /// <summary>
        /// EnCLose
        /// </summary>
        Enclose = 1617,

        /// <summary>
        /// Create Voronoi
        /// </summary>
        Voronoi = 1622,
        /// <summary>
        /// Create Drive Regions
        /// </summary>
        CreateDriveRegions = 1627,

        /// <summary>
        /// Create Drive Regions table
        /// </summary>
        DriveRegionsTable = 425,

        /// <summary>
        /// Check Regions
        /// </summary>
        CheckRegions = 1618,

        /// <summary>
        /// Clean
        /// </summary>
        Clean = 1619,

        /// <summary>
        /// Snap
        /// </summary>
        Snap = 1620,

        /// <summary>
        /// Smooth
        /// </summary>
        Smooth = 1602,

        /// <summary>
        /// UnSmooth
        /// </summary>
        Unsmooth = 1603,

        /// <summary>
        /// LineStyle
        /// </summary>
        LineStyle = 501,

        /// <summary>
        /// RegionStyle
        /// </summary>
        RegionStyle = 502,

        /// <summary>
        /// SymbolStyle
        /// </summary>
        SymbolStyle = 503,

        /// <summary>
        /// TextStyle
        /// </summary>
        TextStyle = 504,

        /// <summary>
        /// Combine
        /// </summary>
        CombineObjects = 1605,

        /// <summary>
        /// Disaggregate
        /// </summary>
        Disaggregate = 1621,

        /// <summary>
        /// SetTarget
        /// </summary>
        SetTarget = 1610,

        /// <summary>
        /// ClearTarget
        /// </summary>
        ClearTarget = 1611,

        /// <summary>
        /// Erase
        /// </summary>
        EraseTarget = 1613,

        /// <summary>
        /// Erase Outside
        /// </summary>
        EraseOutsideTarget = 1614,

        /// <summary>
        /// Split
        /// </summary>
        SplitTarget = 1612,

        /// <summary>
        /// Polyline Split
        /// </summary>
        PolylineSplit = 1623,

        /// <summary>
        /// Polyline Split At Node
        /// </summary>
        PolylineSplitAtNode = 1626,

        /// <summary>
        /// Offset Object
        /// </summary>
        OffsetObject = 1624,

        /// <summary>
        /// RotateObject
        /// </summary>
        RotateObject = 1625,

        /// <summary>
        /// Reshape
        /// </summary>
        Reshape = 1601,

        /// <summary>
        /// Overlay Node
        /// </summary>
        OverlayNode = 1615,

        /// <summary>
        /// Digitizer Setup
        /// </summary>
        DigitizerSetup = 803,

        /// <summary>
        /// Create Voronoi table
        /// </summary>
        VoronoiTable = 420
    }
}
