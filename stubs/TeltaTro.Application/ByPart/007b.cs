// Stand-in for the host's managed bridge (TeltaTro.Application.dll): the pieces that 007's dialogs, windows and
// view models (TeltaTro.Controls part two) call and nobody else holds — the DBMS connection and open-tables
// dialog data, the thematic controller and theme models, the symbol style records, the interop path
// preferences and the host's string table. Written from the callers; they do the plainest real work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GartaTix;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Models;
using TeltaTro.MelsaNex.NativeInterop;

namespace TeltaTro.MelsaNex.Models
{
    /// <summary>Functions whose SQL spelling differs between DBMS kinds.</summary>
    public enum DbmsFunctions
    {
        Avg,
        Any_Value,
        Centroid,
        Point,
        CreateCoordinates,
        Latitude,
        Longitude,
        GeohashFromPoint,
        GeohashParent,
        GeographyFromGeohash,
        GeometryFromGeohash,
        PointFromGeohash,
        GeometryPointFromGeohash
    }

    /// <summary>An open DBMS connection: its handle, what the server supports and how it spells functions.</summary>
    public class Connection
    {
        private readonly Dictionary<DbmsFunctions, string> _functionNames = new Dictionary<DbmsFunctions, string>();

        public Connection()
        {
            _functionNames[DbmsFunctions.Avg] = "AVG";
            _functionNames[DbmsFunctions.Any_Value] = "ANY_VALUE";
            _functionNames[DbmsFunctions.Centroid] = "ST_CENTROID";
            _functionNames[DbmsFunctions.Point] = "ST_POINT";
            _functionNames[DbmsFunctions.CreateCoordinates] = "ST_MAKEPOINT";
            _functionNames[DbmsFunctions.Latitude] = "ST_Y";
            _functionNames[DbmsFunctions.Longitude] = "ST_X";
            _functionNames[DbmsFunctions.GeohashFromPoint] = "ST_GEOHASH";
            _functionNames[DbmsFunctions.GeohashParent] = "LEFT";
            _functionNames[DbmsFunctions.GeographyFromGeohash] = "ST_GEOGFROMGEOHASH";
            _functionNames[DbmsFunctions.GeometryFromGeohash] = "ST_GEOMFROMGEOHASH";
            _functionNames[DbmsFunctions.PointFromGeohash] = "ST_POINTFROMGEOHASH";
            _functionNames[DbmsFunctions.GeometryPointFromGeohash] = "ST_POINTFROMGEOHASH";
        }

        public UIntPtr Handle { get; set; }
        public string Name { get; set; }
        public string ToolKit { get; set; }
        public string OriginalConnectionString { get; set; }
        /// <summary>The connection string as shown to the user.</summary>
        public string ConnectionString { get; set; }
        /// <summary>The quote character of the server's identifiers.</summary>
        public string QuoteChar { get; set; } = "\"";
        public bool SupportsH3 { get; set; }
        public bool SupportsGeohash { get; set; }
        public bool SupportsGeometryAggregation { get; set; }
        public bool SupportsGeographyAggregation { get; set; }

        /// <summary>The server's name of a function.</summary>
        public string FunctionName(DbmsFunctions function)
        {
            string name;
            return _functionNames.TryGetValue(function, out name) ? name : function.ToString().ToUpperInvariant();
        }

        /// <summary>Sets the server's name of a function.</summary>
        public void SetFunctionName(DbmsFunctions function, string name)
        {
            _functionNames[function] = name;
        }

        /// <summary>A call of the function with the given arguments.</summary>
        public string FunctionCall(DbmsFunctions function, params string[] arguments)
        {
            return FunctionName(function) + "(" + string.Join(", ", arguments ?? new string[0]) + ")";
        }

        public override string ToString() => Name;
    }

