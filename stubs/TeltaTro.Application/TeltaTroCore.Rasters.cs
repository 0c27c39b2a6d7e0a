// Stand-in for the native mapping engine's core (TeltaTroCore), continued: raster tables. A table file that registers
// an image (Type "RASTER", its File, its control points and CoordSys) is a raster table: its layer in a map is an
// image layer, RasterTableInfo answers its image file, and its bounds are the image's corners placed by the control
// points (the image's size read from its TIFF directory). Register Table writes the table file its Into names (its Type,
// the source File, the CoordSys clause it gives, a delimited text's title fields), which Open Table then opens: a RASTER
// registration as a raster table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BitMiracle.LibTiff.Classic;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        private static readonly Regex _rasterType = new Regex(@"^\s*type\s+""raster""", Opt | RegexOptions.Multiline);
        private static readonly Regex _imageFile = new Regex(@"^\s*file\s+""(?<file>[^""]+)""", Opt | RegexOptions.Multiline);
        private static readonly Regex _controlPoint = new Regex(
            @"^\s*\(\s*(?<x>[-+\d.eE]+)\s*,\s*(?<y>[-+\d.eE]+)\s*\)\s*\(\s*(?<px>[-+\d.]+)\s*,\s*(?<py>[-+\d.]+)\s*\)", Opt | RegexOptions.Multiline);

        private static readonly Regex _register = new Regex(@"^\s*register\s+table\s+""(?<file>[^""]+)""\s+type\s+(?<type>""[^""]*""|\w+)" +
            @"(?:\s+delimiter\s+(?<delimiter>\d+))?(?<titles>\s+titles)?(?:\s+charset\s+""[^""]*"")?\s*(?<coordsys>coordsys\b.*?)?(?:\s+persistentcache\s+\w+)?\s+into\s+""(?<into>[^""]+)""", Opt);

        /// <summary>
        /// Register Table "source" Type … [Delimiter n] [Titles] [Charset …] [CoordSys …] [PersistentCache …] Into "file": writes the
        /// table file; a delimited text with Titles has the fields its title line names. A file it can't read or write leaves its message.
        /// </summary>
        private static void RegisterTable(string statement)
        {
            var m = _register.Match(statement);
            if (m.Success)
            {
                try
                {
                    var delimiter = (char)int.Parse(m.Groups["delimiter"].Success ? m.Groups["delimiter"].Value : "9");
                    var titles = (m.Groups["titles"].Success ? File.ReadLines(m.Groups["file"].Value).FirstOrDefault() : null)?.Split(delimiter) ?? new string[0];
                    File.WriteAllText(m.Groups["into"].Value, "!table\n!version 300\n\nDefinition Table\n  File \"" + m.Groups["file"].Value + "\"\n  Type \"" +
                        Unquote(m.Groups["type"].Value) + "\"\n" + (m.Groups["coordsys"].Success ? "  " + m.Groups["coordsys"].Value + "\n" : "") +
                        (titles.Length > 0 ? "  Fields " + titles.Length + "\n" + string.Concat(titles.Select(t => "    \"" + t.Trim('"') + "\" Char (254) ;\n")) : ""));
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    _errors.Add(e.Message);
                }
            }
        }

        /// <summary>The image file that a table file registers (its full path), null when the file registers none.</summary>
        private static string RasterImage(string path)
        {
            var text = path != null && File.Exists(path) ? File.ReadAllText(path) : "";
            var file = _imageFile.Match(text);
            return _rasterType.IsMatch(text) && file.Success ? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), file.Groups["file"].Value) : null;
        }

        /// <summary>RasterTableInfo(table, 1 | RASTER_TAB_INFO_IMAGE_NAME): the image file the table registers; "" for another table or attribute.</summary>
        private static string RasterTableInfo(string arguments)
        {
            var a = arguments.Split(',').Select(s => s.Trim()).ToArray();
            var image = a.Length == 2 && (a[1] == "1" || Same(a[1], "RASTER_TAB_INFO_IMAGE_NAME")) ? RasterImage(TableFile(Unquote(a[0]))) : null;
            return image ?? "";
        }

        /// <summary>The layer of a map window's i-th table: an image layer for a raster table, else one that draws the table's features.</summary>
        private static Layer NewLayer(CoreWindow window, int i)
        {
            var table = window.Tables[i];
            var layer = RasterImage(TableFile(table)) != null ? new Layer { Type = LayerType.Image } : new DisplayLayer();
            layer.Id = i + 1;
            layer.Name = table;
            layer.Title = table;
            layer.TableName = table;
            layer.Map = window.Map;
            return layer;
        }

        /// <summary>
        /// The extent (min x, min y, max x, max y) of the image a table file registers: the image's corners placed by the
        /// affine map that fits its control points best; null when it registers none, the points are too few or the image's
        /// size cannot be read.
        /// </summary>
        private static double[] RasterBounds(string path)
        {
            var image = RasterImage(path);
            var size = image == null ? null : ImageSize(image);
            var points = size == null ? new List<double[]>() : _controlPoint.Matches(File.ReadAllText(path)).Cast<Match>()
                .Select(m => new[] { "x", "y", "px", "py" }.Select(g => Number(m.Groups[g].Value)).ToArray()).ToList();
            var fx = Fit(points, 0);
            var fy = Fit(points, 1);
            if (fx == null || fy == null)
            {
                return null;
            }
            var corners = new[] { new[] { 0.0, 0 }, new[] { size[0], 0.0 }, new[] { 0.0, size[1] }, new[] { size[0], (double)size[1] } };
            var xs = corners.Select(c => fx[0] * c[0] + fx[1] * c[1] + fx[2]).ToList();
            var ys = corners.Select(c => fy[0] * c[0] + fy[1] * c[1] + fy[2]).ToList();
            return new[] { xs.Min(), ys.Min(), xs.Max(), ys.Max() };
        }

        /// <summary>
        /// a, b, c of world = a·px + b·py + c that fit the control points (x, y, px, py) best, by least squares over the
        /// world coordinate given (0 x, 1 y); null when the points fix no such map (fewer than three, or in a line).
        /// </summary>
        private static double[] Fit(List<double[]> points, int world)
        {
            var m = new double[3, 4];
            foreach (var p in points)
            {
                var row = new[] { p[2], p[3], 1 };
                for (var i = 0; i < 3; i++)
                {
                    for (var j = 0; j < 3; j++)
                    {
                        m[i, j] += row[i] * row[j];
                    }
                    m[i, 3] += row[i] * p[world];
                }
            }
            // Gauss-Jordan elimination of the normal equations, with the largest pivot of each column.
            for (var c = 0; c < 3; c++)
            {
                var pivot = Enumerable.Range(c, 3 - c).OrderByDescending(r => Math.Abs(m[r, c])).First();
                if (Math.Abs(m[pivot, c]) < 1e-9)
                {
                    return null;
                }
                for (var j = 0; j < 4; j++)
                {
                    var t = m[c, j];
                    m[c, j] = m[pivot, j];
                    m[pivot, j] = t;
                }
                for (var r = 0; r < 3; r++)
                {
                    var f = r == c ? 0 : m[r, c] / m[c, c];
                    for (var j = c; j < 4; j++)
                    {
                        m[r, j] -= f * m[c, j];
                    }
                }
            }
            return new[] { m[0, 3] / m[0, 0], m[1, 3] / m[1, 1], m[2, 3] / m[2, 2] };
        }

        /// <summary>Width and height of a TIFF image (its first directory's ImageWidth and ImageLength); null for a file that is no TIFF or gives no size.</summary>
        private static int[] ImageSize(string file)
        {
            using (var tif = File.Exists(file) ? Tiff.Open(file, "r") : null)
            {
                var width = tif?.GetField(TiffTag.IMAGEWIDTH);
                var height = tif?.GetField(TiffTag.IMAGELENGTH);
                return width != null && height != null ? new[] { width[0].ToInt(), height[0].ToInt() } : null;
            }
        }
    }
}
