using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;

namespace TeltaTro.Commands
{
    /// <summary>The map display commands of the status bar's map view popup (Set Map Display …).</summary>
    public static class MapSetCommands
    {
        private const string CategoryKey = "Command_Category_MapCommands";

        public static readonly MapBasicCommand SetMapDisplayZoom = CommandTable.Describe(new MapSetCommand("SetMapDisplayZoom", "Display Zoom", null), CategoryKey);
        public static readonly MapBasicCommand SetMapDisplayScale = CommandTable.Describe(new MapSetCommand("SetMapDisplayScale", "Display Scale", null), CategoryKey);
        public static readonly MapBasicCommand SetMapDisplayCartographic = CommandTable.Describe(new MapSetCommand("SetMapDisplayCartographic", "Display Cartographic", null), CategoryKey);
        public static readonly MapBasicCommand SetMapDisplayPosition = CommandTable.Describe(new MapSetCommand("SetMapDisplayPosition", "Display Position", null), CategoryKey);
    }

    /// <summary>The editable layer commands of the status bar's layer popup.</summary>
    public static class LayerEditCommands
    {
        private const string CategoryKey = "Command_Category_MapCommands";

        /// <summary>No layer of the map window (the parameter) stays editable.</summary>
        public static readonly MapBasicCommand LayerEditableOff = CommandTable.Describe(new LayerEditableCommand("LayerEditableOff", false), CategoryKey);

        /// <summary>The layer (the parameter: map window id and layer id) becomes the editable one.</summary>
        public static readonly MapBasicCommand LayerEditableOn = CommandTable.Describe(new LayerEditableCommand("LayerEditableOn", true), CategoryKey);
    }

    /// <summary>The layout frame commands whose licence the layout tab's add-frame lists follow.</summary>
    public static class LayoutCommands
    {
        private const string CategoryKey = "Command_Category_LayoutCommands";

        public static readonly MapBasicCommand AddMapFrame = CommandTable.Describe(new MapBasicCommand("", "AddMapFrame", "", null), CategoryKey);
        public static readonly MapBasicCommand AddBrowserFrame = CommandTable.Describe(new MapBasicCommand("", "AddBrowserFrame", "", null), CategoryKey);
    }

    /// <summary>Makes a layer of a map window editable, or none (Set Map Window … Layer … Editable On/Off).</summary>
    internal class LayerEditableCommand : MapBasicCommand
    {
        private readonly bool _on;

        public LayerEditableCommand(string name, bool on)
            : base("", name, "", null)
        {
            _on = on;
        }

        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            if (CommandController == null)
                return;
            string command = null;
            if (e.Parameter is KeyValuePair<int, int> layer)
            {
                command = string.Format(CultureInfo.InvariantCulture, "Set Map Window {0} Layer {1} Editable {2}", layer.Key, layer.Value, _on ? "On" : "Off");
            }
            else if (e.Parameter is int window && !_on)
            {
                command = string.Format(CultureInfo.InvariantCulture, "Set Map Window {0} Layer 0 Editable Off", window);
            }
            if (command != null)
            {
                CommandController.RunMapBasicCommand(command, true, true);
            }
        }

        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            return CommandController != null;
        }
    }
}