    /// <summary>Base of the theme models the thematic controller hands out.</summary>
    public class ThemeModelBase
    {
        public int MapId { get; set; }
        public int LayerId { get; set; }
        /// <summary>The theme's field expression and the fields it can use.</summary>
        public string Field { get; set; }
        public List<string> Fields { get; set; } = new List<string>();
        public bool ReplaceLayerStyle { get; set; }

        /// <summary>A copy with its own field list (the core hands out copies of the themes it keeps).</summary>
        internal ThemeModelBase Copy()
        {
            var copy = (ThemeModelBase)MemberwiseClone();
            copy.Fields = new List<string>(Fields);
            return copy;
        }
    }

    /// <summary>Ranged theme: number of ranges and rounding.</summary>
    public class RangeThemeModel : ThemeModelBase
    {
        public int Ranges { get; set; } = 5;
        public string RoundBy { get; set; }
        /// <summary>How the values are split into the ranges.</summary>
        public TeltaTro.Types.Data.RangeDistributionMethodType Method { get; set; }
    }

    /// <summary>Pie chart theme.</summary>
    public class PieThemeModel : ThemeModelBase
    {
        public double MaxSize { get; set; }
        public double ValueAtMaxSize { get; set; }
        public short DimUnits { get; set; }
        public short CurrentUnit { get; set; }
        public int IsGraduationMethod { get; set; }
        public int GraduationMethod { get; set; }
        public bool IsHalfPie { get; set; }
        public short StartAngle { get; set; }
        public short Orientation { get; set; }
    }

    /// <summary>Graduated symbol theme.</summary>
    public class GraduatedSymbolThemeModel : ThemeModelBase
    {
        public TeltaTro.MelsaNex.Dialogs.GraduatedMethodVaryBy Method { get; set; }
        public double MaxSize { get; set; }
        public double ValueAtMaxSize { get; set; }
    }

    /// <summary>Dot density theme.</summary>
    public class DotDensityThemeModel : ThemeModelBase
    {
        public TeltaTro.MelsaNex.Dialogs.ThemeDotDensityMethod Method { get; set; }
        public int DotSize { get; set; }
        public double ValuePerDot { get; set; }
    }

