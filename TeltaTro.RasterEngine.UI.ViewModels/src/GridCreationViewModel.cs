/*
 * Gathers the settings for making a raster grid from point data and turns them into one engine
 * request. GridCreationViewModel exposes rows that the panel binds through their attributes: the
 * input file or files, value and group-by columns read from the input's header, the gridding
 * method with one option view model per method, search and sector options, geometry and output.
 * Choosing an input goes through SelectInputGridItem, which calls UpdateModelSettings to refill
 * both column lists. The Run button goes through the base's RunInEngine: Validate first, then
 * BuildGridRequest, RasterGridding.CreateGrid and ShowOutput. InterpolationContainerVM builds the
 * view model that fits a tool kind, and ResetMethodType picks that kind's default gridding method.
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
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The field list of gridding: columns of the input to grid (several) or to group by (one).
    /// </summary>
    public class GriddingFieldSelectionVm : BaseVm
    {
        public GriddingFieldSelectionVm()
        {
            // Starts with empty ItemSource and SelectedItems; GridCreationViewModel fills
            // ItemSource from the input's header columns.
            GriddingOutputFields = new MultiSelectorVm<string>();
        }

        /// <summary>
        /// Only the constructor assigns it, so the code that clears and refills its collections
        /// always works on the instance the panel is bound to.
        /// </summary>
        public MultiSelectorVm<string> GriddingOutputFields { get; private set; }
    }

    /// <summary>Editor row types of the gridding panels (the panels give each a template).</summary>
    public class SelectedFields : GriddingFieldSelectionVm
    {
    }

    /// <summary>
    /// GridCreationViewModel keeps a caption entry at index 0 of this row's list and puts the
    /// columns after it.
    /// </summary>
    public class SelectedGroups : GriddingFieldSelectionVm
    {
    }

    /// <summary>
    /// Caption is an auto-property, so changing it raises no PropertyChanged.
    /// </summary>
    public class SelectLasFilterRule : BaseVm
    {
        public string Caption { get; set; }
    }

    /// <summary>A number with its unit, e.g. a search radius in map units.</summary>
    public class NumberWithUnit : BaseVm
    {
        /// <summary>
        /// Both fields start at their defaults (0 and null) when the parameterless constructor is
        /// used.
        /// </summary>
        private double _value;
        private string _unit;

        public NumberWithUnit()
        {
        }

        /// <summary>
        /// Assigns the fields directly, so construction raises no PropertyChanged.
        /// </summary>
        public NumberWithUnit(double value, string unit)
        {
            _value = value;
            _unit = unit;
        }

        public double Value
        {
            get { return _value; }
            // SetField skips both the assignment and the notification when the new value equals
            // the old one.
            set { SetField(ref _value, value, "Value"); }
        }

        public string Unit
        {
            get { return _unit; }
            set { SetField(ref _unit, value, "Unit"); }
        }
    }

    /// <summary>Bounds a gridding output is clipped to.</summary>
    public class GriddingRasterBoundVm : RectangleRegionVm
    {
    }

    /// <summary>More options of the grid geometry (expanded by default for LAS/LAZ input).</summary>
    public class GridCreationGeometryMoreOptionsVM : BaseVm
    {
        /// <summary>
        /// These two options are plain auto-properties, so edits to them raise no change
        /// notification.
        /// </summary>
        [DisplayName("Gridding_RadiusExtension"), PropertyId("ID_Gridding_RadiusExtension")]
        public double RadiusExtension { get; set; }

        [DisplayName("Gridding_InterpolateAlongEdges"), PropertyId("ID_Gridding_InterpolateAlongEdges")]
        public bool InterpolateAlongEdges { get; set; }
    }

    /// <summary>The grid geometry: cell size and the more-options row.</summary>
    public class GridCreationGeometryVM : BaseVm
    {
        /// <summary>
        /// Starts at 0, which Validate rejects until a cell size above 0 is set.
        /// </summary>
        private double _cellSize;

        public GridCreationGeometryVM()
        {
            // Made once here; MoreOptions has a private setter and nothing else assigns it.
            MoreOptions = new GridCreationGeometryMoreOptionsVM();
        }

        [DisplayName("Gridding_CellSize"), PropertyId("ID_Gridding_CellSize")]
        public double CellSize
        {
            get { return _cellSize; }
            // GridCreationViewModel.CellSize forwards to this setter, so the "CellSize"
            // notification is raised by this object, not by the tool view model.
            set { SetField(ref _cellSize, value, "CellSize"); }
        }

        [DisplayName("Gridding_RasterBounds"), PropertyId("ID_Gridding_GeometryMoreOptions")]
        public GridCreationGeometryMoreOptionsVM MoreOptions { get; private set; }
    }

    /// <summary>
    /// Interface of the gridding view models that the gridding panels and commands use.
    /// </summary>
    public interface IGriddingViewModel
    {
        /// <summary>
        /// Lets InterpolationContainerVM hold a GridCreationViewModel, its heatmap subclass or a
        /// LiDARAnalysisViewModel through one type.
        /// </summary>
        MultiFileGriddingInputVm MultiInputFileUpload { get; set; }

        /// <summary>
        /// The tool kind, not the gridding algorithm; InterpolationContainerVM compares it to
        /// decide whether to keep the current view model.
        /// </summary>
        GridCreationMethodTypes SelectedGridCreationMethod { get; }

        /// <summary>
        /// Assigned by InterpolationContainerVM right after it creates the view model.
        /// </summary>
        InterpolationContainerVM Parent { get; set; }

        /// <summary>
        /// In GridCreationViewModel this refills the column lists from the chosen input.
        /// </summary>
        void UpdateModelSettings();

        void ResetMethodType(GridCreationMethodTypes method);

        string TaskTile { get; set; }
        string TaskDescription { get; set; }
        string TaskImageName { get; set; }
    }

    /// <summary>
    /// Creates a raster from point data: input file or files, value columns, gridding method
    /// with its options, cell size and output file. <see cref="Validate"/> checks the inputs,
    /// <see cref="BuildGridRequest"/> turns them into the engine request and <see cref="Run"/>
    /// hands it to the engine.
    /// </summary>
    public class GridCreationViewModel : ViewModelBase, IGriddingViewModel
    {
        /// <summary>
        /// Chooses the input source that InputFiles, UpdateModelSettings and
        /// IslasFilteringApplicable read: the multi-file row or the single-file selector.
        /// </summary>
        private bool _isMultiFileInputGridding;
        /// <summary>
        /// Never null: it starts with an instance and the MultiInputFileUpload setter replaces null
        /// with a new one.
        /// </summary>
        private MultiFileGriddingInputVm _multiInputFileUpload = new MultiFileGriddingInputVm();
        private GriddingOptionsVm _optionsVm;
        /// <summary>
        /// Made empty in the constructor; nothing in this class fills it.
        /// </summary>
        private KeyValueSelectorVm<string, GriddingOptionsModel> _dataConditioningCollection;
        private LasFilterRuleVM _lasFilterVm;
        private GroupSelectionVm _groupSelectionVm;
        private bool _applySectorSupport;
        private bool _useNearestPoints;
        private bool _defineMaxSideLength;
        private bool _clipDataOption;
        /// <summary>
        /// The tool kind set by the constructor and ResetMethodType; separate from the algorithm
        /// selected in GriddingMethods.
        /// </summary>
        private GridCreationMethodTypes _selectedGridCreationMethod;

        /// <summary>
        /// A single-file interpolation tool with help topic 0 and no opened files.
        /// </summary>
        public GridCreationViewModel()
            : this(new ObservableCollection<string>(), GridCreationMethodTypes.Interpolation, false, 0)
        {
        }

        /// <summary>
        /// Order matters below: the selector lists must exist before the method options and
        /// ResetMethodType, and IsDataConditioningVisible before _optionsVm copies it.
        /// </summary>
        public GridCreationViewModel(ObservableCollection<string> openedFileNames, GridCreationMethodTypes method, bool isMultiFileInputGridding, int helpTopicId)
        {
            // A null list becomes an empty one, so the rows built from it never get null.
            OpenedFileNames = openedFileNames ?? new ObservableCollection<string>();
            HelpTopicId = helpTopicId;
            IsDataConditioningVisible = true;
            _isMultiFileInputGridding = isMultiFileInputGridding;
            _selectedGridCreationMethod = method;

            // The single-file row gets the same collection instance that OpenedFileNames holds.
            RecentInputFileUpload = new SelectorFileUploadVM(OpenedFileNames);
            // Only forwards a "SelectedValue" change to InputFileSelectionChanged; this handler
            // does not refresh the column lists, which SelectInputGridItem does.
            RecentInputFileUpload.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "SelectedValue")
                    OnInputFileSelectionChanged(RecentInputFileUpload.SelectedValue);
            };
            // new ObservableCollection<string>(…) copies the names, so names added to
            // OpenedFileNames later do not show up in the multi-file row.
            _multiInputFileUpload.OpenedFilesInMapper = new ObservableCollection<string>(OpenedFileNames);
            GriddingSelectedFields = new SelectedFields();
            GriddingGroupSelection = new SelectedGroups();
            // Index 0 is the default caption, or "None" when the resource has no such string;
            // UpdateModelSettings keeps this entry and replaces only the ones after it.
            GriddingGroupSelection.GriddingOutputFields.ItemSource.Add(Strings.ResourceManager.GetString("Gridding_SelectField_DefaultCaption") ?? "None");
            // Index 0 selects the caption entry, so no grouping column is chosen at first.
            GriddingGroupSelection.GriddingOutputFields.SelectedIndex = 0;

            // Keys are the labels shown, values are GriddingMethodType members cast to byte;
            // "Triangulation" maps to RadialBasisFunction and "Data Point Separation" to
            // DataDensityMean. The constructor's default index 0 selects the IDW entry until
            // ResetMethodType below picks the tool's method.
            GriddingMethods = new KeyValueSelectorVm<string, byte>(new[]
            {
                new KeyValuePair<string, byte>("Inverse Distance Weighted", (byte)GriddingMethodType.Idw),
                new KeyValuePair<string, byte>("Triangulation", (byte)GriddingMethodType.RadialBasisFunction),
                new KeyValuePair<string, byte>("Minimum Curvature", (byte)GriddingMethodType.MinimumCurvature),
                new KeyValuePair<string, byte>("Stamping", (byte)GriddingMethodType.Stamping),
                new KeyValuePair<string, byte>("Nearest Neighbour", (byte)GriddingMethodType.NearestNeighbour),
                new KeyValuePair<string, byte>("Natural Neighbour", (byte)GriddingMethodType.NaturalNeighbour),
                new KeyValuePair<string, byte>("Data Density", (byte)GriddingMethodType.DataDensity),
                new KeyValuePair<string, byte>("Data Point Separation", (byte)GriddingMethodType.DataDensityMean)
            });
            // Index 0 (Cells) is selected at first; BuildGridRequest sends the selected byte as
            // the "ParameterUnit" parameter.
            ParameterUnitTypes = new KeyValueSelectorVm<string, byte>(new[]
            {
                new KeyValuePair<string, byte>("Cells", (byte)GriddingParameterUnitType.CellUnit),
                new KeyValuePair<string, byte>("Map units", (byte)GriddingParameterUnitType.MapUnit)
            });
            // Index 0 (Square) is selected at first.
            GriddingSearchModes = new KeyValueSelectorVm<string, byte>(new[]
            {
                new KeyValuePair<string, byte>("Square", (byte)SearchMode.Square),
                new KeyValuePair<string, byte>("Circle", (byte)SearchMode.Circle),
                new KeyValuePair<string, byte>("Ellipse", (byte)SearchMode.Ellipse)
            });

            // Each method gets its own option view model with this tool as owner;
            // SelectedMethodOptions returns the one matching the selected method.
            IdwMethodOptions = new GriddingIdwMethodOptionsVM(this);
            TriangulationMethodOptions = new GriddingTriangulationMethodOptionsVM(this);
            MinimumCurvatureMethodOptions = new GriddingMinimumCurvatureMethodOptionsVM(this);
            StampingMethodOptions = new GriddingStampingMethodOptionsVM(this);
            // Nearest and natural neighbour share a type but get separate instances, so their
            // settings stay apart.
            NearestlNeighbourMethodOptions = new GriddingNeighbourMethodOptionsVM(this);
            NaturalNeighbourMethodOptions = new GriddingNeighbourMethodOptionsVM(this);
            DataDensityMethodOptions = new DataDensityMethodOptionsVM(this);
            DataPointSeparationMethodOptions = new DataPointSeparationMethodOptionsVM(this);

            // Must exist before anything reads CellSize, which forwards to Geometry.
            Geometry = new GridCreationGeometryVM();
            ClipDataBound = new GriddingRasterBoundVm();
            OutputSettings = new OutputSetting();
            Compression = new CompressionViewModel();
            // Copies IsDataConditioningVisible only here; later changes to this view model's
            // auto-property are not passed on.
            _optionsVm = new GriddingOptionsVm(this) { IsDataConditioningVisible = IsDataConditioningVisible };
            _dataConditioningCollection = new KeyValueSelectorVm<string, GriddingOptionsModel>();
            // Runs last because it needs GriddingMethods; it replaces the index 0 default with the
            // tool's method.
            ResetMethodType(method);
        }

        #region Rows

        [DisplayName("Common_InputFile"), Category("Category_Input"), PropertyId("Id_SingleFileInput")]
        public SelectorFileUploadVM RecentInputFileUpload { get; private set; }

        /// <summary>
        /// The setter only swaps the instance and notifies; a replacement does not get
        /// OpenedFilesInMapper filled as the constructor's instance does.
        /// </summary>
        [DisplayName("Gridding_FilesForCreateRaster"), Category("Category_Input"), PropertyId("ID_Gridding_MultiFileInput")]
        public MultiFileGriddingInputVm MultiInputFileUpload
        {
            get { return _multiInputFileUpload; }
            set
            {
                _multiInputFileUpload = value ?? new MultiFileGriddingInputVm();
                NotifyPropertyChanged("MultiInputFileUpload");
            }
        }

        [DisplayName("Gridding_SelectFields"), Category("Category_Input"), PropertyId("ID_Gridding_Columns")]
        public SelectedFields GriddingSelectedFields { get; private set; }

        /// <summary>
        /// Its list holds the caption entry at index 0 followed by the input's columns.
        /// </summary>
        [DisplayName("Gridding_Grouping_GroupBy"), Category("Category_Input"), PropertyId("ID_Gridding_Grouping")]
        public SelectedGroups GriddingGroupSelection { get; private set; }

        /// <summary>
        /// Getter-only and made inline, so this row is one fixed instance.
        /// </summary>
        [DisplayName("Gridding_LasFilter"), Category("Category_Input"), PropertyId("ID_Gridding_LasFilter")]
        public SelectLasFilterRule LasFilterRow { get; } = new SelectLasFilterRule();

        /// <summary>
        /// SelectedValue.Value is the byte that SelectedMethodOptions and BuildGridRequest cast
        /// back to GriddingMethodType; with no selection the default pair gives 0.
        /// </summary>
        [DisplayName("Gridding_Methods"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_Methods")]
        public KeyValueSelectorVm<string, byte> GriddingMethods { get; private set; }

        [DisplayName("GriddingIDW_WeightingModel"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_IdwMethodOptions")]
        public GriddingIdwMethodOptionsVM IdwMethodOptions { get; private set; }

        [DisplayName("Gridding_Tri_DistanceDataUnits"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_TriangulationMethodOptions")]
        public GriddingTriangulationMethodOptionsVM TriangulationMethodOptions { get; private set; }

        [DisplayName("GriddingMinCurv_Clipping"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_MinimumCurvatureMethodOptions")]
        public GriddingMinimumCurvatureMethodOptionsVM MinimumCurvatureMethodOptions { get; private set; }

        [DisplayName("GriddingStmp_StampingType"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_StampingMethodOptions")]
        public GriddingStampingMethodOptionsVM StampingMethodOptions { get; private set; }

        [DisplayName("Gridding_MaxSearchDistance"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_NearestNeighbourMethodOptions")]
        public GriddingNeighbourMethodOptionsVM NearestlNeighbourMethodOptions { get; private set; }

        /// <summary>
        /// Same display key as the nearest-neighbour row, told apart by its PropertyId.
        /// </summary>
        [DisplayName("Gridding_MaxSearchDistance"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_NaturalNeighbourMethodOptions")]
        public GriddingNeighbourMethodOptionsVM NaturalNeighbourMethodOptions { get; private set; }

        [DisplayName("GriddingDD_Kernel"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_DataDensityMethodOptions")]
        public DataDensityMethodOptionsVM DataDensityMethodOptions { get; private set; }

        [DisplayName("GriddingDPS_LimitResults"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_DataPointSeparationMethodOptions")]
        public DataPointSeparationMethodOptionsVM DataPointSeparationMethodOptions { get; private set; }

        /// <summary>
        /// Notifies through SetField, unlike the plain auto-properties among the search options.
        /// </summary>
        [DisplayName("GriddingTri_DefineMaxSideLength"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_GriddingIDW_DefineMaxSideLength")]
        public bool DefineMaxSideLength
        {
            get { return _defineMaxSideLength; }
            set { SetField(ref _defineMaxSideLength, value, "DefineMaxSideLength"); }
        }

        /// <summary>
        /// Its selected byte becomes the "ParameterUnit" request parameter.
        /// </summary>
        [DisplayName("Gridding_ParameterUnitType"), Category("Category_Gridding_SearchOptions"), PropertyId("Id_Gridding_ParameterUnitType")]
        public KeyValueSelectorVm<string, byte> ParameterUnitTypes { get; private set; }

        [DisplayName("Gridding_ParameterUnitCode"), Category("Category_Gridding_SearchOptions"), PropertyId("Id_Gridding_ParameterUnitCode")]
        public string ParameterUnitCode { get; set; }

        [DisplayName("Gridding_SearchModes"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_SearchModes")]
        public KeyValueSelectorVm<string, byte> GriddingSearchModes { get; private set; }

        /// <summary>
        /// DistanceX, DistanceY and SearchAngle are plain auto-properties, so changes to them raise
        /// no notification.
        /// </summary>
        [DisplayName("Gridding_DistanceX"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_DistanceX")]
        public double DistanceX { get; set; }

        [DisplayName("Gridding_DistanceY"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_DistanceY")]
        public double DistanceY { get; set; }

        [DisplayName("Gridding_SearchAngle"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_SearchAngle")]
        public double SearchAngle { get; set; }

        /// <summary>
        /// Gates the sector parameters in BuildGridRequest: when false, none of the sector values
        /// are sent.
        /// </summary>
        [DisplayName("Gridding_ApplySectorSupport"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_ApplySectorSupport")]
        public bool ApplySectorSupport
        {
            get { return _applySectorSupport; }
            set { SetField(ref _applySectorSupport, value, "ApplySectorSupport"); }
        }

        /// <summary>
        /// Sector defaults are 4 sectors, 1 valid sector, 1 point per sector and 8 points at most;
        /// they reach the request only when ApplySectorSupport is true.
        /// </summary>
        [DisplayName("Gridding_NoOfSectors"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_NoOfSectors")]
        public int NoOfSectors { get; set; } = 4;

        [DisplayName("Gridding_MinValidSectors"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_MinValidSectors")]
        public int MinValidSectors { get; set; } = 1;

        /// <summary>
        /// With ApplySectorSupport also on, adds MaxPointsPerSector to the request.
        /// </summary>
        [DisplayName("Gridding_UseNearestPoints"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_UseNearestPoints")]
        public bool UseNearestPoints
        {
            get { return _useNearestPoints; }
            set { SetField(ref _useNearestPoints, value, "UseNearestPoints"); }
        }

        [DisplayName("Gridding_MinPointsPerSector"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_MinPointsPerSector")]
        public int MinPointsPerSector { get; set; } = 1;

        [DisplayName("Gridding_MaxPointsPerSector"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_MaxPointsPerSector")]
        public int MaxPointsPerSector { get; set; } = 8;

        [DisplayName("Gridding_SectorOrientation"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_SectorOrientation")]
        public double SectorOrientation { get; set; }

        /// <summary>
        /// Sent as "SearchRadius" only when above 0, so the default of 0 leaves the parameter out.
        /// </summary>
        [DisplayName("Gridding_MaxSearchDistance"), Category("Category_Gridding_SearchOptions"), PropertyId("ID_Gridding_MaxSearchDistance")]
        public double MaxSearchDistance { get; set; }

        [DisplayName("Category_Gridding_GridGeometry"), Category("Category_Gridding_GridGeometry"), PropertyId("ID_Gridding_GridGeometry")]
        public GridCreationGeometryVM Geometry { get; private set; }

        /// <summary>
        /// Notifies through SetField like the other bool rows.
        /// </summary>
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

        [DisplayName("Output_CompressionOption"), Category("Category_Output"), PropertyId("ID_Compression")]
        public CompressionViewModel Compression { get; private set; }

        #endregion

        /// <summary>Cell size of the output (the geometry row).</summary>
        public double CellSize
        {
            // A proxy for Geometry.CellSize; see GridCreationGeometryVM.CellSize for where its
            // notification comes from.
            get { return Geometry.CellSize; }
            set { Geometry.CellSize = value; }
        }

        /// <summary>
        /// Replacing it after construction does not reach the two input rows, which got the earlier
        /// collection or a copy of it in the constructor.
        /// </summary>
        public ObservableCollection<string> OpenedFileNames { get; set; }

        public int HelpTopicId { get; private set; }

        /// <summary>The add-in object that opened this tool (held for the commands).</summary>
        public object AddIn { get; set; }

        public InterpolationContainerVM Parent { get; set; }

        /// <summary>
        /// No setter; ResetMethodType changes it without raising a notification.
        /// </summary>
        public GridCreationMethodTypes SelectedGridCreationMethod
        {
            get { return _selectedGridCreationMethod; }
        }

        public bool IsMultiFileInputGridding
        {
            get { return _isMultiFileInputGridding; }
            // SetField raises the change; the value decides which input source every input reader
            // uses.
            set { SetField(ref _isMultiFileInputGridding, value, "IsMultiFileInputGridding"); }
        }

        /// <summary>
        /// A plain auto-property; _optionsVm keeps the value it copied at construction.
        /// </summary>
        public bool IsDataConditioningVisible { get; set; }

        /// <summary>
        /// SetField, so assigning the same instance again raises nothing.
        /// </summary>
        public GriddingOptionsVm OptionsVm
        {
            get { return _optionsVm; }
            set { SetField(ref _optionsVm, value, "OptionsVm"); }
        }

        public KeyValueSelectorVm<string, GriddingOptionsModel> DataConditioningCollection
        {
            get { return _dataConditioningCollection; }
            set { SetField(ref _dataConditioningCollection, value, "DataConditioningCollection"); }
        }

        public LasFilterRuleVM LasFilterVM
        {
            get { return _lasFilterVm; }
            set { SetField(ref _lasFilterVm, value, "LasFilterVM"); }
        }

        /// <summary>
        /// Notifies through SetField; nothing else in this class reads it.
        /// </summary>
        public GroupSelectionVm GroupSelectionVm
        {
            get { return _groupSelectionVm; }
            set { SetField(ref _groupSelectionVm, value, "GroupSelectionVm"); }
        }

        /// <summary>Supplies the name of the host's current selection table (set by the add-in).</summary>
        public static Func<string> SelectionInfoProvider { get; set; }

        /// <summary>The selection table's file name, or empty when nothing is selected.</summary>
        public static string GetSelectionInfo()
        {
            // Reading the static property once means the null check and the call use the same
            // delegate; a provider that returns null also yields an empty string.
            var provider = SelectionInfoProvider;
            return provider == null ? string.Empty : provider() ?? string.Empty;
        }

        /// <summary>The value columns offered for <paramref name="fileName"/>: its header columns after x and y.</summary>
        public static IList<string> ReadColumns(string fileName)
        {
            // A missing or empty name gives no columns, so UpdateModelSettings then empties both
            // column lists.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return new List<string>();
            // File.ReadLines is lazy, so only the first line is read; an empty file gives an empty
            // header and thus no columns.
            var header = File.ReadLines(fileName).FirstOrDefault() ?? string.Empty;
            // Splits on comma, semicolon or tab and drops the first two columns whatever they are
            // called. Example: "X, Y, Z; Intensity" splits to "X", " Y", " Z", " Intensity";
            // skipping two and trimming gives "Z" and "Intensity". Blank entries from doubled
            // delimiters are dropped after trimming.
            return header.Split(new[] { ',', ';', '\t' }).Skip(2).Select(c => c.Trim()).Where(c => c.Length > 0).ToList();
        }

        /// <summary>Selects <paramref name="fileName"/> as the input and offers its columns.</summary>
        public void SelectInputGridItem(string fileName)
        {
            // In multi-file mode the file is added to the list; in single-file mode it replaces
            // the current selection.
            if (IsMultiFileInputGridding)
                _multiInputFileUpload.AddFiles(new[] { fileName });
            else
                RecentInputFileUpload.SelectedValue = fileName;
            // Refreshes the column lists so they match the new input.
            UpdateModelSettings();
        }

        /// <summary>Refreshes the column lists from the chosen input.</summary>
        public void UpdateModelSettings()
        {
            // In multi-file mode only the first file's header is read for the column lists.
            var file = IsMultiFileInputGridding ? _multiInputFileUpload.Files.FirstOrDefault() : RecentInputFileUpload.SelectedValue;
            var columns = ReadColumns(file);
            // Clears the selections too, so earlier choices are dropped even when the new file has
            // the same columns.
            GriddingSelectedFields.GriddingOutputFields.ItemSource.Clear();
            GriddingSelectedFields.GriddingOutputFields.SelectedItems.Clear();
            foreach (var c in columns)
                GriddingSelectedFields.GriddingOutputFields.ItemSource.Add(c);
            // Keeps the caption entry at index 0 and removes the old columns. SelectedIndex is
            // left as it is; if it now lies past the end, SelectedValue returns null.
            while (GriddingGroupSelection.GriddingOutputFields.ItemSource.Count > 1)
                GriddingGroupSelection.GriddingOutputFields.ItemSource.RemoveAt(1);
            foreach (var c in columns)
                GriddingGroupSelection.GriddingOutputFields.ItemSource.Add(c);
            // The collections raise their own change events; this tells the panel to reread the
            // multi-file row.
            NotifyPropertyChanged("MultiInputFileUpload");
        }

        /// <summary>Sets the tool the panel shows (interpolation, assignment, heatmap…).</summary>
        public void ResetMethodType(GridCreationMethodTypes method)
        {
            // Example: Heatmap selects DataDensity, AssignmentExpression selects Stamping, and
            // every other kind selects Idw.
            _selectedGridCreationMethod = method;
            var wanted = method == GridCreationMethodTypes.Heatmap ? GriddingMethodType.DataDensity
                : method == GridCreationMethodTypes.AssignmentExpression ? GriddingMethodType.Stamping
                : GriddingMethodType.Idw;
            // SelectValue takes the first entry with this byte, or sets the index to -1 when no
            // entry has it.
            GriddingMethods.SelectValue((byte)wanted);
        }

        /// <summary>Grouping needs a single value column.</summary>
        public bool IsGroupingApplicable()
        {
            // True only in single-file mode with at least one column after the caption; a header
            // "X,Y,Z" gives two entries, so grouping applies.
            return !IsMultiFileInputGridding && GriddingGroupSelection.GriddingOutputFields.ItemSource.Count > 1;
        }

        /// <summary>LAS filtering applies to LAS/LAZ input.</summary>
        public bool IslasFilteringApplicable()
        {
            // In single-file mode the selection, possibly null, is wrapped in an array; the check
            // below skips null or empty names.
            IEnumerable<string> files = IsMultiFileInputGridding ? _multiInputFileUpload.Files : new[] { RecentInputFileUpload.SelectedValue };
            // The extension check ignores case, so "points.LAZ" counts.
            return files.Any(f => !string.IsNullOrEmpty(f) &&
                                  (f.EndsWith(".las", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".laz", StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>The option view model of the selected gridding method.</summary>
        public GriddingMethodOptionsBase SelectedMethodOptions
        {
            get
            {
                // Casts the selected byte back; the cases match the bytes loaded into
                // GriddingMethods in the constructor.
                switch ((GriddingMethodType)GriddingMethods.SelectedValue.Value)
                {
                    case GriddingMethodType.RadialBasisFunction: return TriangulationMethodOptions;
                    case GriddingMethodType.MinimumCurvature: return MinimumCurvatureMethodOptions;
                    case GriddingMethodType.Stamping: return StampingMethodOptions;
                    case GriddingMethodType.NearestNeighbour: return NearestlNeighbourMethodOptions;
                    case GriddingMethodType.NaturalNeighbour: return NaturalNeighbourMethodOptions;
                    case GriddingMethodType.DataDensity: return DataDensityMethodOptions;
                    case GriddingMethodType.DataDensityMean: return DataPointSeparationMethodOptions;
                    // Covers Idw and any value not listed above.
                    default: return IdwMethodOptions;
                }
            }
        }

        /// <summary>
        /// Checks the inputs: an input file that exists, an output file, a cell size above 0,
        /// and valid data-conditioning values.
        /// </summary>
        public override bool Validate()
        {
            // Cleared first so an error from an earlier run does not remain; the else-if chain
            // below keeps only the first failing check.
            ErrorMessage = null;
            var inputs = InputFiles();
            // Every input must exist, so in multi-file mode one missing file fails the whole
            // check.
            if (inputs.Count == 0 || inputs.Any(f => !File.Exists(f)))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidInputFile") ?? "Select an input file that exists.";
            else if (string.IsNullOrWhiteSpace(OutputSettings.FileName))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidOutputFile") ?? "Specify an output file.";
            else if (!FileSystemUtils.IsValidOutputPath(OutputSettings.FileName))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidOutputFile") ?? "Specify an output file.";
            else if (!(CellSize > 0))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidCellSize") ?? "The cell size must be greater than 0.";
            else if (_optionsVm != null && !_optionsVm.IsValid)
                ErrorMessage = Strings.ResourceManager.GetString("ErrorMessage_InvalidNumber") ?? "Invalid number.";
            // HasError has no setter and is derived from _errorMessage, so its change is raised
            // here; SetField has already raised "ErrorMessage".
            NotifyPropertyChanged("HasError");
            return ErrorMessage == null;
        }

        /// <summary>The engine request for the current inputs.</summary>
        public GridRequest BuildGridRequest()
        {
            // Method is the enum member's name from ToString; a byte with no named member would
            // give its number as text.
            var request = new GridRequest
            {
                OutputFile = OutputSettings.FileName,
                DriverId = OutputSettings.DriverID,
                Method = ((GriddingMethodType)GriddingMethods.SelectedValue.Value).ToString(),
                CellSize = CellSize
            };
            // Uses the same file list that Validate checked.
            request.InputFiles.AddRange(InputFiles());
            // Only the columns the user selected are sent; with none selected the list stays
            // empty.
            request.Fields.AddRange(GriddingSelectedFields.GriddingOutputFields.SelectedItems);
            // The selected method adds its own parameters before the shared keys below are set.
            SelectedMethodOptions.AddParameters(request.Parameters);
            request.Parameters["ParameterUnit"] = ParameterUnitTypes.SelectedValue.Value;
            if (MaxSearchDistance > 0)
                request.Parameters["SearchRadius"] = MaxSearchDistance;
            // Example with the defaults, ApplySectorSupport true and UseNearestPoints false:
            // Sectors 4, MinValidSectors 1, MinPointsPerSector 1, and no MaxPointsPerSector.
            if (ApplySectorSupport)
            {
                request.Parameters["Sectors"] = NoOfSectors;
                request.Parameters["MinValidSectors"] = MinValidSectors;
                request.Parameters["MinPointsPerSector"] = MinPointsPerSector;
                if (UseNearestPoints)
                    request.Parameters["MaxPointsPerSector"] = MaxPointsPerSector;
            }
            return request;
        }

        /// <summary>Validates, then grids through the engine; shows the error otherwise.</summary>
        public GridResult Run()
        {
            // Stays null when validation fails or the engine throws a RasterException; RunInEngine
            // catches only that exception type.
            GridResult result = null;
            RunInEngine(() =>
            {
                // Built inside the lambda, so the request is made only after Validate has passed.
                result = RasterGridding.CreateGrid(BuildGridRequest());
                // Reached only when CreateGrid returns; the output is passed on only when the
                // add-in gave ShowOutputCommand and it accepts the file.
                ShowOutput(result.OutputFile);
            });
            return result;
        }

        /// <summary>
        /// The base's RunCommand calls this; the GridResult is discarded here.
        /// </summary>
        protected override void RunTool()
        {
            Run();
        }

        /// <summary>Browses for the input point file.</summary>
        public System.Windows.Input.ICommand BrowseInputCommand
        {
            get
            {
                // The getter returns a new command object on every read.
                return new DelegateCommand(p =>
                {
                    // The dialog starts from the single-file selection even in multi-file mode.
                    var args = BrowseFile(new FileUIEventArgs { CurrentPath = RecentInputFileUpload.SelectedValue, Filters = "Point files (*.csv;*.txt;*.xyz;*.las;*.laz)|*.csv;*.txt;*.xyz;*.las;*.laz|All Files (*.*)|*.*" });
                    // A cancelled dialog or an empty path leaves the input as it was.
                    if (!args.IsCancelled && !string.IsNullOrEmpty(args.RequestedPath))
                        SelectInputGridItem(args.RequestedPath);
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
                    // The current driver is passed both as the requested and as the current
                    // driver.
                    var args = SaveFileAs(new FileUIEventArgs { CurrentPath = OutputSettings.FileName, RequestedDriverID = OutputSettings.DriverID, DriverID = OutputSettings.DriverID });
                    // Only the file name is taken from the dialog; DriverID stays as it was.
                    if (!args.IsCancelled && !string.IsNullOrEmpty(args.RequestedPath))
                        OutputSettings.FileName = args.RequestedPath;
                });
            }
        }

        /// <summary>
        /// Multi-file mode returns a copy of the list; single-file mode returns zero or one name.
        /// </summary>
        private List<string> InputFiles()
        {
            if (IsMultiFileInputGridding)
                return _multiInputFileUpload.Files.ToList();
            var file = RecentInputFileUpload.SelectedValue;
            return string.IsNullOrEmpty(file) ? new List<string>() : new List<string> { file };
        }
    }

    /// <summary>The heatmap tool: gridding by data density with the heatmap methods.</summary>
    public class HeatMapInterpolationViewModel : GridCreationViewModel
    {
        public HeatMapInterpolationViewModel()
            : this(new ObservableCollection<string>())
        {
        }

        /// <summary>
        /// Single-file mode with the Heatmap kind, so the base constructor's ResetMethodType
        /// selects DataDensity in GriddingMethods.
        /// </summary>
        public HeatMapInterpolationViewModel(ObservableCollection<string> openedFileNames)
            : base(openedFileNames, GridCreationMethodTypes.Heatmap, false, 0)
        {
            // A separate heatmap style list; index 0 (Data Density) is selected at first.
            HeatmapMethods = new KeyValueSelectorVm<string, byte>(new[]
            {
                new KeyValuePair<string, byte>("Data Density", (byte)HeatmapConstants.DataDensity),
                new KeyValuePair<string, byte>("Data Density Mean", (byte)HeatmapConstants.DataDensityMean),
                new KeyValuePair<string, byte>("Data Density Distance", (byte)HeatmapConstants.DataDensityDistance),
                new KeyValuePair<string, byte>("Data Density Weight", (byte)HeatmapConstants.DataDensityWeight)
            });
        }

        [DisplayName("Gridding_SelectHeatmapStyle"), Category("Category_Gridding_MethodOptions"), PropertyId("ID_Gridding_HeatmapMethods")]
        public KeyValueSelectorVm<string, byte> HeatmapMethods { get; private set; }
    }

    /// <summary>
    /// Holds the gridding view model of a gridding panel and makes a new one for another tool.
    /// </summary>
    public class InterpolationContainerVM : BaseVm
    {
        public InterpolationContainerVM(GridCreationMethodTypes method)
        {
            Initialize(method);
        }

        public IGriddingViewModel GriddingViewModel { get; private set; }

        public void Initialize(GridCreationMethodTypes method)
        {
            // Returns early when the kind is unchanged, so the current view model keeps its
            // settings.
            if (GriddingViewModel != null && GriddingViewModel.SelectedGridCreationMethod == method)
                return;
            // Example: Heatmap makes a HeatMapInterpolationViewModel, either LiDAR kind a
            // LiDARAnalysisViewModel, and any other kind a multi-file GridCreationViewModel.
            GriddingViewModel = method == GridCreationMethodTypes.Heatmap
                ? new HeatMapInterpolationViewModel()
                : method == GridCreationMethodTypes.LidarAnalysis || method == GridCreationMethodTypes.LidarAnalysis_Elevation
                    ? (IGriddingViewModel)new LiDARAnalysisViewModel(method, 0)
                    : new GridCreationViewModel(new ObservableCollection<string>(), method, true, 0);
            // Set after construction, so the new view model's constructor cannot use Parent.
            GriddingViewModel.Parent = this;
            NotifyPropertyChanged("GriddingViewModel");
        }
    }
}
