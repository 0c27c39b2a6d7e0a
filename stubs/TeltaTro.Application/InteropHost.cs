// Stand-in for the native host's side of the managed-host contract (COM interfaces served by the
// native application) and for its IDispatch wrapper TeltaTroApplicationProxy.
using System;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// How the native host introduces itself to a domain's manager (ProAppDomainManager); it
    /// calls the manager's other public methods (CallMethod, Create/DestroyObjectInstance) through
    /// the class itself.
    /// </summary>
    public interface IManagedHost
    {
        void SetUnmanagedHost(IUnmanagedHost unmanagedHost);

        void SetIDispatch(IntPtr iDisp);
    }

    /// <summary>
    /// What a domain's manager reports back to the native host.
    /// </summary>
    public interface IUnmanagedHost
    {
        void RegisterDomain(int ownerDomainId, int domainId);

        void RegisterAssembly(int domainId, string assemblyFullName);
    }

    /// <summary>
    /// Holds the native application's IDispatch pointer for the domains that add-ins run in.
    /// The stand-in only keeps the pointer; there is no native object behind it.
    /// </summary>
    public class TeltaTroApplicationProxy : IDisposable
    {
        public TeltaTroApplicationProxy(IntPtr dispatch)
        {
            Dispatch = dispatch;
        }

        public IntPtr Dispatch { get; private set; }

        public void Dispose()
        {
            Dispatch = IntPtr.Zero;
        }
    }
}
