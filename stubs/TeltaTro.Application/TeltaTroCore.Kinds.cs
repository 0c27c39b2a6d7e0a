// Stand-in for the native mapping engine's core (TeltaTroCore), continued: the kinds of its tables and layers, as
// TableInfo, LayerInfo, LayerListInfo and the controller's GetLayerType ask them, the catalog record's kind, bounds and
// mappability, and Distance. A table's CoordSys is the CoordSys line of its table file (a query table's that of the
// table it selects from); the core reads no objects of a vector table, so it holds none.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        private static readonly Regex _coordSys = new Regex(@"^\s*(?<clause>coordsys\b.*?)(?:\s+bounds\b.*)?\s*$", Opt | RegexOptions.Multiline);

        /// <summary>The mean radius of the WGS 84 ellipsoid, in metres.</summary>
        private const double EarthRadius = 6371008.8;

        /// <summary>The length units Distance takes (their MapBasic names), in metres.</summary>
        private static readonly Dictionary<string, double> _units = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase)
        {
            { "m", 1 }, { "km", 1000 }, { "cm", 0.01 }, { "mm", 0.001 }, { "mi", 1609.344 }, { "nmi", 1852 }, { "ft", 0.3048 },
            { "survey ft", 1200.0 / 3937 }, { "yd", 0.9144 }, { "in", 0.0254 }, { "li", 0.201168 }, { "ch", 20.1168 }, { "rd", 5.0292 },
        };

        /// <summary>
        /// TableInfo(table, 3 | 5 | TAB_INFO_DOMINANT_OBJECT_TYPE | TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS): its type
        /// (TAB_TYPE_BASE 1, TAB_TYPE_RESULT 2, TAB_TYPE_IMAGE 4), "T" when it is mappable (it has a CoordSys), the kind
        /// of the objects the core holds for it (a DominantObjectType) and its CoordSys clause; null for other attributes.
        /// </summary>
        private static string TableKind(string arguments)
        {
            var a = arguments.Split(',').Select(s => s.Trim()).ToArray();
            var table = a.Length == 2 ? _tables.FirstOrDefault(t => Same(t.Alias, Unquote(a[0]))) : null;
            switch (table == null ? "" : a[1].ToUpperInvariant())
            {
                case "3":
                case "TAB_INFO_TYPE":
                    return table.Path == null ? "2" : RasterImage(table.Path) != null ? "4" : "1";
                case "5":
                case "TAB_INFO_MAPPABLE":
                    return TableCoordSys(table.Alias) != null ? "T" : "F";
                case "TAB_INFO_DOMINANT_OBJECT_TYPE":
                    return ((int)ObjectKind(table.Alias)).ToString(CultureInfo.InvariantCulture);
                case "TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS":
                    return TableCoordSys(table.Alias) ?? "";
                default:
                    return null;
            }
        }

        /// <summary>The catalog's record of a table the core opened gets its kind, whether it is mappable and its bounds.</summary>
        internal static void DescribeTable(Table table)
        {
            table.DominantObjectType = ObjectKind(table.Alias);
            if (table.DominantObjectType == DominantObjectType.Raster)
            {
                table.TableType = TableType.Raster;
            }
            table.IsMappable = TableCoordSys(table.Alias) != null;
            var bounds = TableBounds(table.Alias);
            if (bounds != null)
            {
                table.BoundsMin = new Point(bounds[0], bounds[1]);
                table.BoundsMax = new Point(bounds[2], bounds[3]);
            }
        }

        /// <summary>The kind of the objects the core holds for a table: the image of a raster table, none for the others.</summary>
        private static DominantObjectType ObjectKind(string alias) => RasterImage(TableFile(alias)) != null ? DominantObjectType.Raster : DominantObjectType.NONE;

        /// <summary>The CoordSys clause (without its Bounds) of a table's file; null when it has none.</summary>
        private static string TableCoordSys(string alias)
        {
            var path = TableFile(alias);
            var m = path != null && File.Exists(path) ? _coordSys.Match(File.ReadAllText(path)) : Match.Empty;
            return m.Success ? m.Groups["clause"].Value : null;
        }

        /// <summary>The file of an open table, or of the table a query table selects from; null when there is none.</summary>
        private static string TableFile(string alias)
        {
            var table = _tables.FirstOrDefault(t => Same(t.Alias, alias));
            string source;
            if (table?.Path != null)
            {
                return table.Path;
            }
            return table != null && _queryBase.TryGetValue(alias, out source) && !Same(source, alias) ? TableFile(source) : null;
        }

        /// <summary>The layer at a position (from 1) of a map window, given as LayerInfo's first two arguments; null when there is none.</summary>
        private static ILayer MapLayer(string[] a)
        {
            int n;
            return a.Length > 2 && int.TryParse(a[1], out n) ? _windows.FirstOrDefault(w => w.Id == ToWindowId(a[0]))?.Map?.Layers[n - 1] : null;
        }

        /// <summary>LayerListInfo(window, item, 1 | LL_INFO_TYPE): 0, a layer (the core makes no group layers); "" when the map has no such item.</summary>
        private static string LayerListInfo(string arguments)
        {
            var a = arguments.Split(',').Select(s => s.Trim()).ToArray();
            return MapLayer(a) != null && (a[2] == "1" || Same(a[2], "LL_INFO_TYPE")) ? "0" : "";
        }

        /// <summary>LayerInfo's LAYER_INFO_TYPE of a layer: LAYER_INFO_TYPE_IMAGE 2, LAYER_INFO_TYPE_THEMATIC 3, else LAYER_INFO_TYPE_NORMAL 0.</summary>
        private static string LayerInfoType(ILayer layer) => layer.Type == LayerType.Image ? "2" : layer.Type == LayerType.Theme ? "3" : "0";

        /// <summary>
        /// The type of a map window's layer (by id), as the controller's GetLayerType answers it: Theme for a layer that the
        /// core keeps a theme for (the layer the thematic controller calls thematic), else the layer's own; None for no layer.
        /// </summary>
        internal static LayerType LayerTypeOf(int mapId, int layerId)
        {
            lock (_lock)
            {
                var layer = _windows.FirstOrDefault(w => w.Id == mapId)?.Map?.Layers.GetLayer(layerId);
                return FindTheme(mapId, layerId) != null ? LayerType.Theme : layer?.Type ?? LayerType.None;
            }
        }

        /// <summary>
        /// Distance(x1, y1, x2, y2, "unit"): the great-circle distance between two longitude/latitude points (the session's
        /// coordinates, which its callers set to Earth Projection 1, 104) on the sphere of the WGS 84 mean radius, in the
        /// unit; "" for an unknown unit or a coordinate that is no number.
        /// </summary>
        private static string Distance(string arguments)
        {
            var a = arguments.Split(',').Select(s => s.Trim()).ToArray();
            double metres;
            if (a.Length != 5 || !_units.TryGetValue(Unquote(a[4]), out metres))
            {
                return "";
            }
            var v = a.Take(4).Select(s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d * Math.PI / 180 : double.NaN).ToArray();
            var h = Math.Pow(Math.Sin((v[3] - v[1]) / 2), 2) + Math.Cos(v[1]) * Math.Cos(v[3]) * Math.Pow(Math.Sin((v[2] - v[0]) / 2), 2);
            return v.Any(double.IsNaN) ? "" : (2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h))) / metres).ToString(CultureInfo.InvariantCulture);
        }
    }
}
