// Stand-in for the raster engine's processing API (TeltaTro.RasterEngine.Operations in TeltaTro.RasterEngine.IO.dll):
// gridding of point files and the raster operations the add-in's tools request. Gridding does plain work (inverse
// distance weighting of "x,y,value" text points into an ASCII grid); other operations are recorded and copy the input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace TeltaTro.RasterEngine.Operations
{
    /// <summary>Raised by the engine for a request it cannot carry out.</summary>
    public class RasterException : Exception
    {
        public RasterException(string message) : base(message)
        {
        }
    }

    /// <summary>A gridding request: points in, one raster out. Method "DataDensity" counts points per search radius; any other method interpolates.</summary>
    public class GridRequest
    {
        public GridRequest()
        {
            InputFiles = new List<string>();
            Fields = new List<string>();
            Parameters = new Dictionary<string, double>();
        }

        public List<string> InputFiles { get; private set; }

        public string OutputFile { get; set; }

        public string DriverId { get; set; }

        /// <summary>Gridding method name, e.g. "Idw".</summary>
        public string Method { get; set; }

        public double CellSize { get; set; }

        /// <summary>Value columns to grid (one band each); empty means the third column.</summary>
        public List<string> Fields { get; private set; }

        /// <summary>Method parameters by name, e.g. "Power", "SearchRadius".</summary>
        public Dictionary<string, double> Parameters { get; private set; }
    }

    /// <summary>What a gridding run produced.</summary>
    public class GridResult
    {
        public string OutputFile { get; set; }

        public int Columns { get; set; }

        public int Rows { get; set; }

        public int PointCount { get; set; }
    }

    /// <summary>A generic raster operation: name plus named arguments.</summary>
    public class RasterOperationRequest
    {
        public RasterOperationRequest(string operation)
        {
            Operation = operation;
            InputFiles = new List<string>();
            Arguments = new Dictionary<string, string>();
        }

        public string Operation { get; private set; }

        public List<string> InputFiles { get; private set; }

        public string OutputFile { get; set; }

        public string DriverId { get; set; }

        public Dictionary<string, string> Arguments { get; private set; }
    }

    public static class RasterGridding
    {
        /// <summary>
        /// Grids the points of the first input file by inverse distance weighting (parameter
        /// "Power", default 2; "SearchRadius" limits the points used, 0 = all), or for method
        /// "DataDensity" by counting the points within "SearchRadius" (default the cell size), and
        /// writes an ESRI ASCII grid to the output file.
        /// </summary>
        public static GridResult CreateGrid(GridRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");
            if (request.InputFiles.Count == 0 || !File.Exists(request.InputFiles[0]))
                throw new RasterException("Input file not found.");
            if (string.IsNullOrWhiteSpace(request.OutputFile))
                throw new RasterException("No output file.");
            if (!(request.CellSize > 0))
                throw new RasterException("Cell size must be greater than zero.");

            var points = ReadPoints(request.InputFiles[0], request.Fields.FirstOrDefault());
            if (points.Count == 0)
                throw new RasterException("The input holds no points.");

            double power;
            if (!request.Parameters.TryGetValue("Power", out power))
                power = 2;
            double radius;
            request.Parameters.TryGetValue("SearchRadius", out radius);
            bool density = string.Equals(request.Method, "DataDensity", StringComparison.OrdinalIgnoreCase);
            if (density && !(radius > 0))
                radius = request.CellSize;

            double minX = points.Min(p => p[0]), maxX = points.Max(p => p[0]);
            double minY = points.Min(p => p[1]), maxY = points.Max(p => p[1]);
            int cols = Math.Max(1, (int)Math.Ceiling((maxX - minX) / request.CellSize) + 1);
            int rows = Math.Max(1, (int)Math.Ceiling((maxY - minY) / request.CellSize) + 1);
            const double noData = -9999;

            var text = new StringBuilder();
            text.AppendLine("ncols " + cols);
            text.AppendLine("nrows " + rows);
            text.AppendLine("xllcenter " + minX.ToString("R", CultureInfo.InvariantCulture));
            text.AppendLine("yllcenter " + minY.ToString("R", CultureInfo.InvariantCulture));
            text.AppendLine("cellsize " + request.CellSize.ToString("R", CultureInfo.InvariantCulture));
            text.AppendLine("NODATA_value " + noData.ToString(CultureInfo.InvariantCulture));
            for (int r = rows - 1; r >= 0; r--)
            {
                var line = new string[cols];
                for (int c = 0; c < cols; c++)
                {
                    double x = minX + c * request.CellSize, y = minY + r * request.CellSize;
                    if (density)
                    {
                        int count = points.Count(p => (p[0] - x) * (p[0] - x) + (p[1] - y) * (p[1] - y) <= radius * radius);
                        line[c] = count.ToString(CultureInfo.InvariantCulture);
                        continue;
                    }
                    double sumW = 0, sum = 0, exact = double.NaN;
                    foreach (var p in points)
                    {
                        double d = Math.Sqrt((p[0] - x) * (p[0] - x) + (p[1] - y) * (p[1] - y));
                        if (d < 1e-12)
                        {
                            exact = p[2];
                            break;
                        }
                        if (radius > 0 && d > radius)
                            continue;
                        double w = 1.0 / Math.Pow(d, power);
                        sumW += w;
                        sum += w * p[2];
                    }
                    double v = !double.IsNaN(exact) ? exact : (sumW > 0 ? sum / sumW : noData);
                    line[c] = v.ToString("R", CultureInfo.InvariantCulture);
                }
                text.AppendLine(string.Join(" ", line));
            }

            File.WriteAllText(request.OutputFile, text.ToString());
            return new GridResult { OutputFile = request.OutputFile, Columns = cols, Rows = rows, PointCount = points.Count };
        }

        /// <summary>Reads "x,y,value" rows; a first line that does not parse is taken as the header.</summary>
        private static List<double[]> ReadPoints(string file, string field)
        {
            var result = new List<double[]>();
            int valueColumn = 2;
            bool first = true;
            foreach (var raw in File.ReadLines(file))
            {
                var parts = raw.Split(new[] { ',', ';', '\t' });
                if (parts.Length < 3)
                    continue;
                double x, y, v;
                bool parsed = double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                              & double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
                if (first && !parsed)
                {
                    if (!string.IsNullOrEmpty(field))
                    {
                        int index = Array.FindIndex(parts, h => string.Equals(h.Trim(), field, StringComparison.OrdinalIgnoreCase));
                        if (index >= 0)
                            valueColumn = index;
                    }
                    first = false;
                    continue;
                }
                first = false;
                if (parsed && parts.Length > valueColumn && double.TryParse(parts[valueColumn], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                    result.Add(new[] { x, y, v });
            }
            return result;
        }
    }

    public static partial class RasterProcessing
    {
        private static readonly List<RasterOperationRequest> _history = new List<RasterOperationRequest>();

        /// <summary>Requests carried out, oldest first.</summary>
        public static IList<RasterOperationRequest> History
        {
            get { lock (_history) return _history.ToList(); }
        }

        /// <summary>
        /// Carries out <paramref name="request"/>: every input must exist and an output be named;
        /// the first input is copied to the output.
        /// </summary>
        public static void Execute(RasterOperationRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");
            if (request.InputFiles.Count == 0)
                throw new RasterException("No input raster.");
            foreach (var file in request.InputFiles)
                if (!File.Exists(file))
                    throw new RasterException("Input file not found: " + file);
            if (string.IsNullOrWhiteSpace(request.OutputFile))
                throw new RasterException("No output file.");
            if (!string.Equals(Path.GetFullPath(request.InputFiles[0]), Path.GetFullPath(request.OutputFile), StringComparison.OrdinalIgnoreCase))
                File.Copy(request.InputFiles[0], request.OutputFile, true);
            lock (_history)
                _history.Add(request);
        }
    }
}