    /// <summary>Bar chart theme.</summary>
    public class BarThemeModel : ThemeModelBase
    {
        public double MaxSize { get; set; }
        public double ValueAtMaxSize { get; set; }
        public short DimUnits { get; set; }
        public short CurrentUnit { get; set; }
        public int GraduationMethod { get; set; }
        public int Orientation { get; set; }
        public double Width { get; set; }
        /// <summary>0 stacked, 1 stacked and graduated, 2 multiple, 3 multiple with independent scale.</summary>
        public int BarType { get; set; }
    }
}

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>Kind of a thematic layer (the core's theme type codes, with the ribbon's names for them).</summary>
    public enum ThemeType
    {
        None = 0,
        Range = 1,
        RangeTheme = Range,
        BarChart = 2,
        BarTheme = BarChart,
        PieChart = 3,
        PieTheme = PieChart,
        GraduatedSymbol = 4,
        DotDensity = 5,
        IndividualValue = 6,
        ValuesTheme = IndividualValue
    }

    /// <summary>Shape of the dots of a dot density theme.</summary>
    public enum ThemeDotDensityMethod
    {
        Circle,
        Square
    }

    /// <summary>How a graduated size varies with the value.</summary>
    public enum GraduatedMethodVaryBy
    {
        Constant,
        SquareRoot,
        Log,
        SqrRoot = SquareRoot
    }

    /// <summary>The core's DBMS open-tables dialog: the records it hands to the shell's dialogs.</summary>
    public partial class DBMSOpenMultipleTablesDialog
    {
        /// <summary>A table as listed by the dialog.</summary>
        public class ListItem
        {
            public string TableName { get; set; }
            public string DisplayName { get; set; }
            public string ToolTip { get; set; }
            public int GeometryTypes { get; set; } = -1;
            public long RowCount { get; set; } = -1;
            public int Srid { get; set; }
            public bool IsGeography { get; set; }
        }

        /// <summary>A column of a remote table (Type: the DBMS type code; 17 a spatial column).</summary>
        public class DBMSColumn
        {
            public string Name { get; set; }
            public int Type { get; set; }
            public string Alias { get; set; }
        }

        /// <summary>The definition of a remote table to open: where it is, its query, its cache and its spatial column.</summary>
        public class DBMSTableDef
        {
            public string OwnerName { get; set; }
            public string TableName { get; set; }
            public string QualName { get; set; }
            public string FriendlyName { get; set; }
            public string QuoteChar { get; set; } = "\"";
            public string RowFilterString { get; set; }
            public string Query { get; set; }
            public string TabFile { get; set; }
            public bool? Linked { get; set; }
            public bool Cache { get; set; }
            public int CacheBehavior { get; set; }
            public int CacheThemeRefresh { get; set; }
            public string CacheExpression { get; set; }
            public bool IsGeography { get; set; }
            public int Srid { get; set; }
            public int OverrideSpatialObjectType { get; set; }
            public int GeometryTypes { get; set; } = -1;
            public long RowCount { get; set; } = -1;
            public bool Expert { get; set; }
            /// <summary>Indexes of the columns chosen.</summary>
            public List<short> SelectedColumns { get; set; } = new List<short>();
            /// <summary>Query variables, "name=type=expression".</summary>
            public string Variables { get; set; }
        }
    }
}

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>What the DBMS open-tables dialog offers the aggregation dialog: its connection, owners, tables and filters.</summary>
    public interface IDBMSOpenMultipleTablesController
    {
        UIntPtr Handle();
        IEnumerable<string> GetOwners();
        IEnumerable<DBMSOpenMultipleTablesDialog.ListItem> GetTables(string owner);
        string GetTableKeyColumn(string owner, string table);
        bool IsFileOpen(string tabFile);
        bool ShowRowFilterDialog(DBMSOpenMultipleTablesDialog.DBMSTableDef tableDef);
    }
}

namespace TeltaTro.MelsaNex.NativeInterop
{
    /// <summary>A symbol style (font, bitmap or vector symbol).</summary>
    public class SymbolProperties
    {
        public enum SymbolType
        {
            Vector,
            TrueType,
            Bitmap,
            /// <summary>The layout code's name for a font (TrueType) symbol.</summary>
            EfficientFonts = TrueType,
            /// <summary>The layout code's name for an enhanced vector (custom) symbol.</summary>
            EnhancedVector = Vector
        }

        public SymbolType Type { get; set; }
        public int Code { get; set; }
        public int Size { get; set; } = 12;
        public int Color { get; set; }
        /// <summary>The MapBasic clause of the symbol, e.g. Symbol (35,0,12).</summary>
        public virtual string ToMapBasic() => string.Format("Symbol ({0},{1},{2})", Code, Color, Size);
    }

    /// <summary>A TrueType font symbol.</summary>
    public class TTFSymbolProperties : SymbolProperties
    {
        public TTFSymbolProperties()
        {
            Type = SymbolType.TrueType;
        }

        public string FontName { get; set; } = "MapInfo Symbols";
        public int FontStyle { get; set; }
        public double Angle { get; set; }

        public override string ToMapBasic() => string.Format("Symbol ({0},{1},{2},\"{3}\",{4},{5})", Code, Color, Size, FontName, FontStyle, Angle);

        /// <summary>The background effect (0 none, 1 halo, 2 border).</summary>
        public int Background { get; set; }

        /// <summary>The font symbol's shadow and bold flags.</summary>
        public SymbolInfo SymbolInfo { get; set; } = new SymbolInfo();
    }

    /// <summary>The style flags of a font symbol.</summary>
    public class SymbolInfo
    {
        public bool Shadow { get; set; }
        public bool Bold { get; set; }
    }

