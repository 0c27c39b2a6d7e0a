#if !PRODUCT_MXP && !PRODUCT_WMF

using System.Resources;
using TeltaTro.Data;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Styles;
using TeltaTro.Geometry;

namespace TeltaTro.Engine
{
    interface ISessionInternalCallback 
    {
        bool IsWeb { get; }
        string AppDataPaths { get; }
    }
}
#endif
