// Stand-in for the native mapping engine's map time series (part of the TeltaTroCore stand-in): the Map of
// each map window the core opens, the layer time settings that "set map window … layer … time …" statements
// give it (kept on its layers; the map's time periods follow them), the current period that "set map window …
// time on current n" picks, the layer-time and export dialogs of menu commands 860 and 863, and the MapperInfo
// and LayerInfo answers read from those maps.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        /// <summary>Raised with the map window whose time settings or current period a statement changed.</summary>
        public static event Action<CoreWindow> MapTimeChanged;

        private static readonly Regex _timeStatement = new Regex(
            @"\bset\s+map\s+window\s+(?<window>" + Name + @")\s+(?:layer\s+(?<layer>\d+)\s+(?:(?:filter|visibility)\s+none\s+)?)?time\s+" +
            @"(?:(?<clear>clear)\b|on\s+current\s+(?<current>\d+)|type\s+(?<type>row|visibility|wms)\b" +
            @"(?:\s+begin\s+(?<begin>.+?)(?:\s+end\s+(?<end>.+?))?(?:\s+duration\s+""(?<duration>[^""]*)"")?)?" +
            @"\s+extents\s+begin\s+""(?<from>\d*)""\s+end\s+""(?<to>\d*)""\s*(?:(?<nulls>add|ignore)\s+null\s+)?interval\s+(?<count>\d+)\s+""(?<unit>[^""]*)"")", Opt);

        /// <summary>A map window gets its map: one layer per table, the first table on top, in the first table's CoordSys that has one (else the current projection).</summary>
        private static void AttachMap(CoreWindow window)
        {
            if (window.Type != CoreWindowType.Map)
            {
                return;
            }
            window.Map = new Map { CoordSysPrjString = window.Tables.Select(TableCoordSys).FirstOrDefault(c => c != null) ?? CurrentProjection };
            for (var i = 0; i < window.Tables.Length; i++)
            {
                ((Layers)window.Map.Layers).Add(NewLayer(window, i));
            }
        }

        private static void InterpretTime(string command)
        {
            foreach (Match m in _timeStatement.Matches(command))
            {
                var id = ToWindowId(m.Groups["window"].Value);
                var window = _windows.FirstOrDefault(w => w.Id == id && w.Map != null);
                if (window == null)
                {
                    continue;
                }
                if (m.Groups["current"].Success)
                {
                    window.Map.TimePeriodCurrent = int.Parse(m.Groups["current"].Value, CultureInfo.InvariantCulture) - 1;
                }
                else
                {
                    var layer = m.Groups["layer"].Success ? window.Map.Layers.GetLayer(int.Parse(m.Groups["layer"].Value, CultureInfo.InvariantCulture)) as Layer : null;
                    if (layer == null)
                    {
                        continue;
                    }
                    SetLayerTime(layer, m);
                    SetMapTime(window.Map, layer);
                }
                MapTimeChanged?.Invoke(window);
            }
        }

        /// <summary>Keeps a layer time statement on the layer ("time clear" drops the layer's time settings).</summary>
        private static void SetLayerTime(Layer layer, Match m)
        {
            var type = m.Groups["type"].Value.ToLowerInvariant();
            layer.TimeConfigType = !m.Groups["type"].Success ? LayerTimeConfigType.None
                : type == "row" ? LayerTimeConfigType.Row : type == "visibility" ? LayerTimeConfigType.Layer : LayerTimeConfigType.WMS;
            string second;
            layer.TimeBeginExpr = TimeColumns(m.Groups["begin"].Value, out second);
            layer.TimeBeginExpr2 = second;
            layer.TimeBeginType = TimeTypeOf(layer.TimeBeginExpr, second);
            layer.TimeEndIsDuration = m.Groups["duration"].Success;
            layer.TimeDurationUnit = TimeUnitOf(m.Groups["duration"].Value);
            layer.TimeEndExpr = TimeColumns(m.Groups["end"].Value, out second);
            layer.TimeEndExpr2 = second;
            layer.TimeEndType = layer.TimeEndIsDuration ? LayerTimeType.None : TimeTypeOf(layer.TimeEndExpr, second);
            layer.TimeExtentBegin = TimeOf(m.Groups["from"].Value);
            layer.TimeExtentEnd = TimeOf(m.Groups["to"].Value);
            layer.TimeIgnoreNulls = Same(m.Groups["nulls"].Value, "ignore");
            layer.TimeIntervalCount = m.Groups["count"].Success ? int.Parse(m.Groups["count"].Value, CultureInfo.InvariantCulture) : 0;
            layer.TimeIntervalUnit = TimeUnitOf(m.Groups["unit"].Value);
        }

        /// <summary>
        /// The map's time follows its time layers: their whole extents, split by the interval of the layer just set;
        /// a map with no time layer left has no periods and time off.
        /// </summary>
        private static void SetMapTime(Map map, Layer layer)
        {
            var timeLayers = map.Layers.Where(l => l.TimeConfigType != LayerTimeConfigType.None).ToList();
            using (map.DisableTimeProcessing())
            {
                map.SetTimeExtents(timeLayers.Select(l => l.TimeExtentBegin).DefaultIfEmpty().Min(), timeLayers.Select(l => l.TimeExtentEnd).DefaultIfEmpty().Max());
                if (layer.TimeConfigType != LayerTimeConfigType.None)
                {
                    map.SetTimeInterval(layer.TimeIntervalCount, layer.TimeIntervalUnit);
                    map.SetTimeStep(layer.TimeIntervalCount, layer.TimeIntervalUnit);
                }
            }
            map.TimeEnabled = timeLayers.Count > 0;
        }

        /// <summary>"col" or "dateCol(timeCol)" (a date and a time column): the first column, and the second one or null.</summary>
        private static string TimeColumns(string text, out string second)
        {
            var pair = Regex.Match(text.Trim(), @"^(?<first>[^()]+)\((?<second>[^()]+)\)$");
            second = pair.Success ? pair.Groups["second"].Value.Trim() : null;
            return pair.Success ? pair.Groups["first"].Value.Trim() : (text.Trim().Length > 0 ? text.Trim() : null);
        }

        private static LayerTimeType TimeTypeOf(string column, string second)
        {
            return column == null ? LayerTimeType.None : second != null ? LayerTimeType.SeparateDatesTimes : LayerTimeType.DateTime;
        }

        /// <summary>An extent as the dialog writes it: date and time digits (yyyyMMddHHmmssfff), or the time digits alone.</summary>
        private static DateTime TimeOf(string digits)
        {
            DateTime time;
            return DateTime.TryParseExact(digits, new[] { "yyyyMMddHHmmssfff", "HHmmssfff" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : default(DateTime);
        }

        private static DateTimeUnit TimeUnitOf(string name)
        {
            DateTimeUnit unit;
            return Enum.TryParse(name, true, out unit) ? unit : DateTimeUnit.NotSet;
        }

        /// <summary>Menu commands 860 and 863 (MapCommandID.LayerTimeSettings, ExportTimeSeries) open the shell's dialog for the front map window.</summary>
        private static void ShowTimeDialog(string commandId)
        {
            var window = FrontWindow;
            var shell = MICore.Instance.MIApplication;
            if (window?.Map == null || shell == null)
            {
                return;
            }
            if (commandId == "860")
            {
                string statement = null;
                shell.ShowLayerTimeDialog(IntPtr.Zero, window.Id, ref statement);
            }
            else
            {
                shell.ShowExportTimeSeriesDialog(IntPtr.Zero, new IntPtr(window.Id));
            }
        }

        /// <summary>MapperInfo(window, attribute[, period]) of a map window: its layer count, its bounds, whether time is on, the playback speed and the periods' bounds.</summary>
        private static string MapperInfo(string arguments)
        {
            var a = arguments.Split(',').Select(s => s.Trim()).ToArray();
            var map = a.Length > 1 ? _windows.FirstOrDefault(w => w.Id == ToWindowId(a[0]))?.Map : null;
            if (map == null)
            {
                return "";
            }
            int code;
            switch (int.TryParse(a[1], out code) ? ((MapperInfoType)code).ToString() : a[1].ToUpperInvariant())
            {
                case nameof(MapperInfoType.NumLayers):
                case "MAPPER_INFO_LAYERS":
                    return map.Layers.Count.ToString(CultureInfo.InvariantCulture);
                case nameof(MapperInfoType.TimePlaybackEnable):
                    return map.TimeEnabled ? "T" : "F";
                case "5":
                case "6":
                case "7":
                case "8":
                    return MapBound(map, code);
                case "MAPPER_INFO_TIME_PLAYBACK_SPEED":
                    return ((int)map.PlaybackSpeed).ToString(CultureInfo.InvariantCulture);
                case "MAPPER_INFO_TIME_PERIOD_START":
                    return TimePeriodBound(map.TimePeriodStart, a);
                case "MAPPER_INFO_TIME_PERIOD_END":
                    return TimePeriodBound(map.TimePeriodEnd, a);
                default:
                    return "";
            }
        }

        /// <summary>The bound of the 1-based period the third argument names, as yyyyMMddHHmmssfff.</summary>
        private static string TimePeriodBound(DateTime[] bounds, string[] a)
        {
            int n;
            return a.Length > 2 && int.TryParse(a[2], out n) && n >= 1 && n <= bounds.Length
                ? bounds[n - 1].ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) : "";
        }

        /// <summary>LayerInfo(window, layer, attribute) of a map window's layer: its name, 1/0 for selectable, or its type.</summary>
        private static string LayerInfo(string arguments)
        {
            var a = arguments.Split(',').Select(s => s.Trim()).ToArray();
            int code;
            var layer = MapLayer(a);
            if (layer == null)
            {
                return "";
            }
            switch (int.TryParse(a[2], out code) ? ((TeltaTro.Types.Data.LayerInfo)code).ToString() : a[2].ToUpperInvariant())
            {
                case nameof(TeltaTro.Types.Data.LayerInfo.Name):
                case "LAYER_INFO_NAME":
                    return layer.Name;
                case nameof(TeltaTro.Types.Data.LayerInfo.Selectable):
                case "LAYER_INFO_SELECTABLE":
                    return layer.Selectable ? "1" : "0";
                case "24":
                case "LAYER_INFO_TYPE":
                    return LayerInfoType(layer);
                default:
                    return "";
            }
        }
    }
}
