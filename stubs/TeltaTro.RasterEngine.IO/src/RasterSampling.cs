// Stand-in for the raster engine's cell reading (TeltaTro.RasterEngine.IO in TeltaTro.RasterEngine.IO.dll): reads the
// ESRI ASCII grids that the gridding stand-in writes and samples their cells along a line, as the engine does for
// profiles. Other formats are refused with RasterException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TeltaTro.RasterEngine.Operations;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>One cell value taken along a line: position, distance from the line's start and value.</summary>
    public class RasterLineSample
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Distance { get; set; }

        public double Value { get; set; }
    }

    /// <summary>The cells of an ESRI ASCII grid.</summary>
    public class AsciiGrid
    {
        private double[,] _values;

        public int Columns { get; private set; }

        public int Rows { get; private set; }

        /// <summary>Lower-left corner of the lower-left cell.</summary>
        public double XllCorner { get; private set; }

        public double YllCorner { get; private set; }

        public double CellSize { get; private set; }

        public double NoData { get; private set; }

        /// <summary>Reads <paramref name="fileName"/> (header with xllcorner/xllcenter, rows from the top).</summary>
        public static AsciiGrid Read(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                throw new RasterException("Raster file not found: " + fileName);
            if (!string.Equals(Path.GetExtension(fileName), ".asc", StringComparison.OrdinalIgnoreCase))
                throw new RasterException("Cannot read the cells of " + Path.GetFileName(fileName) + ".");

            var grid = new AsciiGrid { NoData = -9999 };
            var header = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            var cells = new List<double>();
            foreach (var line in File.ReadLines(fileName))
            {
                var parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                double v;
                if (cells.Count == 0 && parts.Length == 2 && !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                {
                    if (!double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                        throw new RasterException("Bad grid header: " + line);
                    header[parts[0]] = v;
                    continue;
                }
                foreach (var part in parts)
                {
                    if (!double.TryParse(part, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                        throw new RasterException("Bad grid value: " + part);
                    cells.Add(v);
                }
            }

            double value;
            if (!header.TryGetValue("ncols", out value) || value < 1)
                throw new RasterException("The grid has no ncols.");
            grid.Columns = (int)value;
            if (!header.TryGetValue("nrows", out value) || value < 1)
                throw new RasterException("The grid has no nrows.");
            grid.Rows = (int)value;
            if (!header.TryGetValue("cellsize", out value) || !(value > 0))
                throw new RasterException("The grid has no cellsize.");
            grid.CellSize = value;
            if (header.TryGetValue("xllcorner", out value))
                grid.XllCorner = value;
            else if (header.TryGetValue("xllcenter", out value))
                grid.XllCorner = value - grid.CellSize / 2;
            if (header.TryGetValue("yllcorner", out value))
                grid.YllCorner = value;
            else if (header.TryGetValue("yllcenter", out value))
                grid.YllCorner = value - grid.CellSize / 2;
            if (header.TryGetValue("NODATA_value", out value))
                grid.NoData = value;
            if (cells.Count != grid.Columns * grid.Rows)
                throw new RasterException("The grid holds " + cells.Count + " values, not " + grid.Columns * grid.Rows + ".");

            grid._values = new double[grid.Rows, grid.Columns];
            for (int i = 0; i < cells.Count; i++)
                grid._values[i / grid.Columns, i % grid.Columns] = cells[i];
            return grid;
        }

        /// <summary>The value of the cell holding (<paramref name="x"/>, <paramref name="y"/>); false outside the grid or on no-data.</summary>
        public bool TryGetValue(double x, double y, out double value)
        {
            value = NoData;
            int column = (int)Math.Floor((x - XllCorner) / CellSize);
            int rowFromBottom = (int)Math.Floor((y - YllCorner) / CellSize);
            // A point on the grid's right or top edge belongs to the last cell.
            if (column == Columns && x <= XllCorner + Columns * CellSize)
                column--;
            if (rowFromBottom == Rows && y <= YllCorner + Rows * CellSize)
                rowFromBottom--;
            if (column < 0 || column >= Columns || rowFromBottom < 0 || rowFromBottom >= Rows)
                return false;
            value = _values[Rows - 1 - rowFromBottom, column];
            return value != NoData;
        }
    }

    public static class RasterSampler
    {
        /// <summary>
        /// Samples the first band of <paramref name="fileName"/> along the polyline <paramref name="vertices"/>
        /// ({x, y} pairs): every segment is cut into steps of at most one cell, and each step's end is sampled (the
        /// line's start too). Points outside the raster or on no-data cells give no sample.
        /// </summary>
        public static IList<RasterLineSample> SampleLine(string fileName, IList<double[]> vertices)
        {
            if (vertices == null)
                throw new ArgumentNullException("vertices");
            var grid = AsciiGrid.Read(fileName);
            var samples = new List<RasterLineSample>();
            if (vertices.Count == 0)
                return samples;

            double distance = 0;
            Add(grid, samples, vertices[0][0], vertices[0][1], distance);
            for (int i = 1; i < vertices.Count; i++)
            {
                double x0 = vertices[i - 1][0], y0 = vertices[i - 1][1];
                double dx = vertices[i][0] - x0, dy = vertices[i][1] - y0;
                double length = Math.Sqrt(dx * dx + dy * dy);
                int steps = Math.Max(1, (int)Math.Ceiling(length / grid.CellSize));
                for (int s = 1; s <= steps; s++)
                {
                    double t = (double)s / steps;
                    Add(grid, samples, x0 + dx * t, y0 + dy * t, distance + length * t);
                }
                distance += length;
            }
            return samples;
        }

        private static void Add(AsciiGrid grid, List<RasterLineSample> samples, double x, double y, double distance)
        {
            double value;
            if (grid.TryGetValue(x, y, out value))
                samples.Add(new RasterLineSample { X = x, Y = y, Distance = distance, Value = value });
        }
    }
}
