// Stand-in for the Syncfusion WPF suite (commercial, not served): the ribbon item size, written from the
// project's callers.
namespace Syncfusion.Windows.Tools
{
    public enum SizeForm
    {
        Large,
        Small,
        ExtraSmall,
    }
}