    /// <summary>A bitmap (custom) symbol.</summary>
    public class BitmapSymbolProperties : SymbolProperties
    {
        public BitmapSymbolProperties()
        {
            Type = SymbolType.Bitmap;
        }

        public string FileName { get; set; }

        public override string ToMapBasic() => string.Format("Symbol (\"{0}\",{1},{2},{3})", FileName, Color, Size, FontStyleBits);

        public int FontStyleBits { get; set; }
    }

    /// <summary>A symbol's background effect (border, halo, shadow) and its colours.</summary>
    public class SymbolPatternInfo
    {
        /// <summary>The kind of symbol the pattern is for.</summary>
        public SymbolProperties.SymbolType Type { get; set; }
        public int Pattern { get; set; }
        public int ForegroundColor { get; set; }
        public int BackgroundColor { get; set; }
    }
}

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>The folders the core offers in its open dialogs, per kind of file; the last one used is remembered.</summary>
    public static class InteropPathPreferences
    {
        private static readonly Dictionary<int, string> _initialDirs = new Dictionary<int, string>();

        private static string Documents => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        public static string PrefTablePath => Get(1);
        public static string PrefWorkspacePath => Get(2);
        public static string PrefProgramPath => Get(3);
        public static string PrefRemoteTablePath => Documents;
        public static string PrefImportPath => Documents;
        public static string PrefTablesFromShapefiles => Documents;
        public static string PrefTablesFromWFS => Documents;
        public static string PrefTablesFromWMS => Documents;
        public static string PrefTablesFromWMTS => Documents;

        /// <summary>Remembers the folder of <paramref name="filePath"/> for files of the given kind.</summary>
        public static void SetInitialDir(string filePath, int fileType)
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            lock (_initialDirs)
                _initialDirs[fileType] = Path.GetDirectoryName(filePath);
        }

        private static string Get(int fileType)
        {
            lock (_initialDirs)
            {
                string dir;
                return _initialDirs.TryGetValue(fileType, out dir) ? dir : Documents;
            }
        }
    }
}

namespace GartaTix
{
    /// <summary>The core's thematic ribbon controller: theme models and the theme dialogs.</summary>
    public interface IThematicController
    {
        /// <summary>Set while the ribbon loads a theme's state, so its controls' changes send no commands.</summary>
        bool IsUpdating { get; set; }
        ThemeModelBase GetThemeModel(int mapId, int layerId, bool refresh);
        bool IsValidThematicLayer(int mapId, int layerId, out TeltaTro.Types.LayerType layerType, out ThemeType themeType, out bool layerFlag, out UIntPtr viewLayerHandle);
        IEnumerable<string> ThemeGetFields(int mapId, int layerId, ref string fieldExpression);
        bool ThemeShowExpressionDialog(int mapId, int layerId, ref string expression);
        bool ThemeShowJoinDialog(int mapId, int layerId, ref string joinField);
        bool ThemePieGetDimensions(int mapId, int layerId, out int units, out double size);
        IEnumerable<string> ThemeRangeGetRangeRoundByItems(int mapId, int layerId, out int selectedIndex);
    }

    public partial interface ICoreController
    {
        /// <summary>The core's thematic ribbon controller.</summary>
        IThematicController ThematicRibbonController { get; }
    }

    public partial class CoreController
    {
        public IThematicController ThematicRibbonController { get; } = new ThematicController();
    }

    /// <summary>
    /// The stand-in core's thematic controller: it answers from the theme the core keeps for each layer (made by a
    /// Shade statement). The model it hands the ribbon is the one the ribbon's commands apply; no dialog is shown.
    /// </summary>
    public class ThematicController : IThematicController
    {
        /// <summary>The round-by choices of a ranged theme.</summary>
        private static readonly string[] RoundByItems = { "None", "0.01", "0.1", "1", "10", "100", "1000" };

