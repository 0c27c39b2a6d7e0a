// Stand-in for the host's TeltaTro.Types object model (served by the native engine): maps and layers.
// The engine adds a Map for each map window it opens; the stand-in keeps them and their layers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TeltaTro.Types;

namespace TeltaTro.Types.Data
{
    public enum LayerTimeType
    {
        None = 0,
        Date,
        Time,
        DateTime,
        SeparateDatesTimes,
    }

    public enum LayerTimeConfigType
    {
        None = 0,
        Layer,
        Row,
        DateTimeBaseFields,
        WMS,
        WMSServer,
    }

    public enum TimeFormatType
    {
        StartTime = 0,
        MapTimeFormatStart = StartTime,
        EndTime,
        MapTimeFormatEnd = EndTime,
        MapTimeFormatStartToEnd,
    }

    public enum PlaybackDirection
    {
        Forward,
        Backward,
    }

    /// <summary>A map window's map.</summary>
    public partial interface IMap
    {
        IWindowInfo WindowInfo { get; }
        string Title { get; }
        ILayers Layers { get; }
        string CoordSysPrjString { get; }
        bool TimeEnabled { get; set; }
        int TimePeriodCount { get; }
        int TimeInterval { get; }
        DateTimeUnit TimeIntervalUnit { get; }
        string TimeFormatString { get; set; }
        TimeFormatType TimeFormatType { get; set; }
        bool TimeStartInclude { get; set; }
        bool TimeEndInclude { get; set; }
        bool TimeStartInclusive { get; set; }
        bool TimeEndInclusive { get; set; }
        double PlaybackSpeed { get; set; }
        double TileServerZoomLevel(int tileSize, int tilesAcross, double widthInMiles);
    }

    /// <summary>The open maps.</summary>
    public partial interface IMaps : IEnumerable<IMap>
    {
        int Count { get; }
        IMap MostRecentMap { get; }
        IMap GetMapByWindowId(int windowId);
        IMap this[int index] { get; }
    }

    /// <summary>The layers of a map, top first.</summary>
    public partial interface ILayers : IEnumerable<ILayer>
    {
        int Count { get; }
        ILayer this[int index] { get; }
        ILayer this[string name] { get; }
        ILayer GetLayer(int layerId);
    }

    /// <summary>A layer of a map.</summary>
    public partial interface ILayer
    {
        int Id { get; }
        string Name { get; }
        string Title { get; }
        LayerType Type { get; }
        string TableName { get; }
        IMap Map { get; }
        bool Visible { get; }
        bool Selectable { get; }
        string FriendlyName { get; }
        LayerTimeConfigType TimeConfigType { get; }
        LayerTimeType TimeBeginType { get; }
        LayerTimeType TimeEndType { get; }
        string TimeBeginExpr { get; }
        string TimeBeginExpr2 { get; }
        string TimeEndExpr { get; }
        string TimeEndExpr2 { get; }
        bool TimeEndIsDuration { get; }
        DateTimeUnit TimeDurationUnit { get; }
        DateTime TimeExtentBegin { get; }
        DateTime TimeExtentEnd { get; }
        bool TimeIgnoreNulls { get; }
        int TimeIntervalCount { get; }
        DateTimeUnit TimeIntervalUnit { get; }
        bool IsWmsTimeSupported { get; }
        int WMSDimensionServerTimeIntervalCount { get; }
        DateTimeUnit WMSDimensionServerTimeIntervalUnit { get; }
        DateTime WmsDimensionTimeExtentBegin { get; }
        DateTime WmsDimensionTimeExtentEnd { get; }
        ILayerDisplayProperties DisplayProperties { get; }
    }

    /// <summary>A layer that draws a table's features.</summary>
    public partial interface IDisplayLayer : ILayer
    {
        /// <summary>The table the layer draws (for a seamless or query layer, its base table).</summary>
        string ActualTableName { get; }
        bool Autolabel { get; }
    }

    /// <summary>A thematic layer; its bins are IThemeCategoryLayer.</summary>
    public partial interface IThemeLayer : ILayer
    {
        ThemeLayerKind ThemeType { get; }
        IThemeProperties ThemeProperties { get; }
        ILayers Bins { get; }
    }

    /// <summary>A bin of a theme.</summary>
    public partial interface IThemeCategoryLayer : ILayer
    {
        ThemeRange ThemeRange { get; }
        ThemeValue ThemeValue { get; }
    }

