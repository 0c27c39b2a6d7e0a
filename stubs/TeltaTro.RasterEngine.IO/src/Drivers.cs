// Stand-in for the raster engine's driver catalogue (TeltaTro.RasterEngine.IO / .Common in TeltaTro.RasterEngine.IO.dll):
// the file formats the engine reads and writes, as the raster add-in lists them in its open/save dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>Kind of data a raster field holds.</summary>
    public enum RasterFieldType
    {
        Continuous,
        Classified,
        Image,
        ImagePalette,
        Data,
        Vector,
        Thematic,
        RGB,
        MultiChannel
    }

    public enum RasterBandType
    {
        Continuous,
        Float,
        Classified
    }

    /// <summary>Engine driver identifiers; <see cref="DriverIDExtensions.GetString"/> gives the engine's ID string.</summary>
    public enum DriverID
    {
        TeltaTro_Native,
        TeltaTro_TIFF,
        MRR,
        GDAL_Generic,
        GDAL_ENVI,
        ASCIIGrid,
        VectorPointData,
        VectorPolyLineData,
        VectorPolygonData
    }

    public static class DriverIDExtensions
    {
        private static readonly Dictionary<DriverID, string> Ids = new Dictionary<DriverID, string>
        {
            { DriverID.TeltaTro_Native, "MI_MRD" },
            { DriverID.TeltaTro_TIFF, "MI_GTIFF" },
            { DriverID.MRR, "MI_MRR" },
            { DriverID.GDAL_Generic, "MI_GDAL_GENERIC" },
            { DriverID.GDAL_ENVI, "MI_GDAL_ENVI_DAT" },
            { DriverID.ASCIIGrid, "MI_ASCIIGRID" },
            { DriverID.VectorPointData, "MI_VECTOR_POINT" },
            { DriverID.VectorPolyLineData, "MI_VECTOR_POLYLINE" },
            { DriverID.VectorPolygonData, "MI_VECTOR_POLYGON" }
        };

        public static string GetString(this DriverID id)
        {
            return Ids[id];
        }
    }
}

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>What a driver can do.</summary>
    public class RasterDriverCapabilities
    {
        public string Name { get; set; }

        public string[] Extensions { get; set; }

        public bool CanRead { get; set; }

        public bool CanWrite { get; set; }

        public RasterFieldType[] FieldTypes { get; set; }
    }

    /// <summary>One file format of the engine.</summary>
    public class RasterDriver
    {
        public RasterDriver(string id, RasterDriverCapabilities capabilities)
        {
            ID = id;
            Capabilities = capabilities;
        }

        public string ID { get; private set; }

        public RasterDriverCapabilities Capabilities { get; private set; }

        /// <summary>"Name (*.a;*.b)|*.a;*.b"</summary>
        public string FileFilter
        {
            get
            {
                var patterns = string.Join(";", Capabilities.Extensions.Select(e => "*" + e));
                return string.Format("{0} ({1})|{1}", Capabilities.Name, patterns);
            }
        }
    }

    /// <summary>The driver list and the dialog filters built from it.</summary>
    public static class RasterDriverUtil
    {
        private static readonly RasterFieldType[] AllGrid = { RasterFieldType.Continuous, RasterFieldType.Classified, RasterFieldType.Data };
        private static readonly RasterFieldType[] AllTypes = { RasterFieldType.Continuous, RasterFieldType.Classified, RasterFieldType.Image, RasterFieldType.ImagePalette, RasterFieldType.Data };

        private static readonly List<RasterDriver> Drivers = new List<RasterDriver>
        {
            Create(DriverID.MRR, "Multi Resolution Raster", new[] { ".mrr" }, true, true, AllTypes),
            Create(DriverID.TeltaTro_Native, "TeltaTro Raster", new[] { ".mrd" }, true, true, AllGrid),
            Create(DriverID.TeltaTro_TIFF, "GeoTIFF", new[] { ".tif", ".tiff" }, true, true, AllTypes),
            Create(DriverID.GDAL_Generic, "GDAL Generic", new[] { ".img" }, true, true, AllTypes),
            Create(DriverID.GDAL_ENVI, "ENVI", new[] { ".dat" }, true, true, AllTypes),
            Create(DriverID.ASCIIGrid, "ASCII Grid", new[] { ".asc" }, true, true, AllGrid),
            Create(DriverID.VectorPointData, "Point Data", new[] { ".csv", ".txt", ".las", ".laz" }, true, false, new[] { RasterFieldType.Vector }),
        };

        private static RasterDriver Create(DriverID id, string name, string[] ext, bool read, bool write, RasterFieldType[] types)
        {
            return new RasterDriver(id.GetString(), new RasterDriverCapabilities { Name = name, Extensions = ext, CanRead = read, CanWrite = write, FieldTypes = types });
        }

        public static IList<RasterDriver> GetDrivers()
        {
            return Drivers.ToList();
        }

        public static IList<RasterDriver> GetReadDrivers()
        {
            return Drivers.Where(d => d.Capabilities.CanRead).ToList();
        }

        public static IList<RasterDriver> GetWriteDrivers()
        {
            return Drivers.Where(d => d.Capabilities.CanWrite).ToList();
        }

        public static IList<RasterDriver> GetWriteDrivers(RasterFieldType fieldType)
        {
            return Drivers.Where(d => d.Capabilities.CanWrite && d.Capabilities.FieldTypes.Contains(fieldType)).ToList();
        }

        public static RasterDriver GetDriverForFile(string fileName)
        {
            var ext = System.IO.Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
            return Drivers.FirstOrDefault(d => d.Capabilities.Extensions.Contains(ext));
        }

        public static string GetFileFilters(IEnumerable<RasterDriver> drivers)
        {
            return string.Join("|", drivers.Select(d => d.FileFilter));
        }

        public static string GetWriteFileFilters()
        {
            return GetFileFilters(GetWriteDrivers());
        }

        public static string GetReadFileFilters()
        {
            return GetFileFilters(GetReadDrivers());
        }
    }
}