        public bool IsUpdating { get => TeltaTro.Application.TeltaTroCore.ThemeRibbonUpdating; set => TeltaTro.Application.TeltaTroCore.ThemeRibbonUpdating = value; }

        /// <summary>A copy of the layer's theme; without refresh it is the ribbon's model, which the ribbon's commands apply.</summary>
        public ThemeModelBase GetThemeModel(int mapId, int layerId, bool refresh) => TeltaTro.Application.TeltaTroCore.ThemeModel(mapId, layerId, !refresh);

        public bool IsValidThematicLayer(int mapId, int layerId, out TeltaTro.Types.LayerType layerType, out ThemeType themeType, out bool layerFlag, out UIntPtr viewLayerHandle)
        {
            themeType = TeltaTro.Application.TeltaTroCore.ThemeOf(mapId, layerId, out viewLayerHandle);
            layerType = themeType == ThemeType.None ? default(TeltaTro.Types.LayerType) : TeltaTro.Types.LayerType.ThematicMap;
            layerFlag = false;
            return themeType != ThemeType.None;
        }

        public IEnumerable<string> ThemeGetFields(int mapId, int layerId, ref string fieldExpression) => TeltaTro.Application.TeltaTroCore.ThemeFields(mapId, layerId, out fieldExpression);

        public bool ThemeShowExpressionDialog(int mapId, int layerId, ref string expression) => false;

        public bool ThemeShowJoinDialog(int mapId, int layerId, ref string joinField) => false;

        /// <summary>The pie theme's size and its unit.</summary>
        public bool ThemePieGetDimensions(int mapId, int layerId, out int units, out double size)
        {
            var pie = TeltaTro.Application.TeltaTroCore.ThemeModel(mapId, layerId, false) as PieThemeModel;
            units = pie?.DimUnits ?? 0;
            size = pie?.MaxSize ?? 0;
            return pie != null;
        }

        /// <summary>The round-by choices, with the ranged theme's own rounding selected (None when it rounds by nothing).</summary>
        public IEnumerable<string> ThemeRangeGetRangeRoundByItems(int mapId, int layerId, out int selectedIndex)
        {
            var range = TeltaTro.Application.TeltaTroCore.ThemeModel(mapId, layerId, false) as RangeThemeModel;
            selectedIndex = range == null ? -1 : Math.Max(0, Array.IndexOf(RoundByItems, range.RoundBy));
            return range == null ? new List<string>() : RoundByItems.ToList();
        }
    }
}

namespace TeltaTro
{
    /// <summary>Core-controller calls of the DBMS, symbol and thematic parts that the stand-in core answers.</summary>
    public static class CoreController007bExtensions
    {
        private static readonly List<Connection> _connections = new List<Connection>();
        private static readonly List<SymbolProperties> _mruSymbols = new List<SymbolProperties>();

        /// <summary>The open DBMS connections (the stand-in core opens none by itself).</summary>
        public static IEnumerable<Connection> GetConnections(this ICoreController controller)
        {
            lock (_connections)
                return _connections.ToList();
        }

        /// <summary>Opens (or finds) the connection of a toolkit and connection string.</summary>
        public static Connection OpenConnection(this ICoreController controller, string toolKit, string connectionString)
        {
            lock (_connections)
            {
                var conn = _connections.FirstOrDefault(c => c.ToolKit == toolKit && c.OriginalConnectionString == connectionString);
                if (conn == null)
                {
                    conn = new Connection { ToolKit = toolKit, OriginalConnectionString = connectionString, Name = toolKit, Handle = new UIntPtr((uint)(_connections.Count + 1)) };
                    _connections.Add(conn);
                }
                return conn;
            }
        }

        /// <summary>The columns of a remote table (none: the stand-in core reaches no server).</summary>
        public static IEnumerable<DBMSOpenMultipleTablesDialog.DBMSColumn> GetConnectionTableCols(this ICoreController controller, UIntPtr connection, string schema, string table, out int rowCount)
        {
            rowCount = -1;
            return new List<DBMSOpenMultipleTablesDialog.DBMSColumn>();
        }

