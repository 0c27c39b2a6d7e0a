/*
 * Declares three WPF routed commands owned by this class. Input gestures and command bindings can
 * refer to these shared static instances.
 */
using System.Windows.Input;

namespace TeltaTro.Controls.Controls.PythonEditorControl
{
    internal static class CustomCommands
    {
        public static RoutedCommand CmdRun = new RoutedCommand("CmdRun", typeof(CustomCommands));
        public static RoutedCommand CmdSearch = new RoutedCommand("CmdSearch", typeof(CustomCommands));
        public static RoutedCommand CmdExtensibilityReference = new RoutedCommand("CmdExtensibilityReference", typeof(CustomCommands));
    }
}
