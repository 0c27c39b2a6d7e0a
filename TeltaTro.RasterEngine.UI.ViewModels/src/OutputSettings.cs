/*
 * Holds the output-side view models of the raster tools: the output file with its write driver,
 * the compression choice with its level, a plain record of suggested size and type, and
 * configuration loaded once into a static collection. Setting an output file name looks up a
 * driver for that file. The driver id switches only when the driver found can write, so a chosen
 * extension moves the driver with it. Compression re-raises its level-support flag whenever its
 * type selector changes. Configured application settings override the built-in defaults key by
 * key.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Controls;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Output file of a tool and the engine driver that writes it.
    /// </summary>
    public class OutputSetting : BaseVm
    {
        private string _fileName;
        /// <summary>
        /// Default driver until a file name with a matching writable driver replaces it. A name
        /// that matches no driver, or only a read-only one, leaves the previous id in place.
        /// </summary>
        private string _driverId = TeltaTro.RasterEngine.Common.DriverID.MRR.GetString();

        [DisplayName("Common_OutputFile"), PropertyId("ID_OutputSettings_FileName")]
        public string FileName
        {
            get { return _fileName; }
            set
            {
                // The driver lookup runs only when SetField reports a change, so assigning the
                // same name again does not undo a driver chosen by hand afterwards.
                if (SetField(ref _fileName, value, "FileName"))
                {
                    // The driver follows the file's extension when one matches.
                    var driver = RasterDriverUtil.GetDriverForFile(value);
                    // A null driver or one without write capability keeps the current DriverID.
                    // For example, a name ending in .tif changes DriverID only if the driver
                    // returned for it can write.
                    if (driver != null && driver.Capabilities.CanWrite)
                        DriverID = driver.ID;
                }
            }
        }

        public string DriverID
        {
            get { return _driverId; }
            set { SetField(ref _driverId, value, "DriverID"); }
        }

        public RasterFieldType FieldType { get; set; }

        [DisplayName("OutputSettings_EncodingType"), PropertyId("ID_OutputSettings_EncodingType")]
        public string EncodingType { get; set; }
    }

    /// <summary>Compression of the output raster.</summary>
    public class CompressionViewModel : BaseVm
    {
        /// <summary>
        /// Level that is meaningful once Deflate or LZMA is selected; it starts at 6.
        /// </summary>
        private int _compressionLevel = 6;

        public CompressionViewModel()
        {
            CompressionTypes = new KeyValueSelectorVm<string, string>(new[]
            {
                new KeyValuePair<string, string>("None", "NONE"),
                new KeyValuePair<string, string>("Deflate", "DEFLATE"),
                new KeyValuePair<string, string>("LZW", "LZW"),
                new KeyValuePair<string, string>("LZMA", "LZMA")
            });
            // Any property change of the selector, such as a new selection, re-raises
            // IsCompressionLevelSupported so a bound level control can show or hide.
            CompressionTypes.PropertyChanged += (s, e) => NotifyPropertyChanged("IsCompressionLevelSupported");
        }

        [DisplayName("ID_CompressionTypes"), PropertyId("ID_CompressionTypes")]
        public KeyValueSelectorVm<string, string> CompressionTypes { get; private set; }

        [DisplayName("ID_CompressionLevel"), PropertyId("ID_CompressionLevel")]
        public int CompressionLevel
        {
            get { return _compressionLevel; }
            set { SetField(ref _compressionLevel, value, "CompressionLevel"); }
        }

        /// <summary>Only Deflate and LZMA take a level.</summary>
        public bool IsCompressionLevelSupported
        {
            // Compares the selected pair's value, not its display key. Choosing "Deflate" yields
            // "DEFLATE" and true; "None" or "LZW" yield false.
            get { var v = CompressionTypes.SelectedValue.Value; return v == "DEFLATE" || v == "LZMA"; }
        }
    }

    /// <summary>What the add-in suggests for a new raster: size and type.</summary>
    public class SuggestedRasterInfo
    {
        public string FileName { get; set; }

        public double CellSize { get; set; }

        public int Columns { get; set; }

        public int Rows { get; set; }

        public RasterFieldType FieldType { get; set; }
    }

    /// <summary>
    /// Settings the add-in reads from its configuration.
    /// </summary>
    public static class RasterConfiguration
    {
        /// <summary>
        /// Built once by Load when the class is first used. Because it is static readonly, later
        /// edits to the application configuration are not read again.
        /// </summary>
        private static readonly System.Collections.Specialized.NameValueCollection _appSettings = Load();

        public static System.Collections.Specialized.NameValueCollection AppSettings
        {
            get { return _appSettings; }
        }

        private static System.Collections.Specialized.NameValueCollection Load()
        {
            // Defaults are inserted first so that the same key in the application settings
            // replaces them. For example, a configured AllowedExtensionForCompressionSetting of
            // ".tif" replaces the three-extension default.
            var settings = new System.Collections.Specialized.NameValueCollection
            {
                { "AllowedExtensionForCompressionSetting", ".mrr,.tif,.tiff" }
            };
            var configured = System.Configuration.ConfigurationManager.AppSettings;
            // Copies every configured key. Indexer assignment replaces an existing value, whereas
            // NameValueCollection.Add would append a second value to it.
            foreach (string key in configured.AllKeys)
                settings[key] = configured[key];
            return settings;
        }
    }
}
