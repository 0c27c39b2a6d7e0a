// Stands in for the bundled Python 3.10 runtime's raster scripts that 029's Converter runs from Python310\ next to
// the 3D add-in: converter.bat ("<input image>" "<output png>") writes the PNG of a TIFF, and tiler.bat
// ("<input image>" "<tile folder>") writes Web Mercator PNG tiles as <tile folder>\<z>\<x>\<y>.png (XYZ, row 0 at
// the top), the layout Converter.GetZoomLevelsFromFolder and the page's {z}/{x}/{y}.png address read. Both batch
// files call this program. Progress goes to standard output, errors to standard error.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;

namespace RasterPng
{
    public static class Program
    {
        private const double Origin = 20037508.342789244; // half the Web Mercator world width, in metres
        private const int TileSize = 256;

        public static int Main(string[] args)
        {
            try
            {
                if (args.Length == 3 && args[0] == "png")
                {
                    var image = Raster.Read(args[1]);
                    WritePng(image.Pixels, image.Width, image.Height, args[2]);
                    Console.WriteLine("Written " + args[2]);
                    return 0;
                }
                if (args.Length == 3 && args[0] == "tiles")
                {
                    WriteTiles(Raster.Read(args[1]), args[2]);
                    return 0;
                }
                Console.Error.WriteLine("usage: RasterPng png <input image> <output png> | RasterPng tiles <input image> <tile folder>");
                return 2;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        /// <summary>Pixels are 0xAARRGGBB, row by row from the top left.</summary>
        private static void WritePng(int[] pixels, int width, int height, string file)
        {
            using (var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (var row = 0; row < height; row++)
                    Marshal.Copy(pixels, row * width, data.Scan0 + row * data.Stride, width);
                bitmap.UnlockBits(data);
                bitmap.Save(file, ImageFormat.Png);
            }
        }

        /// <summary>Resolution in metres per pixel of zoom level z.</summary>
        private static double Resolution(int z) => 2 * Origin / TileSize / Math.Pow(2, z);

        /// <summary>The deepest zoom level whose pixels are not finer than pixelSize.</summary>
        private static int ZoomFor(double pixelSize)
        {
            for (var z = 0; z <= 24; z++)
                if (pixelSize > Resolution(z))
                    return Math.Max(0, z - 1);
            return 24;
        }

        private static void WriteTiles(Raster image, string folder)
        {
            // Extent in Web Mercator metres, from the four image corners.
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (var corner in new[] { new[] { 0, 0 }, new[] { image.Width, 0 }, new[] { 0, image.Height }, new[] { image.Width, image.Height } })
            {
                image.ToMercator(corner[0], corner[1], out var x, out var y);
                minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
                minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
            }

            var maxZoom = ZoomFor(image.PixelSizeInMetres);
            var minZoom = Math.Min(maxZoom, ZoomFor(image.PixelSizeInMetres * Math.Max(image.Width, image.Height) / TileSize));
            var tile = new int[TileSize * TileSize];
            for (var z = minZoom; z <= maxZoom; z++)
            {
                var n = 1 << z;
                var span = 2 * Origin / n;
                int Clamp(double v) => Math.Max(0, Math.Min(n - 1, (int)Math.Floor(v)));
                int x0 = Clamp((minX + Origin) / span), x1 = Clamp((maxX + Origin) / span - 1e-9);
                int y0 = Clamp((Origin - maxY) / span), y1 = Clamp((Origin - minY) / span - 1e-9);
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Zoom {0}: {1} tiles", z, (x1 - x0 + 1) * (y1 - y0 + 1)));
                var res = Resolution(z);
                for (var tx = x0; tx <= x1; tx++)
                {
                    var dir = Path.Combine(folder, z.ToString(CultureInfo.InvariantCulture), tx.ToString(CultureInfo.InvariantCulture));
                    Directory.CreateDirectory(dir);
                    for (var ty = y0; ty <= y1; ty++)
                    {
                        // Each tile pixel takes the image pixel under its centre (nearest, so that
                        // RGB-encoded heights stay exact); outside the image it is transparent.
                        for (var py = 0; py < TileSize; py++)
                        {
                            var my = Origin - ((double)ty * TileSize + py + 0.5) * res;
                            for (var px = 0; px < TileSize; px++)
                            {
                                var mx = -Origin + ((double)tx * TileSize + px + 0.5) * res;
                                tile[py * TileSize + px] = image.PixelAtMercator(mx, my);
                            }
                        }
                        WritePng(tile, TileSize, TileSize, Path.Combine(dir, ty.ToString(CultureInfo.InvariantCulture) + ".png"));
                    }
                }
            }
        }
    }

    /// <summary>An image read as 0xAARRGGBB pixels, with the affine transform of its georeference.</summary>
    internal sealed class Raster
    {
        public int Width, Height;
        public int[] Pixels;
        // X = X0 + A * column + B * row, Y = Y0 + D * column + E * row (at pixel corners).
        private double _x0, _a, _b, _y0, _d, _e;
        // Longitude/latitude degrees (GeoTIFF model type 2); otherwise Web Mercator metres, as the
        // converter's reprojection step writes them.
        private bool _geographic;

        public static Raster Read(string file)
        {
            if (!File.Exists(file))
                throw new FileNotFoundException("Input image not found: " + file, file);
            var raster = new Raster();
            if (!raster.ReadTiff(file))
                raster.ReadImage(file);
            if (raster._a == 0 && raster._b == 0 && !raster.ReadWorldFile(file))
                raster._a = double.NaN; // no georeference: tiling refuses it, PNG conversion does not need it
            return raster;
        }

        private bool ReadTiff(string file)
        {
            var magic = new byte[2];
            using (var stream = File.OpenRead(file))
                stream.Read(magic, 0, 2);
            if (!(magic[0] == 'I' && magic[1] == 'I') && !(magic[0] == 'M' && magic[1] == 'M'))
                return false;
            Tiff.SetErrorHandler(new QuietHandler());
            using (var tif = Tiff.Open(file, "r"))
            {
                if (tif == null)
                    throw new InvalidDataException("Cannot open the TIFF " + file);
                Width = tif.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                Height = tif.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                var abgr = new int[Width * Height];
                if (!tif.ReadRGBAImageOriented(Width, Height, abgr, Orientation.TOPLEFT))
                    throw new InvalidDataException("Cannot read the pixels of " + file);
                Pixels = new int[abgr.Length];
                for (var i = 0; i < abgr.Length; i++)
                    Pixels[i] = (Tiff.GetA(abgr[i]) << 24) | (Tiff.GetR(abgr[i]) << 16) | (Tiff.GetG(abgr[i]) << 8) | Tiff.GetB(abgr[i]);

                var keys = tif.GetField(TiffTag.GEOTIFF_GEOKEYDIRECTORYTAG)?[1].ToShortArray();
                var pixelIsPoint = false;
                for (var k = 4; keys != null && k + 3 < keys.Length; k += 4)
                {
                    if (keys[k] == 1024) _geographic = keys[k + 3] == 2; // GTModelTypeGeoKey: 2 = geographic
                    if (keys[k] == 1025) pixelIsPoint = keys[k + 3] == 2; // GTRasterTypeGeoKey: 2 = PixelIsPoint
                }
                var matrix = tif.GetField(TiffTag.GEOTIFF_MODELTRANSFORMATIONTAG)?[1].ToDoubleArray();
                var scale = tif.GetField(TiffTag.GEOTIFF_MODELPIXELSCALETAG)?[1].ToDoubleArray();
                var tie = tif.GetField(TiffTag.GEOTIFF_MODELTIEPOINTTAG)?[1].ToDoubleArray();
                if (matrix != null && matrix.Length >= 8)
                {
                    _a = matrix[0]; _b = matrix[1]; _x0 = matrix[3];
                    _d = matrix[4]; _e = matrix[5]; _y0 = matrix[7];
                }
                else if (scale != null && scale.Length >= 2 && tie != null && tie.Length >= 6)
                {
                    _a = scale[0]; _e = -scale[1];
                    _x0 = tie[3] - tie[0] * _a;
                    _y0 = tie[4] - tie[1] * _e;
                }
                if (pixelIsPoint)
                {
                    _x0 -= (_a + _b) / 2;
                    _y0 -= (_d + _e) / 2;
                }
                return true;
            }
        }

        private void ReadImage(string file)
        {
            using (var bitmap = new Bitmap(file))
            {
                Width = bitmap.Width;
                Height = bitmap.Height;
                Pixels = new int[Width * Height];
                using (var argb = bitmap.Clone(new Rectangle(0, 0, Width, Height), PixelFormat.Format32bppArgb))
                {
                    var data = argb.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    for (var row = 0; row < Height; row++)
                        Marshal.Copy(data.Scan0 + row * data.Stride, Pixels, row * Width, Width);
                    argb.UnlockBits(data);
                }
            }
        }

        /// <summary>A world file beside the image (.pgw, .tfw…, .pngw, .wld): six lines A, D, B, E, C, F.</summary>
        private bool ReadWorldFile(string file)
        {
            var ext = Path.GetExtension(file);
            var names = new[]
            {
                ext.Length > 2 ? Path.ChangeExtension(file, ext.Substring(0, 2) + ext.Substring(ext.Length - 1) + "w") : null,
                file + "w", Path.ChangeExtension(file, ".wld")
            };
            foreach (var name in names)
            {
                if (name == null || !File.Exists(name))
                    continue;
                var v = Array.ConvertAll(File.ReadAllLines(name), l => double.Parse(l.Trim(), CultureInfo.InvariantCulture));
                _a = v[0]; _d = v[1]; _b = v[2]; _e = v[3];
                // The world file names the centre of the top-left pixel.
                _x0 = v[4] - (_a + _b) / 2;
                _y0 = v[5] - (_d + _e) / 2;
                return true;
            }
            return false;
        }

        public double PixelSizeInMetres
        {
            get
            {
                if (double.IsNaN(_a))
                    throw new InvalidDataException("The image has no georeference (no GeoTIFF tags and no world file).");
                var size = Math.Sqrt(Math.Abs(_a * _e - _b * _d));
                return _geographic ? size * 20037508.342789244 / 180 : size;
            }
        }

        public void ToMercator(double column, double row, out double x, out double y)
        {
            x = _x0 + _a * column + _b * row;
            y = _y0 + _d * column + _e * row;
            if (!_geographic)
                return;
            var lat = Math.Max(-85.0511287798, Math.Min(85.0511287798, y));
            x = x * 20037508.342789244 / 180;
            y = Math.Log(Math.Tan((90 + lat) * Math.PI / 360)) * 6378137;
        }

        public int PixelAtMercator(double x, double y)
        {
            if (_geographic)
            {
                x = x / 20037508.342789244 * 180;
                y = (2 * Math.Atan(Math.Exp(y / 6378137)) - Math.PI / 2) * 180 / Math.PI;
            }
            var det = _a * _e - _b * _d;
            var column = Math.Floor((_e * (x - _x0) - _b * (y - _y0)) / det);
            var row = Math.Floor((_a * (y - _y0) - _d * (x - _x0)) / det);
            if (column < 0 || row < 0 || column >= Width || row >= Height)
                return 0;
            return Pixels[(int)row * Width + (int)column];
        }

        /// <summary>Keeps libtiff's warnings (unknown tags and the like) off standard error, which the converter reports.</summary>
        private sealed class QuietHandler : TiffErrorHandler
        {
            public override void WarningHandler(Tiff tif, string method, string format, params object[] args)
            {
            }

            public override void WarningHandlerExt(Tiff tif, object clientData, string method, string format, params object[] args)
            {
            }
        }
    }
}
