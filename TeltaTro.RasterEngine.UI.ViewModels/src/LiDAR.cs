/*
 * Backs two raster-creation panels: LiDAR analysis and heatmap density. LiDARAnalysisViewModel
 * gathers the input files, the choice between standard surfaces and canopy, per-method options,
 * grid geometry and output. Validate checks these, and BuildGridRequest turns them into a
 * GridRequest whose Method is "LiDAR" followed by the chosen mode name. RunTool hands that request
 * to RasterGridding.CreateGrid inside RunInEngine and shows the output file.
 * HeatmapDensityEstimateVm follows the same Validate, BuildGridRequest and RunTool path with a
 * "DataDensity" request over one point file. Enum-backed drop-downs come from EnumSelector, and
 * polygon lists are refilled from GriddingOptionsVm.PolygonTableProvider.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>A LiDAR point class (code and name) and whether it is used.</summary>
    public class LidarClass : INotifyPropertyChanged
    {
        private bool _isSelected;
        private string _classCode;
        private string _className;

        /// <summary>
        /// IsItemValid stays false here, so an item built this way is treated as the blank entry
        /// row and left out of Caption and SelectedCodes.
        /// </summary>
        public LidarClass()
        {
        }

        public LidarClass(string classCode, string className, bool isSelected, bool isItemValid)
        {
            _classCode = classCode;
            _className = className;
            _isSelected = isSelected;
            IsItemValid = isItemValid;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>False for the blank row used to type a new class.</summary>
        public bool IsItemValid { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            // The notice is raised on every set, even when the value is unchanged.
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        public string ClassCode
        {
            get { return _classCode; }
            set { _classCode = value; OnPropertyChanged("ClassCode"); }
        }

        public string ClassName
        {
            get { return _className; }
            set { _className = value; OnPropertyChanged("ClassName"); }
        }

        /// <summary>The standard LAS classes 0-18.</summary>
        public static ObservableCollection<LidarClass> StandardClasses(params int[] selected)
        {
            // There are nineteen names, and a class's position is its code, so "Reserved" appears
            // at both 8 and 12.
            var names = new[] { "Created, never classified", "Unclassified", "Ground", "Low Vegetation", "Medium Vegetation", "High Vegetation", "Building", "Low Point (noise)", "Reserved", "Water", "Rail", "Road Surface", "Reserved", "Wire - Guard", "Wire - Conductor", "Transmission Tower", "Wire-structure Connector", "Bridge Deck", "High Noise" };
            // Codes are the index as text, and every item is valid. For example,
            // StandardClasses(3, 4, 5) ticks Low, Medium and High Vegetation, while calling it
            // with no arguments ticks none.
            return new ObservableCollection<LidarClass>(names.Select((n, i) => new LidarClass(i.ToString(), n, selected.Contains(i), true)));
        }

        private void OnPropertyChanged(string name)
        {
            // Raising with no subscribers does nothing, because of the null-conditional call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>A class selector row: the classes and the caption of its drop-down.</summary>
    public class LidarClassSelectorVM : BaseVm
    {
        public LidarClassSelectorVM(ObservableCollection<LidarClass> classes)
        {
            // The collection is kept by reference, so ticking an item here changes the same
            // LidarClass objects the caller holds.
            Classes = classes;
        }

        public ObservableCollection<LidarClass> Classes { get; private set; }

        public string Caption
        {
            // Computed on every read from the valid, ticked classes in list order. With codes 3, 4
            // and 5 ticked, it reads "3,4,5". This class raises no notice for Caption when an item
            // is toggled.
            get { return string.Join(",", Classes.Where(c => c.IsItemValid && c.IsSelected).Select(c => c.ClassCode)); }
        }

        public IEnumerable<int> SelectedCodes
        {
            // A lazy iterator that is re-run on each enumeration, so it always reflects the
            // current ticks. A code that does not parse as an int, such as "x", is skipped without
            // error.
            get
            {
                foreach (var c in Classes.Where(c => c.IsItemValid && c.IsSelected))
                {
                    int code;
                    if (int.TryParse(c.ClassCode, out code))
                        yield return code;
                }
            }
        }
    }

    /// <summary>Elevation surface options of LiDAR analysis.</summary>
    public class LiDARElevationMethodOptionsVM : BaseVm
    {
        /// <summary>
        /// EnumSelector lists members in value order, so this order is the drop-down order and also
        /// the integer sent as "Clipping".
        /// </summary>
        public enum GriddingTriangulation_ClippingMethod
        {
            Off,
            ClipNear,
            ClipLikeIDW,
            ClipByPolygons
        }

        public LiDARElevationMethodOptionsVM()
        {
            Clipping = LiDARAnalysisViewModel.EnumSelector<GriddingTriangulation_ClippingMethod>();
            // Re-raises a selection change under a dotted name that places the property under its
            // parent, so listeners on the elevation options can react to it.
            Clipping.PropertyChanged += (s, e) => { if (e.PropertyName == "SelectedIndex") NotifyPropertyChanged("LiDARElevationOptions.Clipping"); };
            PolygonTypesVm = new KeyValueSelectorVm<string, string>();
        }

        [DisplayName("GriddingMinCurv_Clipping"), PropertyId("GriddingTriangulation_Clip_Method")]
        public KeyValueSelectorVm<string, GriddingTriangulation_ClippingMethod> Clipping { get; private set; }

        /// <summary>
        /// Near and Far are plain auto-properties and raise no change notice.
        /// </summary>
        [DisplayName("GriddingMinCurv_Near"), PropertyId("GriddingTriangulation_Near")]
        public double Near { get; set; }

        [DisplayName("GriddingMinCurv_Far"), PropertyId("GriddingTriangulation_Far")]
        public double Far { get; set; }

        [DisplayName("GriddingOptions_Clipping_PolygonFile"), PropertyId("GriddingTriangulation_ClipPolygonRegion")]
        public KeyValueSelectorVm<string, string> PolygonTypesVm { get; private set; }
    }

    /// <summary>Canopy options of LiDAR analysis.</summary>
    public class LiDAR_Canopy_Parameters : BaseVm
    {
        public enum LiDARCanopyClassMethods
        {
            GroundAndVegetation,
            GroundOnly,
            VegetationOnly
        }

        public enum LiDARCanopyMethods
        {
            Cover,
            Density,
            Patch
        }

        public enum LiDARCanopyIntegrateTypeMethods
        {
            Cumulative,
            Radius
        }

        public LiDAR_Canopy_Parameters()
        {
            CanopyMethods = LiDARAnalysisViewModel.EnumSelector<LiDARCanopyMethods>();
            ClassRules = LiDARAnalysisViewModel.EnumSelector<LiDARCanopyClassMethods>();
            IntegrateType = LiDARAnalysisViewModel.EnumSelector<LiDARCanopyIntegrateTypeMethods>();
            // This selector and this polygon list are separate instances from the ones in the
            // elevation options, so the two modes keep their own clipping choices.
            Clipping = LiDARAnalysisViewModel.EnumSelector<LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod>();
            PolygonTypesVm = new KeyValueSelectorVm<string, string>();
            // Ground defaults to class 2 and vegetation to classes 3, 4 and 5. Each selector gets
            // its own new collection, so ticks in one do not affect the other.
            GroundClass = new LidarClassSelectorVM(LidarClass.StandardClasses(2));
            VegetationClass = new LidarClassSelectorVM(LidarClass.StandardClasses(3, 4, 5));
            // Only PatchMultiplier gets a starting value; IntegrationRadius and SmoothKernel start
            // at 0.
            PatchMultiplier = 1;
        }

        [DisplayName("Lidar_TreeCanopyMethods"), PropertyId("CanopyMethods")]
        public KeyValueSelectorVm<string, LiDARCanopyMethods> CanopyMethods { get; private set; }

        [DisplayName("Lidar_ClassRules"), PropertyId("ClassRules")]
        public KeyValueSelectorVm<string, LiDARCanopyClassMethods> ClassRules { get; private set; }

        [DisplayName("Lidar_GroundClass"), PropertyId("GroundClass")]
        public LidarClassSelectorVM GroundClass { get; private set; }

        [DisplayName("Lidar_VegetationClass"), PropertyId("VegetationClass")]
        public LidarClassSelectorVM VegetationClass { get; private set; }

        [DisplayName("Gridding_Tri_PatchMultiplier"), PropertyId("PatchMultiplier")]
        public double PatchMultiplier { get; set; }

        [DisplayName("Lidar_IntegrateType"), PropertyId("IntegrateType")]
        public KeyValueSelectorVm<string, LiDARCanopyIntegrateTypeMethods> IntegrateType { get; private set; }

        [DisplayName("Lidar_IntegrationRadius"), PropertyId("IntegrationRadius")]
        public double IntegrationRadius { get; set; }

        [DisplayName("Lidar_SmoothKernel"), PropertyId("SmoothKernel")]
        public int SmoothKernel { get; set; }

        [DisplayName("GriddingMinCurv_Clipping"), PropertyId("GriddingTriangulation_Clip_Method")]
        public KeyValueSelectorVm<string, LiDARElevationMethodOptionsVM.GriddingTriangulation_ClippingMethod> Clipping { get; private set; }

        [DisplayName("GriddingOptions_Clipping_PolygonFile"), PropertyId("GriddingTriangulation_ClipPolygonRegion")]
        public KeyValueSelectorVm<string, string> PolygonTypesVm { get; private set; }
    }

    /// <summary>
    /// LiDAR analysis: standard elevation surfaces or canopy rasters from LAS/LAZ points.
    /// </summary>
    public class LiDARAnalysisViewModel : ViewModelBase, IGriddingViewModel
    {
        public enum LiDARDirectionMethods
        {
            StandardSurfaces,
            Canopy
        }

        private MultiFileGriddingInputVm _multiInputFileUpload = new MultiFileGriddingInputVm();
        private bool _clipDataOption;
        private GridCreationMethodTypes _method;

        public LiDARAnalysisViewModel(GridCreationMethodTypes method, int helpTopicId)
        {
            _method = method;
            HelpTopicId = helpTopicId;
            LidarAnalysisMethods = EnumSelector<LiDARDirectionMethods>();
            // Only the LidarAnalysis method pre-selects Canopy here; any other method leaves the
            // selector as EnumSelector built it.
            if (method == GridCreationMethodTypes.LidarAnalysis)
                LidarAnalysisMethods.SelectValue(LiDARDirectionMethods.Canopy);
            LiDARElevationOptions = new LiDARElevationMethodOptionsVM();
            LiDARCanopyOptions = new LiDAR_Canopy_Parameters();
            Geometry = new GridCreationGeometryVM();
            ClipDataBound = new GriddingRasterBoundVm();
            OutputSettings = new OutputSetting();
        }

        public int HelpTopicId { get; private set; }

        [DisplayName("Gridding_FilesForCreateRaster"), Category("Category_Input"), PropertyId("ID_Gridding_MultiFileInput")]
        public MultiFileGriddingInputVm MultiInputFileUpload
        {
            get { return _multiInputFileUpload; }
            // A null value is replaced by an empty input, so Validate and BuildGridRequest can
            // read Files without a null check.
            set { _multiInputFileUpload = value ?? new MultiFileGriddingInputVm(); NotifyPropertyChanged("MultiInputFileUpload"); }
        }

        [DisplayName("LiDAR_AnalysisMethod"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_LiDAR_AnalysisMethods")]
        public KeyValueSelectorVm<string, LiDARDirectionMethods> LidarAnalysisMethods { get; private set; }

        [DisplayName("Gridding_StandardSurfaces"), Category("Category_Gridding_MethodOptions"), PropertyId("LiDARElevationOptions")]
        public LiDARElevationMethodOptionsVM LiDARElevationOptions { get; private set; }

        [DisplayName("LiDAR_Canopy"), Category("Category_Gridding_MethodOptions"), PropertyId("LiDARCanopyOptions")]
        public LiDAR_Canopy_Parameters LiDARCanopyOptions { get; private set; }

        [DisplayName("Category_Gridding_GridGeometry"), Category("Category_Gridding_GridGeometry"), PropertyId("ID_Gridding_GridGeometry")]
        public GridCreationGeometryVM Geometry { get; private set; }

        [DisplayName("Gridding_ClipDataOption"), Category("Category_Gridding_GridGeometry"), PropertyId("ID_ClipDataOption")]
        public bool ClipDataOption
        {
            get { return _clipDataOption; }
            set { SetField(ref _clipDataOption, value, "ClipDataOption"); }
        }

        [DisplayName("Gridding_ClipDataBound"), Category("Category_Gridding_GridGeometry"), PropertyId("ID_ClipDataBound")]
        public GriddingRasterBoundVm ClipDataBound { get; private set; }

        [DisplayName("Common_OutputFile"), Category("Category_Output"), PropertyId("ID_OutputSettings")]
        public OutputSetting OutputSettings { get; private set; }

        /// <summary>
        /// Read-only here; ResetMethodType is the only way it changes after construction.
        /// </summary>
        public GridCreationMethodTypes SelectedGridCreationMethod
        {
            get { return _method; }
        }

        public InterpolationContainerVM Parent { get; set; }

        public void UpdateModelSettings()
        {
            // Raises a notice only for the input files, so the panel re-reads that list.
            NotifyPropertyChanged("MultiInputFileUpload");
        }

        public void ResetMethodType(GridCreationMethodTypes method)
        {
            _method = method;
            // Keeps the mode drop-down consistent with the method: LidarAnalysis maps to Canopy
            // and every other method maps to StandardSurfaces.
            LidarAnalysisMethods.SelectValue(method == GridCreationMethodTypes.LidarAnalysis ? LiDARDirectionMethods.Canopy : LiDARDirectionMethods.StandardSurfaces);
        }

        /// <summary>Refreshes the polygon tables offered by <paramref name="polygons"/>.</summary>
        public void SetPolygonFile(KeyValueSelectorVm<string, string> polygons)
        {
            var provider = GriddingOptionsVm.PolygonTableProvider;
            if (provider == null || polygons == null)
                return;
            // The chosen key is taken before SetValue replaces the items.
            var selected = polygons.SelectedValue.Key;
            polygons.SetValue(provider());
            // If the old key is missing, FindIndex returns -1 and Math.Max turns it into 0, so the
            // first table is chosen. For example, choosing B and then getting the list C, D
            // selects C. An empty list gives -1.
            polygons.SelectedIndex = polygons.ItemSource.Count == 0 ? -1 : Math.Max(0, polygons.ItemSource.ToList().FindIndex(x => x.Key == selected));
        }

        public override bool Validate()
        {
            // The message is cleared first so an earlier error does not linger. Checks run in
            // order and only the first failure is reported. The negated cell size test also
            // rejects NaN, because NaN > 0 is false.
            ErrorMessage = null;
            var files = _multiInputFileUpload.Files.ToList();
            // An empty file list fails, as does any listed file that no longer exists.
            if (files.Count == 0 || files.Any(f => !File.Exists(f)))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidInputFile") ?? "Select an input file that exists.";
            else if (string.IsNullOrWhiteSpace(OutputSettings.FileName))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidOutputFile") ?? "Specify an output file.";
            else if (!(Geometry.CellSize > 0))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidCellSize") ?? "The cell size must be greater than 0.";
            return ErrorMessage == null;
        }

        public GridRequest BuildGridRequest()
        {
            // The mode name comes from the enum, giving for example "LiDARCanopy" or
            // "LiDARStandardSurfaces".
            var request = new GridRequest
            {
                OutputFile = OutputSettings.FileName,
                DriverId = OutputSettings.DriverID,
                Method = "LiDAR" + LidarAnalysisMethods.SelectedValue.Value,
                CellSize = Geometry.CellSize
            };
            // All input files are added in their listed order.
            request.InputFiles.AddRange(_multiInputFileUpload.Files);
            if (LidarAnalysisMethods.SelectedValue.Value == LiDARDirectionMethods.Canopy)
            {
                // Enum choices are sent as their integers. For example, Density sends 1 and Patch
                // sends 2; GroundOnly sends 1 as ClassRule.
                request.Parameters["CanopyMethod"] = (int)LiDARCanopyOptions.CanopyMethods.SelectedValue.Value;
                request.Parameters["ClassRule"] = (int)LiDARCanopyOptions.ClassRules.SelectedValue.Value;
            }
            else
            {
                // For example, ClipLikeIDW sends 2 and Off sends 0.
                request.Parameters["Clipping"] = (int)LiDARElevationOptions.Clipping.SelectedValue.Value;
            }
            return request;
        }

        protected override void RunTool()
        {
            // The request is built when the tool runs, so it reflects the settings at that moment
            // rather than when the panel opened.
            RunInEngine(() => ShowOutput(RasterGridding.CreateGrid(BuildGridRequest()).OutputFile));
        }

        /// <summary>Asks for the output file.</summary>
        public System.Windows.Input.ICommand BrowseOutputCommand
        {
            get
            {
                // A new command is created on every read of the property.
                return new DelegateCommand(p =>
                {
                    // The dialog opens at the current output path and driver. The file name
                    // changes only when the dialog was not cancelled and returned a path.
                    var args = SaveFileAs(new FileUIEventArgs { CurrentPath = OutputSettings.FileName, DriverID = OutputSettings.DriverID });
                    if (!args.IsCancelled && !string.IsNullOrEmpty(args.RequestedPath))
                        OutputSettings.FileName = args.RequestedPath;
                });
            }
        }

        internal static KeyValueSelectorVm<string, T> EnumSelector<T>() where T : struct
        {
            // Labels are the enum member names, in value order. The struct constraint allows any
            // value type, but Enum.GetValues only accepts enum types.
            return new KeyValueSelectorVm<string, T>(Enum.GetValues(typeof(T)).Cast<T>().Select(v => new KeyValuePair<string, T>(v.ToString(), v)));
        }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
    using TeltaTro.RasterEngine.Operations;
    using TeltaTro.RasterEngine.UI.Helpers;
    using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

    /// <summary>
    /// Heatmap (kernel density estimate) of the points of a table.
    /// </summary>
    public class HeatmapDensityEstimateVm : ViewModelBase
    {
        public Processing.RasterInputSelectorVm RasterInputSelector { get; } = new Processing.RasterInputSelectorVm();

        public HeatmapDensityEstimateVm()
        {
            HeatmapSettingsVM = new HeatmapSettingsVM();
            // In this list, SelectedIndex 5 is "Gaussian", so that kernel is chosen by default.
            DataDensityKernels = GriddingMethodOptionsBase.Selector("Uniform", "Triangular", "Epanechnikov", "Quartic", "Triweight", "Gaussian", "Sharpening");
            DataDensityKernels.SelectedIndex = 5;
            // Kernel and clipping changes raise "Invalidate" rather than their own names, so the
            // panel re-checks the whole form.
            DataDensityKernels.PropertyChanged += (s, e) => { if (e.PropertyName == "SelectedIndex") NotifyPropertyChanged("Invalidate"); };
            Clipping = GriddingMethodOptionsBase.Selector("Off", "Polygon");
            Clipping.PropertyChanged += (s, e) => { if (e.PropertyName == "SelectedIndex") NotifyPropertyChanged("Invalidate"); };
            PolygonTypesVm = new KeyValueSelectorVm<string, string>();
            InputFile = new SelectorFileUploadVM();
            OutputSettings = new OutputSetting();
        }

        [DisplayName("Common_InputFile"), PropertyId("ID_Heatmap_InputFile")]
        public SelectorFileUploadVM InputFile { get; private set; }

        [DisplayName("GriddingDD_Kernel"), PropertyId("ID_Gridding_DataDensityKernels")]
        public KeyValueSelectorVm<string, byte> DataDensityKernels { get; private set; }

        [DisplayName("GriddingDD_SharpeningLevel"), PropertyId("ID_Gridding_SharpeningLevel")]
        public int SharpeningLevel { get; set; }

        [DisplayName("GriddingMinCurv_Clipping"), PropertyId("GriddingTriangulation_Clip_Method")]
        public KeyValueSelectorVm<string, byte> Clipping { get; private set; }

        [DisplayName("GriddingOptions_Clipping_PolygonFile"), PropertyId("GriddingTriangulation_ClipPolygonRegion")]
        public KeyValueSelectorVm<string, string> PolygonTypesVm { get; private set; }

        [DisplayName("Heatmap_Settings"), PropertyId("ID_Heatmap_Settings")]
        public HeatmapSettingsVM HeatmapSettingsVM { get; private set; }

        [DisplayName("Common_OutputFile"), PropertyId("ID_OutputSettings")]
        public OutputSetting OutputSettings { get; private set; }

        public void SetPolygonFile(KeyValueSelectorVm<string, string> polygons)
        {
            var provider = GriddingOptionsVm.PolygonTableProvider;
            if (provider == null || polygons == null)
                return;
            // Unlike the LiDAR version, the earlier key is not looked up. The first table is
            // picked only when the selector's index is below 0 and the list has items.
            polygons.SetValue(provider());
            if (polygons.SelectedIndex < 0 && polygons.ItemSource.Count > 0)
                polygons.SelectedIndex = 0;
        }

        /// <summary>The engine request: data density of the input points over the heatmap radius.</summary>
        public GridRequest BuildGridRequest()
        {
            var request = new GridRequest
            {
                OutputFile = OutputSettings.FileName,
                DriverId = OutputSettings.DriverID,
                Method = "DataDensity",
                CellSize = HeatmapSettingsVM.CellSize
            };
            // Only the one selected point file is sent.
            request.InputFiles.Add(InputFile.SelectedValue);
            request.Parameters["Kernel"] = DataDensityKernels.SelectedValue.Value;
            // A radius of 0 or less is left out of Parameters entirely rather than sent.
            if (HeatmapSettingsVM.Radius > 0)
                request.Parameters["SearchRadius"] = HeatmapSettingsVM.Radius;
            // SharpeningLevel is sent only when the kernel value is 6.
            if (DataDensityKernels.SelectedValue.Value == 6)
                request.Parameters["SharpeningLevel"] = SharpeningLevel;
            return request;
        }

        protected override void RunTool()
        {
            RunInEngine(() => ShowOutput(RasterGridding.CreateGrid(BuildGridRequest()).OutputFile));
        }

        /// <summary>Browses for the input point file.</summary>
        public System.Windows.Input.ICommand BrowseInputCommand
        {
            get
            {
                return new DelegateCommand(p =>
                {
                    // The dialog offers point text files first, then all files. The input changes
                    // only when the dialog was not cancelled and returned a path.
                    var args = BrowseFile(new FileUIEventArgs { CurrentPath = InputFile.SelectedValue, Filters = "Point files (*.csv;*.txt;*.xyz)|*.csv;*.txt;*.xyz|All Files (*.*)|*.*" });
                    if (!args.IsCancelled && !string.IsNullOrEmpty(args.RequestedPath))
                        InputFile.SelectedValue = args.RequestedPath;
                });
            }
        }

        /// <summary>Asks for the output file.</summary>
        public System.Windows.Input.ICommand BrowseOutputCommand
        {
            get
            {
                return new DelegateCommand(p =>
                {
                    var args = SaveFileAs(new FileUIEventArgs { CurrentPath = OutputSettings.FileName, DriverID = OutputSettings.DriverID });
                    if (!args.IsCancelled && !string.IsNullOrEmpty(args.RequestedPath))
                        OutputSettings.FileName = args.RequestedPath;
                });
            }
        }

        public override bool Validate()
        {
            ErrorMessage = null;
            // A null, empty or missing input file fails first. The cell size test also rejects
            // NaN, because NaN > 0 is false.
            if (string.IsNullOrEmpty(InputFile.SelectedValue) || !File.Exists(InputFile.SelectedValue))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidInputFile") ?? "Select an input file that exists.";
            else if (string.IsNullOrWhiteSpace(OutputSettings.FileName))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidOutputFile") ?? "Specify an output file.";
            else if (!(HeatmapSettingsVM.CellSize > 0))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidCellSize") ?? "The cell size must be greater than 0.";
            return ErrorMessage == null;
        }
    }

    /// <summary>Cell size and radius of a heatmap.</summary>
    public class HeatmapSettingsVM : BaseVm
    {
        /// <summary>
        /// Both values start at 0, so Validate fails until a positive cell size is entered, and no
        /// SearchRadius is sent until a positive radius is set.
        /// </summary>
        private double _cellSize;
        private double _radius;

        [DisplayName("Gridding_CellSize"), PropertyId("ID_Heatmap_CellSize")]
        public double CellSize
        {
            get { return _cellSize; }
            set { SetField(ref _cellSize, value, "CellSize"); }
        }

        [DisplayName("Heatmap_Radius"), PropertyId("ID_Heatmap_Radius")]
        public double Radius
        {
            get { return _radius; }
            set { SetField(ref _radius, value, "Radius"); }
        }
    }
}
