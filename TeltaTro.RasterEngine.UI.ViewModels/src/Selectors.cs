using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.UI.Helpers;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A panel's view (set by the view itself) that the view model can ask to act.
    /// </summary>
    public interface IView
    {
        void CallActionInView();
    }

    /// <summary>
    /// An input file row: the files open in the map to pick from, plus any file browsed to.
    /// </summary>
    public class SelectorFileUploadVM : BaseVm
    {
        private int _selectedIndex = -1;

        public SelectorFileUploadVM()
            : this(null)
        {
        }

        public SelectorFileUploadVM(IEnumerable<string> files)
        {
            ItemSource = new ObservableCollection<string>(files ?? Enumerable.Empty<string>());
            if (ItemSource.Count > 0)
                _selectedIndex = 0;
        }

        public ObservableCollection<string> ItemSource { get; private set; }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
                NotifyPropertyChanged("SelectedValue");
            }
        }

        /// <summary>The chosen file; setting a file not in the list adds it.</summary>
        public string SelectedValue
        {
            get { return _selectedIndex >= 0 && _selectedIndex < ItemSource.Count ? ItemSource[_selectedIndex] : null; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SelectedIndex = -1;
                    return;
                }
                if (!ItemSource.Contains(value))
                    ItemSource.Add(value);
                SelectedIndex = ItemSource.IndexOf(value);
            }
        }
    }

    /// <summary>
    /// A list of string choices shown either as a single or a multiple selection.
    /// </summary>
    public class SelectorVM<T> : MultiSelectorVm<T>
    {
        public bool IsMultiSelectionMode { get; set; }
    }

    /// <summary>A band of a raster field in the field/band selectors.</summary>
    public class RasterBandViewModel : BaseVm
    {
        private bool _isSelected;

        public RasterBandViewModel(RasterFieldViewModel parent, int bandIndex, string name)
        {
            Parent = parent;
            BandIndex = bandIndex;
            Name = name;
        }

        public RasterFieldViewModel Parent { get; private set; }

        public int BandIndex { get; private set; }

        public TeltaTro.RasterEngine.Common.RasterBandType BandType { get; set; }

        public string Name { get; private set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetField(ref _isSelected, value, "IsSelected"); }
        }
    }

    /// <summary>A field of a raster with its bands.</summary>
    public class RasterFieldViewModel : BaseVm
    {
        private bool _isSelected;

        public RasterFieldViewModel(RasterViewModel parent, int fieldIndex, string name, int bandCount)
        {
            Parent = parent;
            FieldIndex = fieldIndex;
            Name = name;
            BandList = new ObservableCollection<RasterBandViewModel>();
            for (int i = 0; i < bandCount; i++)
                BandList.Add(new RasterBandViewModel(this, i, "Band " + (i + 1)));
        }

        /// <summary>A field as the engine reports it: its kind, and its bands with their kind.</summary>
        public RasterFieldViewModel(RasterViewModel parent, int fieldIndex, TeltaTro.RasterEngine.IO.RasterFieldInfo info)
            : this(parent, fieldIndex, info.Name, Math.Max(1, info.BandCount))
        {
            FieldType = info.Type;
            foreach (var band in BandList)
                band.BandType = info.BandType;
        }

        public RasterViewModel Parent { get; private set; }

        public int FieldIndex { get; private set; }

        public TeltaTro.RasterEngine.Common.RasterFieldType FieldType { get; set; }

        public string Name { get; private set; }

        public ObservableCollection<RasterBandViewModel> BandList { get; private set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetField(ref _isSelected, value, "IsSelected"); }
        }
    }

    /// <summary>A raster file with its fields.</summary>
    public class RasterViewModel : BaseVm
    {
        public RasterViewModel()
            : this((string)null)
        {
        }

        public RasterViewModel(Models.Raster.Raster raster)
            : this(raster == null ? null : raster.FileName)
        {
        }

        /// <summary>The raster <paramref name="fileName"/> with its driver, coordinate system and fields, as the engine reads them.</summary>
        public RasterViewModel(string fileName)
        {
            FileName = fileName;
            FieldList = new ObservableCollection<RasterFieldViewModel>();
            if (string.IsNullOrEmpty(fileName))
                return;
            var info = TeltaTro.RasterEngine.IO.RasterInfo.Read(fileName);
            DriverId = info.DriverID;
            RasterCoordinateString = info.CoordSysString;
            for (int i = 0; i < info.FieldInfo.Count; i++)
                FieldList.Add(new RasterFieldViewModel(this, i, info.FieldInfo[i]));
            RasterImageType = RasterItem.GetItemType(DriverId, info.FieldInfo.Select(f => f.Type));
        }

        public string FileName { get; set; }

        public string RasterCoordinateString { get; set; }

        public string DriverId { get; set; }

        public Models.RasterItemType RasterImageType { get; set; }

        public ObservableCollection<RasterFieldViewModel> FieldList { get; private set; }

        public override string ToString()
        {
            return FileName == null ? string.Empty : Path.GetFileName(FileName);
        }
    }

    /// <summary>
    /// Picks one field (all its bands) or all fields and bands of the selected raster.
    /// </summary>
    public class SingleFieldBandSelectorVm : BaseVm
    {
        private bool _isAllFieldBandSelected = true;
        private string _allSingleEnabled = "All";
        private string _selectedFieldBand;
        private RasterViewModel _selectedRasterVm;

        public SingleFieldBandSelectorVm()
        {
            IsVisible = true;
            _selectedFieldBand = Strings.FieldBand_AllFieldsAllBands;
        }

        public RasterViewModel SelectedRasterVm
        {
            get { return _selectedRasterVm; }
            set
            {
                SetField(ref _selectedRasterVm, value, "SelectedRasterVm");
                IsVisible = value != null && (value.FieldList.Count > 1 || value.FieldList.Any(f => f.BandList.Count > 1));
            }
        }

        /// <summary>Shown only when the raster has more than one field or band.</summary>
        public bool IsVisible { get; set; }

        public bool IsBandAlwaysDisabled { get; set; }

        public bool IsAllFieldBandSelected
        {
            get { return _isAllFieldBandSelected; }
            set { SetField(ref _isAllFieldBandSelected, value, "IsAllFieldBandSelected"); }
        }

        /// <summary>"All", "Single" or empty: how the band check boxes are enabled.</summary>
        public string AllSingleEnabled
        {
            get { return _allSingleEnabled; }
            set { SetField(ref _allSingleEnabled, value, "AllSingleEnabled"); }
        }

        public string SelectedFieldBand
        {
            get { return _selectedFieldBand; }
            set { SetField(ref _selectedFieldBand, value, "SelectedFieldBand"); }
        }

        /// <summary>Selected field index, or -1 for all fields.</summary>
        public int SelectedFieldIndex
        {
            get
            {
                if (_isAllFieldBandSelected || _selectedRasterVm == null)
                    return -1;
                var selectedField = _selectedRasterVm.FieldList.FirstOrDefault(f => f.IsSelected);
                return selectedField == null ? -1 : selectedField.FieldIndex;
            }
        }
    }

    /// <summary>Picks one band from a drop-down list.</summary>
    public class FieldBandInfoListSingleSelectVm : KeyValueSelectorVm<string, int>
    {
        private bool _isPopupOpen;

        public bool IsPopupOpen
        {
            get { return _isPopupOpen; }
            set { SetField(ref _isPopupOpen, value, "IsPopupOpen"); }
        }
    }

    /// <summary>
    /// Rectangle region row: bounds typed by the user or taken from the map or a raster.
    /// </summary>
    public class RectangleRegionVm : BaseVm
    {
        private double _minX, _minY, _maxX, _maxY;

        [DisplayName("Raster_info_XMin")]
        public double MinX { get { return _minX; } set { SetField(ref _minX, value, "MinX"); } }

        [DisplayName("Raster_info_YMin")]
        public double MinY { get { return _minY; } set { SetField(ref _minY, value, "MinY"); } }

        [DisplayName("Raster_info_XMax")]
        public double MaxX { get { return _maxX; } set { SetField(ref _maxX, value, "MaxX"); } }

        [DisplayName("Raster_info_YMax")]
        public double MaxY { get { return _maxY; } set { SetField(ref _maxY, value, "MaxY"); } }

        public string CoordinateSystem { get; set; }

        public bool IsEmpty
        {
            get { return !(_maxX > _minX) || !(_maxY > _minY); }
        }

        /// <summary>Source of region details (the host map stand-in); returns false when none.</summary>
        public static Func<int, string, double[]> RegionProvider { get; set; }

        /// <summary>
        /// Takes the bounds of window <paramref name="windowId"/> (0 = the front map) from
        /// <see cref="RegionProvider"/>, in <paramref name="coordSys"/>.
        /// </summary>
        public void FillRectangleRegionDetails(int windowId = 0, string coordSys = "")
        {
            var provider = RegionProvider;
            var bounds = provider == null ? null : provider(windowId, coordSys);
            if (bounds == null || bounds.Length < 4)
                return;
            MinX = bounds[0];
            MinY = bounds[1];
            MaxX = bounds[2];
            MaxY = bounds[3];
            CoordinateSystem = coordSys;
        }

        /// <summary>Takes the extent of the map showing <paramref name="fileName"/>.</summary>
        public void FillMapExtentDetails(string fileName, string coordSys)
        {
            FillRectangleRegionDetails(0, coordSys);
        }

        public void ResetRectangleDetails()
        {
            MinX = MinY = MaxX = MaxY = 0;
        }
    }
}
