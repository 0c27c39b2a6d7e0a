// Stand-in for the host's TeltaTro.Types object model (served by the native engine): the enums.
using System;

namespace TeltaTro.Types
{
    public enum WindowType
    {
        Unknown = 0,
        Map = 1,
        Mapper = Map,
        Browser = 2,
        Layout = 3,
        Graph = 4,
        Info = 5,
        Ruler = 6,
        Legend = 7,
        Statistics = 8,
        MapBasic = 9,
        Message = 10,
        Help = 11,
        Redistricter = 12,
        LayoutDesigner = 13,
        LegendDesigner = 14,
        Document = 15,
        BrowseAndMap = 16,
        ComposerView = 17,
        Dbms = 18,
        Layer3D = 19,
        Mapper3D = 20,
        SqlQueryBuilder = 21,
        TaskManager = 22,
        WindowsList = 23,
        Tool = 24,
        PythonConsole = 25,
        Notifications = 26,
    }

    public enum ContextMenuId
    {
        MapContextMenu,
        LegendContextMenu,
        BrowserContextMenu,
        LayoutContextMenu,
        LayerControlContextMenu,
        MapMiniToolBar,
        LayoutMiniToolBar,
    }

    public enum TaskStatus
    {
        None,
        Unknown,
        Ready,
        Running,
        Executing,
        Paused,
        Cancelling,
        Cancelled,
        Canceled = Cancelled,
        Completed,
        Errored,
        Failed = Errored,
    }

    public enum MessageSeverity
    {
        INFO,
        Info = INFO,
        Warning,
        WARNING = Warning,
        Error,
        ERROR = Error,
        FATAL,
    }

    public enum FileType
    {
        None,
        Table,
        Workspace,
        MapBasic,
        Python,
        Tool,
        Connection,
    }

    public enum StatusFields
    {
        StatusBar,
        MapperZoom,
        MapperWidth = MapperZoom,
        MapScale,
        ApproxReadableScale,
        MapLocation,
        MapperView,
        MapperViewHistoricalNote,
        MapperProjection,
        Projection,
        MapperLayer,
        LayerEditability,
        EditLayerPopup,
        MapperSelected,
        SelectedQuery,
        ViewPopup,
        Snap,
        AutoNode,
        AutoTrace,
        Digitizer,
        MiniToolbarCustomizations,
        MiniToolBarCustomizations = MiniToolbarCustomizations,
    }

    public enum LayerType
    {
        Unknown = -1,
        None = 0,
        Normal,
        FeatureLayer = Normal,
        FeatureGeometry,
        Cosmetic,
        Image,
        Raster,
        Grid,
        GridLine,
        Theme,
        ThematicMap,
        TileServer,
        WmsLayer,
    }

    public enum ScriptType
    {
        None,
        Undefined,
        Empty,
        Normal,
        Script,
        TeltaTro,
        TeltaTroSQL,
        TeltaTroSQLSelectUpdate,
        Python,
        Rdbms,
        DbmsSelect,
        Select,
        Insert,
        Update,
        Delete,
        From,
        // A script the SQL parser finds more than one kind of statement in (Dim lines, say) is a MapBasic script.
        Other = Script,
        // The kind of statement under the caret (IntellisenseEditorModelBase) is the script type of that statement.
        SelectScriptType = Select,
        UpdateScriptType = Update,
        DeleteScriptType = Delete,
    }
}

namespace TeltaTro.Enumerators
{
    public enum VideoExportFormat
    {
        AVI,
        MP4,
    }
}
