// Stand-in for the raster engine's managed API as the 3D add-in's converter (029 AlvoMex_Convert) calls it:
// datasets and their information, progress trackers, processing options, the calculator inputs and rendering.
// Plain work only: a dataset is read through RasterInfo, operations copy the input raster to the output and
// report progress through the caller's tracker, as RasterProcessing.Execute does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Operations;

namespace TeltaTro.RasterEngine.Common
{
    public enum RasterBandDataType
    {
        MI_UINT1,
        MI_INT1,
        MI_UINT2,
        MI_INT2,
        MI_UINT4,
        MI_INT4,
        MI_REAL4,
        MI_REAL8
    }

    public enum RasterResampleMethod
    {
        MI_NEAREST,
        MI_BILINEAR,
        MI_CUBIC
    }

    public enum RasterStatisticsMode
    {
        MI_STATISTICS_NONE,
        MI_STATISTICS_SUMMARY,
        MI_STATISTICS_SPATIAL,
        MI_STATISTICS_DISTRIBUTION
    }

    public enum RasterCompressionType
    {
        NONE,
        DEFLATE,
        LZW,
        JPEG
    }

    public enum EncodingType
    {
        NONE
    }

    public enum BuildOverviewOption
    {
        NONE,
        APPENDIX,
        EXTERNAL
    }

    public enum ComputeStatisticsOption
    {
        NONE,
        NUMERICAL,
        ALL
    }

    public enum FieldBandFilterMode
    {
        FIELD_BAND_MODE_ALL,
        FIELD_BAND_MODE_ONLY_THESE,
        FIELD_BAND_MODE_ALL_BUT_THESE
    }

    public enum RasterOperationProgress
    {
        CONTINUE,
        CANCEL
    }

    /// <summary>One raster of a calculator expression, named by its alias.</summary>
    public struct RasterExpressionInputs
    {
        public string filePath;
        public string alias;
        public uint field;
    }

    /// <summary>The progress the engine hands to a tracker callback (read with Marshal.PtrToStructure).</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ProcessState
    {
        public IntPtr TrackerHandle;
        public double Progress;
        [MarshalAs(UnmanagedType.LPWStr)] public string Message;
    }

    /// <summary>A rectangle in the raster's coordinate system.</summary>
    public class RasterEnvelope
    {
        public RasterEnvelope(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
    }
}

namespace TeltaTro.RasterEngine.IO
{
    public class RasterBandInfo
    {
        public string Name { get; set; }
    }

    public class RasterDatasetFieldInfo
    {
        public RasterDatasetFieldInfo()
        {
            BandInfo = new List<RasterBandInfo>();
        }

        public string Name { get; set; }
        public RasterFieldType Type { get; set; }
        public IList<RasterBandInfo> BandInfo { get; private set; }
    }

    /// <summary>What an open dataset reports: its coordinate system and its fields with their bands.</summary>
    public class RasterDatasetInfo
    {
        public RasterDatasetInfo()
        {
            FieldInfo = new List<RasterDatasetFieldInfo>();
        }

        public string FileName { get; set; }
        public string CoordSysString { get; set; }
        public int Columns { get; set; }
        public int Rows { get; set; }
        public double CellSize { get; set; }
        public IList<RasterDatasetFieldInfo> FieldInfo { get; private set; }
    }

    /// <summary>Cell statistics of a field; the valid-cell box is set by spatial statistics.</summary>
    public class RasterStatistics
    {
        public int ValidCellMinX { get; set; }
        public int ValidCellMinY { get; set; }
        public int ValidCellMaxX { get; set; }
        public int ValidCellMaxY { get; set; }
    }

    public interface IRasterDataset
    {
        RasterDatasetInfo Info { get; }
        RasterStatistics GetStatistics(uint field, uint band, uint level, RasterStatisticsMode mode, bool compute, uint maxCells, object options);
        void ConvertCellToWorld(int cellX, int cellY, out double x, out double y, uint field, uint level);
        void Close(object options);
    }

    public static class RasterDatasetFactory
    {
        /// <summary>Opens a raster file; a missing file is refused with RasterException.</summary>
        public static IRasterDataset Open(string fileName, object options)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                throw new RasterException("Raster file not found: " + fileName);
            return new RasterDataset(fileName);
        }

