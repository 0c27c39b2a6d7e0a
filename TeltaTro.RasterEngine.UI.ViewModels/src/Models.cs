using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>One value to treat as invalid (no data) in data conditioning.</summary>
    public class InValidValueLine
    {
        public string InvalidValue { get; set; }
    }

    /// <summary>A range of values to treat as invalid in data conditioning.</summary>
    public class InValidRangeLine
    {
        public string LowerLimit { get; set; }

        public string UpperLimit { get; set; }
    }

    /// <summary>Data-conditioning settings of one band.</summary>
    public class GriddingOptionsModel
    {
        public GriddingOptionsModel()
        {
            InValidValueLines = new ObservableCollection<InValidValueLine>();
            InValidRangeLines = new ObservableCollection<InValidRangeLine>();
        }

        public int BandIndex { get; set; }

        public bool IsInValidRangeSpecified { get; set; }

        public ObservableCollection<InValidValueLine> InValidValueLines { get; private set; }

        public ObservableCollection<InValidRangeLine> InValidRangeLines { get; private set; }

        public bool IsAboveCapValueSpecified { get; set; }

        public double AboveCapValue { get; set; }

        public bool IsBelowCapValueSpecified { get; set; }

        public double BelowCapValue { get; set; }

        public bool IsBackGroundConversionSpecified { get; set; }

        public double BackGroundConversionValue { get; set; }
    }

    /// <summary>
    /// A classified interval of a raster (lower and upper limit as typed).
    /// </summary>
    public class IntervalLine
    {
        public string LowerLimit { get; set; }

        public string UpperLimit { get; set; }

        public bool LowerLimitIsValid
        {
            get { double v; return double.TryParse(LowerLimit, NumberStyles.Float, CultureInfo.CurrentCulture, out v); }
        }

        public bool UpperLimitIsValid
        {
            get { double v; return double.TryParse(UpperLimit, NumberStyles.Float, CultureInfo.CurrentCulture, out v); }
        }

        /// <summary>Both limits numbers and lower not above upper.</summary>
        public bool IsIntervalLineValid
        {
            get
            {
                double lower, upper;
                return double.TryParse(LowerLimit, NumberStyles.Float, CultureInfo.CurrentCulture, out lower)
                       && double.TryParse(UpperLimit, NumberStyles.Float, CultureInfo.CurrentCulture, out upper)
                       && lower <= upper;
            }
        }
    }

    /// <summary>Kind of an entry of the raster list.</summary>
    public enum RasterItemType
    {
        Raster,
        Image,
        Grid,
        Vector
    }
}

namespace TeltaTro.RasterEngine.UI.Models.Raster
{
    /// <summary>A raster file as the add-in lists it.</summary>
    public class Raster
    {
        public Raster(string fileName, bool isOpenInHost)
        {
            FileName = fileName;
            IsOpenInHost = isOpenInHost;
        }

        public string FileName { get; private set; }

        /// <summary>True when the file is open as a table in the host.</summary>
        public bool IsOpenInHost { get; private set; }
    }
}
