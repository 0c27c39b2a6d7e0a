using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Event data carrying one value.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }

    /// <summary>
    /// A view model's request for an open or save-as dialog; the panel fills in the answer.
    /// </summary>
    public class FileUIEventArgs : EventArgs
    {
        public FileUIEventArgs()
        {
            OverwritePrompt = true;
        }

        public string Title { get; set; }

        public string Filters { get; set; }

        public string CurrentPath { get; set; }

        public bool Multiselect { get; set; }

        public bool OverwritePrompt { get; set; }

        public IList<RasterFieldType> SupportedRasterFieldTypes { get; set; }

        public string RequestedDriverID { get; set; }

        public string RasterFieldType { get; set; }

        public string OverrideFieldType { get; set; }

        public string DriverID { get; set; }

        public string RequestedPath { get; set; }

        public string[] RequestedPaths { get; set; }

        public bool IsCancelled { get; set; }
    }

    public enum MessageUIButton
    {
        OK,
        OKCANCEL,
        YESNO,
        YESNOCANCEL
    }

    public enum MessageBoxUIImage
    {
        None,
        Error,
        Information,
        Warning,
        Question
    }

    public enum MessageUIEventResult
    {
        NONE,
        OK,
        CANCEL,
        YES,
        NO
    }

    /// <summary>
    /// A view model's request to show a message; the panel writes back the button pressed.
    /// </summary>
    public class MessageUIEventArgs : EventArgs
    {
        public MessageUIEventArgs()
        {
        }

        public MessageUIEventArgs(string message, MessageBoxUIImage image = MessageBoxUIImage.Error, MessageUIButton buttons = MessageUIButton.OK)
        {
            Message = message;
            Image = image;
            Buttons = buttons;
        }

        public string Message { get; set; }

        public string Caption { get; set; }

        public MessageUIButton Buttons { get; set; }

        public MessageBoxUIImage Image { get; set; }

        public MessageUIEventResult Result { get; set; }
    }

    /// <summary>
    /// Writes the add-in's errors to the trace log.
    /// </summary>
    public static class LogUtil
    {
        public static void WriteLog(Exception ex)
        {
            if (ex != null)
                Trace.WriteLine("TeltaTro raster: " + ex);
        }

        public static void WriteLog(string message)
        {
            Trace.WriteLine("TeltaTro raster: " + message);
        }
    }

    /// <summary>
    /// File dialog filters and the save-as dialog used by the raster panels.
    /// </summary>
    public static class FileSystemUtils
    {
        public enum FileTypeFilters
        {
            All,
            GeoTIFF_GeoTIFF_tif_tiff,
            MRR_MultiResolutionRaster_mrr,
            GridCSVTAB,
            CommaDelimitedTextFile,
            TAB_TeltaTroTable_tab
        }

        private static readonly Dictionary<FileTypeFilters, string> FilterTexts = new Dictionary<FileTypeFilters, string>
        {
            { FileTypeFilters.All, "All Files (*.*)|*.*" },
            { FileTypeFilters.GeoTIFF_GeoTIFF_tif_tiff, "GeoTIFF (*.tif;*.tiff)|*.tif;*.tiff" },
            { FileTypeFilters.MRR_MultiResolutionRaster_mrr, "Multi Resolution Raster (*.mrr)|*.mrr" },
            { FileTypeFilters.GridCSVTAB, "TeltaTro Table (*.tab)|*.tab" },
            { FileTypeFilters.CommaDelimitedTextFile, "Comma Delimited Text (*.csv)|*.csv" },
            { FileTypeFilters.TAB_TeltaTroTable_tab, "TeltaTro Table (*.tab)|*.tab" }
        };

        /// <summary>
        /// Joins the filters in the given order; with <paramref name="addAllFiles"/> an
        /// "All Files" entry ends the list unless it is there already.
        /// </summary>
        public static string ConstructFileTypeFilter(IEnumerable<FileTypeFilters> filters, bool addAllFiles)
        {
            var list = filters.ToList();
            if (addAllFiles && !list.Contains(FileTypeFilters.All))
                list.Add(FileTypeFilters.All);
            return string.Join("|", list.Select(f => FilterTexts[f]));
        }

        /// <summary>
        /// Asks for a file to save to; returns the chosen path or an empty string.
        /// </summary>
        public static string SaveFileAs(string title, string filter)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Title = title, Filter = filter, OverwritePrompt = true };
            return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
        }

        /// <summary>True when <paramref name="path"/> names a file in an existing folder.</summary>
        public static bool IsValidOutputPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return false;
            var fileName = Path.GetFileName(path);
            if (string.IsNullOrEmpty(fileName) || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return false;
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            return string.IsNullOrEmpty(dir) || Directory.Exists(dir);
        }
    }

    /// <summary>
    /// Dialog filters from the raster engine's driver list.
    /// </summary>
    public static class RasterFileDriverUtil
    {
        public static IList<RasterDriver> GetAllReadFormatsDrivers(out string filter)
        {
            var drivers = RasterDriverUtil.GetReadDrivers();
            filter = RasterDriverUtil.GetFileFilters(drivers);
            return drivers;
        }

        public static IList<RasterDriver> GetAllReadFormatsDrivers(IEnumerable<RasterFieldType> supportedTypes, out string filter)
        {
            var types = supportedTypes.ToList();
            var drivers = RasterDriverUtil.GetReadDrivers().Where(d => d.Capabilities.FieldTypes.Any(types.Contains)).ToList();
            filter = RasterDriverUtil.GetFileFilters(drivers);
            return drivers;
        }

        public static IList<RasterDriver> GetAllWriteFormatsDrivers(out string filter)
        {
            var drivers = RasterDriverUtil.GetWriteDrivers();
            filter = RasterDriverUtil.GetFileFilters(drivers);
            return drivers;
        }

        public static IList<RasterDriver> GetAllWriteFormatsDrivers(RasterFieldType fieldType, out string filter)
        {
            var drivers = RasterDriverUtil.GetWriteDrivers(fieldType);
            filter = RasterDriverUtil.GetFileFilters(drivers);
            return drivers;
        }

        /// <summary>The requested driver first, then the others that write <paramref name="fieldType"/>.</summary>
        public static IList<RasterDriver> GetAllWriteFormatsDrivers(string driverId, RasterFieldType fieldType, out string filter)
        {
            var drivers = RasterDriverUtil.GetWriteDrivers(fieldType).OrderBy(d => d.ID == driverId ? 0 : 1).ToList();
            filter = RasterDriverUtil.GetFileFilters(drivers);
            return drivers;
        }
    }
}
