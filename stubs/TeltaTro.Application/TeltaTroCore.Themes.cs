// Stand-in for the native mapping engine's core (TeltaTroCore), continued: the thematic layers and the
// projection. The core keeps a theme for each map layer that a Shade statement made; the thematic ribbon
// controller answers from it, and the ribbon's commands (its run-menu block) apply the theme model that the
// controller handed the ribbon. It also keeps the projections it offers and the one the user chose (which becomes
// the front map's too).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        /// <summary>The thematic ribbon's run-menu block (TeltaTro.Commands.ThemeCommandId).</summary>
        private const int FirstThemeCommand = 7600, LastThemeCommand = 7622;

        private static readonly Dictionary<Tuple<int, int>, CoreTheme> _themes = new Dictionary<Tuple<int, int>, CoreTheme>();
        private static CoreTheme _ribbonTheme;
        private static ThemeModelBase _ribbonModel;
        private static uint _lastThemeHandle;
        /// <summary>Set while the ribbon loads a theme's state (IThematicController.IsUpdating): the ribbon's commands then change nothing.</summary>
        internal static bool ThemeRibbonUpdating;

        private static readonly Regex _shade = new Regex(
            @"^\s*shade\s+(?:window\s+(?<window>\w+\s*\(\s*\d*\s*\)|\d+)\s+)?(?<layer>""[^""]*""|[\w$]+)\s+with\s+(?<fields>.+?)\s+(?<kind>ranges|values|graduated|density|pie|bar)\b(?<rest>.*)$", Opt);
        private static readonly Regex _pair = new Regex(@"(?<value>-?\d+(?:\.\d+)?)\s*:\s*(?<size>-?\d+(?:\.\d+)?)", Opt);
        private static readonly Regex _runMenu = new Regex(@"^\s*run\s+menu\s+command\s+(?<id>\d+)\s*$", Opt);

        /// <summary>The projections the core offers: category, name and CoordSys clause, by row.</summary>
        private static readonly string[][] _projections =
        {
            new[] { "Longitude / Latitude", "Longitude / Latitude (WGS 84)", "CoordSys Earth Projection 1, 104" },
            new[] { "Universal Transverse Mercator (WGS 84)", "UTM Zone 32, Northern Hemisphere (WGS 84)", "CoordSys Earth Projection 8, 104, \"m\", 9, 0, 0.9996, 500000, 0" },
            new[] { "World (WGS 84)", "Popular Visualisation CRS / Mercator", "CoordSys Earth Projection 10, 157, \"m\", 0" },
            new[] { "Non-Earth", "Non-Earth (meters)", "CoordSys NonEarth Units \"m\"" },
        };

        /// <summary>The row of the projection chosen last (in the projection dialog, which numbers rows from 1), the first one at start.</summary>
        public static int CurrentProjectionRow { get; private set; } = 1;

        /// <summary>The CoordSys clause of the current projection.</summary>
        public static string CurrentProjection => _projections[CurrentProjectionRow - 1][2];

        /// <summary>The projections as the projection dialog lists them: row (from 1) → (category, name, CoordSys clause).</summary>
        private static IDictionary<string, object> ProjectionList()
        {
            return Enumerable.Range(0, _projections.Length).ToDictionary(
                row => (row + 1).ToString(CultureInfo.InvariantCulture),
                row => (object)Tuple.Create(_projections[row][0], _projections[row][1], _projections[row][2]));
        }

        /// <summary>Makes the row the current projection and the front map's, and shows it in the status bar ("name##clause").</summary>
        private static void SetCurrentProjection(int row)
        {
            if (row < 1 || row > _projections.Length)
            {
                return;
            }
            CurrentProjectionRow = row;
            var projection = _projections[row - 1];
            lock (_lock)
            {
                var map = FrontWindow?.Map;
                if (map != null)
                {
                    map.CoordSysPrjString = projection[2];
                }
            }
            MICore.Instance.MIApplication?.SetStatusFieldText((int)StatusFields.MapperProjection, projection[1] + "##" + projection[2]);
        }

        /// <summary>The kind of theme of the layer (None when it has none) and the theme's handle.</summary>
        internal static ThemeType ThemeOf(int mapId, int layerId, out UIntPtr handle)
        {
            lock (_lock)
            {
                var theme = FindTheme(mapId, layerId);
                handle = theme?.Handle ?? UIntPtr.Zero;
                return theme?.Type ?? ThemeType.None;
            }
        }

        /// <summary>
        /// A copy of the layer's theme, null when it has none. A kept copy is the one the thematic ribbon shows:
        /// the ribbon's commands apply it to the theme.
        /// </summary>
        internal static ThemeModelBase ThemeModel(int mapId, int layerId, bool keep)
        {
            lock (_lock)
            {
                var theme = FindTheme(mapId, layerId);
                var model = theme?.Model.Copy();
                if (keep && model != null)
                {
                    _ribbonTheme = theme;
                    _ribbonModel = model;
                }
                return model;
            }
        }

        /// <summary>
        /// The columns of the theme's table that its kind can use (numeric ones, all for individual values),
        /// read from the table's file; <paramref name="expression"/> is the theme's field when it is no column.
        /// </summary>
        internal static IList<string> ThemeFields(int mapId, int layerId, out string expression)
        {
            lock (_lock)
            {
                expression = null;
                var theme = FindTheme(mapId, layerId);
                if (theme == null)
                {
                    return new List<string>();
                }
                var path = _tables.FirstOrDefault(t => Same(t.Alias, theme.Table))?.Path;
                var columns = ReadTableFields(path)
                    .Where(f => theme.Type == ThemeType.IndividualValue || Regex.IsMatch(f.Item2, "^(integer|smallint|largeint|float|decimal)$", Opt))
                    .Select(f => f.Item1).ToList();
                var field = theme.Model.Fields.FirstOrDefault();
                if (field != null && !columns.Any(c => Same(c, field)))
                {
                    expression = field;
                }
                return columns;
            }
        }

        /// <summary>Shade statements make a layer's theme; the thematic ribbon's commands apply the ribbon's model to its theme.</summary>
        private static void InterpretTheme(string command)
        {
            var shade = _shade.Match(command);
            if (shade.Success)
            {
                Shade(shade);
                return;
            }
            var menu = _runMenu.Match(command);
            int id;
            if (menu.Success && int.TryParse(menu.Groups["id"].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out id)
                && id >= FirstThemeCommand && id <= LastThemeCommand && _ribbonTheme != null && !ThemeRibbonUpdating)
            {
                _ribbonTheme.Model = _ribbonModel.Copy();
                ShowTheme(_ribbonTheme);
            }
        }

        /// <summary>
        /// Shade [Window w] layer With field[, field…] kind …: Ranges (min:max pairs, Round n), Values,
        /// Graduated (value:size pairs, Vary Size By "LOG"|"SQRT"|"CONST"), Density (value:dot size, Circle|Square),
        /// Pie and Bar (Max Size s [Units "u"] At Value v).
        /// </summary>
        private static void Shade(Match shade)
        {
            var mapId = shade.Groups["window"].Success ? ToWindowId(shade.Groups["window"].Value) : FrontWindowId;
            var window = _windows.FirstOrDefault(w => w.Id == mapId && w.Type == CoreWindowType.Map);
            if (window == null)
            {
                return;
            }
            var layer = Unquote(shade.Groups["layer"].Value);
            int layerId;
            if (!int.TryParse(layer, NumberStyles.Integer, CultureInfo.InvariantCulture, out layerId))
            {
                layerId = Array.FindIndex(window.Tables, t => Same(t, layer)) + 1;
            }
            if (layerId < 1 || layerId > window.Tables.Length)
            {
                return;
            }
            var rest = shade.Groups["rest"].Value;
            var pairs = _pair.Matches(rest).Cast<Match>().Select(p => new[] { Number(p.Groups["value"].Value), Number(p.Groups["size"].Value) }).ToList();
            var max = Regex.Match(rest, @"\bmax\s+size\s+(?<size>\d+(?:\.\d+)?)(?:\s+units\s+""[^""]*"")?\s+at\s+value\s+(?<value>\d+(?:\.\d+)?)", Opt);
            ThemeType type;
            ThemeModelBase model;
            switch (shade.Groups["kind"].Value.ToLowerInvariant())
            {
                case "ranges":
                    var round = Regex.Match(rest, @"\bround\s+(?<by>\d+(?:\.\d+)?)", Opt);
                    type = ThemeType.Range;
                    model = new RangeThemeModel { Ranges = pairs.Count > 0 ? pairs.Count : 5, RoundBy = round.Success ? round.Groups["by"].Value : null };
                    break;
                case "graduated":
                    var by = Regex.Match(rest, @"\bvary\s+size\s+by\s+""(?<by>\w+)""", Opt).Groups["by"].Value.ToUpperInvariant();
                    type = ThemeType.GraduatedSymbol;
                    model = new GraduatedSymbolThemeModel
                    {
                        Method = by == "LOG" ? GraduatedMethodVaryBy.Log : by == "CONST" ? GraduatedMethodVaryBy.Constant : GraduatedMethodVaryBy.SquareRoot,
                        ValueAtMaxSize = pairs.Count > 0 ? pairs[pairs.Count - 1][0] : 0,
                        MaxSize = pairs.Count > 0 ? pairs[pairs.Count - 1][1] : 0
                    };
                    break;
                case "density":
                    type = ThemeType.DotDensity;
                    model = new DotDensityThemeModel
                    {
                        Method = Regex.IsMatch(rest, @"\bsquare\b", Opt) ? ThemeDotDensityMethod.Square : ThemeDotDensityMethod.Circle,
                        ValuePerDot = pairs.Count > 0 ? pairs[0][0] : 1,
                        DotSize = pairs.Count > 0 ? (int)pairs[0][1] : 1
                    };
                    break;
                case "pie":
                    type = ThemeType.PieChart;
                    model = new PieThemeModel { MaxSize = max.Success ? Number(max.Groups["size"].Value) : 0, ValueAtMaxSize = max.Success ? Number(max.Groups["value"].Value) : 0 };
                    break;
                case "bar":
                    type = ThemeType.BarChart;
                    model = new BarThemeModel { MaxSize = max.Success ? Number(max.Groups["size"].Value) : 0, ValueAtMaxSize = max.Success ? Number(max.Groups["value"].Value) : 0 };
                    break;
                default:
                    type = ThemeType.IndividualValue;
                    model = new ThemeModelBase();
                    break;
            }
            model.MapId = mapId;
            model.LayerId = layerId;
            model.Fields = Regex.Split(shade.Groups["fields"].Value, @",(?![^(]*\))").Select(f => f.Trim()).Where(f => f.Length > 0).ToList();
            // A new theme of a layer takes the place (and handle) of its older one, so the ribbon showing that one follows it.
            var theme = new CoreTheme { Type = type, Table = window.Tables[layerId - 1], Handle = FindTheme(mapId, layerId)?.Handle ?? new UIntPtr(++_lastThemeHandle), Model = model, Rest = rest };
            _themes[Tuple.Create(mapId, layerId)] = theme;
            ShowTheme(theme);
        }

        /// <summary>The theme of a layer of an open map window, null when it has none.</summary>
        private static CoreTheme FindTheme(int mapId, int layerId)
        {
            CoreTheme theme;
            return _windows.Any(w => w.Id == mapId && w.Type == CoreWindowType.Map) && _themes.TryGetValue(Tuple.Create(mapId, layerId), out theme) ? theme : null;
        }

        private static void ResetThemes()
        {
            _themes.Clear();
            _ribbonTheme = null;
            _ribbonModel = null;
            ThemeRibbonUpdating = false;
        }

        private static double Number(string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

        private class CoreTheme
        {
            public ThemeType Type;
            public string Table;
            public UIntPtr Handle;
            public ThemeModelBase Model;
            /// <summary>What follows the Shade statement's kind: its bins and styles.</summary>
            public string Rest;
        }
    }
}
