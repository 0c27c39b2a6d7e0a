/*
 * Builds L10N.Resources over the raster UI resource assembly and checks string lookup, the
 * IResources table lookup, and the errors for unknown and empty names.
 */
using System;
using TeltaTro.Engine;
using Xunit;

namespace Tests
{
    public class L10NResourcesTests
    {
        // The raster UI resource assembly holds a "<prefix>.Strings" table, as L10N.Resources expects.
        private static TeltaTro.L10N.Resources RasterStrings() =>
            new TeltaTro.L10N.Resources(typeof(TeltaTro.RasterEngine.UI.Resources.Strings).Assembly, "TeltaTro.RasterEngine.UI.Resources");

        [Fact]
        public void GetString_ReadsTheStringsTable()
        {
            var resources = RasterStrings();
            Assert.Equal("Fixed Interval", resources.GetString("Contour_FixedIntervalMethod"));
            // Through IResources, the table name "Strings" reaches the same entry.
            Assert.Equal("Fixed Interval", ((IResources)resources).GetTableString("Strings", "Contour_FixedIntervalMethod"));
        }

        [Fact]
        public void GetString_UnknownName_ThrowsResourceNotFound()
        {
            var ex = Assert.Throws<ResourceNotFoundException>(() => RasterStrings().GetString("No_Such_Key"));
            // The message names the key, the full table name (prefix plus ".Strings") and the
            // assembly.
            Assert.Equal("Cannot find resource No_Such_Key in table TeltaTro.RasterEngine.UI.Resources.Strings within assembly TeltaTro.RasterEngine.UI.Resources.", ex.Message);
            // An empty name throws ArgumentNullException, not ResourceNotFoundException.
            Assert.Throws<ArgumentNullException>(() => RasterStrings().GetString(string.Empty));
        }
    }
}
