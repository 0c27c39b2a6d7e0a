/*
 * Provides the view models of the raster processing tools and the shared pieces they are built
 * from. ProcessingViewModelBase holds the input (one raster or a batch list), a field/band
 * selector and an output row. Validate checks inputs and output, then hands over to each tool's
 * ValidateOptions. Run builds the request, executes it in the engine and may open the output, all
 * inside RunInEngine. Subclasses plug in through overrides: AddArguments adds engine arguments,
 * InputFiles replaces the input list for multi-raster tools, AddRasters routes browsed files and
 * DisplaysOutput decides whether output opens. MultiGridSelectVM keeps its primary index on a
 * flagged item as its list changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
    /// <summary>The raster inputs of a tool: one selected, or several in batch mode.</summary>
    public class RasterInputSelectorVm : BaseVm
    {
        /// <summary>
        /// Backing field; SelectedIndex is not stored but derived from this item's position in
        /// CombinedRasterList.
        /// </summary>
        private RasterViewModel _selectedRaster;

        public RasterInputSelectorVm()
        {
            SelectedRasters = new ObservableCollection<RasterViewModel>();
            CombinedRasterList = new ObservableCollection<RasterViewModel>();
        }

        /// <summary>Rasters offered: those open in the host and those browsed to.</summary>
        public ObservableCollection<RasterViewModel> CombinedRasterList { get; private set; }

        public int SelectedIndex
        {
            // Returns -1 when nothing is selected. IndexOf also gives -1 if the selected item was
            // later removed from the list.
            get { return _selectedRaster == null ? -1 : CombinedRasterList.IndexOf(_selectedRaster); }
            // Out-of-range indexes, including -1, clear the selection instead of throwing. For
            // example, 3 with three items selects null.
            set { SelectedRaster = value >= 0 && value < CombinedRasterList.Count ? CombinedRasterList[value] : null; }
        }

        /// <summary>The chosen raster; one not in the list joins it.</summary>
        public RasterViewModel SelectedRaster
        {
            get { return _selectedRaster; }
            set
            {
                // The raster is added before SetField so that SelectedIndex finds it as soon as
                // the change is raised. A raster already listed is not added twice.
                if (value != null && !CombinedRasterList.Contains(value))
                    CombinedRasterList.Add(value);
                // SelectedIndex has no backing field, so its change is raised here, only when the
                // selection really changed.
                if (SetField(ref _selectedRaster, value, "SelectedRaster"))
                    NotifyPropertyChanged("SelectedIndex");
            }
        }

        public ObservableCollection<RasterViewModel> SelectedRasters { get; private set; }
    }

    /// <summary>The files of a batch run.</summary>
    public class BatchInputVm : BaseVm
    {
        public BatchInputVm()
        {
            RasterInputSelector = new RasterInputSelectorVm();
            // Count is computed from the collection, so every add, remove or reset of the batch
            // list raises its change for bindings.
            RasterInputSelector.SelectedRasters.CollectionChanged += (s, e) => NotifyPropertyChanged("Count");
        }

        public RasterInputSelectorVm RasterInputSelector { get; private set; }

        public int Count
        {
            get { return RasterInputSelector.SelectedRasters.Count; }
        }
    }

    /// <summary>A tool that can run over several input rasters.</summary>
    public interface IBatchProcessable
    {
        bool IsBatchMode { get; set; }

        BatchInputVm MultiInputFileUpload { get; }

        RasterInputSelectorVm RasterInputSelector { get; }
    }

    /// <summary>Output row of a processing tool, with its advanced settings button.</summary>
    public class RasterOutputSelectorVm : OutputSetting
    {
        private bool _openAdvSettingPanel;

        public bool OpenAdvSettingPanel
        {
            get { return _openAdvSettingPanel; }
            set { SetField(ref _openAdvSettingPanel, value, "OpenAdvSettingPanel"); }
        }
    }

    /// <summary>
    /// Base of the single-raster processing tools: input raster (or batch), field/band, output.
    /// The request is built by <see cref="BuildRequest"/>, checked by <see cref="Validate"/> and
    /// run by the engine in <see cref="Run"/>.
    /// </summary>
    public abstract class ProcessingViewModelBase : ViewModelBase, IBatchProcessable
    {
        private bool _isBatchMode;
        private bool _isMvrOutput;

        protected ProcessingViewModelBase(string operation)
        {
            // Engine operation name supplied by each tool's constructor and copied into every
            // request by BuildRequest.
            Operation = operation;
            RasterInputSelector = new RasterInputSelectorVm();
            // Only SelectedRaster changes matter. The handler points the field/band selector at
            // the new raster, copies its visibility to IsMultiFieldBand, and passes the new file
            // name (null when cleared) to OnInputFileSelectionChanged. It then re-raises
            // SelectedRaster and InValidate on this view model.
            RasterInputSelector.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName != "SelectedRaster")
                    return;
                SinglefieldBandSelector.SelectedRasterVm = RasterInputSelector.SelectedRaster;
                // Read after the selector receives the new raster, so IsVisible reflects that
                // raster rather than the previous one.
                IsMultiFieldBand = SinglefieldBandSelector.IsVisible;
                OnInputFileSelectionChanged(RasterInputSelector.SelectedRaster == null ? null : RasterInputSelector.SelectedRaster.FileName);
                NotifyPropertyChanged("SelectedRaster");
                NotifyPropertyChanged("InValidate");
            };
            MultiInputFileUpload = new BatchInputVm();
            // Created before any selection can be made, so the handler above always finds a
            // selector to update.
            SinglefieldBandSelector = new SingleFieldBandSelectorVm();
            RasterOutputSelector = new RasterOutputSelectorVm();
            // Forwards the advanced-panel flag so a view bound to the tool, not to the output row,
            // sees the panel open or close.
            RasterOutputSelector.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "OpenAdvSettingPanel")
                    NotifyPropertyChanged("OpenAdvSettingPanel");
            };
        }

        /// <summary>The engine operation name.</summary>
        public string Operation { get; private set; }

        [DisplayName("Common_InputFile"), Category("Category_Input"), PropertyId("ID_InputRaster")]
        public RasterInputSelectorVm RasterInputSelector { get; private set; }

        [DisplayName("Gridding_FilesForCreateRaster"), Category("Category_Input"), PropertyId("ID_BatchProcessing_MultiFileInput")]
        public BatchInputVm MultiInputFileUpload { get; private set; }

        [DisplayName("Field_Band"), Category("Category_Input"), PropertyId("ID_FieldBandSelect")]
        public SingleFieldBandSelectorVm SinglefieldBandSelector { get; private set; }

        [DisplayName("Common_OutputFile"), Category("Category_Output"), PropertyId("ID_OutputSelector")]
        public RasterOutputSelectorVm RasterOutputSelector { get; private set; }

        public bool IsBatchMode
        {
            get { return _isBatchMode; }
            // InValidate is raised on every assignment, even when SetField finds no change, so
            // bindings on it re-check each time batch mode is set.
            set { SetField(ref _isBatchMode, value, "IsBatchMode"); NotifyPropertyChanged("InValidate"); }
        }

        /// <summary>True when the output is a multi-variate raster.</summary>
        public bool IsMVROutput
        {
            get { return _isMvrOutput; }
            // Resample and Reproject omit their method argument while this flag is true.
            set { SetField(ref _isMvrOutput, value, "IsMVROutput"); NotifyPropertyChanged("InValidate"); }
        }

        public RasterViewModel SelectedRaster
        {
            get { return RasterInputSelector.SelectedRaster; }
            set { RasterInputSelector.SelectedRaster = value; }
        }

        /// <summary>
        /// Null until InitSuggestedRaster runs with a selected raster, and reset to null when it
        /// runs without one.
        /// </summary>
        public SuggestedRasterInfo SuggestedRaster_Info { get; private set; }

        /// <summary>Takes the suggested output size and type from the input raster.</summary>
        public void InitSuggestedRaster()
        {
            if (SelectedRaster == null)
            {
                SuggestedRaster_Info = null;
                return;
            }
            // Reads the input's header through the engine. No exception from this read is caught
            // here, so it reaches the caller.
            var info = RasterInfo.Read(SelectedRaster.FileName);
            // The file name comes from the current output row, not the input. The field type is
            // that of the first field, or Continuous when the raster reports no fields.
            SuggestedRaster_Info = new SuggestedRasterInfo
            {
                FileName = RasterOutputSelector.FileName,
                CellSize = info.CellSize,
                Columns = info.Columns,
                Rows = info.Rows,
                FieldType = info.FieldInfo.Count > 0 ? info.FieldInfo[0].Type : RasterFieldType.Continuous
            };
        }

        public override bool Validate()
        {
            // Cleared first so that an earlier message does not survive into a now-valid state.
            // The branches below set at most one message: the first failure found.
            ErrorMessage = null;
            var inputs = InputFiles();
            // Inputs come from InputFiles, so batch mode checks every listed file and multi-raster
            // tools check their own lists. An empty list fails, and so does any path that does not
            // exist.
            if (inputs.Count == 0 || inputs.Any(f => !File.Exists(f)))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidInputFile") ?? "Select an input file that exists.";
            else if (string.IsNullOrWhiteSpace(RasterOutputSelector.FileName))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidOutputFile") ?? "Specify an output file.";
            else
                ValidateOptions();
            // Raised on every call because its value follows ErrorMessage, which may have changed
            // in either direction.
            NotifyPropertyChanged("HasError");
            // True only when no branch, including the tool's ValidateOptions, set a message.
            return ErrorMessage == null;
        }

        /// <summary>Tool-specific checks; set <see cref="ViewModelBase.ErrorMessage"/> on failure.</summary>
        protected virtual void ValidateOptions()
        {
        }

        /// <summary>The engine request for the current inputs.</summary>
        public RasterOperationRequest BuildRequest()
        {
            var request = new RasterOperationRequest(Operation)
            {
                OutputFile = RasterOutputSelector.FileName,
                DriverId = RasterOutputSelector.DriverID
            };
            // Uses the same InputFiles list that Validate checks, so batch and multi-raster tools
            // send all their files.
            request.InputFiles.AddRange(InputFiles());
            // The field index is sent for every tool. AddArguments runs afterwards, so a subclass
            // that writes "Field" replaces this value.
            request.Arguments["Field"] = SinglefieldBandSelector.SelectedFieldIndex.ToString();
            AddArguments(request.Arguments);
            return request;
        }

        protected virtual void AddArguments(IDictionary<string, string> arguments)
        {
        }

        /// <summary>Whether a finished run's output is opened in the host.</summary>
        protected virtual bool DisplaysOutput
        {
            get { return true; }
        }

        /// <summary>Validates, then runs the operation in the engine; shows the error otherwise.</summary>
        public bool Run()
        {
            // The request is built inside the delegate, so it reflects the settings at run time,
            // not at the time the command was created.
            return RunInEngine(() =>
            {
                var request = BuildRequest();
                RasterProcessing.Execute(request);
                // Merge overrides DisplaysOutput with its user option; the other tools shown here
                // keep the base value of true.
                if (DisplaysOutput)
                    ShowOutput(request.OutputFile);
            });
        }

        protected override void RunTool()
        {
            Run();
        }

        /// <summary>Browses for the input raster.</summary>
        public System.Windows.Input.ICommand BrowseInputCommand
        {
            get
            {
                // A new command object is created on every read of this property. The browse
                // starts from the current input file, if any.
                return new DelegateCommand(p =>
                {
                    var args = BrowseFile(new Helpers.FileUIEventArgs { CurrentPath = SelectedRaster == null ? null : SelectedRaster.FileName });
                    // A cancelled or empty result leaves the selection unchanged. A chosen path
                    // becomes a new RasterViewModel, which the input selector then adds to its
                    // list.
                    if (!args.IsCancelled && !string.IsNullOrEmpty(args.RequestedPath))
                        SelectedRaster = new RasterViewModel(args.RequestedPath);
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
                    // The current file and driver go into the save request so both can be shown
                    // there.
                    var args = SaveFileAs(new Helpers.FileUIEventArgs { CurrentPath = RasterOutputSelector.FileName, DriverID = RasterOutputSelector.DriverID });
                    if (!args.IsCancelled && !string.IsNullOrEmpty(args.RequestedPath))
                    {
                        // The order matters: setting FileName may already switch the driver by
                        // extension, and a driver returned by the dialog then overrides that
                        // choice.
                        RasterOutputSelector.FileName = args.RequestedPath;
                        if (!string.IsNullOrEmpty(args.DriverID))
                            RasterOutputSelector.DriverID = args.DriverID;
                    }
                });
            }
        }

        /// <summary>Browses for several rasters and adds them (batch list or the tool's raster list).</summary>
        public System.Windows.Input.ICommand AddRastersCommand
        {
            get
            {
                return new DelegateCommand(p =>
                {
                    var args = BrowseFile(new Helpers.FileUIEventArgs { Multiselect = true });
                    // For multi-select the result is in RequestedPaths, not RequestedPath. Null
                    // means there is nothing to add.
                    if (!args.IsCancelled && args.RequestedPaths != null)
                        AddRasters(args.RequestedPaths);
                });
            }
        }

        /// <summary>Adds rasters to the batch list; tools with a raster list add them there.</summary>
        public virtual void AddRasters(IEnumerable<string> fileNames)
        {
            // The base version fills the batch list; Merge, Combine and CreateVRT override it to
            // fill their grid lists. Each path becomes a new entry, so a file picked twice appears
            // twice.
            foreach (var file in fileNames)
                MultiInputFileUpload.RasterInputSelector.SelectedRasters.Add(new RasterViewModel(file));
        }

        protected virtual List<string> InputFiles()
        {
            // Batch mode ignores the single selection and takes every batch entry. An entry with
            // an empty name is still included, and Validate's File.Exists check then rejects it.
            if (IsBatchMode)
                return MultiInputFileUpload.RasterInputSelector.SelectedRasters.Select(r => r.FileName).ToList();
            // Single mode yields zero or one file; a selection without a file name counts as none.
            return SelectedRaster == null || string.IsNullOrEmpty(SelectedRaster.FileName) ? new List<string>() : new List<string> { SelectedRaster.FileName };
        }
    }

    /// <summary>Converts a raster to another format or field type.</summary>
    public class ConvertViewModel : ProcessingViewModelBase
    {
        private bool _isConvertFieldTypeOptionVisible;

        public ConvertViewModel()
            : base("Convert")
        {
            // Offers three field types, each displayed by its enum name.
            OutputFieldType = new KeyValueSelectorVm<string, RasterFieldType>(
                new[] { RasterFieldType.Continuous, RasterFieldType.Classified, RasterFieldType.Image }.Select(t => new KeyValuePair<string, RasterFieldType>(t.ToString(), t)));
        }

        [DisplayName("Convert_OutputFieldType"), Category("Category_Output"), PropertyId("ID_Convert_OutputFieldType")]
        public KeyValueSelectorVm<string, RasterFieldType> OutputFieldType { get; private set; }

        public bool IsConvertFieldTypeOptionVisible
        {
            get { return _isConvertFieldTypeOptionVisible; }
            set { SetField(ref _isConvertFieldTypeOptionVisible, value, "IsConvertFieldTypeOptionVisible"); }
        }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            // FieldType is sent only while the option is visible; otherwise the request carries no
            // field-type argument.
            if (IsConvertFieldTypeOptionVisible)
                arguments["FieldType"] = OutputFieldType.SelectedValue.Value.ToString();
        }
    }

    /// <summary>Resamples a raster to another cell size.</summary>
    public class ReSampleViewModel : ProcessingViewModelBase
    {
        public ReSampleViewModel()
            : base("Resample")
        {
            // Method choices come from the shared selector helper. AddArguments sends the selected
            // key string, not its byte value.
            ResampleMethod = GriddingMethodOptionsBase.Selector("Nearest", "Bilinear", "Cubic");
        }

        [DisplayName("Resample_Method"), Category("Category_Options"), PropertyId("ID_Resample_Method")]
        public KeyValueSelectorVm<string, byte> ResampleMethod { get; private set; }

        [DisplayName("Gridding_CellSize"), Category("Category_Options"), PropertyId("ID_Resample_CellSize")]
        public double CellSize { get; set; }

        protected override void ValidateOptions()
        {
            // Written as !(CellSize > 0) so that NaN fails along with zero and negatives: 0, -1
            // and NaN all set the message.
            if (!(CellSize > 0))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidCellSize") ?? "The cell size must be greater than 0.";
        }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            // Invariant culture keeps a dot as the decimal separator, so 2.5 is sent as "2.5"
            // whatever the UI culture.
            arguments["CellSize"] = CellSize.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Multi-variate output gets no method argument; only the cell size is added.
            if (!IsMVROutput)
                arguments["Method"] = ResampleMethod.SelectedValue.Key;
        }
    }

    /// <summary>Reprojects a raster to another coordinate system.</summary>
    public class ReprojectViewmodel : ProcessingViewModelBase
    {
        /// <summary>More options of reprojection.</summary>
        public class ReprojectOption : BaseVm
        {
            public ReprojectOption()
            {
                // Offers the same three interpolation choices as resampling; the selected key
                // string is what gets sent.
                Interpolation = GriddingMethodOptionsBase.Selector("Nearest", "Bilinear", "Cubic");
            }

            [DisplayName("Reproject_Interpolation"), PropertyId("ID_Reproject_Interpolation")]
            public KeyValueSelectorVm<string, byte> Interpolation { get; private set; }
        }

        public ReprojectViewmodel()
            : base("Reproject")
        {
            ReprojectMoreOption = new ReprojectOption();
        }

        [DisplayName("Reproject_NewProjection"), Category("Category_Options"), PropertyId("ID_Reproject_CoordSys")]
        public string CoordinateSystem { get; set; }

        [DisplayName("Reproject_MoreOptions"), Category("Category_Options"), PropertyId("ID_Reproject_MoreOptions")]
        public ReprojectOption ReprojectMoreOption { get; private set; }

        protected override void ValidateOptions()
        {
            // An empty or blank coordinate system fails. Any other text is passed to the engine
            // unchanged as CoordSys.
            if (string.IsNullOrWhiteSpace(CoordinateSystem))
                ErrorMessage = Strings.ResourceManager.GetString("Reproject_InvalidCoordSys") ?? "Choose a coordinate system.";
        }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            arguments["CoordSys"] = CoordinateSystem;
            // As in resampling, interpolation is left out for multi-variate output.
            if (!IsMVROutput)
                arguments["Interpolation"] = ReprojectMoreOption.Interpolation.SelectedValue.Key;
        }
    }

    /// <summary>How rasterize sets the value of covered cells.</summary>
    public enum RasterizeForegroundValueType
    {
        None,
        Value,
        Column,
        OverlayField
    }

    /// <summary>Turns vector objects of a table into a raster.</summary>
    public class RasterizeViewModel : ProcessingViewModelBase
    {
        /// <summary>More rasterize options: output grid type, background and clipping.</summary>
        public class RasterizeOption : BaseVm
        {
            private bool _clipDataOption;

            public RasterizeOption()
            {
                OutputGridTypeOption = new KeyValueSelectorVm<string, RasterFieldType>(new[]
                {
                    new KeyValuePair<string, RasterFieldType>(Strings.ResourceManager.GetString("Rasterize_Numeric") ?? "Numeric", RasterFieldType.Continuous),
                    new KeyValuePair<string, RasterFieldType>(Strings.ResourceManager.GetString("Rasterize_Classified") ?? "Classified", RasterFieldType.Classified)
                });
                ClipDataBound = new GriddingRasterBoundVm();
            }

            [DisplayName("Rasterize_OutputGridType"), PropertyId("ID_Rasterize_OutputGridType")]
            public KeyValueSelectorVm<string, RasterFieldType> OutputGridTypeOption { get; private set; }

            [DisplayName("Rasterize_BackgroundOption"), PropertyId("ID_Rasterize_BackgroundOption")]
            public double BackgroundValue { get; set; }

            [DisplayName("Gridding_ClipDataOption"), PropertyId("ID_ClipDataOption")]
            public bool ClipDataOption
            {
                get { return _clipDataOption; }
                set { SetField(ref _clipDataOption, value, "ClipDataOption"); }
            }

            [DisplayName("Gridding_ClipDataBound"), PropertyId("ID_ClipDataBound")]
            public GriddingRasterBoundVm ClipDataBound { get; private set; }
        }

        /// <summary>
        /// Starts as Value, so a new tool sends OverlayValue until the type is changed.
        /// </summary>
        private RasterizeForegroundValueType _overlayValueType = RasterizeForegroundValueType.Value;

        public RasterizeViewModel()
            : base("Rasterize")
        {
            MoreRasterizeOptions = new RasterizeOption();
            // Re-raises ClipDataBound on the tool when clipping is switched on or off, so views
            // bound to the bound region can update.
            MoreRasterizeOptions.PropertyChanged += (s, e) => { if (e.PropertyName == "ClipDataOption") NotifyPropertyChanged("ClipDataBound"); };
            Columns = new MultiSelectorVm<string>();
        }

        [DisplayName("Rasterize_OverlayType"), Category("Category_Options"), PropertyId("ID_Rasterize_OverlayValueType")]
        public RasterizeForegroundValueType OverlayValueType
        {
            get { return _overlayValueType; }
            set { SetField(ref _overlayValueType, value, "OverlayValueType"); }
        }

        [DisplayName("Rasterize_OverlayValue"), Category("Category_Options"), PropertyId("ID_Rasterize_OverlayValue")]
        public double OverlayValue { get; set; }

        [DisplayName("Rasterize_ClassField"), Category("Category_Options"), PropertyId("ID_Rasterize_ClassField")]
        public string ClassField { get; set; }

        [DisplayName("Rasterize_Column"), Category("Category_Options"), PropertyId("ID_Rasterize_Columns")]
        public MultiSelectorVm<string> Columns { get; private set; }

        [DisplayName("Rasterize_CellValueAssignment"), Category("Category_Options"), PropertyId("ID_Rasterize_CellValueAssignment")]
        public string CellValueAssignment { get; set; }

        [DisplayName("Gridding_CellSize"), Category("Category_Options"), PropertyId("ID_Rasterize_CellSize")]
        public double CellSize { get; set; }

        [DisplayName("Rasterize_MoreOptions"), Category("Category_Options"), PropertyId("ID_Rasterize_MoreOptions")]
        public RasterizeOption MoreRasterizeOptions { get; private set; }

        protected override void ValidateOptions()
        {
            // Uses the same NaN-aware test as resampling. The column check runs only after the
            // cell size passes, so at most one message is set.
            if (!(CellSize > 0))
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidCellSize") ?? "The cell size must be greater than 0.";
            else if (OverlayValueType == RasterizeForegroundValueType.Column && Columns.SelectedItems.Count == 0)
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_Grouping_SelectValidColumn") ?? "Select a column.";
        }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            arguments["CellSize"] = CellSize.ToString(System.Globalization.CultureInfo.InvariantCulture);
            arguments["ValueType"] = OverlayValueType.ToString();
            // Value or Columns is added depending on the value type; None and OverlayField add
            // neither.
            if (OverlayValueType == RasterizeForegroundValueType.Value)
                arguments["Value"] = OverlayValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Selected columns are joined with commas; for example, A and B give "A,B".
            if (OverlayValueType == RasterizeForegroundValueType.Column)
                arguments["Columns"] = string.Join(",", Columns.SelectedItems);
            // GridType is the enum name of the selected value, Continuous or Classified, not its
            // localized label.
            arguments["GridType"] = MoreRasterizeOptions.OutputGridTypeOption.SelectedValue.Value.ToString();
        }
    }

    /// <summary>More merge options.</summary>
    public class MergeMoreOptions : BaseVm
    {
        private bool _isMrtOutput;

        [DisplayName("Merge_IsMRTOutput"), PropertyId("ID_IsMRTOutPut_Method")]
        public bool IsMRTOutput
        {
            get { return _isMrtOutput; }
            set { SetField(ref _isMrtOutput, value, "IsMRTOutput"); }
        }

        [DisplayName("Merge_MultiResolutionMode"), PropertyId("ID_MultiResolutionMode_Method")]
        public string MultiResolutionMode { get; set; }

        [DisplayName("Merge_AddOffset"), PropertyId("ID_Merge_AddOffset")]
        public bool AddOffset { get; set; }

        public bool IsMVROutput { get; set; }

        public bool IsEditPrimaryRaster { get; set; }
    }

    /// <summary>Merges several rasters into one.</summary>
    public class MergeViewModel : ProcessingViewModelBase
    {
        private bool _editPrimaryRaster;

        /// <summary>
        /// Browsed files go into the merge list instead of the batch list. The first file added
        /// becomes primary through the list's change handler.
        /// </summary>
        public override void AddRasters(IEnumerable<string> fileNames)
        {
            foreach (var file in fileNames)
                GridFileNames.AddGrid(file);
        }

        public MergeViewModel()
            : base("Merge")
        {
            GridFileNames = new MultiGridSelectVM();
            // The region's key string ("Union", "Rectangle" or "Map extent") is what AddArguments
            // sends, not the integer.
            MergeRegionTypesVm = new KeyValueSelectorVm<string, int>(new[]
            {
                new KeyValuePair<string, int>("Union", 0),
                new KeyValuePair<string, int>("Rectangle", 1),
                new KeyValuePair<string, int>("Map extent", 2)
            });
            MergeTypeRectRegion = new RectangleRegionVm();
            MergeGridMoreOptions = new MergeMoreOptions();
            // Operator names; the selected key string is sent as the Operator argument.
            Operators = GriddingMethodOptionsBase.Selector("First", "Last", "Minimum", "Maximum", "Average");
        }

        [DisplayName("Merge_InputGrids"), Category("Category_Input"), PropertyId("ID_Merge_GridsToMerge")]
        public MultiGridSelectVM GridFileNames { get; private set; }

        [DisplayName("Merge_EditPrimaryRaster"), Category("Category_Options"), PropertyId("ID_Merge_EditPrimaryRaster")]
        public bool EditPrimaryRaster
        {
            get { return _editPrimaryRaster; }
            set
            {
                // The more-options copy and InValidate are updated on every assignment, even when
                // SetField reports no change.
                SetField(ref _editPrimaryRaster, value, "EditPrimaryRaster");
                MergeGridMoreOptions.IsEditPrimaryRaster = value;
                NotifyPropertyChanged("InValidate");
            }
        }

        [DisplayName("Merge_RegionType"), Category("Category_Options"), PropertyId("ID_Merge_RegionType")]
        public KeyValueSelectorVm<string, int> MergeRegionTypesVm { get; private set; }

        [DisplayName("Merge_RectangleRegion"), Category("Category_Options"), PropertyId("ID_Merge_RectangleRegion")]
        public RectangleRegionVm MergeTypeRectRegion { get; private set; }

        [DisplayName("MergeOperators_Method"), Category("Category_Options"), PropertyId("ID_Merge_Operators")]
        public KeyValueSelectorVm<string, byte> Operators { get; private set; }

        [DisplayName("Merge_MoreOptions"), Category("Category_Options"), PropertyId("ID_Merge_MoreOptions")]
        public MergeMoreOptions MergeGridMoreOptions { get; private set; }

        [DisplayName("Merge_DisplayMergeOutput"), Category("Category_Output"), PropertyId("ID_Merge_DisplayMergeOutput")]
        public bool DisplayMergeOutput { get; set; }

        protected override bool DisplaysOutput
        {
            // Merge opens its output in the host only when the user asks for it.
            get { return DisplayMergeOutput; }
        }

        protected override List<string> InputFiles()
        {
            // Inputs are the grid list in list order, whatever the batch mode.
            return GridFileNames.GridsToMerge.Select(g => g.GridFileName).ToList();
        }

        protected override void ValidateOptions()
        {
            // Fewer than two rasters fail before any row is checked. A single row flagged HasError
            // then fails the whole merge.
            if (GridFileNames.GridsToMerge.Count < 2)
                ErrorMessage = Strings.ResourceManager.GetString("Merge_SelectTwoRasters") ?? "Select at least two rasters to merge.";
            else if (GridFileNames.GridsToMerge.Any(g => g.HasError))
                ErrorMessage = Strings.ResourceManager.GetString("ErrorMessage_InvalidNumber") ?? "Invalid number.";
        }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            // The primary index is the list position kept by MultiGridSelectVM; it is -1 only for
            // an empty list, which validation already rejects.
            arguments["Primary"] = GridFileNames.PrimaryGridIndex.ToString();
            arguments["Region"] = MergeRegionTypesVm.SelectedValue.Key;
            arguments["Operator"] = Operators.SelectedValue.Key;
        }
    }

    /// <summary>Combines the bands of several rasters into one raster.</summary>
    public class CombineViewModel : ProcessingViewModelBase
    {
        /// <summary>
        /// Like merge, Combine collects browsed files in its own grid list and needs at least two.
        /// It adds no arguments beyond the base ones.
        /// </summary>
        public override void AddRasters(IEnumerable<string> fileNames)
        {
            foreach (var file in fileNames)
                GridFileNames.AddGrid(file);
        }

        public CombineViewModel()
            : base("Combine")
        {
            GridFileNames = new MultiGridSelectVM();
        }

        [DisplayName("Combine_Rasters"), Category("Category_Input"), PropertyId("ID_Combine_Rasters")]
        public MultiGridSelectVM GridFileNames { get; private set; }

        protected override List<string> InputFiles()
        {
            return GridFileNames.GridsToMerge.Select(g => g.GridFileName).ToList();
        }

        protected override void ValidateOptions()
        {
            if (GridFileNames.GridsToMerge.Count < 2)
                ErrorMessage = Strings.ResourceManager.GetString("Merge_SelectTwoRasters") ?? "Select at least two rasters.";
        }
    }

    /// <summary>Builds a virtual raster (VRT) over several rasters.</summary>
    public class CreateVRTViewModel : ProcessingViewModelBase
    {
        /// <summary>
        /// Browsed files fill the VRT list. A single raster is enough here; only an empty list
        /// fails validation.
        /// </summary>
        public override void AddRasters(IEnumerable<string> fileNames)
        {
            foreach (var file in fileNames)
                GridFileNames.AddGrid(file);
        }

        public CreateVRTViewModel()
            : base("CreateVRT")
        {
            GridFileNames = new MultiGridSelectVM();
        }

        [DisplayName("VRT_Rasters"), Category("Category_Input"), PropertyId("ID_VRT_Rasters")]
        public MultiGridSelectVM GridFileNames { get; private set; }

        protected override List<string> InputFiles()
        {
            return GridFileNames.GridsToMerge.Select(g => g.GridFileName).ToList();
        }

        protected override void ValidateOptions()
        {
            if (GridFileNames.GridsToMerge.Count == 0)
                ErrorMessage = Strings.ResourceManager.GetString("Gridding_InvalidInputFile") ?? "Select the rasters.";
        }
    }

    /// <summary>
    /// Members of the clip tool that the clip filter reads; the clip tool's view model is
    /// completed in the 020 add-in's file of ClipViewModel.
    /// </summary>
    public partial class ClipViewModel
    {
        /// <summary>
        /// Setters are protected, so only the clip tool's own members assign these selectors.
        /// </summary>
        public KeyValueSelectorVm<string, string> ClipRegionTypesVm { get; protected set; }

        public SingleFieldBandSelectorVm SinglefieldBandSelector { get; protected set; }

        public SingleFieldBandSelectorVm SinglefieldBandSelectorSecondaryGrid { get; protected set; }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>A raster to merge: its file, whether it is the primary one and whether its row is valid.</summary>
    public class MergeGridItem : BaseVm
    {
        private bool _isPrimary;

        public MergeGridItem(string gridFileName)
        {
            GridFileName = gridFileName;
            // The wrapper is created at once, but it reads engine information only on first access
            // to RasterInfo.
            parentRaster = new MergeRaster(gridFileName);
        }

        /// <summary>The raster and its engine information.</summary>
        public class MergeRaster
        {
            private RasterInfo _rasterInfo;

            public MergeRaster(string fileName)
            {
                FileName = fileName;
            }

            public string FileName { get; private set; }

            public RasterInfo RasterInfo
            {
                // Reads the header once and caches it. If the read throws or returns null, nothing
                // is cached and the next access reads again.
                get { return _rasterInfo ?? (_rasterInfo = RasterInfo.Read(FileName)); }
            }
        }

        public string GridFileName { get; private set; }

        public MergeRaster parentRaster { get; private set; }

        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { SetField(ref _isPrimary, value, "IsPrimary"); }
        }

        /// <summary>
        /// Set from outside this class; Merge validation refuses to run while any row has it set.
        /// </summary>
        public bool HasError { get; set; }

        public string Offset { get; set; }
    }

    /// <summary>The rasters to merge in order, one of them primary.</summary>
    public class MultiGridSelectVM : BaseVm
    {
        /// <summary>
        /// -1 means no primary. The collection handler re-derives it from the items' flags after
        /// every change.
        /// </summary>
        private int _primaryGridIndex = -1;

        public MultiGridSelectVM()
        {
            GridsToMerge = new ObservableCollection<MergeGridItem>();
            GridsToMerge.CollectionChanged += GridsToMerge_CollectionChanged;
        }

        public ObservableCollection<MergeGridItem> GridsToMerge { get; private set; }

        /// <summary>Window handle the info popup is owned by.</summary>
        public IntPtr NativeOwner { get; set; }

        public int PrimaryGridIndex
        {
            get { return _primaryGridIndex; }
            set
            {
                // Sets the index first, then flags only the item at that position and clears all
                // the others. A value outside the list clears every flag.
                SetPrimaryGridIndex(value);
                for (int i = 0; i < GridsToMerge.Count; i++)
                    GridsToMerge[i].IsPrimary = i == value;
            }
        }

        /// <summary>Moves the primary index without touching the items' flags.</summary>
        public void SetPrimaryGridIndex(int index)
        {
            // Used by the collection handler, which derives the index from the flags and must not
            // rewrite them.
            SetField(ref _primaryGridIndex, index, "PrimaryGridIndex");
        }

        public void AddGrid(string fileName)
        {
            GridsToMerge.Add(new MergeGridItem(fileName));
        }

        /// <summary>Keeps the primary index on the primary item (the first added becomes primary).</summary>
        public void GridsToMerge_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // When no item is flagged, such as after the first AddGrid or after removing the
            // primary, the first item becomes primary. With items A and B, removing primary A
            // makes B primary at index 0.
            if (GridsToMerge.Count > 0 && !GridsToMerge.Any(g => g.IsPrimary))
                GridsToMerge[0].IsPrimary = true;
            // The index follows the first flagged item in list order, so moving or inserting above
            // it shifts the index too. An empty list gives -1.
            var primary = GridsToMerge.FirstOrDefault(g => g.IsPrimary);
            SetPrimaryGridIndex(primary == null ? -1 : GridsToMerge.IndexOf(primary));
            // Raised so that bindings on the collection property re-read it after any change.
            NotifyPropertyChanged("GridsToMerge");
        }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    using TeltaTro.RasterEngine.UI.ViewModels.Processing;

    /// <summary>Slope, aspect or curvature surface of a raster.</summary>
    public class SlopeAspectViewModel : ProcessingViewModelBase
    {
        private GridType _selectedGridType;

        public SlopeAspectViewModel()
            : base("SlopeAspect")
        {
        }

        [DisplayName("SlopeAspect_GridType"), Category("Category_Options"), PropertyId("ID_SlopeAspect_GridType")]
        public GridType SelectedGridType
        {
            get { return _selectedGridType; }
            // InValidate is raised along with the surface type on every assignment.
            set { SetField(ref _selectedGridType, value, "SelectedGridType"); NotifyPropertyChanged("InValidate"); }
        }

        [DisplayName("SlopeUnit"), Category("Category_Options"), PropertyId("ID_SlopeUnit")]
        public string SlopeUnit { get; set; }

        [DisplayName("Curvature_Type"), Category("Category_Options"), PropertyId("ID_Curvature_Type")]
        public string CurvatureType { get; set; }

        protected override void AddArguments(IDictionary<string, string> arguments)
        {
            // The surface is sent by its enum name after the base Field argument.
            arguments["Surface"] = SelectedGridType.ToString();
        }
    }
}
