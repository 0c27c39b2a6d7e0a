using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using TeltaTro.RasterEngine.UI.ChartControl;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>One sample of a raster profile: position, distance along the line and value.</summary>
    public class RasterCrossSection
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Distance { get; set; }

        public double Value { get; set; }
    }

    /// <summary>One sample of a line-of-sight profile, and whether it is seen from the source.</summary>
    public class LineOfSightPoint : RasterCrossSection
    {
        public double X_Coord
        {
            get { return X; }
            set { X = value; }
        }

        public double Y_Coord
        {
            get { return Y; }
            set { Y = value; }
        }

        public bool IsVisible { get; set; }

        public bool OffsetRequired { get; set; }
    }

    /// <summary>An end of a line of sight: position and height above the surface.</summary>
    public class LineOfSightViewPoint
    {
        public LineOfSightViewPoint(double x, double y, double offset)
        {
            X = x;
            Y = y;
            Offset = offset;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Offset { get; private set; }
    }

    /// <summary>Marker drawn on the map at the chart's selected point.</summary>
    public class MarkerOptions
    {
        public MarkerOptions()
        {
            IsShown = true;
            FillColor = System.Drawing.Color.Red;
            SelectedSymbolCharCode = 34;
            Size = 12;
        }

        public bool IsShown { get; set; }

        public System.Drawing.Color FillColor { get; set; }

        public int SelectedSymbolCharCode { get; set; }

        public int Size { get; set; }

        public MarkerOptions Clone()
        {
            return (MarkerOptions)MemberwiseClone();
        }
    }

    /// <summary>Options of the profile panel.</summary>
    public class CrossSectionOptionsVm : BaseVm
    {
        public CrossSectionOptionsVm()
        {
            ShowMarkerOnMap = new MarkerOptions();
        }

        public MarkerOptions ShowMarkerOnMap { get; set; }

        public bool DisplayLineOfSightOptions { get; set; }

        public double SourceOffSet { get; set; }

        public double DestinationOffSet { get; set; }

        public LineOfSightViewPoint SourceViewPoint { get; set; }

        public LineOfSightViewPoint DestinationViewPoint { get; set; }

        public CrossSectionOptionsVm Clone()
        {
            var copy = (CrossSectionOptionsVm)MemberwiseClone();
            copy.ShowMarkerOnMap = ShowMarkerOnMap.Clone();
            return copy;
        }
    }

    /// <summary>
    /// The profile (cross section) panel: one chart series per profiled raster, the selected
    /// series' samples and the options.
    /// </summary>
    public class ProfilingBaseVM : ViewModelBase
    {
        private CrossSectionOptionsVm _options = new CrossSectionOptionsVm();
        private bool _profilesLocked;
        private string _selectedSeriesProfileName;

        public ProfilingBaseVM()
        {
            DataSeriesCollection = new ObservableCollection<DataSeries> { new NullDataSeries { Title = Strings.ResourceManager.GetString("CrossSection_NoProfile") ?? string.Empty } };
            ShowMarkerOnMap = (vm, p) => { };
        }

        public ObservableCollection<DataSeries> DataSeriesCollection { get; private set; }

        public CrossSectionOptionsVm Options
        {
            get { return _options; }
            set { SetField(ref _options, value, "Options"); }
        }

        public bool LineOfSightApplicable { get; set; }

        public bool ShowPlanOutput { get; set; }

        public bool ProfilesLocked
        {
            get { return _profilesLocked; }
            set { SetField(ref _profilesLocked, value, "ProfilesLocked"); }
        }

        /// <summary>Draws the marker of a chart point on the map (set by the add-in command).</summary>
        public Action<ProfilingBaseVM, Point?> ShowMarkerOnMap { get; set; }

        public DataSeries SelectedSeries
        {
            get { return DataSeriesCollection.FirstOrDefault(s => s.IsSelected && !(s is NullDataSeries)); }
        }

        public string SelectedSeriesProfileName
        {
            get { return _selectedSeriesProfileName; }
            private set { SetField(ref _selectedSeriesProfileName, value, "SelectedSeriesProfileName"); }
        }

        /// <summary>Message shown when no profile can be drawn for the selected series.</summary>
        public string DisplayExceptionMessage
        {
            get
            {
                var selected = SelectedSeries;
                return selected != null && selected.Points.Count == 0
                    ? Strings.ResourceManager.GetString("CrossSection_NoData") ?? "No data along the profile."
                    : string.Empty;
            }
        }

        /// <summary>
        /// Adds the profile of <paramref name="rasterFile"/> along the drawn line <paramref name="points"/>: the engine
        /// samples the raster along the line. For a line of sight each sample also tells whether it is seen from the
        /// source view point (its offset above the surface); the line's two ends carry the offsets. A raster the
        /// engine cannot sample gives a series with no points.
        /// </summary>
        public DataSeries AddCrossSectionSeries(List<Point> points, string rasterFile)
        {
            IList<TeltaTro.RasterEngine.IO.RasterLineSample> samples;
            try
            {
                samples = TeltaTro.RasterEngine.IO.RasterSampler.SampleLine(rasterFile, points.Select(p => new[] { p.X, p.Y }).ToList());
            }
            catch (TeltaTro.RasterEngine.Operations.RasterException)
            {
                samples = new List<TeltaTro.RasterEngine.IO.RasterLineSample>();
            }
            if (!LineOfSightApplicable)
                return AddCrossSectionSeries(rasterFile, samples.Select(s => new RasterCrossSection { X = s.X, Y = s.Y, Distance = s.Distance, Value = s.Value }));

            var sightPoints = samples.Select(s => new LineOfSightPoint { X = s.X, Y = s.Y, Distance = s.Distance, Value = s.Value }).ToList();
            if (sightPoints.Count > 0)
            {
                var source = sightPoints[0];
                var destination = sightPoints[sightPoints.Count - 1];
                double sourceOffset = Options.SourceViewPoint != null ? Options.SourceViewPoint.Offset : Options.SourceOffSet;
                double destinationOffset = Options.DestinationViewPoint != null ? Options.DestinationViewPoint.Offset : Options.DestinationOffSet;
                source.OffsetRequired = destination.OffsetRequired = true;
                double eye = source.Value + sourceOffset;
                double maxSlope = double.NegativeInfinity;
                source.IsVisible = true;
                foreach (var point in sightPoints.Skip(1))
                {
                    double run = point.Distance - source.Distance;
                    double height = point == destination ? point.Value + destinationOffset : point.Value;
                    double slope = run > 0 ? (height - eye) / run : double.NegativeInfinity;
                    point.IsVisible = slope >= maxSlope;
                    maxSlope = Math.Max(maxSlope, run > 0 ? (point.Value - eye) / run : maxSlope);
                }
            }
            return AddCrossSectionSeries(rasterFile, sightPoints);
        }

        /// <summary>Adds a profile of <paramref name="samples"/> as a new series and selects it.</summary>
        public DataSeries AddCrossSectionSeries(string title, IEnumerable<RasterCrossSection> samples)
        {
            var series = new DataSeries { Title = title };
            foreach (var s in samples)
                series.Points.Add(new DataPoint(s.Distance, s.Value, s));
            DataSeriesCollection.Add(series);
            UpdateSeriesSelection(series);
            return series;
        }

        /// <summary>Removes every profile unless the profiles are locked.</summary>
        public void ClearCrossSectionSeries()
        {
            if (ProfilesLocked)
                return;
            foreach (var s in DataSeriesCollection.Where(s => !(s is NullDataSeries)).ToList())
                DataSeriesCollection.Remove(s);
            UpdateSelectedSeriesProfileName();
        }

        /// <summary>Makes <paramref name="series"/> (or the last one) the only selected series.</summary>
        public void UpdateSeriesSelection(DataSeries series = null)
        {
            var target = series ?? DataSeriesCollection.LastOrDefault(s => !(s is NullDataSeries));
            foreach (var s in DataSeriesCollection)
                s.IsSelected = s == target;
            UpdateSelectedSeriesProfileName();
        }

        public void UpdateSelectedSeriesProfileName()
        {
            var selected = SelectedSeries;
            SelectedSeriesProfileName = selected == null ? string.Empty : selected.Title;
        }

        /// <summary>Clears the selected points of every series.</summary>
        public void ResetXSection()
        {
            foreach (var s in DataSeriesCollection)
                s.SelectedPoint = null;
        }
    }

    /// <summary>Edits the extended metadata of a raster.</summary>
    public class EditableRasterPropertyVm : BaseVm
    {
        private string _metadata;
        private string _savedMetadata;

        public EditableRasterPropertyVm(string fileName, string metadata)
        {
            FileName = fileName;
            _metadata = _savedMetadata = metadata;
            EditingCancelCommand = new DelegateCommand(p => Metadata = _savedMetadata);
            EditRasterPropertyCommand = new DelegateCommand(p => _savedMetadata = Metadata);
        }

        public string FileName { get; private set; }

        public string Metadata
        {
            get { return _metadata; }
            set { SetField(ref _metadata, value, "Metadata"); }
        }

        public System.Windows.Input.ICommand EditingCancelCommand { get; private set; }

        public System.Windows.Input.ICommand EditRasterPropertyCommand { get; private set; }
    }

    /// <summary>An ICommand over a delegate, always executable.</summary>
    public class DelegateCommand : System.Windows.Input.ICommand
    {
        private readonly Action<object> _execute;

        public DelegateCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }

    /// <summary>Basic information of a raster file for the info popup.</summary>
    public class RasterBasicInfoVM : BaseVm
    {
        public RasterBasicInfoVM(string fileName)
        {
            var info = TeltaTro.RasterEngine.IO.RasterInfo.Read(fileName);
            FileName = fileName;
            Driver = info.DriverID;
            Columns = info.Columns;
            Rows = info.Rows;
            CellSize = info.CellSize;
        }

        [System.ComponentModel.DisplayName("Common_InputFile")]
        public string FileName { get; private set; }

        [System.ComponentModel.DisplayName("Info_Driver")]
        public string Driver { get; private set; }

        [System.ComponentModel.DisplayName("Gridding_RasterBounds_Columns")]
        public int Columns { get; private set; }

        [System.ComponentModel.DisplayName("Gridding_RasterBounds_Rows")]
        public int Rows { get; private set; }

        [System.ComponentModel.DisplayName("Gridding_CellSize")]
        public double CellSize { get; private set; }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    /// <summary>The rasters open in the host, shared by the tools.</summary>
    public static class GlobalRasterContainer
    {
        private static readonly ObservableCollection<RasterViewModel> _globalRasterList = new ObservableCollection<RasterViewModel>();

        public static ObservableCollection<RasterViewModel> GlobalRasterList
        {
            get { return _globalRasterList; }
        }

        /// <summary>
        /// Makes the list (and <see cref="ViewModelBase.RasterItems"/>) hold the rasters in <paramref name="openRasterFiles"/>:
        /// rasters no longer open are dropped, newly opened ones are read from the engine, the others are kept.
        /// </summary>
        public static void UpdateOpenRasters(IEnumerable<string> openRasterFiles)
        {
            var files = openRasterFiles.Where(f => !string.IsNullOrEmpty(f)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            foreach (var closed in _globalRasterList.Where(r => !files.Contains(r.FileName, StringComparer.OrdinalIgnoreCase)).ToList())
                _globalRasterList.Remove(closed);
            foreach (var file in files.Where(f => !_globalRasterList.Any(r => string.Equals(r.FileName, f, StringComparison.OrdinalIgnoreCase))))
                _globalRasterList.Add(new RasterViewModel(file));

            ViewModelBase.RasterItems.Clear();
            ViewModelBase.RasterItems.AddRange(_globalRasterList.Select(r => new RasterItem(r)));
        }
    }
}
