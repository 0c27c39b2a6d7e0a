using System.Linq;
using System.Windows;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Map Commands
    /// Note: These values must synch with those defined in RibbonMenu.cfg!
    /// </summary>
    [Command(typeof(MapCommands))]
    public enum MapCommandID
    {
        /// <summary>
        /// Add Aerial Tile Layer
        /// </summary>
        AddBasemapAerial = 128,

        /// <summary>
        /// Add Hybrid Tile Layer
        /// </summary>
        AddBasemapHybrid = 129,

        /// <summary>
        /// Add Road Tile Layer
        /// </summary>
        AddBasemapRoads = 130,

        /// <summary>
        /// Add GeoMap Bronze Style
        /// </summary>
        AddBasemapGeoMapBronze = 133,

        /// <summary>
        /// Add GeoMap Steel Style
        /// </summary>
        AddBasemapGeoMapSteel = 134,

        /// <summary>
        /// Add GeoMap Iron Style
        /// </summary>
        AddBasemapGeoMapIron = 135,

        /// <summary>
        /// Add Precisely Bronze Style
        /// </summary>
        AddBasemapPreciselyBronze = 137,

        /// <summary>
        /// Add Precisely Steel Style
        /// </summary>
        AddBasemapPreciselySteel = 138,

        /// <summary>
        /// Add Precisely Iron Style
        /// </summary>
        AddBasemapPreciselyIron = 139,

        /// <summary>
        /// Add Thematic
        /// </summary>
        AddThematic = 307,

        /// <summary>
        /// Autoscroll On/Off
        /// </summary>
        AutoscrollOnOff = 815,

        /// <summary>
        /// Change View
        /// </summary>
        ChangeView = 805,

        /// <summary>
        /// Clear Cosmetic
        /// </summary>
        ClearCosmetic = 810,

        /// <summary>
        /// Clear Custom Labels
        /// </summary>
        ClearCustomLabels = 814,

        /// <summary>
        /// Clip Region On/Off
        /// </summary>
        ClipRegionOnOff = 813,

        /// <summary>
        /// Clone Mapper
        /// </summary>
        CloneMapper = 811,

        /// <summary>
        /// Clone View (3DMap)
        /// </summary>
        [ShowInMoreCommands(false)]
        CloneView_3DMap = 2105,

        /// <summary>
        /// Create 3DMap
        /// </summary>
        [ShowInMoreCommands(false)]
        Create3Dmap = 817,

        /// <summary>
        /// Create Legend Immediately
        /// </summary>
        CreateLegend = 816,

        /// <summary>
        /// Create Legend Designer
        /// </summary>

        CreateLegendDesigner = 827,

        /// <summary>
        /// Create Legend Pref
        /// </summary>
        CreateLegendPref = 826,

        /// <summary>
        /// Create Prism Map
        /// </summary>
        CreatePrismmap = 818,

        /// <summary>
        /// Create Scalebar
        /// </summary>
        CreateScalebar = 824,

        /// <summary>
        /// Drag Map
        /// </summary>
        DragMap = 1734,

        /// <summary>
        /// Hotlink Options
        /// </summary>
        HotlinkOptions = 2525,

        /// <summary>
        /// Layer Cotrol
        /// </summary>
        LayerControlDialog = 801,

        /// <summary>
        /// Make Selection Editable
        /// </summary>
        MakeSelectionEditable = 821,

        /// <summary>
        /// Map Options
        /// </summary>
        MapOptions = 802,

        /// <summary>
        /// Modify Thematic
        /// </summary>
        ModifyThematic = 308,

        /// <summary>
        /// Move Map To
        /// </summary>
        MoveMapTo = 825,

        /// <summary>
        /// Previous View
        /// </summary>
        PreviousView = 806,

        /// <summary>
        /// Previous View (3DMap)
        /// </summary>
        [ShowInMoreCommands(false)]
        PreviousView_3DMap = 2106,

        /// <summary>
        /// Properties (3DMap)
        /// </summary>
        [ShowInMoreCommands(false)]
        Properties_3DMap = 2102,

        /// <summary>
        /// Refresh Grid Texture (3DMap)
        /// </summary>
        [ShowInMoreCommands(false)]
        RefreshGridTexture_3DMap = 2103,

        /// <summary>
        /// Save Cosmetic
        /// </summary>
        SaveCosmetic = 809,

        /// <summary>
        /// Select All From Selection
        /// </summary>
        SelectAllFromSelection = 820,

        /// <summary>
        /// Set Clip Region
        /// </summary>
        SetClipRegion = 812,

        /// <summary>
        /// View Entire Grid (3DMap)
        /// </summary>
        [ShowInMoreCommands(false)]
        ViewEntireGrid_3DMap = 2101,

        /// <summary>
        /// View Entire Layer
        /// </summary>
        ViewEntireLayer = 807,

        /// <summary>
        /// View Entire Map
        /// </summary>
        ViewEntireMap = 840,

        /// <summary>
        /// View Entire Selection Layer
        /// </summary>
        ViewEntireSelectionLayer = 819,

        /// <summary>
        /// View Entire Selected Objects
        /// </summary>
        ViewEntireSelectedObjects = 841,

        /// <summary>
        /// View Nearest Tile Server Level
        /// </summary>
        ViewNearestTileServerLevel = 828,

        /// <summary>
        /// Viewpoint Control (3DMap)
        /// </summary>
        [ShowInMoreCommands(false)]
        ViewpointControl_3DMap = 2107,

        /// <summary>
        /// Wireframe (3DMap)
        /// </summary>
        [ShowInMoreCommands(false)]
        Wireframe_3DMap = 2104,

        /// <summary>
        /// Workspace Explorer
        /// </summary>
        WorkspaceExplorer = 829,

        /// <summary>
        /// Lock Scale
        /// </summary>
        LockScale = 838,
        /// <summary>
        /// Selectable Label
        /// </summary>
        SelectableLabels = 839,

        /// <summary>
        /// Snap with Node
        /// </summary>
        SnapToNode = 842,

        /// <summary>
        /// Redraw Toggle
        /// </summary>
        RedrawOnOff = 843,

        /// <summary>
        /// Adornment Properties
        /// </summary>
        [ShowInMoreCommands(false)]
        AdornmentProperties = 2401,

        /// <summary>
        /// Remove Adornment
        /// </summary>
        [ShowInMoreCommands(false)]
        RemoveAdornment = 2402,
		/// <summary>
		/// Temporal Settings For Time-Enabled Layers
		/// </summary>
		LayerTimeSettings = 860,
		/// <summary>
		/// Embeds a Theme Legend onto the Map Visualization
		/// </summary>
		EmbedThemeLegend = 861,
		/// <summary>
		/// Play the time series on the visualization if the time slider exists, otherwise the command replays time animation again.
		/// If active theme replay mode is ignore the time has no effect.
		/// </summary>
		PlayTimeSeries = 862,
		/// <summary>
		/// Export the available time series from the start to the end of the application window
		/// </summary>
		ExportTimeSeries = 863,
		/// <summary>
		/// Create a smart text adornment that can change the default text adornment depend on the zoom levels
		/// </summary>
		SmartTextAdornment = 864,
        /// <summary>
        /// Change the current coordinate system of the map visualization
        /// </summary>
        ChangeMapProjection = 865,
        /// <summary>
        /// Remove an embedded theme legend
        /// </summary>
        RemoveEmbedThemeLegend = 1905


    }
}
