// Stand-in for the host's TeltaTro.Types object model (served by the native engine): the status bar.
// The shell implements IStatusBar over its status bar (HostStatusBar); StatusBarInfo keeps the fields add-ins add
// when no shell is attached.
namespace TeltaTro.Types
{
    /// <summary>The status bar: its fields are controls (ControlType.Information for a text field).</summary>
    public partial interface IStatusBar
    {
        ITeltaTroControls Controls { get; }
    }

    /// <summary>Plain status bar record.</summary>
    public partial class StatusBarInfo : CrossAppDomainObject, IStatusBar
    {
        public ITeltaTroControls Controls { get; } = new TeltaTroControls();
    }
}