    /// <summary>Plain layer record: an image layer's (a layer that draws a table's features is a DisplayLayer).</summary>
    public partial class Layer : CrossAppDomainObject, ILayer, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string FriendlyName => Title ?? Name;
        public LayerType Type { get; set; } = LayerType.Normal;
        public string TableName { get; set; }
        public IMap Map { get; set; }
        public bool Visible { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public string ActualTableName { get; set; }
        public bool Autolabel { get; set; }
        public ILayerDisplayProperties DisplayProperties { get; set; } = new LayerDisplayProperties();

        public LayerTimeConfigType TimeConfigType { get; set; }
        public LayerTimeType TimeBeginType { get; set; }
        public LayerTimeType TimeEndType { get; set; }
        public string TimeBeginExpr { get; set; }
        public string TimeBeginExpr2 { get; set; }
        public string TimeEndExpr { get; set; }
        public string TimeEndExpr2 { get; set; }
        public bool TimeEndIsDuration { get; set; }
        public DateTimeUnit TimeDurationUnit { get; set; }
        public DateTime TimeExtentBegin { get; set; }
        public DateTime TimeExtentEnd { get; set; }
        public bool TimeIgnoreNulls { get; set; }
        public int TimeIntervalCount { get; set; }
        public DateTimeUnit TimeIntervalUnit { get; set; }
        public bool IsWmsTimeSupported { get; set; }
        public int WMSDimensionServerTimeIntervalCount { get; set; }
        public DateTimeUnit WMSDimensionServerTimeIntervalUnit { get; set; }
        public DateTime WmsDimensionTimeExtentBegin { get; set; }
        public DateTime WmsDimensionTimeExtentEnd { get; set; }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => Title ?? Name;
    }

    /// <summary>Plain record of a layer that draws a table's features.</summary>
    public partial class DisplayLayer : Layer, IDisplayLayer
    {
    }

    /// <summary>Plain thematic layer record: its bins are ThemeBinLayer records.</summary>
    public partial class ThemeLayer : DisplayLayer, IThemeLayer
    {
        public ThemeLayer()
        {
            Type = LayerType.Theme;
        }

        public ThemeLayerKind ThemeType { get; set; }
        public IThemeProperties ThemeProperties { get; set; } = new ThemeProperties();
        public ILayers Bins { get; } = new Layers();
    }

    /// <summary>Plain theme-bin record.</summary>
    public partial class ThemeBinLayer : DisplayLayer, IThemeCategoryLayer
    {
        public ThemeRange ThemeRange { get; set; }
        public ThemeValue ThemeValue { get; set; }
    }

    /// <summary>Plain layer list.</summary>
    public partial class Layers : CrossAppDomainObject, ILayers
    {
        private readonly List<ILayer> _layers = new List<ILayer>();

        public int Count => _layers.Count;
        public ILayer this[int index] => index >= 0 && index < _layers.Count ? _layers[index] : null;
        public ILayer this[string name] => _layers.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>The layer with the given id, or null.</summary>
        public ILayer GetLayer(int layerId) => _layers.FirstOrDefault(l => l.Id == layerId);

        public void Add(ILayer layer)
        {
            if (layer != null && !_layers.Contains(layer))
                _layers.Add(layer);
        }

        public void Insert(int index, ILayer layer) => _layers.Insert(index, layer);
        public bool Remove(ILayer layer) => _layers.Remove(layer);
        public IEnumerator<ILayer> GetEnumerator() => _layers.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Plain map record with the map's time settings: the Set* methods keep the values and recompute the
    /// time periods (extents split by the step; each period lasts the interval).</summary>
    public partial class Map : CrossAppDomainObject, IMap, INotifyPropertyChanged
    {
        private const double EarthCircumferenceMiles = 24901.0;
        private readonly Layers _layers = new Layers();
        private int _timeProcessingDisabled;
        private bool _timeEnabled;
        private int _timePeriodCurrent;
        private bool _playbackPlaying;
        private bool _playbackSliderPoppedOut;
        private double _playbackSpeed = 1.0;

        public Map()
        {
        }