        private class RasterDataset : IRasterDataset
        {
            public RasterDataset(string fileName)
            {
                var read = RasterInfo.Read(fileName);
                Info = new RasterDatasetInfo
                {
                    FileName = fileName,
                    CoordSysString = read.CoordSysString,
                    Columns = read.Columns,
                    Rows = read.Rows,
                    CellSize = read.CellSize
                };
                foreach (var field in read.FieldInfo)
                {
                    var info = new RasterDatasetFieldInfo { Name = field.Name, Type = field.Type };
                    for (var i = 0; i < field.BandCount; i++)
                        info.BandInfo.Add(new RasterBandInfo { Name = "Band " + (i + 1) });
                    Info.FieldInfo.Add(info);
                }
            }

            public RasterDatasetInfo Info { get; }

            /// <summary>The engine's statistics are not computed here: no statistics come back.</summary>
            public RasterStatistics GetStatistics(uint field, uint band, uint level, RasterStatisticsMode mode, bool compute, uint maxCells, object options)
            {
                return null;
            }

            /// <summary>Cell to world by the cell size, origin at cell (0, 0).</summary>
            public void ConvertCellToWorld(int cellX, int cellY, out double x, out double y, uint field, uint level)
            {
                x = cellX * Info.CellSize;
                y = cellY * Info.CellSize;
            }

            public void Close(object options)
            {
            }
        }
    }
}

namespace TeltaTro.RasterEngine.Operations
{
    public delegate void RasterProgressCallback(IntPtr processState);

    /// <summary>A progress tracker: hands ProcessState records to the caller's callback until cancelled.</summary>
    public sealed class RasterProgressTracker : IDisposable
    {
        private readonly RasterProgressCallback _callback;

        internal RasterProgressTracker(RasterProgressCallback callback, IntPtr handle)
        {
            _callback = callback;
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public bool Cancelled { get; internal set; }

        /// <summary>Reports one step; throws RasterException once the caller has cancelled.</summary>
        public void Report(string message, double progress)
        {
            if (Cancelled)
                throw new RasterException("Operation cancelled.");
            if (_callback == null)
                return;
            var state = new ProcessState { TrackerHandle = Handle, Progress = progress, Message = message };
            var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ProcessState)));
            try
            {
                Marshal.StructureToPtr(state, ptr, false);
                _callback(ptr);
            }
            finally
            {
                Marshal.DestroyStructure(ptr, typeof(ProcessState));
                Marshal.FreeHGlobal(ptr);
            }
        }

        public void Dispose()
        {
            RasterProgressFactory.Release(Handle);
        }
    }

    public static class RasterProgressFactory
    {
        private static readonly Dictionary<IntPtr, RasterProgressTracker> Trackers = new Dictionary<IntPtr, RasterProgressTracker>();
        private static long _next;

        public static RasterProgressTracker Create(RasterProgressCallback callback, bool showDialog)
        {
            lock (Trackers)
            {
                var tracker = new RasterProgressTracker(callback, new IntPtr(++_next));
                Trackers[tracker.Handle] = tracker;
                return tracker;
            }
        }

        /// <summary>Passes a caller's decision (continue or cancel) to the tracker with this handle.</summary>
        public static void PRCOperation(IntPtr trackerHandle, RasterOperationProgress operation)
        {
            lock (Trackers)
            {
                if (Trackers.TryGetValue(trackerHandle, out var tracker) && operation == RasterOperationProgress.CANCEL)
                    tracker.Cancelled = true;
            }
        }

        internal static void Release(IntPtr handle)
        {
            lock (Trackers)
                Trackers.Remove(handle);
        }
    }

    public class RasterCompressionOptions
    {
        public RasterCompressionOptions(RasterCompressionType type, int level)
        {
            Type = type;
            Level = level;
        }

        public RasterCompressionType Type { get; }
        public int Level { get; }
    }

    public class RasterCreationOptions
    {
        public RasterCreationOptions(RasterCompressionOptions compression, EncodingType encoding)
        {
            Compression = compression;
            Encoding = encoding;
        }

        public RasterCompressionOptions Compression { get; }
        public EncodingType Encoding { get; }
    }

    public class RasterFinalizationOptions
    {
        public RasterFinalizationOptions(BuildOverviewOption overviews, ComputeStatisticsOption statistics, RasterStatisticsMode statisticsMode)
        {
            Overviews = overviews;
            Statistics = statistics;
            StatisticsMode = statisticsMode;
        }

        public BuildOverviewOption Overviews { get; }
        public ComputeStatisticsOption Statistics { get; }
        public RasterStatisticsMode StatisticsMode { get; }
    }

    /// <summary>Which fields and bands an operation keeps.</summary>
    public class FieldBandFilter
    {
        public FieldBandFilter(uint field, uint band)
        {
            Field = field;
            Band = band;
        }

        public uint Field { get; }
        public uint Band { get; }
        public FieldBandFilterMode Mode { get; set; }
    }

    public class RasterApiOptions
    {
        public RasterApiOptions(RasterCreationOptions creation, RasterFinalizationOptions finalization, FieldBandFilter fieldBandFilter, object other)
        {
            Creation = creation;
            Finalization = finalization;
            FieldBandFilter = fieldBandFilter;
        }

        public RasterCreationOptions Creation { get; }
        public RasterFinalizationOptions Finalization { get; }
        public FieldBandFilter FieldBandFilter { get; }
    }

    public static class RasterAnalysis
    {
        /// <summary>Renders field/band of a raster to an image file (here: a copy of the input), reporting progress.</summary>
        public static void RenderToFile(string inputFile, string outputFile, string driverId, uint field, uint band, RasterApiOptions options, RasterProgressTracker tracker)
        {
            var request = new RasterOperationRequest("RenderToFile") { OutputFile = outputFile, DriverId = driverId };
            request.InputFiles.Add(inputFile);
            request.Arguments["field"] = field.ToString();
            request.Arguments["band"] = band.ToString();
            tracker?.Report("Rendering", 0);
            RasterProcessing.Execute(request);
            tracker?.Report("Rendering", 1);
        }
    }

