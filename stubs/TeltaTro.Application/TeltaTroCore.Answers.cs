// Stand-in for the native mapping engine's core (TeltaTroCore), continued: what Evaluate answers about the
// core's windows (WindowInfo name and type), the bounds of its tables and maps (TableInfo 20-23, MapperInfo 5-8)
// and the selection (SelectionInfo name of its query table), and the front window (and a front map's projection) it
// tells the shell about.
// A table's bounds are those its table file gives (the "Bounds (x1, y1) (x2, y2)" of its CoordSys line, or a raster
// table's image extent), a query table's those of the table it selects from, a map's those of its layers' tables together.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        private static readonly Regex _bounds = new Regex(
            @"\bbounds\s*\(\s*(?<x1>-?[\d.]+(?:e[-+]?\d+)?)\s*,\s*(?<y1>-?[\d.]+(?:e[-+]?\d+)?)\s*\)\s*\(\s*(?<x2>-?[\d.]+(?:e[-+]?\d+)?)\s*,\s*(?<y2>-?[\d.]+(?:e[-+]?\d+)?)\s*\)", Opt);

        /// <summary>The table each query table selects from (by alias).</summary>
        private static readonly Dictionary<string, string> _queryBase = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static string _selectionInto;
        private static IList<Tuple<string, string, int>> _selectionFields;
        private static int _lastQuery;

        /// <summary>Raised with the window that became the front window, null when none is left.</summary>
        public static event Action<CoreWindow> FrontWindowChanged;

        /// <summary>
        /// A map window that came to the front shows its projection in the status bar ("name##clause": the name of the
        /// core's projection of that clause, else the clause).
        /// </summary>
        internal static void ShowProjectionOf(CoreWindow window)
        {
            var clause = window?.Map?.CoordSysPrjString;
            if (clause != null)
            {
                var name = _projections.FirstOrDefault(p => Same(p[2], clause))?[1] ?? clause;
                MICore.Instance.MIApplication?.SetStatusFieldText((int)TeltaTro.Types.StatusFields.MapperProjection, name + "##" + clause);
            }
        }

        /// <summary>A Select statement selected the fields from SelectionTable, into the named table (null when it named none).</summary>
        private static void NoteSelection(string into, IList<Tuple<string, string, int>> fields)
        {
            _selectionInto = into;
            _selectionFields = fields;
            if (into != null)
            {
                _queryBase[into] = SelectionTable;
            }
        }

        /// <summary>WindowInfo(window, 1 | 3): the window's title or its type (WindowType: 1 map, 2 browser…).</summary>
        private static string WindowInfo(string arguments)
        {
            var a = arguments.Split(',').Select(s => s.Trim()).ToArray();
            var window = a.Length > 1 ? _windows.FirstOrDefault(w => w.Id == ToWindowId(a[0])) : null;
            if (window == null)
            {
                return "";
            }
            switch (a[1].ToUpperInvariant())
            {
                case "1":
                case "WIN_INFO_NAME":
                    return TeltaTroApplication.CaptionOf(window);
                case "3":
                case "WIN_INFO_TYPE":
                    return ((int)TeltaTroApplication.ToWindowType(window.Type)).ToString(CultureInfo.InvariantCulture);
                default:
                    return "";
            }
        }

        /// <summary>
        /// SelectionInfo(2) (SEL_INFO_SELNAME): the query table of the selection, the one its Select named with Into
        /// while open, else a new query table QueryN on the selected table with the fields its Select selected (which the caller closes); "" with no selection.
        /// </summary>
        private static string SelectionInfo(string attribute)
        {
            if (SelectionTable == null || attribute.Trim() != "2")
            {
                return "";
            }
            if (_selectionInto != null && _tables.Any(t => Same(t.Alias, _selectionInto)))
            {
                return _selectionInto;
            }
            var query = "Query" + ++_lastQuery;
            _queryBase[query] = SelectionTable;
            AddTable(query, null, false, _selectionFields);
            return query;
        }

        /// <summary>TableInfo(table, 20..23): the table's min x, min y, max x, max y; null for other attributes.</summary>
        private static string TableBound(string arguments)
        {
            var a = arguments.Split(',').Select(s => s.Trim()).ToArray();
            int code;
            if (a.Length != 2 || !int.TryParse(a[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out code) || code < 20 || code > 23)
            {
                return null;
            }
            var bounds = TableBounds(Unquote(a[0]));
            return bounds == null ? "" : bounds[code - 20].ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>MapperInfo(map, 5..8): min x, min y, max x, max y of the map's layers' tables together; "" when none has bounds.</summary>
        private static string MapBound(TeltaTro.Types.Data.Map map, int code)
        {
            var all = map.Layers.Select(l => TableBounds(l.TableName)).Where(b => b != null).ToList();
            if (all.Count == 0)
            {
                return "";
            }
            var i = code - 5;
            var bound = i < 2 ? all.Min(b => b[i]) : all.Max(b => b[i]);
            return bound.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The bounds of an open table (min x, min y, max x, max y): a raster table's image extent, else its file's Bounds; null when the core knows none.</summary>
        private static double[] TableBounds(string alias)
        {
            var path = TableFile(alias);
            var m = System.IO.File.Exists(path) ? _bounds.Match(System.IO.File.ReadAllText(path)) : Match.Empty;
            return RasterBounds(path) ?? (m.Success ? new[] { "x1", "y1", "x2", "y2" }.Select(g => Number(m.Groups[g].Value)).ToArray() : null);
        }
    }
}
