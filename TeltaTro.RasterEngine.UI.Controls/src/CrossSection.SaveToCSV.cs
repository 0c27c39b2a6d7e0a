using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TeltaTro.RasterEngine.UI.ChartControl;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// CSV export of the profile shown by the panel.
    /// </summary>
    public partial class CrossSection
    {
        /// <summary>
        /// Writes the samples of the selected profile (or of every profile when none is
        /// selected) to <paramref name="fileName"/>: a header row, then one row per sample with
        /// the profile name, distance, value and position; line-of-sight profiles add the
        /// visibility and offset columns. Returns false when there is nothing to write or the
        /// file cannot be written.
        /// </summary>
        private bool SaveToCSV(string fileName, Encoding encoding)
        {
            var vm = DataContext as ProfilingBaseVM;
            if (vm == null)
                return false;

            var series = vm.DataSeriesCollection.Where(s => !(s is NullDataSeries) && s.Points.Count > 0).ToList();
            var selected = series.Where(s => s.IsSelected).ToList();
            if (selected.Count > 0)
                series = selected;
            if (series.Count == 0)
                return false;

            var culture = CultureInfo.InvariantCulture;
            var text = new StringBuilder();
            text.Append("Profile,Distance,Value,X,Y");
            if (vm.LineOfSightApplicable)
                text.Append(",IsVisible,OffsetRequired");
            text.AppendLine();
            foreach (var s in series)
            {
                var name = FormatStringForSplChar(s.Title ?? string.Empty);
                foreach (var point in s.Points)
                {
                    var sample = point.Data as RasterCrossSection;
                    text.Append(name).Append(',')
                        .Append(point.X.ToString("R", culture)).Append(',')
                        .Append(point.Y.ToString("R", culture)).Append(',')
                        .Append(sample == null ? string.Empty : sample.X.ToString("R", culture)).Append(',')
                        .Append(sample == null ? string.Empty : sample.Y.ToString("R", culture));
                    if (vm.LineOfSightApplicable)
                    {
                        var los = point.Data as LineOfSightPoint;
                        text.Append(',').Append(los != null && los.IsVisible).Append(',').Append(los != null && los.OffsetRequired);
                    }
                    text.AppendLine();
                }
            }

            try
            {
                File.WriteAllText(fileName, text.ToString(), encoding);
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
                return false;
            }
        }
    }
}