// The converter's five RasterProcessing calls (Calculate, ValidateCalculatorExpression, Reproject, Clip, Convert).
    public static partial class RasterProcessing
    {
        /// <summary>Checks a calculator expression: every input raster must exist and an expression be given.</summary>
        public static void ValidateCalculatorExpression(RasterExpressionInputs[] inputs, uint primaryRasterIndex, string[] expressions,
            char decimalSeparator, char argumentSeparator, string[] variableNames, double[] variableValues, bool ignoreNulls,
            RasterFieldType fieldType, bool validateInputs, bool validateOutput, object options)
        {
            if (inputs == null || inputs.Length == 0 || primaryRasterIndex >= inputs.Length)
                throw new RasterException("No input raster.");
            if (expressions == null || expressions.Length == 0 || string.IsNullOrWhiteSpace(expressions[0]))
                throw new RasterException("No expression.");
            if (validateInputs)
                foreach (var input in inputs)
                    if (!System.IO.File.Exists(input.filePath))
                        throw new RasterException("Input file not found: " + input.filePath);
        }

        public static void Calculate(RasterExpressionInputs[] inputs, uint primaryRasterIndex, string outputFile, string driverId,
            string[] expressions, char decimalSeparator, char argumentSeparator, string[] variableNames, double[] variableValues,
            bool ignoreNulls, RasterFieldType fieldType, bool createOutput, RasterBandDataType dataType, RasterResampleMethod resample,
            bool overwrite, bool append, RasterApiOptions options, RasterProgressTracker tracker)
        {
            ValidateCalculatorExpression(inputs, primaryRasterIndex, expressions, decimalSeparator, argumentSeparator, variableNames,
                variableValues, ignoreNulls, fieldType, true, false, null);
            var request = new RasterOperationRequest("Calculate") { OutputFile = outputFile, DriverId = driverId };
            request.InputFiles.Add(inputs[primaryRasterIndex].filePath);
            request.Arguments["expression"] = expressions[0];
            Run(request, tracker);
        }

        public static void Reproject(string inputFile, string outputFile, string driverId, string coordSys, RasterResampleMethod resample,
            RasterApiOptions options, RasterProgressTracker tracker)
        {
            var request = new RasterOperationRequest("Reproject") { OutputFile = outputFile, DriverId = driverId };
            request.InputFiles.Add(inputFile);
            request.Arguments["coordsys"] = coordSys;
            Run(request, tracker);
        }

        public static void Clip(string inputFile, string outputFile, string driverId, RasterEnvelope clip, bool inside,
            RasterApiOptions options, RasterProgressTracker tracker)
        {
            var request = new RasterOperationRequest("Clip") { OutputFile = outputFile, DriverId = driverId };
            request.InputFiles.Add(inputFile);
            if (clip != null)
                request.Arguments["envelope"] = FormattableString.Invariant($"{clip.MinX},{clip.MinY},{clip.MaxX},{clip.MaxY}");
            Run(request, tracker);
        }

        public static void Convert(string inputFile, string outputFile, string driverId, RasterApiOptions options, RasterProgressTracker tracker)
        {
            var request = new RasterOperationRequest("Convert") { OutputFile = outputFile, DriverId = driverId };
            request.InputFiles.Add(inputFile);
            Run(request, tracker);
        }

        private static void Run(RasterOperationRequest request, RasterProgressTracker tracker)
        {
            tracker?.Report(request.Operation, 0);
            Execute(request);
            tracker?.Report(request.Operation, 1);
        }
    }
}
