using RalnoTec;
using Xunit;

namespace Tests
{
    public class StringResourcesTests
    {
        [Fact]
        public void GetStringResource_FindsNumberedAndNamedStringsInTheResx()
        {
            Assert.Equal("STR_101", StringResources.GetStringResource(101));
            Assert.Equal("Main_Title", StringResources.GetStringResource("Main_Title"));
            Assert.Null(StringResources.GetStringResource(-1));
        }
    }
}