        /// <summary>Puts a symbol at the head of the recently used symbols.</summary>
        public static void UpdateMRUSymbolList(this ICoreController controller, SymbolProperties symbol)
        {
            if (symbol == null)
                return;
            lock (_mruSymbols)
            {
                _mruSymbols.RemoveAll(s => s.ToMapBasic() == symbol.ToMapBasic());
                _mruSymbols.Insert(0, symbol);
            }
        }

        /// <summary>The recently used symbols, newest first.</summary>
        public static IList<SymbolProperties> GetMRUSymbolList(this ICoreController controller)
        {
            lock (_mruSymbols)
                return _mruSymbols.ToList();
        }

        /// <summary>
        /// The default join of two tables as column numbers (Num, else 1-based position): the first pair of columns
        /// with the same name, scored 1 (a join by name).
        /// False when the tables are not open or share no column name.
        /// </summary>
        public static bool GetJoinCondition(this ICoreController controller, string table1, string table2, ref int column1, ref int column2, ref int score, bool interactive)
        {
            var tables = TeltaTro.Types.GartaTixApplication.ApplicationInstance?.Catalog?.Tables;
            var t1 = tables?[table1];
            var t2 = tables?[table2];
            if (t1?.Columns == null || t2?.Columns == null)
                return false;
            for (int i = 0; i < t1.Columns.Count; i++)
            {
                for (int j = 0; j < t2.Columns.Count; j++)
                {
                    if (string.Equals(t1.Columns[i].Name, t2.Columns[j].Name, StringComparison.OrdinalIgnoreCase))
                    {
                        column1 = t1.Columns[i].Num != 0 ? t1.Columns[i].Num : i + 1;
                        column2 = t2.Columns[j].Num != 0 ? t2.Columns[j].Num : j + 1;
                        score = 1;
                        return true;
                    }
                }
            }
            return false;
        }

    }
}

namespace TeltaTro.StringResources
{
    /// <summary>The core's message table by id ("^0", "^1" stand for the arguments).</summary>
    public static class StringURL
    {
        private static readonly Dictionary<int, string> _strings = new Dictionary<int, string>
        {
            { 1611, "^0 has been saved." },
            { 1620, "Unable to save ^0: ^1" },
        };

        public static string GetString(int id)
        {
            string s;
            return _strings.TryGetValue(id, out s) ? s : id.ToString();
        }
    }
}

namespace TeltaTro.Application
{
    /// <summary>The core's MapBasic function table: parameter types, default parameters, define filters and descriptions.</summary>
    public static class Identifier
    {
        private static readonly Dictionary<string, string[]> _functions = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Registers a function: its parameter types, default parameters, define filter and description.</summary>
        public static void Register(string name, string paramTypes, string paramDefaults, string defineFilter, string description)
        {
            lock (_functions)
                _functions[name] = new[] { paramTypes, paramDefaults, defineFilter, description };
        }

        public static string GetFcnParamType(string name) => Get(name, 0);
        public static string GetFcnParamDef(string name) => Get(name, 1);
        public static string GetFcnDefineFilter(string name) => Get(name, 2);
        public static string GetFcnDesc(string name) => Get(name, 3);

        private static string Get(string name, int index)
        {
            if (name == null)
                return null;
            lock (_functions)
            {
                string[] entry;
                return _functions.TryGetValue(name, out entry) ? entry[index] : null;
            }
        }
    }
}

namespace TeltaTro.StringResources.Properties
{
    /// <summary>The core's message strings.</summary>
    public static class Resources
    {
        /// <summary>Looks up a localized string similar to Include the start or the end of the range.</summary>
        public static string S_MI_1197 => "Include the start or the end of the range.";
    }
}
