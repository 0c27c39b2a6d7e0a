// Stand-in for the Syncfusion WPF suite (commercial, not served): the shell imports the namespace
// Syncfusion.SfRadialMenu.Wpf (using directive only), so it must exist in this assembly.
namespace Syncfusion.SfRadialMenu.Wpf
{
    internal static class NamespaceMarker
    {
    }
}
