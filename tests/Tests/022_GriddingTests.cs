/*
 * Tests the grid-creation view model from validation through to writing a grid. Each test gets a
 * temporary directory with a four-point CSV. ValidVm returns a fresh view model that passes
 * validation, and each test then changes one setting. BuildGridRequest turns the chosen inputs and
 * IDW options into a request, and Run writes an ASCII grid to the output file.
 */
using System;
using System.IO;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using Xunit;

namespace Tests
{
    public class GriddingViewModelTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "t022_" + Guid.NewGuid().ToString("N"));
        private readonly string _points;

        public GriddingViewModelTests()
        {
            Directory.CreateDirectory(_dir);
            _points = Path.Combine(_dir, "points.csv");
            // The four points sit on the corners of a 10-unit square, with heights 10 to 40.
            File.WriteAllText(_points, "x,y,height\n0,0,10\n10,0,20\n0,10,30\n10,10,40\n");
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Each call builds a new view model, so a test can start again from a valid state after
        /// breaking one setting.
        /// </summary>
        private GridCreationViewModel ValidVm()
        {
            var vm = new GridCreationViewModel();
            vm.SelectInputGridItem(_points);
            vm.GriddingSelectedFields.GriddingOutputFields.SelectedItems.Add("height");
            vm.OutputSettings.FileName = Path.Combine(_dir, "out.asc");
            vm.CellSize = 5;
            return vm;
        }

        [Fact]
        public void Validate_RefusesEmptyOutputFileAndCellSizeNotAboveZero()
        {
            var vm = ValidVm();
            Assert.True(vm.Validate());

            vm.OutputSettings.FileName = "";
            Assert.False(vm.Validate());
            // A refused validation must also leave an error message.
            Assert.NotNull(vm.ErrorMessage);

            vm = ValidVm();
            // Both zero and a negative value are refused: the cell size must be strictly above
            // zero.
            vm.CellSize = 0;
            Assert.False(vm.Validate());
            vm.CellSize = -1;
            Assert.False(vm.Validate());
        }

        [Fact]
        public void BuildGridRequest_CarriesTheChosenInputsAndIdwOptions_AndRunGrids()
        {
            var vm = ValidVm();
            vm.IdwMethodOptions.Power = 3;

            var request = vm.BuildGridRequest();

            Assert.Equal(new[] { _points }, request.InputFiles);
            Assert.Equal(new[] { "height" }, request.Fields);
            Assert.Equal("Idw", request.Method);
            Assert.Equal(5, request.CellSize);
            // The Power value set above must reach the request's parameters.
            Assert.Equal(3, request.Parameters["Power"]);
            Assert.Equal(vm.OutputSettings.FileName, request.OutputFile);

            var result = vm.Run();
            Assert.NotNull(result);
            // With cell size 5 over the points' 10-unit width, three columns are expected, and the
            // written file's header must show the same count.
            Assert.Equal(3, result.Columns);
            Assert.StartsWith("ncols 3", File.ReadAllText(vm.OutputSettings.FileName));
        }

        [Fact]
        public void GaussianIdwModel_LeavesPowerAndNuggetOutOfTheRequest()
        {
            var vm = ValidVm();
            // The same model index that hides the Nugget and Power rows in the filter tests must
            // leave Power and Nugget out of the request while keeping Range.
            vm.IdwMethodOptions.IdwModels.SelectedIndex = 3;

            var request = vm.BuildGridRequest();

            Assert.False(request.Parameters.ContainsKey("Power"));
            Assert.False(request.Parameters.ContainsKey("Nugget"));
            Assert.True(request.Parameters.ContainsKey("Range"));
        }
    }
}
