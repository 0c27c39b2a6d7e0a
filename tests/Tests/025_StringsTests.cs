/*
 * Checks the generated string resources: a typed property and a lookup by key both give the
 * resource text, and the markup selector returns that text, or a fixed marker when the key is
 * absent.
 */
using TeltaTro.RasterEngine.UI.Resources;
using Xunit;

namespace Tests
{
    public class StringsTests
    {
        [Fact]
        public void Lookup_ReturnsTheResourceText()
        {
            Assert.Equal("Fixed Interval", Strings.Contour_FixedIntervalMethod);
            Assert.Equal("Display region & border", Strings.ResourceManager.GetString("Contour_DisplayRegionBorder"));
        }

        [Fact]
        public void StringSelector_GivesMarkerForUnknownKey()
        {
            Assert.Equal("Fixed Interval", new StringSelectorExtension("Contour_FixedIntervalMethod").ProvideValue(null));
            // An unknown key yields the marker string rather than null or an exception.
            Assert.Equal("KEY_NOT_FOUND", new StringSelectorExtension("No_Such_Key").ProvideValue(null));
        }
    }
}
