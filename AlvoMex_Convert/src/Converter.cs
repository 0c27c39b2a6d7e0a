/*
 * Wraps a raster engine and two bundled batch scripts to turn an elevation raster into derived
 * files: an RGB-encoded elevation TIFF, a reprojected copy, a clipped TIFF, a rendered image, a
 * single-field conversion, a PNG, and a folder of PNG tiles. Each step first compares file
 * timestamps and reports through `regenerated` whether it rebuilt its output. Engine operations
 * run on a pool thread, and their errors are carried back and rethrown on the calling thread.
 * Engine progress and script output both go to one shared `ProgressCallBack`, which can cancel the
 * current operation.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Operations;
using File = System.IO.File;

namespace AlvoMex_Convert
{
    public class Converter
    {
        /// <summary>
        /// Receives a status message and a progress value, where script output lines use -1.
        /// Returning true asks for the running engine operation to be cancelled.
        /// </summary>
        public delegate bool TrackerMessage(string message, double progress);

        /// <summary>
        /// Base folder for the `Python310` batch scripts that the PNG and tiling methods launch.
        /// </summary>
        private readonly string _programDirectory;

        public Converter(string programDirectory)
        {
            _programDirectory = programDirectory;
        }

        public TrackerMessage ProgressCallBack { get; set; }

        /// <summary>
        /// Builds a TIFF whose pixels pack the scaled elevation into RGB bytes. Returns early with
        /// `regenerated` false when the output is at least as new as the input.
        /// </summary>
        public void ConvertRasterElevationToTifRgb(string inputFile, uint field, uint band, string outputFile,
            double nullElevation, double scale, out bool regenerated)
        {
            regenerated = true;

            if (File.Exists(inputFile) && File.Exists(outputFile) &&
                File.GetLastWriteTime(outputFile) >= File.GetLastWriteTime(inputFile))
            {
                regenerated = false;
                return;
            }

            // Index 0 names the only entry in `inputRasters` as the primary raster.
            var primaryRasterIndex = 0u;
            var decimalSeparator = '.';
            var argumentSeparator = ',';

            const uint rows = 1;
            var inputRasters = new RasterExpressionInputs[rows];

            inputRasters[0].filePath = inputFile;
            inputRasters[0].alias = "RL";
            inputRasters[0].field = field;
            var outputRasterDriverId = DriverID.TeltaTro_TIFF.GetString();
            var variableNamesString = new[] {"scale"};
            var variableValuesString = new[] {scale};
            // The expression adds 32768 to elevation × scale and splits the result into bytes: red
            // is the value / 256, green is the value mod 256, blue is the fraction × 256, and
            // alpha is 0. Null cells are encoded with `nullElevation` instead. For example, RL=100
            // and scale=10 give 33768, which becomes red 131, green 232 and blue 0. `Invariant`
            // keeps the embedded numbers formatted with '.', matching `decimalSeparator`.
            var expression =
                FormattableString.Invariant(
                    $"cond(isnull(RL), rgba(floor(({nullElevation * scale}+32768)/256),floor(mod({nullElevation * scale}+32768,256)),floor(({nullElevation * scale}+32768-floor({nullElevation * scale}+32768))*256),0), rgba(floor((RL*scale+32768)/256),floor(mod(RL*scale+32768,256)),floor((RL*scale+32768-floor(RL*scale+32768))*256),0))");

            // Validates the expression before any background work starts, so a malformed
            // expression fails here as a `RasterException`.
            try
            {
                string[] expressions = {expression};
                RasterProcessing.ValidateCalculatorExpression(inputRasters, primaryRasterIndex,
                    expressions, decimalSeparator, argumentSeparator, variableNamesString, variableValuesString, true,
                    RasterFieldType.Data, true, false, null);
            }
            catch (RasterException)
            {
                throw;
            }

            // Engine exceptions are stored in `ex` inside the task rather than thrown there. They
            // are rethrown on this thread after `Wait` returns.
            string[] expressions2 = {expression};
            Exception ex = null;
            var task = Task.Run(() =>
            {
                using (var progressTracker = RasterProgressFactory.Create(ProgressTrackerCallBack, false))
                {
                    try
                    {
                        var args = new RasterApiOptions(null, null, null, null);
                        RasterProcessing.Calculate(inputRasters, primaryRasterIndex, outputFile, outputRasterDriverId,
                            expressions2, decimalSeparator, argumentSeparator, variableNamesString, variableValuesString, true,
                            RasterFieldType.Data, true, RasterBandDataType.MI_INT4, RasterResampleMethod.MI_BILINEAR,
                            true, false, args, progressTracker);
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                }
            });
            try
            {
                task.Wait();
            }
            catch (AggregateException aggEx)
            {
                // Rethrows only the first inner exception.
                foreach (var innerEx in aggEx.InnerExceptions)
                {
                    throw innerEx;
                }
            }

            if (ex != null) throw ex;
        }

        /// <summary>
        /// Reprojects the input into the fixed target coordinate system string, using the native
        /// driver and bilinear resampling. If the input already uses that system, no file is
        /// written, `outputFile` is set to the input path, and `regenerated` is false.
        /// </summary>
        public void ReProjectRaster(string inputFile, string csys, ref string outputFile, out bool regenerated)
        {
            regenerated = true;

            if (File.Exists(inputFile) && File.Exists(outputFile) &&
                File.GetLastWriteTime(outputFile) >= File.GetLastWriteTime(inputFile))
            {
                regenerated = false;
                return;
            }

            IRasterDataset read = null;
            try
            {
                // A blank `csys` is replaced by the coordinate system read from the input itself.
                // A supplied `csys` is trusted as given, so the dataset is not opened.
                if (string.IsNullOrWhiteSpace(csys))
                {
                    read = RasterDatasetFactory.Open(inputFile, null);
                    csys = read.Info.CoordSysString;
                }

                if (csys == "CoordSys Earth Projection 10, 157, \"m\", 0")
                {
                    regenerated = false;
                    outputFile = inputFile;
                    return;
                }
            }
            finally
            {
                // Closes the dataset opened for the coordinate-system lookup, whichever branch
                // returns.
                read?.Close(null);
            }


            var outputRasterDriverId = DriverID.TeltaTro_Native.GetString();
            // Lambdas cannot capture `ref` parameters, so the path is copied to a local before the
            // task is built.
            var outFile = outputFile;
            Exception ex = null;
            var task = Task.Run(() =>
            {
                using (var progressTracker = RasterProgressFactory.Create(ProgressTrackerCallBack, false))
                {
                    try
                    {
                        RasterProcessing.Reproject(inputFile, outFile, outputRasterDriverId,
                            "CoordSys Earth Projection 10, 157, \"m\", 0", RasterResampleMethod.MI_BILINEAR, null,
                            progressTracker);
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                }
            });

            try
            {
                task.Wait();
            }
            catch (AggregateException aggEx)
            {
                foreach (var innerEx in aggEx.InnerExceptions)
                {
                    throw innerEx;
                }
            }

            if (ex != null) throw ex;
        }

        /// <summary>
        /// Clips the input to the bounding box of its valid cells and writes a TIFF. The bounds are
        /// returned in world coordinates.
        /// </summary>
        public void ClipRasterToTif(string inputFile, ref string outputFile, out bool regenerated, out double minX,
            out double minY, out double maxX, out double maxY)
        {
            regenerated = true;

            // The bounds stay NaN, and `clip` stays null, when the engine returns no statistics.
            minX = double.NaN;
            minY = double.NaN;
            maxX = double.NaN;
            maxY = double.NaN;
            RasterEnvelope clip = null;

            IRasterDataset read = null;
            try
            {
                read = RasterDatasetFactory.Open(inputFile, null);
                _ = read.Info.FieldInfo[0];

                // Spatial statistics yield the cell extent of valid data. Both corners are then
                // converted to world coordinates for the envelope.
                var stats = read.GetStatistics(0, 0, 0, RasterStatisticsMode.MI_STATISTICS_SPATIAL, true,
                    uint.MaxValue, null);

                if (stats != null)
                {
                    read.ConvertCellToWorld(stats.ValidCellMinX, stats.ValidCellMinY, out minX, out minY, 0, 0);
                    read.ConvertCellToWorld(stats.ValidCellMaxX, stats.ValidCellMaxY, out maxX, out maxY, 0, 0);
                    clip = new RasterEnvelope(minX, minY, maxX, maxY);
                }
            }
            finally
            {
                if (read != null)
                {
                    read.Close(null);
                    read = null;
                }
            }

            // The timestamp check comes after the statistics pass, so the bounds are filled in
            // even when the existing output is reused.
            if (File.Exists(inputFile) && File.Exists(outputFile) &&
                File.GetLastWriteTime(outputFile) >= File.GetLastWriteTime(inputFile))
            {
                regenerated = false;
                return;
            }

            var outputRasterDriverId = DriverID.TeltaTro_TIFF.GetString();

            try
            {
                var outFile = outputFile;
                Exception ex = null;
                var task = Task.Run(() =>
                {
                    using (var progressTracker = RasterProgressFactory.Create(ProgressTrackerCallBack, false))
                    {
                        try
                        {
                            RasterProcessing.Clip(inputFile, outFile, outputRasterDriverId, clip,
                                true, null, progressTracker);
                        }
                        catch (Exception e)
                        {
                            ex = e;
                        }
                    }
                });

                try
                {
                    task.Wait();
                }
                catch (AggregateException aggEx)
                {
                    foreach (var innerEx in aggEx.InnerExceptions)
                    {
                        throw innerEx;
                    }
                }

                if (ex != null) throw ex;
            }
            catch (Exception ex)
            {
                // Logs the error to the console and then rethrows it unchanged to the caller.
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a sidecar path in the same folder by replacing every '.' in the file name with
        /// '_' and appending `.ghx`. For example, `dem.tif` becomes `dem_tif.ghx`. When there is no
        /// directory part, the result is a bare file name.
        /// </summary>
        public static string GetGhxFile(string file)
        {
            return Path.Combine(Path.GetDirectoryName(file) ?? string.Empty,
                Path.GetFileName(file).Replace(".", "_") + ".ghx");
        }

        /// <summary>
        /// Same naming rule as `GetGhxFile`, with a `.pprc` extension.
        /// </summary>
        public static string GetPprcFile(string file)
        {
            return Path.Combine(Path.GetDirectoryName(file) ?? string.Empty,
                Path.GetFileName(file).Replace(".", "_") + ".pprc");
        }

        /// <summary>
        /// Renders the input to a TIFF image with deflate compression at level 3, appended
        /// overviews and distribution statistics.
        /// </summary>
        public void RenderRasterToTifImage(string inputFile, ref string outputFile, out bool regenerated)
        {
            regenerated = true;

            if (File.Exists(inputFile) && File.Exists(outputFile))
            {
                var inputFileLastWriteTime = File.GetLastWriteTime(inputFile);
                var outputFileLastWriteTime = File.GetLastWriteTime(outputFile);
                // Defaults to the input's time, so a missing `.ghx` sidecar adds no condition.
                // When the sidecar exists, the output must also be at least as new as it.
                var ghxFileLastWriteTime = inputFileLastWriteTime;
                var ghxFile = GetGhxFile(inputFile);
                if (File.Exists(ghxFile)) ghxFileLastWriteTime = File.GetLastWriteTime(ghxFile);
                if (outputFileLastWriteTime >= inputFileLastWriteTime && outputFileLastWriteTime >= ghxFileLastWriteTime)
                {
                    regenerated = false;
                    return;
                }
            }


            var outputRasterDriverId = DriverID.TeltaTro_TIFF.GetString();

            try
            {
                var compressionOptions = new RasterCompressionOptions(RasterCompressionType.DEFLATE, 3);
                var creationOptions = new RasterCreationOptions(compressionOptions, (EncodingType) (-1));
                var finalizationOptions = new RasterFinalizationOptions(BuildOverviewOption.APPENDIX,
                    ComputeStatisticsOption.NUMERICAL, RasterStatisticsMode.MI_STATISTICS_DISTRIBUTION);
                var apiOptions = new RasterApiOptions(creationOptions, finalizationOptions, null, null);

                var outFile = outputFile;
                Exception ex = null;
                var task = Task.Run(() =>
                {
                    using (var progressTracker = RasterProgressFactory.Create(ProgressTrackerCallBack, false))
                    {
                        try
                        {
                            RasterAnalysis.RenderToFile(inputFile, outFile, outputRasterDriverId,
                                0, 1, apiOptions, progressTracker);
                        }
                        catch (Exception e)
                        {
                            ex = e;
                        }
                    }
                });

                try
                {
                    task.Wait();
                }
                catch (AggregateException aggEx)
                {
                    foreach (var innerEx in aggEx.InnerExceptions)
                    {
                        throw innerEx;
                    }
                }

                if (ex != null) throw ex;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Converts the input to the native driver's format through a field/band filter built from
        /// (0, 0) in ONLY_THESE mode.
        /// </summary>
        public void ConvertToSingleFieldSingleBand(string inputFile, uint field, uint band, ref string outputFile,
            out bool regenerated)
        {
            regenerated = true;

            if (File.Exists(inputFile) && File.Exists(outputFile) &&
                File.GetLastWriteTime(outputFile) >= File.GetLastWriteTime(inputFile))
            {
                regenerated = false;
                return;
            }

            var outputRasterDriverId = DriverID.TeltaTro_Native.GetString();
            var fieldBandFilter = new FieldBandFilter(0, 0)
            {
                Mode = FieldBandFilterMode.FIELD_BAND_MODE_ONLY_THESE
            };
            var apiOptions = new RasterApiOptions(null, null, fieldBandFilter, null);

            var outFile = outputFile;
            Exception ex = null;
            var task = Task.Run(() =>
            {
                using (var progressTracker = RasterProgressFactory.Create(ProgressTrackerCallBack, false))
                {
                    try
                    {
                        RasterProcessing.Convert(inputFile, outFile, outputRasterDriverId, apiOptions,
                            progressTracker);
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                }
            });

            try
            {
                task.Wait();
            }
            catch (AggregateException aggEx)
            {
                foreach (var innerEx in aggEx.InnerExceptions)
                {
                    throw innerEx;
                }
            }

            if (ex != null) throw ex;
        }

        /// <summary>
        /// Engine progress hook: unmarshals the `ProcessState` the pointer refers to and forwards
        /// its message and progress to `ProgressCallBack`.
        /// </summary>
        private void ProgressTrackerCallBack(IntPtr ppProcessProgress)
        {
            var progress =
                (ProcessState) System.Runtime.InteropServices.Marshal.PtrToStructure(ppProcessProgress,
                    typeof(ProcessState));

            if (ProgressCallBack != null)
            {
                // A true return cancels the tracked operation through its handle. It also clears
                // `ProgressCallBack` on this instance, so later operations report nothing until
                // the property is set again.
                if (ProgressCallBack(progress.Message, progress.Progress))
                {
                    ProgressCallBack = null;
                    RasterProgressFactory.PRCOperation(progress.TrackerHandle, RasterOperationProgress.CANCEL);
                }
            }
        }

        /// <summary>
        /// Strips embedded double quotes and wraps the value in quotes for a command line. For
        /// example, `a"b` becomes `"ab"`, and null becomes `""`.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "\"" + value?.Replace("\"", string.Empty) + "\"";
        }

        /// <summary>
        /// Runs the bundled `converter.bat` to produce a PNG. Success is judged by whether the
        /// output file exists afterward, and otherwise the script's stderr text is thrown.
        /// </summary>
        public void ConvertTifToPng(string inputFile, string outputFile)
        {
            // Returns without running the script when the output's timestamp is at least that of
            // the input.
            if (File.GetLastWriteTime(outputFile) >= File.GetLastWriteTime(inputFile))
                return;

            if (!File.Exists(inputFile))
                throw new FileNotFoundException(inputFile);

            string error;
            using (var process = new Process())
            {
                process.StartInfo.FileName = $"\"{Path.Combine(_programDirectory, $@"Python310\converter.bat")}\"";
                process.StartInfo.Arguments = $"{QuoteArgument(inputFile)} {QuoteArgument(outputFile)}";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;

                var module = Process.GetCurrentProcess().MainModule;
                if (module != null)
                {
                    var directoryName = Path.GetDirectoryName(module.FileName);
                    if (directoryName != null)
                    {
                        // `PYTHONHOME` points at `Python310` beside the running executable, which
                        // can differ from `_programDirectory`, where the script itself is found.
                        var pythonHome = Path.Combine(directoryName, @"Python310\");

                        process.StartInfo.EnvironmentVariables["PYTHONHOME"] = pythonHome;
                    }
                }

                process.OutputDataReceived += POnOutputDataReceived;
                process.Start();
                // Stdout is streamed line by line through `POnOutputDataReceived`, while stderr is
                // read to the end on this thread. `WaitForExit` therefore runs only after stderr
                // closes.
                process.BeginOutputReadLine();
                error = process.StandardError.ReadToEnd();
                process.WaitForExit();
            }

            if (File.Exists(outputFile))
                return;

            throw new Exception(error);
        }

        /// <summary>
        /// Relays each script output line as a progress message with progress -1.
        /// </summary>
        private void POnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            ProgressCallBack?.Invoke(e.Data, -1);
        }

        private void POnErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            ProgressCallBack?.Invoke(e.Data, -1);
        }

        /// <summary>
        /// Finds the smallest and largest subfolder names that parse as integers, such as "3", "7"
        /// and "x" giving "3" and "7". Empty strings mean no numeric folder was found, and any
        /// enumeration error also leaves both empty.
        /// </summary>
        private void GetZoomLevelsFromFolder(string folder, out string minZoom, out string maxZoom)
        {
            minZoom = "";
            maxZoom = "";
            try
            {
                var directories = Directory.EnumerateDirectories(folder);
                // 100 and -1 are sentinels for "none found". A folder named 100 or above never
                // lowers `minZ`.
                var minZ = 100;
                var maxZ = -1;
                foreach (var d in directories)
                {
                    if (int.TryParse(Path.GetFileName(d), out var zoom))
                    {
                        minZ = Math.Min(minZ, zoom);
                        maxZ = Math.Max(maxZ, zoom);
                    }
                }

                if (minZ < 100)
                    minZoom = minZ.ToString();
                if (maxZ > -1)
                    maxZoom = maxZ.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Produces PNG tiles by running the bundled `tiler.bat` into `tileFolder`, then reads the
        /// zoom range from the numeric subfolders it created.
        /// </summary>
        public void ConvertImageToPngTiles(string inputFile, string tileFolder, out string minZoom, out string maxZoom)
        {
            // An existing folder at least as new as the input is reused, but only if it already
            // holds numeric zoom folders. Otherwise tiling runs again.
            if (Directory.Exists(tileFolder) &&
                Directory.GetLastWriteTime(tileFolder) >= File.GetLastWriteTime(inputFile))
            {
                GetZoomLevelsFromFolder(tileFolder, out minZoom, out maxZoom);
                if (!string.IsNullOrEmpty(minZoom) && !string.IsNullOrEmpty(maxZoom)) return;
            }

            Directory.CreateDirectory(tileFolder);

            string error;
            using (var process = new Process())
            {
                process.StartInfo.FileName = Path.Combine(_programDirectory, $@"Python310\tiler.bat");
                process.StartInfo.Arguments = $"{QuoteArgument(inputFile)} {QuoteArgument(tileFolder)}";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;

                var module = Process.GetCurrentProcess().MainModule;
                if (module != null)
                {
                    var directoryName = Path.GetDirectoryName(module.FileName);
                    if (directoryName != null)
                    {
                        var pythonHome = Path.Combine(directoryName, @"Python310\");

                        process.StartInfo.EnvironmentVariables["PYTHONHOME"] = pythonHome;
                    }
                }

                process.OutputDataReceived += POnOutputDataReceived;
                process.Start();
                process.BeginOutputReadLine();
                error = process.StandardError.ReadToEnd();
                process.WaitForExit();
            }

            // Success is judged by the presence of zoom folders rather than the exit code. If none
            // are present, the script's stderr text is thrown.
            GetZoomLevelsFromFolder(tileFolder, out minZoom, out maxZoom);
            if (string.IsNullOrEmpty(minZoom) || string.IsNullOrEmpty(maxZoom))
                throw new Exception(error);
        }
    }
}
