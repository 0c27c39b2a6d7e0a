// Stand-in for the native engine's (Ixbemex) unit code and WMS event sink that the wrapper
// structs and the WMS event receiver (019) hold; compiled into the wrapper assembly
// (TeltaTro.CoreEngine.Wrapper/TeltaTro.CoreEngine.Wrapper.csproj).
using System.Runtime.InteropServices;

namespace Ixbemex
{
    /// <summary>
    /// Native unit code, two bytes wide as the CoordSysParms layout gives it.
    /// </summary>
    public enum MIUNIT : short
    {
    }

    /// <summary>
    /// Native object that receives a WMS client's change notifications; opaque to managed code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct MIWMSEventSink
    {
    }
}
