// Stand-in for EasyLoaderCore (the native upload engine): the table operations and server spatial types 030 WelviVio names.
namespace EasyLoaderCore
{
    /// <summary>What an upload does with the server table.</summary>
    public enum Operation
    {
        Create,
        Replace,
        Append,
        OptionAppend,
        OptionAppendAll,
    }

    /// <summary>How geometry is stored on the server (/M MICODE|XY, /Z for the server's own spatial type).</summary>
    public enum SpatialObjectType
    {
        NONE,
        MICODE,
        XY,
        SYSTEM_DEFAULT,
    }
}
