/*
 * Holds the data conditioning and clipping settings that gridding shows in its property editor,
 * with one GriddingOptionsModel per band picked through DataConditioningCollection. Picking an
 * entry swaps OptionsModel to that band's model and builds a new RangeControlVM over the model's
 * own invalid-range and invalid-value collections, so edits in the range editor go straight into
 * the band's model. The scalar condition properties read and write through to whichever model is
 * current. ApplySameOptionsToAllBands copies the shown settings into fresh per-band models, and
 * SetPolygonFile refills the clipping table list from a static provider that the host sets.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Models;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The invalid values and ranges editor of data conditioning.
    /// </summary>
    public class RangeControlVM : BaseVm
    {
        /// <summary>
        /// A null collection is replaced by an empty one, so RangeLines and ValueLines are never
        /// null. A non-null collection is kept as given, so rows added in the editor land in the
        /// caller's collection.
        /// </summary>
        public RangeControlVM(string caption, ObservableCollection<InValidRangeLine> rangeLines, ObservableCollection<InValidValueLine> valueLines)
        {
            Caption = caption;
            RangeLines = rangeLines ?? new ObservableCollection<InValidRangeLine>();
            ValueLines = valueLines ?? new ObservableCollection<InValidValueLine>();
        }

        public string Caption { get; private set; }

        public ObservableCollection<InValidRangeLine> RangeLines { get; private set; }

        public ObservableCollection<InValidValueLine> ValueLines { get; private set; }
    }

    /// <summary>
    /// Data conditioning and clipping options of gridding, per band or for all bands.
    /// </summary>
    public class GriddingOptionsVm : BaseVm
    {
        private bool _applyToAll = true;
        /// <summary>
        /// Starts as a blank model so the pass-through properties and the first range editor have
        /// something to bind to before any band is picked.
        /// </summary>
        private GriddingOptionsModel _optionsModel = new GriddingOptionsModel();
        private bool _isDataConditioningVisible = true;
        private RangeControlVM _inValidRange;
        private RectangleRegionVm _clipRectangleRegionVm = new RectangleRegionVm();
        private KeyValueSelectorVm<string, string> _polygonTypesVm = new KeyValueSelectorVm<string, string>();

        public GriddingOptionsVm(object owner)
        {
            Owner = owner;
            IsValid = true;
            DataConditioningCollection = new KeyValueSelectorVm<string, GriddingOptionsModel>();
            DataConditioningCollection.PropertyChanged += (s, e) =>
            {
                // Only SelectedIndex changes that land on an entry with a model react. An entry
                // whose value is null leaves the current model and range editor in place.
                if (e.PropertyName == "SelectedIndex" && DataConditioningCollection.SelectedValue.Value != null)
                {
                    OptionsModel = DataConditioningCollection.SelectedValue.Value;
                    // The range editor must be rebuilt because the old one still holds the
                    // previous band's line collections.
                    InValidRange = new RangeControlVM(string.Empty, OptionsModel.InValidRangeLines, OptionsModel.InValidValueLines);
                    // This name matches no property of this class. Swapping the model raises no
                    // notice for the per-band scalar properties, so listeners use this signal to
                    // re-read them.
                    NotifyPropertyChanged("SelectedOptionsModelChanged");
                }
            };
            // Keys 0, 1 and 2 stand for none, rectangle and region. Only the first label falls
            // back to literal text when the resource lookup returns null.
            ClipRegionTypesVm = new KeyValueSelectorVm<int, string>(new[]
            {
                new KeyValuePair<int, string>(0, Strings.ResourceManager.GetString("Clip_None") ?? "None"),
                new KeyValuePair<int, string>(1, Strings.Clip_Rect),
                new KeyValuePair<int, string>(2, Strings.Clip_Regn)
            });
            // Re-raises a selection change under the name SelectedRegionType, so the panel can
            // show the rectangle or polygon editor that fits.
            ClipRegionTypesVm.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "SelectedIndex")
                    NotifyPropertyChanged("SelectedRegionType");
            };
            // Unlike the region types, these labels are literal text rather than resources. The
            // values 0 and 1 are what the rest of the program reads.
            ActionTypesVm = new KeyValueSelectorVm<string, int>(new[]
            {
                new KeyValuePair<string, int>("Keep inside", 0),
                new KeyValuePair<string, int>("Keep outside", 1)
            });
            // The first editor works on the blank model's collections until a band is picked.
            _inValidRange = new RangeControlVM(string.Empty, _optionsModel.InValidRangeLines, _optionsModel.InValidValueLines);
        }

        /// <summary>The gridding view model these options belong to (may be null).</summary>
        public object Owner { get; private set; }

        public bool IsValid { get; set; }

        [DisplayName("GriddingOptions_ApplyToAll"), Category("GriddingOptions_Options"), PropertyId("GriddingOptions_ApplyToAll")]
        public bool ApplyToAll
        {
            get { return _applyToAll; }
            set { SetField(ref _applyToAll, value, "ApplyToAll"); }
        }

        [DisplayName("GriddingOptions_Category_SelectedBands"), Category("GriddingOptions_Category_SelectedBands"), PropertyId("ID_DataConditioningCollection")]
        public KeyValueSelectorVm<string, GriddingOptionsModel> DataConditioningCollection { get; set; }

        public GriddingOptionsModel OptionsModel
        {
            get { return _optionsModel; }
            // A null value is replaced by a blank model, so the pass-through getters never hit a
            // null model. Setting this property directly does not rebuild InValidRange; only the
            // selector handler in the constructor does both.
            set { SetField(ref _optionsModel, value ?? new GriddingOptionsModel(), "OptionsModel"); }
        }

        [DisplayName("GriddingOptions_IsInValidRangeSpecified"), Category("GriddingOptions_Options")]
        public bool IsInValidRangeSpecified
        {
            get { return _optionsModel.IsInValidRangeSpecified; }
            // Every pass-through setter writes into the current model and then raises its own
            // name. Values therefore belong to the band that was shown when they were typed.
            set { _optionsModel.IsInValidRangeSpecified = value; NotifyPropertyChanged("IsInValidRangeSpecified"); }
        }

        [DisplayName("GriddingOptions_InValidRange"), Category("GriddingOptions_Options"), PropertyId("GriddingOptions_InValidRange")]
        public RangeControlVM InValidRange
        {
            get { return _inValidRange; }
            set { SetField(ref _inValidRange, value, "InValidRange"); }
        }

        [DisplayName("GriddingOptions_IsBackGroundConversionSpecified"), Category("GriddingOptions_Options")]
        public bool IsBackGroundConversionSpecified
        {
            get { return _optionsModel.IsBackGroundConversionSpecified; }
            set { _optionsModel.IsBackGroundConversionSpecified = value; NotifyPropertyChanged("IsBackGroundConversionSpecified"); }
        }

        [DisplayName("GriddingOptions_BackGroundConversionValue"), Category("GriddingOptions_Options"), PropertyId("GriddingOptions_BackGroundConversionValue")]
        public double BackGroundConversionValue
        {
            get { return _optionsModel.BackGroundConversionValue; }
            set { _optionsModel.BackGroundConversionValue = value; NotifyPropertyChanged("BackGroundConversionValue"); }
        }

        [DisplayName("GriddingOptions_IsAboveCapValueSpecified"), Category("GriddingOptions_Options")]
        public bool IsAboveCapValueSpecified
        {
            get { return _optionsModel.IsAboveCapValueSpecified; }
            set { _optionsModel.IsAboveCapValueSpecified = value; NotifyPropertyChanged("IsAboveCapValueSpecified"); }
        }

        [DisplayName("GriddingOptions_AboveCapValue"), Category("GriddingOptions_Options"), PropertyId("GriddingOptions_AboveCapValue")]
        public double AboveCapValue
        {
            get { return _optionsModel.AboveCapValue; }
            set { _optionsModel.AboveCapValue = value; NotifyPropertyChanged("AboveCapValue"); }
        }

        [DisplayName("GriddingOptions_IsBelowCapValueSpecified"), Category("GriddingOptions_Options")]
        public bool IsBelowCapValueSpecified
        {
            get { return _optionsModel.IsBelowCapValueSpecified; }
            set { _optionsModel.IsBelowCapValueSpecified = value; NotifyPropertyChanged("IsBelowCapValueSpecified"); }
        }

        [DisplayName("GriddingOptions_IsBelowCapValue"), Category("GriddingOptions_Options"), PropertyId("GriddingOptions_BelowCapValue")]
        public double BelowCapValue
        {
            get { return _optionsModel.BelowCapValue; }
            set { _optionsModel.BelowCapValue = value; NotifyPropertyChanged("BelowCapValue"); }
        }

        [DisplayName("GriddingOptions_Clipping"), Category("GriddingOptions_Clipping"), PropertyId("GriddingOptions_Clipping_RegionTypes")]
        public KeyValueSelectorVm<int, string> ClipRegionTypesVm { get; private set; }

        [DisplayName("GriddingOptions_Clipping_ActionTypes"), Category("GriddingOptions_Clipping"), PropertyId("GriddingOptions_Clipping_ActionTypes")]
        public KeyValueSelectorVm<string, int> ActionTypesVm { get; private set; }

        [DisplayName("GriddingOptions_Clipping_RectangleRegion"), Category("GriddingOptions_Clipping"), PropertyId("GriddingOptions_Clipping_RectangleRegion")]
        public RectangleRegionVm ClipRectangleRegionVm
        {
            get { return _clipRectangleRegionVm; }
            set { SetField(ref _clipRectangleRegionVm, value, "ClipRectangleRegionVm"); }
        }

        /// <summary>Polygon tables to clip by: file name and table name.</summary>
        [DisplayName("GriddingOptions_Clipping_PolygonFile"), Category("GriddingOptions_Clipping"), PropertyId("GriddingOptions_Clipping_PolygonFile")]
        public KeyValueSelectorVm<string, string> PolygonTypesVm
        {
            get { return _polygonTypesVm; }
            set { SetField(ref _polygonTypesVm, value, "PolygonTypesVm"); }
        }

        public bool IsLASFilteringApplicable { get; set; }

        public bool IsDataConditioningVisible
        {
            get { return _isDataConditioningVisible; }
            set { SetField(ref _isDataConditioningVisible, value, "IsDataConditioningVisible"); }
        }

        /// <summary>Open polygon tables offered for clipping (set by the add-in from the host).</summary>
        public static System.Func<IEnumerable<KeyValuePair<string, string>>> PolygonTableProvider { get; set; }

        /// <summary>Refreshes the polygon tables offered for clipping, keeping the chosen one.</summary>
        public void SetPolygonFile()
        {
            // The delegate is read once so the null check and the call use the same provider. With
            // no provider set, the list is left as it is.
            var provider = PolygonTableProvider;
            if (provider == null)
                return;
            // The chosen key is taken before SetValue replaces the items.
            var selected = PolygonTypesVm.SelectedValue.Key;
            PolygonTypesVm.SetValue(provider());
            var match = PolygonTypesVm.ItemSource.FirstOrDefault(x => x.Key == selected);
            // With no earlier choice, the first table is picked, or -1 when the list is empty.
            // With an earlier choice, its position in the new list is used: for example, if B was
            // chosen and the new list is A, B, C, the index becomes 1.
            PolygonTypesVm.SelectedIndex = selected == null ? (PolygonTypesVm.ItemSource.Count > 0 ? 0 : -1) : PolygonTypesVm.ItemSource.IndexOf(match);
        }

        /// <summary>Copies the shown options to every band of the collection.</summary>
        public void ApplySameOptionsToAllBands()
        {
            // A snapshot is taken so the loop does not walk the collection that SetValue later
            // replaces.
            var items = DataConditioningCollection.ItemSource.ToList();
            var updated = new List<KeyValuePair<string, GriddingOptionsModel>>();
            foreach (var item in items)
            {
                // Each band gets a new model that keeps its own BandIndex and takes every scalar
                // setting from the model now shown.
                var model = new GriddingOptionsModel
                {
                    BandIndex = item.Value.BandIndex,
                    IsInValidRangeSpecified = _optionsModel.IsInValidRangeSpecified,
                    IsAboveCapValueSpecified = _optionsModel.IsAboveCapValueSpecified,
                    AboveCapValue = _optionsModel.AboveCapValue,
                    IsBelowCapValueSpecified = _optionsModel.IsBelowCapValueSpecified,
                    BelowCapValue = _optionsModel.BelowCapValue,
                    IsBackGroundConversionSpecified = _optionsModel.IsBackGroundConversionSpecified,
                    BackGroundConversionValue = _optionsModel.BackGroundConversionValue
                };
                // Lines are copied into new objects rather than shared. Editing one band's ranges
                // later leaves the other bands unchanged.
                foreach (var v in _optionsModel.InValidValueLines)
                    model.InValidValueLines.Add(new InValidValueLine { InvalidValue = v.InvalidValue });
                foreach (var r in _optionsModel.InValidRangeLines)
                    model.InValidRangeLines.Add(new InValidRangeLine { LowerLimit = r.LowerLimit, UpperLimit = r.UpperLimit });
                updated.Add(new KeyValuePair<string, GriddingOptionsModel>(item.Key, model));
            }
            // Replaces all entries in one call, with the same keys in the same order as before.
            DataConditioningCollection.SetValue(updated);
        }
    }
}
