// Stand-in for the raster engine's dataset information (TeltaTro.RasterEngine.IO in TeltaTro.RasterEngine.IO.dll):
// driver, fields and coordinate system of a raster file, read from the file's extension and, for ASCII grids and TIFF
// files, their headers.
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

        /// <summary>Kind of the cell values of the field's bands.</summary>
        public RasterBandType BandType { get; set; }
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
            var field = new RasterFieldInfo { Name = "Field 1", Type = type, BandCount = 1, BandType = RasterBandType.Continuous };
            info.FieldInfo.Add(field);
            if (driver != null && driver.ID == Common.DriverID.ASCIIGrid.GetString())
                field.BandType = RasterBandType.Float;
            else if (driver != null && driver.ID == Common.DriverID.TeltaTro_TIFF.GetString() && File.Exists(fileName))
                ReadTiffLayout(fileName, field);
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

        /// <summary>
        /// Takes the field's kind and bands from the first image directory of a TIFF file: samples per pixel (tag 277)
        /// give the bands, photometric interpretation (tag 262) 2 an RGB field and 3 a palette image, sample format
        /// (tag 339) 3 float bands.
        /// </summary>
        private static void ReadTiffLayout(string fileName, RasterFieldInfo field)
        {
            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                if (reader.BaseStream.Length < 8)
                    return;
                var order = reader.ReadUInt16();
                bool little = order == 0x4949;
                if (!little && order != 0x4D4D)
                    return;
                System.Func<int, ulong> read = n =>
                {
                    var bytes = reader.ReadBytes(n);
                    ulong v = 0;
                    for (int i = 0; i < bytes.Length; i++)
                        v |= (ulong)bytes[i] << (8 * (little ? i : bytes.Length - 1 - i));
                    return v;
                };
                if (read(2) != 42)
                    return;
                var ifd = (long)read(4);
                if (ifd <= 0 || ifd + 2 > reader.BaseStream.Length)
                    return;
                reader.BaseStream.Position = ifd;
                var entries = (int)read(2);
                int photometric = -1, samples = 1, format = 1;
                for (int e = 0; e < entries && reader.BaseStream.Position + 12 <= reader.BaseStream.Length; e++)
                {
                    var tag = (int)read(2);
                    var kind = (int)read(2);
                    var count = (long)read(4);
                    // A SHORT value sits in the first two bytes of the value field, a LONG fills it; a longer SHORT
                    // list is stored elsewhere and the field holds its offset, from which its first value is read.
                    int value;
                    if (kind == 3 && count > 2)
                    {
                        var offset = (long)read(4);
                        var next = reader.BaseStream.Position;
                        reader.BaseStream.Position = offset;
                        value = (int)read(2);
                        reader.BaseStream.Position = next;
                    }
                    else
                    {
                        value = kind == 3 ? (int)read(2) : (int)read(4);
                        if (kind == 3)
                            read(2);
                    }
                    switch (tag)
                    {
                        case 262: photometric = value; break;
                        case 277: samples = value; break;
                        case 339: format = value; break;
                    }
                }
                field.BandCount = System.Math.Max(1, samples);
                if (photometric == 2)
                    field.Type = RasterFieldType.RGB;
                else if (photometric == 3)
                {
                    field.Type = RasterFieldType.ImagePalette;
                    field.BandType = RasterBandType.Classified;
                }
                if (format == 3)
                    field.BandType = RasterBandType.Float;
            }
        }
    }
}
