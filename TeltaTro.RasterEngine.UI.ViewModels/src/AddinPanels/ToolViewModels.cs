// The view models of the tool panels that the 020 add-in's commands open (Clip, Classify, Align, Polygonise,
// Raster Processor, Warp Image). Each builds its engine request from the panel's rows and hands it to the engine.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
    /// <summary>
    /// Clips a raster to a rectangle, the map's extent, the region of a polygon file or the extent of a second
    /// raster (ClipRegionTypesVm index 0 to 3).
    /// </summary>
    public partial class ClipViewModel : ViewModelBase
    {
        public ClipViewModel()
        {
            RasterInputSelector = new RasterInputSelectorVm();
            SecondaryGridSelector = new RasterInputSelectorVm();
            SinglefieldBandSelector = new SingleFieldBandSelectorVm();
            SinglefieldBandSelectorSecondaryGrid = new SingleFieldBandSelectorVm();
            // Region entries keep their resource key as the key, which BuildRequest sends as the
            // Region argument. The label falls back to the key itself when the resource manager
            // has no string for it. Their order fixes the indexes 0 to 3 that Validate and
            // BuildRequest switch on.
            ClipRegionTypesVm = new KeyValueSelectorVm<string, string>(new[] { "Clip_Rect", "Clip_MapExtent", "Clip_Regn", "Clip_Raster" }
                .Select(k => new KeyValuePair<string, string>(k, Strings.ResourceManager.GetString(k) ?? k)));
            ClipRectangleRegion = new RectangleRegionVm();
            RasterOutputSelector = new RasterOutputSelectorVm();
            RasterInputSelector.PropertyChanged += (s, e) =>
            {
                // Other property changes of the input selector are ignored, so band and file
                // handling runs only when the chosen raster itself changes.
                if (e.PropertyName != "SelectedRaster")
                    return;
                SinglefieldBandSelector.SelectedRasterVm = RasterInputSelector.SelectedRaster;
                // A cleared selection passes null rather than reading FileName from a null raster.
                OnInputFileSelectionChanged(RasterInputSelector.SelectedRaster == null ? null : RasterInputSelector.SelectedRaster.FileName);
            };
            SecondaryGridSelector.PropertyChanged += (s, e) =>
            {
                // The secondary band selector is kept in step with the secondary raster in the
                // same way, with no further file handling.
                if (e.PropertyName == "SelectedRaster")
                    SinglefieldBandSelectorSecondaryGrid.SelectedRasterVm = SecondaryGridSelector.SelectedRaster;
            };
            ClipRegionTypesVm.PropertyChanged += (s, e) =>
            {
                // Only selecting the map-extent entry refills the rectangle. Switching to the
                // rectangle, polygon or raster entry leaves the current rectangle values as they
                // are.
                if (e.PropertyName == "SelectedIndex" && ClipRegionTypesVm.SelectedValue.Key == "Clip_MapExtent")
                    ClipRectangleRegion.FillRectangleRegionDetails();
            };
        }

        [DisplayName("Clip_Input"), Category("Category_Input"), PropertyId("ID_InputRaster")]
        public RasterInputSelectorVm RasterInputSelector { get; private set; }

        /// <summary>
        /// Exposes the same selector as ClipRegionTypesVm under a property that carries the panel's
        /// display attributes.
        /// </summary>
        [DisplayName("Clip_Action"), Category("Clip_Action"), PropertyId("ID_ClipRegionType")]
        public KeyValueSelectorVm<string, string> ClipRegionTypeSelector
        {
            get { return ClipRegionTypesVm; }
        }

        [DisplayName("Clip_Rect_Header"), Category("Clip_Action"), PropertyId("ID_ClipRectangleRegion")]
        public RectangleRegionVm ClipRectangleRegion { get; private set; }

        /// <summary>
        /// Path of the polygon file for region type index 2. Validate and BuildRequest read it only
        /// for that index.
        /// </summary>
        private string _polygonFile;

        [DisplayName("Clip_Poly_File"), Category("Clip_Action"), PropertyId("ID_ClipPolygonRegion")]
        public string PolygonFile
        {
            get { return _polygonFile; }
            set { SetField(ref _polygonFile, value, "PolygonFile"); }
        }

        [DisplayName("Clip_Raster"), Category("Clip_Action"), PropertyId("ID_Clip_SecondaryGrid")]
        public RasterInputSelectorVm SecondaryGridSelector { get; private set; }

        [DisplayName("Clip_Output"), Category("Category_Output"), PropertyId("ID_OutputSelector")]
        public RasterOutputSelectorVm RasterOutputSelector { get; private set; }

        /// <summary>Checks the input, the region and the output; sets ErrorMessage to the first problem.</summary>
        public override bool Validate()
        {
            // Cleared first so a problem from an earlier call doesn't survive. The else-if chain
            // below then records only the first failing check, in this order: input, region
            // rectangle, polygon file, secondary raster, output.
            ErrorMessage = null;
            var input = RasterInputSelector.SelectedRaster == null ? null : RasterInputSelector.SelectedRaster.FileName;
            // Index 0 and index 1 both clip by the rectangle, so both need it non-empty with a
            // positive width and height; for example, MinX 10 and MaxX 10 fails as a zero-width
            // box. For index 3 only a chosen raster is required, and the output is checked only
            // for a non-blank name.
            if (string.IsNullOrEmpty(input) || !File.Exists(input))
                ErrorMessage = Strings.ResourceManager.GetString("Clip_Invalid_Inputs") ?? "Select an input raster that exists.";
            else if (ClipRegionTypesVm.SelectedIndex <= 1 && (ClipRectangleRegion.IsEmpty || ClipRectangleRegion.MinX >= ClipRectangleRegion.MaxX || ClipRectangleRegion.MinY >= ClipRectangleRegion.MaxY))
                ErrorMessage = Strings.ResourceManager.GetString("Clip_Coord_Error") ?? "The clip rectangle is not valid.";
            else if (ClipRegionTypesVm.SelectedIndex == 2 && (string.IsNullOrEmpty(PolygonFile) || !File.Exists(PolygonFile)))
                ErrorMessage = Strings.ResourceManager.GetString("Clip_PolygonFile_Error") ?? "Select a polygon file that exists.";
            else if (ClipRegionTypesVm.SelectedIndex == 3 && SecondaryGridSelector.SelectedRaster == null)
                ErrorMessage = Strings.ResourceManager.GetString("Clip_Invalid_Input_Or") ?? "Select the raster to clip to.";
            else if (string.IsNullOrWhiteSpace(RasterOutputSelector.FileName))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidOutputFile") ?? "Specify an output file.";
            // Raised so bindings on HasError re-read it after ErrorMessage changed.
            NotifyPropertyChanged("HasError");
            return ErrorMessage == null;
        }

        /// <summary>The engine's Clip request for the panel's rows.</summary>
        public RasterOperationRequest BuildRequest()
        {
            // Expects Validate to have passed, since the input raster, and for index 3 the
            // secondary raster, are dereferenced without null checks.
            var request = new RasterOperationRequest("Clip") { OutputFile = RasterOutputSelector.FileName, DriverId = RasterOutputSelector.DriverID };
            request.InputFiles.Add(RasterInputSelector.SelectedRaster.FileName);
            // The band index is formatted with the invariant culture so the engine reads the same
            // digits on any locale.
            request.Arguments["Field"] = SinglefieldBandSelector.SelectedFieldIndex.ToString(CultureInfo.InvariantCulture);
            request.Arguments["Region"] = ClipRegionTypesVm.SelectedValue.Key;
            // Index 2 adds the polygon path. Index 3 appends the secondary raster as the second
            // input file, after the raster being clipped. Every other index, the rectangle and the
            // map extent, sends the four bounds.
            switch (ClipRegionTypesVm.SelectedIndex)
            {
                case 2:
                    request.Arguments["PolygonFile"] = PolygonFile;
                    break;
                case 3:
                    request.InputFiles.Add(SecondaryGridSelector.SelectedRaster.FileName);
                    break;
                default:
                    // "R" gives a value that parses back to the same double, and the invariant
                    // culture keeps '.' as the decimal separator; for example, 1234.5 is sent as
                    // "1234.5" even on a locale that uses commas.
                    request.Arguments["MinX"] = ClipRectangleRegion.MinX.ToString("R", CultureInfo.InvariantCulture);
                    request.Arguments["MinY"] = ClipRectangleRegion.MinY.ToString("R", CultureInfo.InvariantCulture);
                    request.Arguments["MaxX"] = ClipRectangleRegion.MaxX.ToString("R", CultureInfo.InvariantCulture);
                    request.Arguments["MaxY"] = ClipRectangleRegion.MaxY.ToString("R", CultureInfo.InvariantCulture);
                    break;
            }
            return request;
        }

        protected override void RunTool()
        {
            // The request is built inside the delegate. Reading the rows, running the engine and
            // showing the output file all happen, in that order, in the work passed to
            // RunInEngine.
            RunInEngine(() =>
            {
                var request = BuildRequest();
                RasterProcessing.Execute(request);
                ShowOutput(request.OutputFile);
            });
        }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    /// <summary>
    /// Classifies a raster: each class interval "minimum, maximum, class" (one a line) maps the cell values in
    /// [minimum, maximum) to the class value.
    /// </summary>
    public class ClassifiedViewModel : ProcessingViewModelBase
    {
        /// <summary>
        /// Raw interval text as typed. It is parsed anew on each validation and again when the
        /// arguments are built.
        /// </summary>
        private string _intervals;
        /// <summary>
        /// Defaults to true and is sent as the UseNullForUndefined argument.
        /// </summary>
        private bool _useNullForUndefined = true;

        public ClassifiedViewModel()
            : base("Classify")
        {
        }

        [DisplayName("Classify_Intervallist"), Category("Classify_Options"), PropertyId("ID_Classify_Intervals")]
        public string Intervals
        {
            get { return _intervals; }
            set { SetField(ref _intervals, value, "Intervals"); }
        }

        [DisplayName("Classified_UseNullForUndefined"), Category("Classify_Options"), PropertyId("ID_Classify_UseNullForUndefined")]
        public bool UseNullForUndefined
        {
            get { return _useNullForUndefined; }
            set { SetField(ref _useNullForUndefined, value, "UseNullForUndefined"); }
        }

        /// <summary>The class intervals (minimum, maximum, class value) in the order given.</summary>
        public IList<double[]> ParseIntervals()
        {
            var result = new List<double[]>();
            // Splitting on both '\r' and '\n' with empty entries removed handles "\r\n" line ends
            // and skips blank lines. Null text gives an empty list.
            foreach (var line in (Intervals ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = line.Split(',');
                double min, max, value;
                // One bad line makes the whole result null rather than dropping that line, so
                // callers can tell invalid text from an empty list. A line must hold exactly three
                // comma-separated numbers in invariant format, with the minimum below the maximum.
                // For example, "0, 10, 1" parses as {0, 10, 1}, while "5,5,2" or "0,10" rejects
                // the text.
                if (parts.Length != 3
                    || !double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out min)
                    || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out max)
                    || !double.TryParse(parts[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                    || min >= max)
                    return null;
                result.Add(new[] { min, max, value });
            }
            return result;
        }

        protected override void ValidateOptions()
        {
            var intervals = ParseIntervals();
            // Unparsable text and text without any interval are both reported with the same
            // message.
            if (intervals == null || intervals.Count == 0)
                ErrorMessage = Strings.ResourceManager.GetString("Classify_Intervals_Invalid") ?? "The class intervals are not valid.";
        }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            // Expects ValidateOptions to have passed, as ParseIntervals returns null for bad text.
            // Intervals are joined with ';' and their values with ','; the lines "0,10,1" and
            // "10,20,2" become "0,10,1;10,20,2".
            arguments["Intervals"] = string.Join(";", ParseIntervals().Select(i => string.Join(",", i.Select(v => v.ToString("R", CultureInfo.InvariantCulture)))));
            // bool.ToString yields "True" or "False".
            arguments["UseNullForUndefined"] = UseNullForUndefined.ToString();
        }
    }

    /// <summary>
    /// Aligns a raster to the cell grid of a reference raster.
    /// </summary>
    public class AlignRasterViewModel : ProcessingViewModelBase
    {
        public AlignRasterViewModel()
            : base("Align")
        {
            ReferenceRasterSelector = new RasterInputSelectorVm();
        }

        [DisplayName("Ribbon_Align"), Category("Category_Input"), PropertyId("ID_Align_ReferenceRaster")]
        public RasterInputSelectorVm ReferenceRasterSelector { get; private set; }

        protected override void ValidateOptions()
        {
            // A missing selection and a path that doesn't exist on disk give the same message.
            var reference = ReferenceRasterSelector.SelectedRaster == null ? null : ReferenceRasterSelector.SelectedRaster.FileName;
            if (string.IsNullOrEmpty(reference) || !File.Exists(reference))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidInputFile") ?? "Select a reference raster that exists.";
        }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            // Relies on ValidateOptions having found a selected reference raster.
            arguments["Reference"] = ReferenceRasterSelector.SelectedRaster.FileName;
        }
    }

    /// <summary>
    /// Turns the cells of a raster into polygons, joining cells of one value that touch by their sides (4) or
    /// also by their corners (8).
    /// </summary>
    public class PolygoniseViewModel : ProcessingViewModelBase
    {
        public PolygoniseViewModel()
            : base("Polygonise")
        {
            // The key is the label shown and the value is the connectedness number sent. 4 joins
            // cells that share a side, and 8 also joins cells that share a corner.
            Method = new KeyValueSelectorVm<string, int>(new[] { new KeyValuePair<string, int>("4", 4), new KeyValuePair<string, int>("8", 8) });
        }

        [DisplayName("Polygonise_Method"), Category("Category_Options"), PropertyId("ID_Polygonise_Method")]
        public KeyValueSelectorVm<string, int> Method { get; private set; }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            // The selected value, not the label, is sent; choosing "8" sends "8".
            arguments["Connectedness"] = Method.SelectedValue.Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels.Utilities
{
    /// <summary>
    /// Runs a raster calculator expression over the input raster.
    /// </summary>
    public class RasterProcessorVM : ProcessingViewModelBase
    {
        private string _expression;

        public RasterProcessorVM()
            : base("RasterProcessor")
        {
        }

        [DisplayName("RasterProcessor_Title"), Category("Category_Options"), PropertyId("ID_RasterProcessor_Expression")]
        public string Expression
        {
            get { return _expression; }
            set { SetField(ref _expression, value, "Expression"); }
        }

        protected override void ValidateOptions()
        {
            // Empty or whitespace-only expressions are rejected.
            if (string.IsNullOrWhiteSpace(Expression))
                ErrorMessage = Strings.ResourceManager.GetString("RasterProcessor_Title") ?? "Enter an expression.";
        }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            // Surrounding whitespace is trimmed before sending. Expression is non-null here once
            // ValidateOptions has passed.
            arguments["Expression"] = Expression.Trim();
        }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels.WarpImage
{
    /// <summary>A control point of a warp: its image position, its world position and whether it is used.</summary>
    public class WarpControlPoint : BaseVm
    {
        /// <summary>
        /// New points start as used, so a point added by the command counts toward the transform's
        /// minimum at once.
        /// </summary>
        public bool Use { get; set; } = true;

        public double ImageX { get; set; }

        public double ImageY { get; set; }

        public double WorldX { get; set; }

        public double WorldY { get; set; }
    }

    /// <summary>
    /// Warps an image to world coordinates from its control points, by the chosen transform (affine needs three
    /// used points, second-order polynomial six).
    /// </summary>
    public class WarpImageVM : ProcessingViewModelBase
    {
        public WarpImageVM()
            : base("Warp")
        {
            // Each transform's value is the fewest used control points it needs, and
            // ValidateOptions compares against it. The key is sent as the Transform argument.
            TransformType = new KeyValueSelectorVm<string, int>(new[] { new KeyValuePair<string, int>("Affine", 3), new KeyValuePair<string, int>("Polynomial", 6) });
            ControlPoints = new ObservableCollection<WarpControlPoint>();
            // The added point has all coordinates at zero until its row is edited.
            AddPointCommand = new DelegateCommand(p => ControlPoints.Add(new WarpControlPoint()));
        }

        [DisplayName("WarpImage_TransformType"), Category("WarpImage_WarpOptions"), PropertyId("ID_Warp_TransformType")]
        public KeyValueSelectorVm<string, int> TransformType { get; private set; }

        [DisplayName("WarpImage_Label"), Category("WarpImage_WarpOptions"), PropertyId("ID_Warp_ControlPoints")]
        public ObservableCollection<WarpControlPoint> ControlPoints { get; private set; }

        public System.Windows.Input.ICommand AddPointCommand { get; private set; }

        protected override void ValidateOptions()
        {
            // Only points with Use set count. For example, the polynomial transform with five used
            // points fails, and the message is the transform label followed by the required count,
            // giving "Transform: 6" when the label resource is missing.
            if (ControlPoints.Count(p => p.Use) < TransformType.SelectedValue.Value)
                ErrorMessage = string.Format(CultureInfo.InvariantCulture, "{0}: {1}", Strings.ResourceManager.GetString("WarpImage_TransformType") ?? "Transform", TransformType.SelectedValue.Value);
        }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            arguments["Transform"] = TransformType.SelectedValue.Key;
            // Unused points are left out, and the rest keep their collection order. Each point
            // becomes "imageX,imageY,worldX,worldY" with round-trip invariant formatting, and
            // points are joined by ';'. A point at image 10,20 and world 500000.5,4000000 is sent
            // as "10,20,500000.5,4000000".
            arguments["ControlPoints"] = string.Join(";", ControlPoints.Where(p => p.Use).Select(p =>
                string.Join(",", new[] { p.ImageX, p.ImageY, p.WorldX, p.WorldY }.Select(v => v.ToString("R", CultureInfo.InvariantCulture)))));
        }
    }
}
