/*
 * Tests how a WMS client's event receiver, an internal type reached by reflection, tracks which
 * cached state is stale. The test clears all three flags through their bool setters, changes one
 * client property at a time, and reads the flags back through parameterless getters. After
 * Dispose, a bounds change must no longer set its flag.
 */
using System;
using System.Reflection;
using TeltaTro.Wms;
using Xunit;

namespace Tests
{
    public class WmsClientEventReceiverTests
    {
        // The receiver is internal to the wrapper assembly and is made there with a native sink
        // pointer; the test reaches it by reflection and passes a null sink.
        private static bool Flag(object receiver, string name)
        {
            // This picks the parameterless overload; the one-bool overload of the same name is the
            // setter.
            return (bool)receiver.GetType().GetMethod(name, Type.EmptyTypes).Invoke(receiver, null);
        }

        private static void Reset(object receiver, string name)
        {
            receiver.GetType().GetMethod(name, new[] { typeof(bool) }).Invoke(receiver, new object[] { false });
        }

        [Fact]
        public void Receiver_MarksOnlyTheChangedStateStale_AndStopsAfterDispose()
        {
            // The type is looked up by its bare name in the assembly that holds DatumInfo, and
            // throwOnError makes a wrong name fail at once.
            Type type = typeof(TeltaTro.CoordSysWrapper.DatumInfo).Assembly.GetType("WmsClientEventReceiver", true);
            var client = new WmsClient();
            object receiver = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public)[0].Invoke(new object[] { client, null });
            // Clearing first means that flags set during construction cannot satisfy the
            // assertions.
            foreach (string flag in new[] { "NeedNewImage", "NeedNewCSys", "NeedNewBounds" })
                Reset(receiver, flag);

            client.Srs = "EPSG:3857";
            Assert.True(Flag(receiver, "NeedNewCSys"));
            Assert.False(Flag(receiver, "NeedNewImage"));
            Assert.False(Flag(receiver, "NeedNewBounds"));

            client.Transparent = true;
            Assert.True(Flag(receiver, "NeedNewImage"));

            ((IDisposable)receiver).Dispose();
            // Clearing after Dispose means only SetBounds could set the flag to true again.
            Reset(receiver, "NeedNewBounds");
            client.SetBounds(0, 0, 10, 10);
            Assert.False(Flag(receiver, "NeedNewBounds"));
        }
    }
}
