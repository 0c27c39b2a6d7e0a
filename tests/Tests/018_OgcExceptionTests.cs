using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TeltaTro.Ogc;
using Xunit;

namespace Tests
{
    public class OgcExceptionTests
    {
        [Fact]
        public void SurvivesSerialization()
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, new OgcException("capabilities unreadable"));
            stream.Position = 0;
            var copy = Assert.IsType<OgcException>(formatter.Deserialize(stream));
            Assert.Equal("capabilities unreadable", copy.Message);
        }
    }
}
