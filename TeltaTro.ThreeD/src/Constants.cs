/*
 * Groups string constants: two lifecycle names and five names prefixed 3D_ for adding elevation
 * sources, serializing and deserializing maps, creating maps and adding layers.
 */
namespace TeltaTro.ThreeD
{
    public static class Constants
    {
        public const string MiSInitEvent = "Startup";
        public const string MiSUnloadEvent = "Unload";
        public const string MiSAddElevSource = "3D_AddElevSource";
        public const string MiSSerialize = "3D_SerializeMap";
        public const string MiSDeSerialize = "3D_DeSerializeMap";
        public const string MiSCreateMap = "3D_CreateMap";
        public const string MiSAddLayer = "3D_AddLayer";
    }
}
