/*
 * Tests which rows of the gridding property grid the heatmap filter hides. The rows are built from
 * a fresh view model, and Find searches them depth first. After each change to the view model, the
 * filter is applied again, and the assertions read the IsHidden values set by that call.
 */
using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Controls.Gridding;
using TeltaTro.RasterEngine.UI.ViewModels;
using Xunit;

namespace Tests
{
    public class GriddingFilterTests
    {
        /// <summary>
        /// The search visits an item before its children and returns the first item whose id
        /// matches. It returns null when nothing matches, so a renamed id makes the IsHidden read
        /// throw.
        /// </summary>
        private static PropertyGridItem Find(IEnumerable<PropertyGridItem> items, string id)
        {
            foreach (var item in items)
            {
                if (item.PropertyId == id)
                    return item;
                var child = Find(item.Children, id);
                if (child != null)
                    return child;
            }
            return null;
        }

        [Fact]
        public void GaussianIdwModel_HidesTheNuggetRow_OtherModelsShowIt()
        {
            var vm = new GridCreationViewModel();
            var rows = new RootPropertyGridItem(vm).Children;

            // Model index 3 hides both the Nugget and Power rows, while index 1 shows both.
            vm.IdwMethodOptions.IdwModels.SelectedIndex = 3;
            PropertyGridItem.ApplyFilter(rows, new HeatmapCustomFilter());
            Assert.True(Find(rows, "ID_GriddingIDW_Nugget").IsHidden);
            Assert.True(Find(rows, "ID_GriddingIDW_Power").IsHidden);

            vm.IdwMethodOptions.IdwModels.SelectedIndex = 1;
            PropertyGridItem.ApplyFilter(rows, new HeatmapCustomFilter());
            Assert.False(Find(rows, "ID_GriddingIDW_Nugget").IsHidden);
            Assert.False(Find(rows, "ID_GriddingIDW_Power").IsHidden);
        }

        [Fact]
        public void OnlyTheSelectedMethodsOptionsShow()
        {
            var vm = new GridCreationViewModel();
            var rows = new RootPropertyGridItem(vm).Children;

            // With the view model's default method, the IDW options are shown and the
            // minimum-curvature options are hidden.
            PropertyGridItem.ApplyFilter(rows, new HeatmapCustomFilter());
            Assert.False(Find(rows, "ID_Gridding_IdwMethodOptions").IsHidden);
            Assert.True(Find(rows, "ID_Gridding_MinimumCurvatureMethodOptions").IsHidden);

            // SelectValue takes the method enum cast to byte, and the visible option groups then
            // swap.
            vm.GriddingMethods.SelectValue((byte)TeltaTro.RasterEngine.UI.ViewModels.Gridding.GriddingMethodType.MinimumCurvature);
            PropertyGridItem.ApplyFilter(rows, new HeatmapCustomFilter());
            Assert.True(Find(rows, "ID_Gridding_IdwMethodOptions").IsHidden);
            Assert.False(Find(rows, "ID_Gridding_MinimumCurvatureMethodOptions").IsHidden);
        }
    }
}