        public Map(IWindowInfo windowInfo, IGartaTix application = null)
        {
            WindowInfo = windowInfo;
            Application = application;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The application the map belongs to (may be null).</summary>
        public IGartaTix Application { get; set; }

        public IWindowInfo WindowInfo { get; set; }
        public string Title => WindowInfo?.Caption;
        public ILayers Layers => _layers;
        public string CoordSysPrjString { get; set; }

        /// <summary>True while the statements this map sends should be echoed to the MapBasic window.</summary>
        public bool EchoMBStatement { get; set; }

        public bool TimeEnabled
        {
            get { return _timeEnabled; }
            set
            {
                if (_timeEnabled == value) return;
                _timeEnabled = value;
                OnPropertyChanged();
            }
        }

        public DateTime TimeExtentStart { get; private set; }
        public DateTime TimeExtentEnd { get; private set; }
        public bool TimeExtentHasDate { get; set; } = true;
        public bool TimeExtentHasTime { get; set; }
        /// <summary>Where the extents come from: a layer id, or -1 for custom extents.</summary>
        public int TimeExtentsFrom { get; set; } = -1;
        public int TimeInterval { get; private set; } = 1;
        public DateTimeUnit TimeIntervalUnit { get; private set; } = DateTimeUnit.Year;
        public int TimeStep { get; private set; } = 1;
        public DateTimeUnit TimeStepUnit { get; private set; } = DateTimeUnit.Year;
        public bool TimeSnap { get; private set; }
        public DateTimeUnit TimeSnapUnit { get; private set; } = DateTimeUnit.Year;
        public string TimeFormatString { get; set; } = "d";
        public TimeFormatType TimeFormatType { get; set; }
        public bool TimeStartInclude { get; set; } = true;
        public bool TimeEndInclude { get; set; } = true;
        public bool TimeStartInclusive { get; set; } = true;
        public bool TimeEndInclusive { get; set; }
        public int TimePeriodCount { get; private set; }
        public bool TimePeriodCurrentIsCustom { get; private set; }
        public DateTime TimeCurrentStart { get; private set; }
        public DateTime TimeCurrentEnd { get; private set; }
        /// <summary>The start of each period, in period order.</summary>
        public DateTime[] TimePeriodStart => PeriodBounds(false);
        /// <summary>The end of each period, in period order.</summary>
        public DateTime[] TimePeriodEnd => PeriodBounds(true);
        public PlaybackDirection PlaybackDirection { get; set; }
        public bool PlaybackRepeat { get; set; }
        public bool PlaybackReverse { get; set; }

        /// <summary>The current period, 0-based.</summary>
        public int TimePeriodCurrent
        {
            get { return _timePeriodCurrent; }
            set
            {
                _timePeriodCurrent = Math.Max(0, Math.Min(value, Math.Max(0, TimePeriodCount - 1)));
                TimePeriodCurrentIsCustom = false;
                UpdateCurrentPeriod();
                OnPropertyChanged();
            }
        }

        public bool PlaybackPlaying
        {
            get { return _playbackPlaying; }
            set { _playbackPlaying = value; OnPropertyChanged(); }
        }

        public bool PlaybackSliderPoppedOut
        {
            get { return _playbackSliderPoppedOut; }
            set { _playbackSliderPoppedOut = value; OnPropertyChanged(); }
        }

        public double PlaybackSpeed
        {
            get { return _playbackSpeed; }
            set { _playbackSpeed = value; OnPropertyChanged(); }
        }

        /// <summary>Sets the time extents and recomputes the periods.</summary>
        public void SetTimeExtents(DateTime start, DateTime end)
        {
            if (end < start)
            {
                var t = start;
                start = end;
                end = t;
            }
            TimeExtentStart = start;
            TimeExtentEnd = end;
            Recompute();
        }

        public void SetTimeInterval(int interval, DateTimeUnit unit)
        {
            TimeInterval = Math.Max(1, interval);
            TimeIntervalUnit = unit;
            Recompute();
        }

        public void SetTimeStep(int step, DateTimeUnit unit)
        {
            TimeStep = Math.Max(1, step);
            TimeStepUnit = unit;
            Recompute();
        }

        public void SetTimeSnap(bool snap, DateTimeUnit unit)
        {
            TimeSnap = snap;
            TimeSnapUnit = unit;
            OnPropertyChanged(nameof(TimeSnap));
        }

        /// <summary>Makes the current period a custom one with the given bounds.</summary>
        public void SetCustomTimePeriodExtents(DateTime start, DateTime end)
        {
            TimeCurrentStart = start;
            TimeCurrentEnd = end;
            TimePeriodCurrentIsCustom = true;
            OnPropertyChanged(nameof(TimeCurrentStart));
        }

        /// <summary>Drops the periods past the extents end.</summary>
        public void RemoveEmptyTimePeriods()
        {
            Recompute();
        }

        /// <summary>Stops period recomputation until the returned scope is disposed.</summary>
        public IDisposable DisableTimeProcessing()
        {
            _timeProcessingDisabled++;
            return new Scope(() =>
            {
                if (--_timeProcessingDisabled == 0)
                    Recompute();
            });
        }

        /// <summary>The tile-server zoom level at which tilesAcross tiles of tileSize pixels cover the width in miles.</summary>
        public double TileServerZoomLevel(int tileSize, int tilesAcross, double widthInMiles)
        {
            if (widthInMiles <= 0 || tilesAcross <= 0)
                return 0;
            var zoom = Math.Log(EarthCircumferenceMiles * tilesAcross / widthInMiles, 2) - Math.Log(tileSize / 256.0, 2);
            return Math.Max(0, zoom);
        }

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Recompute()
        {
            if (_timeProcessingDisabled > 0)
                return;
            var count = 0;
            var t = TimeExtentStart;
            if (TimeExtentEnd > TimeExtentStart)
            {
                while (t < TimeExtentEnd && count < 100000)
                {
                    t = Add(t, TimeStep, TimeStepUnit);
                    count++;
                }
            }
            TimePeriodCount = count;
            if (_timePeriodCurrent >= count)
                _timePeriodCurrent = Math.Max(0, count - 1);
            if (!TimePeriodCurrentIsCustom)
                UpdateCurrentPeriod();
            OnPropertyChanged(nameof(TimePeriodCount));
        }

        private DateTime[] PeriodBounds(bool end)
        {
            var bounds = new DateTime[TimePeriodCount];
            var start = TimeExtentStart;
            for (var i = 0; i < bounds.Length; i++)
            {
                bounds[i] = end ? Add(start, TimeInterval, TimeIntervalUnit) : start;
                start = Add(start, TimeStep, TimeStepUnit);
            }
            return bounds;
        }

        private void UpdateCurrentPeriod()
        {
            var start = TimeExtentStart;
            for (var i = 0; i < _timePeriodCurrent; i++)
                start = Add(start, TimeStep, TimeStepUnit);
            TimeCurrentStart = start;
            TimeCurrentEnd = Add(start, TimeInterval, TimeIntervalUnit);
        }

        /// <summary>Adds count units to a date.</summary>
        public static DateTime Add(DateTime value, int count, DateTimeUnit unit)
        {
            try
            {
                switch (unit)
                {
                    case DateTimeUnit.Second: return value.AddSeconds(count);
                    case DateTimeUnit.Minute: return value.AddMinutes(count);
                    case DateTimeUnit.Hour: return value.AddHours(count);
                    case DateTimeUnit.Day: return value.AddDays(count);
                    case DateTimeUnit.Week: return value.AddDays(7 * count);
                    case DateTimeUnit.Month: return value.AddMonths(count);
                    case DateTimeUnit.Year: return value.AddYears(count);
                    case DateTimeUnit.Decade: return value.AddYears(10 * count);
                    case DateTimeUnit.Century: return value.AddYears(100 * count);
                    default: return value.AddYears(count);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MaxValue;
            }
        }

        private sealed class Scope : IDisposable
        {
            private Action _onDispose;

            public Scope(Action onDispose)
            {
                _onDispose = onDispose;
            }

            public void Dispose()
            {
                _onDispose?.Invoke();
                _onDispose = null;
            }
        }
    }

    /// <summary>Plain list of open maps; the last one added or activated is the most recent.</summary>
    public partial class Maps : CrossAppDomainObject, IMaps
    {
        private readonly List<IMap> _maps = new List<IMap>();

        public int Count => _maps.Count;
        public IMap MostRecentMap { get; private set; }
        public IMap this[int index] => index >= 0 && index < _maps.Count ? _maps[index] : null;

        public void Add(IMap map)
        {
            if (map == null || _maps.Contains(map))
                return;
            _maps.Add(map);
            MostRecentMap = map;
        }

        public bool Remove(IMap map)
        {
            var removed = _maps.Remove(map);
            if (ReferenceEquals(MostRecentMap, map))
                MostRecentMap = _maps.LastOrDefault();
            return removed;
        }

        /// <summary>Marks a map as the most recently used one.</summary>
        public void SetMostRecent(IMap map)
        {
            if (_maps.Contains(map))
                MostRecentMap = map;
        }

        public IMap GetMapByWindowId(int windowId) => _maps.FirstOrDefault(m => m.WindowInfo != null && m.WindowInfo.WindowId == windowId);
        public IEnumerator<IMap> GetEnumerator() => _maps.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
