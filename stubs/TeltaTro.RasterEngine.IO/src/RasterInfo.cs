// Stand-in for the raster engine's dataset information (TeltaTro.RasterEngine.IO in TeltaTro.RasterEngine.IO.dll):
// driver, fields and coordinate system of a raster file, read from the file's extension and, for ASCII grids, its header.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>One field of a raster.</summary>
    public class RasterFieldInfo
    {
        public string Name { get; set; }

        public RasterFieldType Type { get; set; }

        public int BandCount { get; set; }
    }

    /// <summary>What the engine knows of a raster file.</summary>
    public class RasterInfo
    {
        public RasterInfo()
        {
            FieldInfo = new List<RasterFieldInfo>();
        }

        public string FileName { get; set; }

        public string DriverID { get; set; }

        public string CoordSysString { get; set; }

        public int Columns { get; set; }

        public int Rows { get; set; }

        public double CellSize { get; set; }

        public IList<RasterFieldInfo> FieldInfo { get; private set; }

        /// <summary>Reads the information of <paramref name="fileName"/>.</summary>
        public static RasterInfo Read(string fileName)
        {
            var driver = RasterDriverUtil.GetDriverForFile(fileName);
            var info = new RasterInfo { FileName = fileName, DriverID = driver == null ? null : driver.ID };
            var type = driver != null && driver.Capabilities.FieldTypes.Contains(RasterFieldType.Vector) ? RasterFieldType.Vector : RasterFieldType.Continuous;
            info.FieldInfo.Add(new RasterFieldInfo { Name = "Field 1", Type = type, BandCount = 1 });
            if (File.Exists(fileName) && string.Equals(Path.GetExtension(fileName), ".asc", System.StringComparison.OrdinalIgnoreCase))
            {
                foreach (var line in File.ReadLines(fileName).Take(6))
                {
                    var parts = line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length != 2)
                        continue;
                    double v;
                    if (!double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                        continue;
                    switch (parts[0].ToLowerInvariant())
                    {
                        case "ncols": info.Columns = (int)v; break;
                        case "nrows": info.Rows = (int)v; break;
                        case "cellsize": info.CellSize = v; break;
                    }
                }
            }
            return info;
        }
    }
}
