/*
 * Declares the command objects of each command group as static read-only fields. Each field takes
 * one member of its group's ID enum. Almost every field comes from CommandTable.Create, given that
 * enum member and the class's category resource key. The two custom commands in
 * ApplicationCommands are instead constructed here, given a numeric ID, and then passed to
 * CommandTable.Describe with the same key. Every class is partial, so further members can live in
 * other declarations of the same class. Since the fields are static, every caller reading
 * ToolCommands.ZoomIn, for instance, gets the same single instance.
 */
using System.Windows.Input;
using TeltaTro.Controls.Properties;

namespace TeltaTro.Commands
{
    /// <summary>
    /// The commands of <see cref="ApplicationCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class ApplicationCommands
    {
        /// <summary>
        /// Private const, so each class has its own CategoryKey and the identical name in the other
        /// classes does not clash. Every key is a string literal written out in full, not derived
        /// from the class name, and every command of the group receives it.
        /// </summary>
        private const string CategoryKey = "Command_Category_ApplicationCommands";

        /// <summary>
        /// Field initializers in this declaration run in the order written during type
        /// initialization, so an initializer that read a field further down would see null. The
        /// language fixes no order between this and other partial declarations of the class, so
        /// these initializers must not rely on fields declared there.
        /// </summary>
        public static readonly MapBasicRunMenuCommand NewTable = CommandTable.Create(ApplicationCommandID.NewTable, CategoryKey);
        public static readonly MapBasicRunMenuCommand OpenTable = CommandTable.Create(ApplicationCommandID.OpenTable, CategoryKey);
        public static readonly MapBasicRunMenuCommand CloseTable = CommandTable.Create(ApplicationCommandID.CloseTable, CategoryKey);
        public static readonly MapBasicRunMenuCommand CloseAll = CommandTable.Create(ApplicationCommandID.CloseAll, CategoryKey);
        public static readonly MapBasicRunMenuCommand SaveTable = CommandTable.Create(ApplicationCommandID.SaveTable, CategoryKey);
        public static readonly MapBasicRunMenuCommand SaveCopyAs = CommandTable.Create(ApplicationCommandID.SaveCopyAs, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddWorkspace = CommandTable.Create(ApplicationCommandID.AddWorkspace, CategoryKey);
        public static readonly MapBasicRunMenuCommand SaveWorkspace = CommandTable.Create(ApplicationCommandID.SaveWorkspace, CategoryKey);
        public static readonly MapBasicRunMenuCommand RunMapBasic = CommandTable.Create(ApplicationCommandID.RunMapBasic, CategoryKey);
        public static readonly MapBasicRunMenuCommand PageSetup = CommandTable.Create(ApplicationCommandID.PageSetup, CategoryKey);
        public static readonly MapBasicRunMenuCommand Exit = CommandTable.Create(ApplicationCommandID.Exit, CategoryKey);
        public static readonly MapBasicRunMenuCommand Print = CommandTable.Create(ApplicationCommandID.Print, CategoryKey);
        public static readonly MapBasicRunMenuCommand SaveQuery = CommandTable.Create(ApplicationCommandID.SaveQuery, CategoryKey);
        public static readonly MapBasicRunMenuCommand CloseDBMS = CommandTable.Create(ApplicationCommandID.CloseDBMS, CategoryKey);
        public static readonly MapBasicRunMenuCommand OpenDBMS = CommandTable.Create(ApplicationCommandID.OpenDBMS, CategoryKey);
        public static readonly MapBasicRunMenuCommand OpenUniversalData = CommandTable.Create(ApplicationCommandID.OpenUniversalData, CategoryKey);
        public static readonly MapBasicRunMenuCommand PrintToPDF = CommandTable.Create(ApplicationCommandID.PrintToPDF, CategoryKey);
        public static readonly MapBasicRunMenuCommand OpenWorkspace = CommandTable.Create(ApplicationCommandID.OpenWorkspace, CategoryKey);
        public static readonly MapBasicRunMenuCommand SaveCurrentWorkspace = CommandTable.Create(ApplicationCommandID.SaveCurrentWorkspace, CategoryKey);
        public static readonly MapBasicRunMenuCommand SaveWindowAs = CommandTable.Create(ApplicationCommandID.SaveWindowAs, CategoryKey);
        public static readonly MapBasicRunMenuCommand GetMapBasicUtilities = CommandTable.Create(ApplicationCommandID.GetMapBasicUtilities, CategoryKey);
        public static readonly MapBasicRunMenuCommand UnloadAllMapBasicTools = CommandTable.Create(ApplicationCommandID.UnloadAllMapBasicTools, CategoryKey);
        public static readonly MapBasicRunMenuCommand RegisterMapBasicTool = CommandTable.Create(ApplicationCommandID.RegisterMapBasicTool, CategoryKey);
        /// <summary>
        /// ApplicationCommands.Import and TableCommands.Import take members of different ID enums.
        /// They are two separate command objects, so code must qualify the name by its class.
        /// </summary>
        public static readonly MapBasicRunMenuCommand Import = CommandTable.Create(ApplicationCommandID.Import, CategoryKey);
        public static readonly MapBasicRunMenuCommand ClearSuspendedEvents = CommandTable.Create(ApplicationCommandID.ClearSuspendedEvents, CategoryKey);
        public static readonly MapBasicRunMenuCommand AboutCopy = CommandTable.Create(ApplicationCommandID.AboutCopy, CategoryKey);
        /// <summary>
        /// Unlike the other fields, this command object is built here with a name string and a null
        /// second argument. The object initializer sets CommandId, the enum member cast to int,
        /// before CommandTable.Describe receives the object together with the category key. The
        /// string literal repeats the field name but is not tied to it, so renaming the field
        /// leaves the string unchanged.
        /// </summary>
        public static readonly CustomCallbackHandlerCommand CustomMapBasicHandler = CommandTable.Describe(new CustomCallbackHandlerCommand("CustomMapBasicHandler", null) { CommandId = (int)ApplicationCommandID.CustomMapBasicHandler }, CategoryKey);
        /// <summary>
        /// Built the same way as CustomMapBasicHandler, but as a CustomMapBasicToolButtonCommand.
        /// The field's type fixes what Describe must hand back here.
        /// </summary>
        public static readonly CustomMapBasicToolButtonCommand CustomToolButton = CommandTable.Describe(new CustomMapBasicToolButtonCommand("CustomToolButton", null) { CommandId = (int)ApplicationCommandID.CustomToolButton }, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="GridlineCommandId"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class GridlineCommands
    {
        /// <summary>
        /// Shared by every gridline command below; each of them differs only in the
        /// GridlineCommandId member it passes.
        /// </summary>
        private const string CategoryKey = "Command_Category_GridlineCommands";

        public static readonly MapBasicRunMenuCommand GridlineCreate = CommandTable.Create(GridlineCommandId.GridlineCreate, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlinePropertiesDialog = CommandTable.Create(GridlineCommandId.GridlinePropertiesDialog, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelAlignmentLeft = CommandTable.Create(GridlineCommandId.GridlineLabelAlignmentLeft, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelAlignmentRight = CommandTable.Create(GridlineCommandId.GridlineLabelAlignmentRight, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelAlignmentAbove = CommandTable.Create(GridlineCommandId.GridlineLabelAlignmentAbove, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelAlignmentBelow = CommandTable.Create(GridlineCommandId.GridlineLabelAlignmentBelow, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelAlignmentHorizontalCenter = CommandTable.Create(GridlineCommandId.GridlineLabelAlignmentHorizontalCenter, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelAlignmentVerticalCenter = CommandTable.Create(GridlineCommandId.GridlineLabelAlignmentVerticalCenter, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelDirectionHorizontal = CommandTable.Create(GridlineCommandId.GridlineLabelDirectionHorizontal, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelDirectionVertical = CommandTable.Create(GridlineCommandId.GridlineLabelDirectionVertical, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelOffset = CommandTable.Create(GridlineCommandId.GridlineLabelOffset, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelMapEdgeOffset = CommandTable.Create(GridlineCommandId.GridlineLabelMapEdgeOffset, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelPlacement = CommandTable.Create(GridlineCommandId.GridlineLabelPlacement, CategoryKey);
        public static readonly MapBasicRunMenuCommand GridlineLabelFormat = CommandTable.Create(GridlineCommandId.GridlineLabelFormat, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="LayerLabelCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class LayerLabelCommands
    {
        /// <summary>
        /// Category key shared by all label-formatting commands of this class.
        /// </summary>
        private const string CategoryKey = "Command_Category_LayerLabelCommands";

        public static readonly MapBasicRunMenuCommand AllCaps = CommandTable.Create(LayerLabelCommandID.AllCaps, CategoryKey);
        /// <summary>
        /// Inside LayerLabelCommands, the simple names Bold, Italic, Underline, FontColor, FontSize
        /// and FontFamily refer to these fields. Code in any declaration of this class that needs a
        /// type or member of the same name from elsewhere must qualify it.
        /// </summary>
        public static readonly MapBasicRunMenuCommand Bold = CommandTable.Create(LayerLabelCommandID.Bold, CategoryKey);
        public static readonly MapBasicRunMenuCommand Expanded = CommandTable.Create(LayerLabelCommandID.Expanded, CategoryKey);
        public static readonly MapBasicRunMenuCommand FontColor = CommandTable.Create(LayerLabelCommandID.FontColor, CategoryKey);
        public static readonly MapBasicRunMenuCommand FontSize = CommandTable.Create(LayerLabelCommandID.FontSize, CategoryKey);
        public static readonly MapBasicRunMenuCommand FontFamily = CommandTable.Create(LayerLabelCommandID.FontFamily, CategoryKey);
        public static readonly MapBasicRunMenuCommand Halo = CommandTable.Create(LayerLabelCommandID.Halo, CategoryKey);
        public static readonly MapBasicRunMenuCommand Highlight = CommandTable.Create(LayerLabelCommandID.Highlight, CategoryKey);
        public static readonly MapBasicRunMenuCommand Italic = CommandTable.Create(LayerLabelCommandID.Italic, CategoryKey);
        public static readonly MapBasicRunMenuCommand Shadow = CommandTable.Create(LayerLabelCommandID.Shadow, CategoryKey);
        public static readonly MapBasicRunMenuCommand Underline = CommandTable.Create(LayerLabelCommandID.Underline, CategoryKey);
        public static readonly MapBasicRunMenuCommand IncreaseFontSize = CommandTable.Create(LayerLabelCommandID.IncreaseFontSize, CategoryKey);
        public static readonly MapBasicRunMenuCommand DecreaseFontSize = CommandTable.Create(LayerLabelCommandID.DecreaseFontSize, CategoryKey);
        public static readonly MapBasicRunMenuCommand BackgroundColor = CommandTable.Create(LayerLabelCommandID.BackgroundColor, CategoryKey);
        public static readonly MapBasicRunMenuCommand AllowDuplicate = CommandTable.Create(LayerLabelCommandID.AllowDuplicate, CategoryKey);
        public static readonly MapBasicRunMenuCommand LabelPartialObject = CommandTable.Create(LayerLabelCommandID.LabelPartialObject, CategoryKey);
        public static readonly MapBasicRunMenuCommand DiscardOverlapLabel = CommandTable.Create(LayerLabelCommandID.DiscardOverlapLabel, CategoryKey);
        public static readonly MapBasicRunMenuCommand PositionRetry = CommandTable.Create(LayerLabelCommandID.PositionRetry, CategoryKey);
        public static readonly MapBasicRunMenuCommand AllowOverlapLabel = CommandTable.Create(LayerLabelCommandID.AllowOverlapLabel, CategoryKey);
        public static readonly MapBasicRunMenuCommand LabelPosition = CommandTable.Create(LayerLabelCommandID.LabelPosition, CategoryKey);
        public static readonly MapBasicRunMenuCommand LineLeaderNone = CommandTable.Create(LayerLabelCommandID.LineLeaderNone, CategoryKey);
        public static readonly MapBasicRunMenuCommand LineLeaderSimple = CommandTable.Create(LayerLabelCommandID.LineLeaderSimple, CategoryKey);
        public static readonly MapBasicRunMenuCommand LineLeaderArrow = CommandTable.Create(LayerLabelCommandID.LineLeaderArrow, CategoryKey);
        public static readonly MapBasicRunMenuCommand LabelUsing = CommandTable.Create(LayerLabelCommandID.LabelUsing, CategoryKey);
        public static readonly MapBasicRunMenuCommand AbbreviationsUsing = CommandTable.Create(LayerLabelCommandID.AbbreviationsUsing, CategoryKey);
        public static readonly MapBasicRunMenuCommand LabelPreview = CommandTable.Create(LayerLabelCommandID.LabelPreview, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="MapCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class MapCommands
    {
        /// <summary>
        /// Category key shared by every map command below.
        /// </summary>
        private const string CategoryKey = "Command_Category_MapCommands";

        /// <summary>
        /// The AddBasemap fields differ only in their MapCommandID member. Each becomes its own
        /// command object, however alike their names are.
        /// </summary>
        public static readonly MapBasicRunMenuCommand AddBasemapAerial = CommandTable.Create(MapCommandID.AddBasemapAerial, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddBasemapHybrid = CommandTable.Create(MapCommandID.AddBasemapHybrid, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddBasemapRoads = CommandTable.Create(MapCommandID.AddBasemapRoads, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddBasemapGeoMapBronze = CommandTable.Create(MapCommandID.AddBasemapGeoMapBronze, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddBasemapGeoMapSteel = CommandTable.Create(MapCommandID.AddBasemapGeoMapSteel, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddBasemapGeoMapIron = CommandTable.Create(MapCommandID.AddBasemapGeoMapIron, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddBasemapPreciselyBronze = CommandTable.Create(MapCommandID.AddBasemapPreciselyBronze, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddBasemapPreciselySteel = CommandTable.Create(MapCommandID.AddBasemapPreciselySteel, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddBasemapPreciselyIron = CommandTable.Create(MapCommandID.AddBasemapPreciselyIron, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddThematic = CommandTable.Create(MapCommandID.AddThematic, CategoryKey);
        public static readonly MapBasicRunMenuCommand AutoscrollOnOff = CommandTable.Create(MapCommandID.AutoscrollOnOff, CategoryKey);
        public static readonly MapBasicRunMenuCommand ChangeView = CommandTable.Create(MapCommandID.ChangeView, CategoryKey);
        public static readonly MapBasicRunMenuCommand ClearCosmetic = CommandTable.Create(MapCommandID.ClearCosmetic, CategoryKey);
        public static readonly MapBasicRunMenuCommand ClearCustomLabels = CommandTable.Create(MapCommandID.ClearCustomLabels, CategoryKey);
        public static readonly MapBasicRunMenuCommand ClipRegionOnOff = CommandTable.Create(MapCommandID.ClipRegionOnOff, CategoryKey);
        public static readonly MapBasicRunMenuCommand CloneMapper = CommandTable.Create(MapCommandID.CloneMapper, CategoryKey);
        public static readonly MapBasicRunMenuCommand CloneView_3DMap = CommandTable.Create(MapCommandID.CloneView_3DMap, CategoryKey);
        public static readonly MapBasicRunMenuCommand Create3Dmap = CommandTable.Create(MapCommandID.Create3Dmap, CategoryKey);
        public static readonly MapBasicRunMenuCommand CreateLegend = CommandTable.Create(MapCommandID.CreateLegend, CategoryKey);
        public static readonly MapBasicRunMenuCommand CreateLegendDesigner = CommandTable.Create(MapCommandID.CreateLegendDesigner, CategoryKey);
        public static readonly MapBasicRunMenuCommand CreateLegendPref = CommandTable.Create(MapCommandID.CreateLegendPref, CategoryKey);
        public static readonly MapBasicRunMenuCommand CreatePrismmap = CommandTable.Create(MapCommandID.CreatePrismmap, CategoryKey);
        public static readonly MapBasicRunMenuCommand CreateScalebar = CommandTable.Create(MapCommandID.CreateScalebar, CategoryKey);
        public static readonly MapBasicRunMenuCommand DragMap = CommandTable.Create(MapCommandID.DragMap, CategoryKey);
        /// <summary>
        /// Separate from TableCommands.HotlinkOptions, which takes a TableCommandID member. The two
        /// are distinct objects sharing one field name.
        /// </summary>
        public static readonly MapBasicRunMenuCommand HotlinkOptions = CommandTable.Create(MapCommandID.HotlinkOptions, CategoryKey);
        public static readonly MapBasicRunMenuCommand LayerControlDialog = CommandTable.Create(MapCommandID.LayerControlDialog, CategoryKey);
        public static readonly MapBasicRunMenuCommand MakeSelectionEditable = CommandTable.Create(MapCommandID.MakeSelectionEditable, CategoryKey);
        public static readonly MapBasicRunMenuCommand MapOptions = CommandTable.Create(MapCommandID.MapOptions, CategoryKey);
        public static readonly MapBasicRunMenuCommand ModifyThematic = CommandTable.Create(MapCommandID.ModifyThematic, CategoryKey);
        public static readonly MapBasicRunMenuCommand MoveMapTo = CommandTable.Create(MapCommandID.MoveMapTo, CategoryKey);
        public static readonly MapBasicRunMenuCommand PreviousView = CommandTable.Create(MapCommandID.PreviousView, CategoryKey);
        public static readonly MapBasicRunMenuCommand PreviousView_3DMap = CommandTable.Create(MapCommandID.PreviousView_3DMap, CategoryKey);
        public static readonly MapBasicRunMenuCommand Properties_3DMap = CommandTable.Create(MapCommandID.Properties_3DMap, CategoryKey);
        public static readonly MapBasicRunMenuCommand RefreshGridTexture_3DMap = CommandTable.Create(MapCommandID.RefreshGridTexture_3DMap, CategoryKey);
        public static readonly MapBasicRunMenuCommand SaveCosmetic = CommandTable.Create(MapCommandID.SaveCosmetic, CategoryKey);
        public static readonly MapBasicRunMenuCommand SelectAllFromSelection = CommandTable.Create(MapCommandID.SelectAllFromSelection, CategoryKey);
        public static readonly MapBasicRunMenuCommand SetClipRegion = CommandTable.Create(MapCommandID.SetClipRegion, CategoryKey);
        public static readonly MapBasicRunMenuCommand ViewEntireGrid_3DMap = CommandTable.Create(MapCommandID.ViewEntireGrid_3DMap, CategoryKey);
        public static readonly MapBasicRunMenuCommand ViewEntireLayer = CommandTable.Create(MapCommandID.ViewEntireLayer, CategoryKey);
        public static readonly MapBasicRunMenuCommand ViewEntireMap = CommandTable.Create(MapCommandID.ViewEntireMap, CategoryKey);
        public static readonly MapBasicRunMenuCommand ViewEntireSelectionLayer = CommandTable.Create(MapCommandID.ViewEntireSelectionLayer, CategoryKey);
        public static readonly MapBasicRunMenuCommand ViewEntireSelectedObjects = CommandTable.Create(MapCommandID.ViewEntireSelectedObjects, CategoryKey);
        public static readonly MapBasicRunMenuCommand ViewNearestTileServerLevel = CommandTable.Create(MapCommandID.ViewNearestTileServerLevel, CategoryKey);
        public static readonly MapBasicRunMenuCommand ViewpointControl_3DMap = CommandTable.Create(MapCommandID.ViewpointControl_3DMap, CategoryKey);
        public static readonly MapBasicRunMenuCommand Wireframe_3DMap = CommandTable.Create(MapCommandID.Wireframe_3DMap, CategoryKey);
        /// <summary>
        /// Separate from WindowCommands.WorkspaceExplorer, which takes a WindowCommandID member.
        /// </summary>
        public static readonly MapBasicRunMenuCommand WorkspaceExplorer = CommandTable.Create(MapCommandID.WorkspaceExplorer, CategoryKey);
        public static readonly MapBasicRunMenuCommand LockScale = CommandTable.Create(MapCommandID.LockScale, CategoryKey);
        public static readonly MapBasicRunMenuCommand SelectableLabels = CommandTable.Create(MapCommandID.SelectableLabels, CategoryKey);
        public static readonly MapBasicRunMenuCommand SnapToNode = CommandTable.Create(MapCommandID.SnapToNode, CategoryKey);
        public static readonly MapBasicRunMenuCommand RedrawOnOff = CommandTable.Create(MapCommandID.RedrawOnOff, CategoryKey);
        public static readonly MapBasicRunMenuCommand AdornmentProperties = CommandTable.Create(MapCommandID.AdornmentProperties, CategoryKey);
        public static readonly MapBasicRunMenuCommand RemoveAdornment = CommandTable.Create(MapCommandID.RemoveAdornment, CategoryKey);
        public static readonly MapBasicRunMenuCommand LayerTimeSettings = CommandTable.Create(MapCommandID.LayerTimeSettings, CategoryKey);
        public static readonly MapBasicRunMenuCommand EmbedThemeLegend = CommandTable.Create(MapCommandID.EmbedThemeLegend, CategoryKey);
        public static readonly MapBasicRunMenuCommand PlayTimeSeries = CommandTable.Create(MapCommandID.PlayTimeSeries, CategoryKey);
        public static readonly MapBasicRunMenuCommand ExportTimeSeries = CommandTable.Create(MapCommandID.ExportTimeSeries, CategoryKey);
        public static readonly MapBasicRunMenuCommand SmartTextAdornment = CommandTable.Create(MapCommandID.SmartTextAdornment, CategoryKey);
        public static readonly MapBasicRunMenuCommand ChangeMapProjection = CommandTable.Create(MapCommandID.ChangeMapProjection, CategoryKey);
        public static readonly MapBasicRunMenuCommand RemoveEmbedThemeLegend = CommandTable.Create(MapCommandID.RemoveEmbedThemeLegend, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="OracleWorkspaceCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class OracleWorkspaceCommands
    {
        /// <summary>
        /// Category key shared by the workspace commands of this class.
        /// </summary>
        private const string CategoryKey = "Command_Category_OracleWorkspaceCommands";

        /// <summary>
        /// These workspace commands take OracleWorkspaceCommandID members and are unrelated objects
        /// to ApplicationCommands.AddWorkspace and SaveWorkspace, which come from
        /// ApplicationCommandID.
        /// </summary>
        public static readonly MapBasicRunMenuCommand CreateWorkspace = CommandTable.Create(OracleWorkspaceCommandID.CreateWorkspace, CategoryKey);
        public static readonly MapBasicRunMenuCommand DeleteWorkspace = CommandTable.Create(OracleWorkspaceCommandID.DeleteWorkspace, CategoryKey);
        public static readonly MapBasicRunMenuCommand EnableOracleVersioning = CommandTable.Create(OracleWorkspaceCommandID.EnableOracleVersioning, CategoryKey);
        public static readonly MapBasicRunMenuCommand DisableOracleVersioning = CommandTable.Create(OracleWorkspaceCommandID.DisableOracleVersioning, CategoryKey);
        public static readonly MapBasicRunMenuCommand MergeTable = CommandTable.Create(OracleWorkspaceCommandID.MergeTable, CategoryKey);
        public static readonly MapBasicRunMenuCommand RefreshOracleTable = CommandTable.Create(OracleWorkspaceCommandID.RefreshOracleTable, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="RedistrictCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class RedistrictCommands
    {
        /// <summary>
        /// Category key shared by the five commands below.
        /// </summary>
        private const string CategoryKey = "Command_Category_RedistrictCommands";

        public static readonly MapBasicRunMenuCommand Assign = CommandTable.Create(RedistrictCommandID.Assign, CategoryKey);
        public static readonly MapBasicRunMenuCommand Target = CommandTable.Create(RedistrictCommandID.Target, CategoryKey);
        public static readonly MapBasicRunMenuCommand Add = CommandTable.Create(RedistrictCommandID.Add, CategoryKey);
        /// <summary>
        /// Separate from TableCommands.Delete, which takes a TableCommandID member.
        /// </summary>
        public static readonly MapBasicRunMenuCommand Delete = CommandTable.Create(RedistrictCommandID.Delete, CategoryKey);
        public static readonly MapBasicRunMenuCommand Options = CommandTable.Create(RedistrictCommandID.Options, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="SpatialCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class SpatialCommands
    {
        /// <summary>
        /// Category key shared by every spatial command below.
        /// </summary>
        private const string CategoryKey = "Command_Category_SpatialCommands";

        public static readonly MapBasicRunMenuCommand InsertText = CommandTable.Create(SpatialCommandID.InsertText, CategoryKey);
        public static readonly MapBasicRunMenuCommand InsertSymbol = CommandTable.Create(SpatialCommandID.InsertSymbol, CategoryKey);
        public static readonly MapBasicRunMenuCommand InsertLine = CommandTable.Create(SpatialCommandID.InsertLine, CategoryKey);
        public static readonly MapBasicRunMenuCommand InsertPolyline = CommandTable.Create(SpatialCommandID.InsertPolyline, CategoryKey);
        public static readonly MapBasicRunMenuCommand InsertPolygon = CommandTable.Create(SpatialCommandID.InsertPolygon, CategoryKey);
        public static readonly MapBasicRunMenuCommand InsertEllipse = CommandTable.Create(SpatialCommandID.InsertEllipse, CategoryKey);
        public static readonly MapBasicRunMenuCommand InsertArc = CommandTable.Create(SpatialCommandID.InsertArc, CategoryKey);
        public static readonly MapBasicRunMenuCommand InsertRectangle = CommandTable.Create(SpatialCommandID.InsertRectangle, CategoryKey);
        public static readonly MapBasicRunMenuCommand InsertRoundedRectangle = CommandTable.Create(SpatialCommandID.InsertRoundedRectangle, CategoryKey);
        /// <summary>
        /// Separate from TableCommands.Buffer, which takes a TableCommandID member, so a caller
        /// must name the class to get the one it wants.
        /// </summary>
        public static readonly MapBasicRunMenuCommand Buffer = CommandTable.Create(SpatialCommandID.Buffer, CategoryKey);
        public static readonly MapBasicRunMenuCommand ConvexHull = CommandTable.Create(SpatialCommandID.ConvexHull, CategoryKey);
        public static readonly MapBasicRunMenuCommand ConvertToRegion = CommandTable.Create(SpatialCommandID.ConvertToRegion, CategoryKey);
        public static readonly MapBasicRunMenuCommand ConvertToPolyline = CommandTable.Create(SpatialCommandID.ConvertToPolyline, CategoryKey);
        public static readonly MapBasicRunMenuCommand Enclose = CommandTable.Create(SpatialCommandID.Enclose, CategoryKey);
        public static readonly MapBasicRunMenuCommand Voronoi = CommandTable.Create(SpatialCommandID.Voronoi, CategoryKey);
        public static readonly MapBasicRunMenuCommand CreateDriveRegions = CommandTable.Create(SpatialCommandID.CreateDriveRegions, CategoryKey);
        public static readonly MapBasicRunMenuCommand DriveRegionsTable = CommandTable.Create(SpatialCommandID.DriveRegionsTable, CategoryKey);
        public static readonly MapBasicRunMenuCommand CheckRegions = CommandTable.Create(SpatialCommandID.CheckRegions, CategoryKey);
        public static readonly MapBasicRunMenuCommand Clean = CommandTable.Create(SpatialCommandID.Clean, CategoryKey);
        public static readonly MapBasicRunMenuCommand Snap = CommandTable.Create(SpatialCommandID.Snap, CategoryKey);
        public static readonly MapBasicRunMenuCommand Smooth = CommandTable.Create(SpatialCommandID.Smooth, CategoryKey);
        public static readonly MapBasicRunMenuCommand Unsmooth = CommandTable.Create(SpatialCommandID.Unsmooth, CategoryKey);
        public static readonly MapBasicRunMenuCommand LineStyle = CommandTable.Create(SpatialCommandID.LineStyle, CategoryKey);
        public static readonly MapBasicRunMenuCommand RegionStyle = CommandTable.Create(SpatialCommandID.RegionStyle, CategoryKey);
        public static readonly MapBasicRunMenuCommand SymbolStyle = CommandTable.Create(SpatialCommandID.SymbolStyle, CategoryKey);
        public static readonly MapBasicRunMenuCommand TextStyle = CommandTable.Create(SpatialCommandID.TextStyle, CategoryKey);
        public static readonly MapBasicRunMenuCommand CombineObjects = CommandTable.Create(SpatialCommandID.CombineObjects, CategoryKey);
        public static readonly MapBasicRunMenuCommand Disaggregate = CommandTable.Create(SpatialCommandID.Disaggregate, CategoryKey);
        public static readonly MapBasicRunMenuCommand SetTarget = CommandTable.Create(SpatialCommandID.SetTarget, CategoryKey);
        public static readonly MapBasicRunMenuCommand ClearTarget = CommandTable.Create(SpatialCommandID.ClearTarget, CategoryKey);
        public static readonly MapBasicRunMenuCommand EraseTarget = CommandTable.Create(SpatialCommandID.EraseTarget, CategoryKey);
        public static readonly MapBasicRunMenuCommand EraseOutsideTarget = CommandTable.Create(SpatialCommandID.EraseOutsideTarget, CategoryKey);
        public static readonly MapBasicRunMenuCommand SplitTarget = CommandTable.Create(SpatialCommandID.SplitTarget, CategoryKey);
        public static readonly MapBasicRunMenuCommand PolylineSplit = CommandTable.Create(SpatialCommandID.PolylineSplit, CategoryKey);
        public static readonly MapBasicRunMenuCommand PolylineSplitAtNode = CommandTable.Create(SpatialCommandID.PolylineSplitAtNode, CategoryKey);
        public static readonly MapBasicRunMenuCommand OffsetObject = CommandTable.Create(SpatialCommandID.OffsetObject, CategoryKey);
        public static readonly MapBasicRunMenuCommand RotateObject = CommandTable.Create(SpatialCommandID.RotateObject, CategoryKey);
        public static readonly MapBasicRunMenuCommand Reshape = CommandTable.Create(SpatialCommandID.Reshape, CategoryKey);
        public static readonly MapBasicRunMenuCommand OverlayNode = CommandTable.Create(SpatialCommandID.OverlayNode, CategoryKey);
        public static readonly MapBasicRunMenuCommand DigitizerSetup = CommandTable.Create(SpatialCommandID.DigitizerSetup, CategoryKey);
        public static readonly MapBasicRunMenuCommand VoronoiTable = CommandTable.Create(SpatialCommandID.VoronoiTable, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="TableCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class TableCommands
    {
        /// <summary>
        /// Category key shared by every table command below.
        /// </summary>
        private const string CategoryKey = "Command_Category_TableCommands";

        public static readonly MapBasicRunMenuCommand RevertTable = CommandTable.Create(TableCommandID.RevertTable, CategoryKey);
        public static readonly MapBasicRunMenuCommand UpdateColumn = CommandTable.Create(TableCommandID.UpdateColumn, CategoryKey);
        public static readonly MapBasicRunMenuCommand Append = CommandTable.Create(TableCommandID.Append, CategoryKey);
        public static readonly MapBasicRunMenuCommand GeoCode = CommandTable.Create(TableCommandID.GeoCode, CategoryKey);
        public static readonly MapBasicRunMenuCommand WebGeoCode = CommandTable.Create(TableCommandID.WebGeoCode, CategoryKey);
        public static readonly MapBasicRunMenuCommand CreatePoints = CommandTable.Create(TableCommandID.CreatePoints, CategoryKey);
        public static readonly MapBasicRunMenuCommand MergeUsingColumn = CommandTable.Create(TableCommandID.MergeUsingColumn, CategoryKey);
        /// <summary>
        /// Separate from SpatialCommands.Buffer, built from TableCommandID instead.
        /// </summary>
        public static readonly MapBasicRunMenuCommand Buffer = CommandTable.Create(TableCommandID.Buffer, CategoryKey);
        public static readonly MapBasicRunMenuCommand Import = CommandTable.Create(TableCommandID.Import, CategoryKey);
        public static readonly MapBasicRunMenuCommand Export = CommandTable.Create(TableCommandID.Export, CategoryKey);
        public static readonly MapBasicRunMenuCommand ModifyStructure = CommandTable.Create(TableCommandID.ModifyStructure, CategoryKey);
        /// <summary>
        /// Separate from RedistrictCommands.Delete, built from TableCommandID instead.
        /// </summary>
        public static readonly MapBasicRunMenuCommand Delete = CommandTable.Create(TableCommandID.Delete, CategoryKey);
        public static readonly MapBasicRunMenuCommand Rename = CommandTable.Create(TableCommandID.Rename, CategoryKey);
        public static readonly MapBasicRunMenuCommand Pack = CommandTable.Create(TableCommandID.Pack, CategoryKey);
        public static readonly MapBasicRunMenuCommand MakeMappable = CommandTable.Create(TableCommandID.MakeMappable, CategoryKey);
        public static readonly MapBasicRunMenuCommand ChangeSymbol = CommandTable.Create(TableCommandID.ChangeSymbol, CategoryKey);
        public static readonly MapBasicRunMenuCommand Unlink = CommandTable.Create(TableCommandID.Unlink, CategoryKey);
        public static readonly MapBasicRunMenuCommand RefreshDBMS = CommandTable.Create(TableCommandID.RefreshDBMS, CategoryKey);
        public static readonly MapBasicRunMenuCommand RasterStyle = CommandTable.Create(TableCommandID.RasterStyle, CategoryKey);
        public static readonly MapBasicRunMenuCommand RasterReg = CommandTable.Create(TableCommandID.RasterReg, CategoryKey);
        public static readonly MapBasicRunMenuCommand UniversalDataRefresh = CommandTable.Create(TableCommandID.UniversalDataRefresh, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddToLibrary = CommandTable.Create(TableCommandID.AddToLibrary, CategoryKey);
        public static readonly MapBasicRunMenuCommand ViewEditMetadata = CommandTable.Create(TableCommandID.ViewEditMetadata, CategoryKey);
        /// <summary>
        /// Separate from MapCommands.HotlinkOptions, built from TableCommandID instead.
        /// </summary>
        public static readonly MapBasicRunMenuCommand HotlinkOptions = CommandTable.Create(TableCommandID.HotlinkOptions, CategoryKey);
        public static readonly MapBasicRunMenuCommand OpenDBMSTable = CommandTable.Create(TableCommandID.OpenDBMSTable, CategoryKey);
        public static readonly MapBasicRunMenuCommand CloseDBMSTable = CommandTable.Create(TableCommandID.CloseDBMSTable, CategoryKey);
        public static readonly MapBasicRunMenuCommand CloseDBMSConnection = CommandTable.Create(TableCommandID.CloseDBMSConnection, CategoryKey);
        public static readonly MapBasicRunMenuCommand CalcColStats = CommandTable.Create(TableCommandID.CalcColStats, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="ToolCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class ToolCommands
    {
        /// <summary>
        /// Category key shared by the tool commands below.
        /// </summary>
        private const string CategoryKey = "Command_Category_ToolCommands";

        public static readonly MapBasicRunMenuCommand Select = CommandTable.Create(ToolCommandID.Select, CategoryKey);
        public static readonly MapBasicRunMenuCommand SearchRadius = CommandTable.Create(ToolCommandID.SearchRadius, CategoryKey);
        public static readonly MapBasicRunMenuCommand SearchBoundary = CommandTable.Create(ToolCommandID.SearchBoundary, CategoryKey);
        public static readonly MapBasicRunMenuCommand PointQuery = CommandTable.Create(ToolCommandID.PointQuery, CategoryKey);
        public static readonly MapBasicRunMenuCommand LabelTool = CommandTable.Create(ToolCommandID.LabelTool, CategoryKey);
        public static readonly MapBasicRunMenuCommand Ruler = CommandTable.Create(ToolCommandID.Ruler, CategoryKey);
        public static readonly MapBasicRunMenuCommand SearchRect = CommandTable.Create(ToolCommandID.SearchRect, CategoryKey);
        public static readonly MapBasicRunMenuCommand SearchPolygon = CommandTable.Create(ToolCommandID.SearchPolygon, CategoryKey);
        public static readonly MapBasicRunMenuCommand Recenter = CommandTable.Create(ToolCommandID.Recenter, CategoryKey);
        public static readonly MapBasicRunMenuCommand ZoomIn = CommandTable.Create(ToolCommandID.ZoomIn, CategoryKey);
        public static readonly MapBasicRunMenuCommand ZoomOut = CommandTable.Create(ToolCommandID.ZoomOut, CategoryKey);
        public static readonly MapBasicRunMenuCommand AddNode = CommandTable.Create(ToolCommandID.AddNode, CategoryKey);
        public static readonly MapBasicRunMenuCommand HotLink = CommandTable.Create(ToolCommandID.HotLink, CategoryKey);
        public static readonly MapBasicRunMenuCommand SelectRasterRegPoint = CommandTable.Create(ToolCommandID.SelectRasterRegPoint, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="WebServicesCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class WebServicesCommands
    {
        /// <summary>
        /// Category key shared by the web-service commands below, as written in this literal.
        /// </summary>
        private const string CategoryKey = "Command_Category_WebServiceCommands";

        public static readonly MapBasicRunMenuCommand OpenWms = CommandTable.Create(WebServicesCommandID.OpenWms, CategoryKey);
        public static readonly MapBasicRunMenuCommand OpenWfs = CommandTable.Create(WebServicesCommandID.OpenWfs, CategoryKey);
        public static readonly MapBasicRunMenuCommand OpenWmts = CommandTable.Create(WebServicesCommandID.OpenWmts, CategoryKey);
        public static readonly MapBasicRunMenuCommand WmsProps = CommandTable.Create(WebServicesCommandID.WmsProps, CategoryKey);
        public static readonly MapBasicRunMenuCommand WfsRefresh = CommandTable.Create(WebServicesCommandID.WfsRefresh, CategoryKey);
        public static readonly MapBasicRunMenuCommand WfsProps = CommandTable.Create(WebServicesCommandID.WfsProps, CategoryKey);
        public static readonly MapBasicRunMenuCommand WmtsProps = CommandTable.Create(WebServicesCommandID.WmtsProps, CategoryKey);
        public static readonly MapBasicRunMenuCommand ServerList = CommandTable.Create(WebServicesCommandID.ServerList, CategoryKey);
    }

    /// <summary>
    /// The commands of <see cref="WindowCommandID"/>, with the texts of their Command_* resources.
    /// </summary>
    public static partial class WindowCommands
    {
        /// <summary>
        /// Category key shared by the window commands below.
        /// </summary>
        private const string CategoryKey = "Command_Category_WindowCommands";

        public static readonly MapBasicRunMenuCommand NewBrowserWindow = CommandTable.Create(WindowCommandID.NewBrowserWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand NewMapWindow = CommandTable.Create(WindowCommandID.NewMapWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand GraphWindow = CommandTable.Create(WindowCommandID.GraphWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand StatusBarWindow = CommandTable.Create(WindowCommandID.StatusBarWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand CustomColors = CommandTable.Create(WindowCommandID.CustomColors, CategoryKey);
        public static readonly MapBasicRunMenuCommand NewLayoutWindow = CommandTable.Create(WindowCommandID.NewLayoutWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand ThreeDWindow = CommandTable.Create(WindowCommandID.ThreeDWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand PrismWindow = CommandTable.Create(WindowCommandID.PrismWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand LegendWindow = CommandTable.Create(WindowCommandID.LegendWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand StatisticsWindow = CommandTable.Create(WindowCommandID.StatisticsWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand MapBasicWindow = CommandTable.Create(WindowCommandID.MapBasicWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand RedistrictWindow = CommandTable.Create(WindowCommandID.RedistrictWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand RedrawWindow = CommandTable.Create(WindowCommandID.RedrawWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand ClearMsgWin = CommandTable.Create(WindowCommandID.ClearMsgWin, CategoryKey);
        public static readonly MapBasicRunMenuCommand RecoverWindows = CommandTable.Create(WindowCommandID.RecoverWindows, CategoryKey);
        public static readonly MapBasicRunMenuCommand LayerControl = CommandTable.Create(WindowCommandID.LayerControl, CategoryKey);
        /// <summary>
        /// Separate from MapCommands.WorkspaceExplorer, built from WindowCommandID instead.
        /// </summary>
        public static readonly MapBasicRunMenuCommand WorkspaceExplorer = CommandTable.Create(WindowCommandID.WorkspaceExplorer, CategoryKey);
        public static readonly MapBasicRunMenuCommand WindowList = CommandTable.Create(WindowCommandID.WindowList, CategoryKey);
        public static readonly MapBasicRunMenuCommand ToolManager = CommandTable.Create(WindowCommandID.ToolManager, CategoryKey);
        public static readonly MapBasicRunMenuCommand TaskManager = CommandTable.Create(WindowCommandID.TaskManager, CategoryKey);
        public static readonly MapBasicRunMenuCommand ConnectionList = CommandTable.Create(WindowCommandID.ConnectionList, CategoryKey);
        public static readonly MapBasicRunMenuCommand InfoWindow = CommandTable.Create(WindowCommandID.InfoWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand MessageWindow = CommandTable.Create(WindowCommandID.MessageWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand RulerWindow = CommandTable.Create(WindowCommandID.RulerWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand NotificationsWindow = CommandTable.Create(WindowCommandID.NotificationsWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand TableList = CommandTable.Create(WindowCommandID.TableList, CategoryKey);
        public static readonly MapBasicRunMenuCommand CloneWindow = CommandTable.Create(WindowCommandID.CloneWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand StatisticsWindowCopy = CommandTable.Create(WindowCommandID.StatisticsWindowCopy, CategoryKey);
        public static readonly MapBasicRunMenuCommand RotateMapMiniToolbar = CommandTable.Create(WindowCommandID.RotateMapMiniToolbar, CategoryKey);
        public static readonly MapBasicRunMenuCommand RotateLayoutMiniToolbar = CommandTable.Create(WindowCommandID.RotateLayoutMiniToolbar, CategoryKey);
        public static readonly MapBasicRunMenuCommand SqlWindow = CommandTable.Create(WindowCommandID.SqlWindow, CategoryKey);
        public static readonly MapBasicRunMenuCommand PythonWindow = CommandTable.Create(WindowCommandID.PythonWindow, CategoryKey);
    }
}
