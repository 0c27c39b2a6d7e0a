/*
 * Holds the input side of multi-file gridding, plus the column grouping and LAS point filters.
 * Names passed to MultiFileGriddingInputVm.AddFiles are sorted by extension into one
 * MultiFileInputGroup per input type. Only text-type groups carry AsciiGroupProperties, whose
 * preview is loaded by GetFileChunks and then shown by ResetDisplayChunks. The multi-file list,
 * the grouping selection and the LAS filter each have a copy method that builds new collections
 * and selectors for the copy. LasFilterRuleVM relays SelectedIndex changes of its inner selectors
 * as changes of its own properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.UI.Controls;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>One input file of multi-file gridding.</summary>
    public class RasterInterpolationInputFileDetails
    {
        public RasterInterpolationInputFileDetails(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public string Name
        {
            // Gives only the file name part of the full path, e.g. C:\data\pts.xyz gives pts.xyz.
            get { return Path.GetFileName(FileName); }
        }

        public long Size
        {
            // Read from disk on each get, so it follows the file's current length. A missing file
            // reads as 0 instead of the FileInfo.Length call throwing.
            get { return File.Exists(FileName) ? new FileInfo(FileName).Length : 0; }
        }
    }

    /// <summary>
    /// Reading settings of a group of text point files, with a preview of the selected file.
    /// </summary>
    public class AsciiGroupProperties : BaseVm
    {
        private RasterInterpolationInputFileDetails _selectedFileDetails;
        /// <summary>
        /// Holds the raw lines from the last GetFileChunks call, header lines included.
        /// DisplayChunks is rebuilt from it only by ResetDisplayChunks, so the two can differ until
        /// that is called.
        /// </summary>
        private readonly List<string> _chunks = new List<string>();

        public AsciiGroupProperties()
        {
            DisplayChunks = new ObservableCollection<string>();
            // By default 20 preview lines remain after the header lines are skipped.
            PreviewLineCount = 20;
        }

        [DisplayName("Gridding_SkipHeaderLines"), PropertyId("ID_Gridding_SkipHeaderLines")]
        public int SkipHeaderLines { get; set; }

        public int PreviewLineCount { get; set; }

        public RasterInterpolationInputFileDetails SelectedFileDetails
        {
            get { return _selectedFileDetails; }
            set { SetField(ref _selectedFileDetails, value, "SelectedFileDetails"); }
        }

        /// <summary>Preview lines shown for the selected file.</summary>
        public ObservableCollection<string> DisplayChunks { get; private set; }

        /// <summary>Reads the first lines of <paramref name="file"/> for the preview.</summary>
        public void GetFileChunks(RasterInterpolationInputFileDetails file)
        {
            // Cleared first so that a null or missing file leaves an empty preview instead of the
            // previous file's lines.
            _chunks.Clear();
            if (file == null || !File.Exists(file.FileName))
                return;
            // Reads the header lines plus the preview lines, so PreviewLineCount lines remain once
            // the header is skipped. With 3 header lines and 20 preview lines, 23 lines are read.
            // File.ReadLines is lazy, so Take stops reading the file there, and a shorter file
            // gives all its lines.
            _chunks.AddRange(File.ReadLines(file.FileName).Take(PreviewLineCount + SkipHeaderLines));
        }

        /// <summary>Shows the read lines, without the header lines unless <paramref name="includeHeader"/>.</summary>
        public void ResetDisplayChunks(bool includeHeader)
        {
            // The display changes only here, not in GetFileChunks, so callers call this after
            // reading. SkipHeaderLines is read now, not at read time: reading with 3 and then
            // showing with 5 leaves 18 of the 23 lines.
            DisplayChunks.Clear();
            foreach (var line in includeHeader ? _chunks : _chunks.Skip(SkipHeaderLines))
                DisplayChunks.Add(line);
        }

        public AsciiGroupProperties Clone()
        {
            // Copies the two settings only; the copy starts with no selected file and no preview
            // lines.
            return new AsciiGroupProperties { SkipHeaderLines = SkipHeaderLines, PreviewLineCount = PreviewLineCount };
        }
    }

    /// <summary>A group of input files of one type read with the same settings.</summary>
    public class MultiFileInputGroup : BaseVm
    {
        public MultiFileInputGroup(RasterInterpolationInputFileType fileType)
        {
            FileType = fileType;
            Files = new ObservableCollection<RasterInterpolationInputFileDetails>();
            // Only ASCII groups get reading settings; for other types GroupProperty stays null
            // until set from outside.
            if (fileType == RasterInterpolationInputFileType.ASCII)
                GroupProperty = new AsciiGroupProperties();
        }

        public RasterInterpolationInputFileType FileType { get; private set; }

        public object GroupProperty { get; set; }

        public ObservableCollection<RasterInterpolationInputFileDetails> Files { get; private set; }

        /// <summary>The type of <paramref name="fileName"/> by its extension.</summary>
        public static RasterInterpolationInputFileType TypeOf(string fileName)
        {
            // The ?? covers Path.GetExtension returning null for a null name. Lowering the
            // extension makes the test case-insensitive, so pts.XYZ gives .xyz and is ASCII.
            var ext = (Path.GetExtension(fileName) ?? string.Empty).ToLowerInvariant();
            if (ext == ".las" || ext == ".laz")
                return RasterInterpolationInputFileType.LAS;
            if (ext == ".tab")
                return RasterInterpolationInputFileType.TAB;
            if (ext == ".csv" || ext == ".txt" || ext == ".xyz" || ext == ".asc")
                return RasterInterpolationInputFileType.ASCII;
            // Any other extension, including none, is treated as a raster, e.g. dem.tif or a name
            // without a dot.
            return RasterInterpolationInputFileType.RASTER;
        }
    }

    /// <summary>
    /// The input files of multi-file gridding, grouped by type.
    /// </summary>
    public class MultiFileGriddingInputVm : BaseVm
    {
        public MultiFileGriddingInputVm()
        {
            OpenedFilesInMapper = new ObservableCollection<string>();
            Groups = new ObservableCollection<MultiFileInputGroup>();
        }

        /// <summary>Tables open in the map, offered as inputs.</summary>
        public ObservableCollection<string> OpenedFilesInMapper { get; set; }

        public ObservableCollection<MultiFileInputGroup> Groups { get; private set; }

        /// <summary>The header view showing this list (set by the view).</summary>
        public IView MultiFileGriddingInputView { get; set; }

        public IEnumerable<string> Files
        {
            // Flattened group by group, so the order follows the groups and not the order of
            // adding. Adding a.las, b.txt, c.las yields a.las, c.las, b.txt.
            get { return Groups.SelectMany(g => g.Files).Select(f => f.FileName); }
        }

        public int Count
        {
            // Computed from the groups on each read and has no field, so AddFiles raises its
            // change notification by hand.
            get { return Groups.Sum(g => g.Files.Count); }
        }

        /// <summary>Adds files, each to the group of its type.</summary>
        public void AddFiles(IEnumerable<string> fileNames)
        {
            foreach (var file in fileNames)
            {
                // The group is chosen by extension alone, so there is at most one group per type,
                // created by the first file of that type. Groups keep the order in which their
                // types first appear.
                var type = MultiFileInputGroup.TypeOf(file);
                var group = Groups.FirstOrDefault(g => g.FileType == type);
                if (group == null)
                {
                    group = new MultiFileInputGroup(type);
                    Groups.Add(group);
                }
                // Skips a name already in the group, compared without regard to case, so adding
                // C:\A.las after c:\a.las adds nothing. Because the type comes from the name, such
                // a duplicate can only be in this group.
                if (group.Files.All(f => !string.Equals(f.FileName, file, StringComparison.OrdinalIgnoreCase)))
                    group.Files.Add(new RasterInterpolationInputFileDetails(file));
            }
            // Raised once after the whole batch, even if every name was a duplicate. Groups and
            // Files raise their own collection changes.
            NotifyPropertyChanged("Count");
        }

        /// <summary>A copy edited by the multi-file panel; the original changes only on OK.</summary>
        public MultiFileGriddingInputVm CloneMultiFileGriddingInputVm()
        {
            // OpenedFilesInMapper gets a new collection holding the same strings, while the view
            // reference is shared with the original.
            var copy = new MultiFileGriddingInputVm
            {
                OpenedFilesInMapper = new ObservableCollection<string>(OpenedFilesInMapper),
                MultiFileGriddingInputView = MultiFileGriddingInputView
            };
            foreach (var group in Groups)
            {
                // New groups and file details are built so that edits to the copy's lists leave
                // the original's lists alone. For ASCII the constructor makes fresh settings,
                // which the next lines replace with a clone of the original's.
                var g = new MultiFileInputGroup(group.FileType);
                // Only AsciiGroupProperties is carried over; any other GroupProperty object is not
                // copied, leaving the value set by the constructor.
                var ascii = group.GroupProperty as AsciiGroupProperties;
                if (ascii != null)
                    g.GroupProperty = ascii.Clone();
                foreach (var f in group.Files)
                    g.Files.Add(new RasterInterpolationInputFileDetails(f.FileName));
                copy.Groups.Add(g);
            }
            return copy;
        }
    }

    /// <summary>
    /// Grouping of the gridded points by a column: one raster per group.
    /// </summary>
    public class GroupSelectionVm : BaseVm
    {
        public GroupSelectionVm(GridCreationViewModel owner)
        {
            Owner = owner;
            SelectedColumn = new MultiSelectorVm<string>();
            Groups = new ObservableCollection<string>();
            // With a null owner the column selector stays empty and no index is chosen.
            if (owner != null)
            {
                // Items are copied one by one into this instance's own selector, so later changes
                // to the owner's field list are not seen here.
                foreach (var c in owner.GriddingGroupSelection.GriddingOutputFields.ItemSource)
                    SelectedColumn.ItemSource.Add(c);
                SelectedColumn.SelectedIndex = owner.GriddingGroupSelection.GriddingOutputFields.SelectedIndex;
            }
        }

        public GridCreationViewModel Owner { get; private set; }

        public MultiSelectorVm<string> SelectedColumn { get; private set; }

        /// <summary>Group values (or ranges) chosen.</summary>
        public ObservableCollection<string> Groups { get; private set; }

        public object Clone()
        {
            // The constructor first takes the owner's current column selection, and the next line
            // replaces it with this instance's index. Owner itself is shared, not copied.
            var copy = new GroupSelectionVm(Owner);
            copy.SelectedColumn.SelectedIndex = SelectedColumn.SelectedIndex;
            foreach (var g in Groups)
                copy.Groups.Add(g);
            return copy;
        }
    }

    /// <summary>
    /// Which LAS points are gridded: by class, return, intensity and flags.
    /// </summary>
    public class LasFilterRuleVM : BaseVm, ICloneable
    {
        public LasFilterRuleVM()
        {
            // Codes numbers the names from 0 in order, so the selected value matches
            // Grid.GridLasFilterRule, e.g. Class is 1 and Line is 7.
            LasFilterRule = Codes("All", "Class", "Percentile", "Surface", "Intensity", "Scan angle", "Bit flag", "Line");
            // Relays the inner selector's SelectedIndex change as a change of LasFilterRule
            // itself, so watchers of this object see the new choice. The other two selectors are
            // wired the same way.
            LasFilterRule.PropertyChanged += (s, e) => { if (e.PropertyName == "SelectedIndex") NotifyPropertyChanged("LasFilterRule"); };
            // These values match Grid.GridLasReturnFilterRule, e.g. Return count range is 5.
            LasReturnFilterRule = Codes("All", "Return", "Range", "Return count", "Return set count", "Return count range", "Return set count range");
            LasReturnFilterRule.PropertyChanged += (s, e) => { if (e.PropertyName == "SelectedIndex") NotifyPropertyChanged("LasReturnFilterRule"); };
            LasIntensityFilterRule = Codes("All", "Band pass");
            LasIntensityFilterRule.PropertyChanged += (s, e) => { if (e.PropertyName == "SelectedIndex") NotifyPropertyChanged("LasIntensityFilterRule"); };
        }

        [DisplayName("GriddingOptions_LasFilterRule"), PropertyId("GriddingOptions_LasFilterRule_Id")]
        public KeyValueSelectorVm<string, int> LasFilterRule { get; private set; }

        [DisplayName("GriddingOptions_ClassNumbersList"), PropertyId("GriddingOptions_ClassNumbersList_Id")]
        public string ClassNumbersList { get; set; }

        [DisplayName("GriddingOptions_LasReturnFilterRule"), PropertyId("GriddingOptions_LasReturnFilterRule_Id")]
        public KeyValueSelectorVm<string, int> LasReturnFilterRule { get; private set; }

        [DisplayName("GriddingOptions_ReturnNumbersList"), PropertyId("GriddingOptions_ReturnNumbersList_Id")]
        public string ReturnNumbersList { get; set; }

        [DisplayName("GriddingOptions_ReturnCount"), PropertyId("GriddingOptions_ReturnCount_Id")]
        public int ReturnCount { get; set; }

        [DisplayName("GriddingOptions_ReturnSetCount"), PropertyId("GriddingOptions_ReturnSetCount_Id")]
        public int ReturnSetCount { get; set; }

        [DisplayName("GriddingOptions_LasIntensityFilterRule"), PropertyId("GriddingOptions_LasIntensityFilterRule_Id")]
        public KeyValueSelectorVm<string, int> LasIntensityFilterRule { get; private set; }

        [DisplayName("GriddingOptions_Withheld"), PropertyId("GriddingOptions_Withheld_Id")]
        public bool Withheld { get; set; }

        [DisplayName("GriddingOptions_Synthetic"), PropertyId("GriddingOptions_Synthetic_Id")]
        public bool Synthetic { get; set; }

        [DisplayName("GriddingOptions_KeyPoint"), PropertyId("GriddingOptions_KeyPoint_Id")]
        public bool KeyPoint { get; set; }

        [DisplayName("GriddingOptions_Overlap"), PropertyId("GriddingOptions_Overlap_Id")]
        public bool Overlap { get; set; }

        public object Clone()
        {
            var copy = new LasFilterRuleVM
            {
                ClassNumbersList = ClassNumbersList,
                ReturnNumbersList = ReturnNumbersList,
                ReturnCount = ReturnCount,
                ReturnSetCount = ReturnSetCount,
                Withheld = Withheld,
                Synthetic = Synthetic,
                KeyPoint = KeyPoint,
                Overlap = Overlap
            };
            // The copy's constructor builds its own selectors, whose relaying handlers point at
            // the copy, so only the selected indexes are carried over.
            copy.LasFilterRule.SelectedIndex = LasFilterRule.SelectedIndex;
            copy.LasReturnFilterRule.SelectedIndex = LasReturnFilterRule.SelectedIndex;
            copy.LasIntensityFilterRule.SelectedIndex = LasIntensityFilterRule.SelectedIndex;
            return copy;
        }

        private static KeyValueSelectorVm<string, int> Codes(params string[] names)
        {
            // Each value is the name's position, e.g. Codes("All", "Band pass") gives All = 0 and
            // Band pass = 1.
            return new KeyValueSelectorVm<string, int>(names.Select((n, i) => new KeyValuePair<string, int>(n, i)));
        }
    }
}
