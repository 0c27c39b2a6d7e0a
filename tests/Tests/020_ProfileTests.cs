/*
 * Tests the raster profiling view model and the shared list of open rasters. xUnit makes a new
 * instance for each test, so each test gets its own temporary directory, which Dispose removes.
 * Grid writes small ASCII grids into that directory. The last test fills static lists that all
 * tests share, and it empties them again at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.Models;
using Xunit;

namespace Tests
{
    public class ProfileTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "t020p_" + Guid.NewGuid().ToString("N"));

        public ProfileTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Each grid is 4 columns by 2 rows of 10-unit cells from (0,0), so it covers x 0–40 and y
        /// 0–20. The first data row is the top row (y 10–20), and -9999 marks no data.
        /// </summary>
        private string Grid(string name, string rows)
        {
            var file = Path.Combine(_dir, name);
            File.WriteAllText(file, "ncols 4\nnrows 2\nxllcorner 0\nyllcorner 0\ncellsize 10\nNODATA_value -9999\n" + rows);
            return file;
        }

        [Fact]
        public void CrossSection_SamplesTheRasterAlongTheDrawnLine_SkippingNoData()
        {
            var file = Grid("dem.asc", "1 2 -9999 4\n5 6 7 8\n");
            var vm = new ProfilingBaseVM();

            // Trace: the first leg runs 30 units along the top row's cell centres, at distances 0,
            // 10, 20 and 30. The point at 20 falls on -9999 and is dropped. The second leg goes
            // down 10 units to (35,5), adding distance 40 with the bottom-right value 8.
            var series = vm.AddCrossSectionSeries(new List<Point> { new Point(5, 15), new Point(35, 15), new Point(35, 5) }, file);

            // Top row 1 2 (no data) 4, then down into the bottom row's last cell.
            Assert.Equal(new[] { 0.0, 10, 30, 40 }, series.Points.Select(p => p.X));
            Assert.Equal(new[] { 1.0, 2, 4, 8 }, series.Points.Select(p => p.Y));
            // Adding a series also makes it the selected one.
            Assert.Same(series, vm.SelectedSeries);
        }

        [Fact]
        public void LineOfSight_HidesTheGroundBehindARidge()
        {
            // The ridge is the value 50 in the top row's second cell, which the path from (5,15)
            // to (35,15) crosses.
            var file = Grid("ridge.asc", "0 50 0 0\n0 0 0 0\n");
            var vm = new ProfilingBaseVM { LineOfSightApplicable = true };
            vm.Options.SourceViewPoint = new LineOfSightViewPoint(5, 15, 10);
            vm.Options.DestinationViewPoint = new LineOfSightViewPoint(35, 15, 200);

            var series = vm.AddCrossSectionSeries(new List<Point> { new Point(5, 15), new Point(35, 15) }, file);

            var points = series.Points.Select(p => (LineOfSightPoint)p.Data).ToList();
            // Source, ridge, hidden ground, destination seen over the ridge thanks to its 200 offset.
            Assert.Equal(new[] { true, true, false, true }, points.Select(p => p.IsVisible));
            Assert.Equal(new[] { true, false, false, true }, points.Select(p => p.OffsetRequired));
        }

        [Fact]
        public void OpenRasters_CarryDriverAndFieldAndBandTypes_AndDropClosedOnes()
        {
            var grid = Grid("a.asc", "1 2 3 4\n5 6 7 8\n");
            var image = Path.Combine(_dir, "photo.tif");
            // Little-endian TIFF, one directory of two SHORT entries: photometric 2 (RGB), 3 samples per pixel.
            File.WriteAllBytes(image, new byte[]
            {
                0x49, 0x49, 42, 0, 8, 0, 0, 0, 2, 0,
                0x06, 0x01, 3, 0, 1, 0, 0, 0, 2, 0, 0, 0,
                0x15, 0x01, 3, 0, 1, 0, 0, 0, 3, 0, 0, 0,
                0, 0, 0, 0
            });

            // One call updates both static lists, GlobalRasterContainer.GlobalRasterList and
            // ViewModelBase.RasterItems, from the full set of currently open files.
            GlobalRasterContainer.UpdateOpenRasters(new[] { grid, image });

            var gridVm = GlobalRasterContainer.GlobalRasterList.Single(r => r.FileName == grid);
            Assert.Equal("MI_ASCIIGRID", gridVm.DriverId);
            Assert.Equal(RasterFieldType.Continuous, gridVm.FieldList[0].FieldType);
            // The ASCII grid reads as one continuous field with a single float band.
            Assert.Equal(RasterBandType.Float, gridVm.FieldList[0].BandList.Single().BandType);
            var imageItem = ViewModelBase.RasterItems.Single(r => r.RasterItemFullName == image);
            Assert.Equal(RasterItemType.Image, imageItem.RasterImageType);
            Assert.Equal(RasterFieldType.RGB, imageItem.GetRasterItemFieldTypes()[0]);
            // The band count of 3 matches the samples per pixel written into the TIFF above.
            Assert.Equal(3, GlobalRasterContainer.GlobalRasterList.Single(r => r.FileName == image).FieldList[0].BandList.Count);

            // Passing only the image drops the grid from both lists.
            GlobalRasterContainer.UpdateOpenRasters(new[] { image });
            Assert.DoesNotContain(GlobalRasterContainer.GlobalRasterList, r => r.FileName == grid);
            Assert.Equal(new[] { image }, ViewModelBase.RasterItems.Select(r => r.RasterItemFullName));
            // Emptying the shared static lists keeps this test's rasters out of later tests.
            GlobalRasterContainer.UpdateOpenRasters(new string[0]);
        }
    }
}
