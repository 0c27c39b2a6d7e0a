// Stand-in for the native mapping engine's core (TeltaTroCore), continued: the style menu commands whose dialogs the
// shell implements (ITeltaTroApplicationInternal). Symbol Style (503, SpatialCommandID.SymbolStyle) opens the shell's
// symbol dialog on the core's current symbol style and keeps the one chosen; Change Map Projection (865,
// MapCommandID.ChangeMapProjection) opens the shell's projection dialog, and the one chosen becomes the map's.
using System;
using TeltaTro.MelsaNex.NativeInterop;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        /// <summary>The symbol style new symbols take (Symbol (35,0,12) at start), the one last chosen in the symbol dialog.</summary>
        public static SymbolProperties CurrentSymbolStyle { get; private set; } = new SymbolProperties { Code = 35, Size = 12 };

        /// <summary>Opens the shell's dialog of the style menu command (503 or 865).</summary>
        private static void ShowStyleDialog(string commandId)
        {
            if (commandId == "865")
            {
                ShowProjectionDlg();
                return;
            }
            var shell = MICore.Instance.MIApplication;
            object style = CurrentSymbolStyle;
            uint changed = 0;
            if (shell != null && shell.ShowSymbolDialog(IntPtr.Zero, ref style, 0, ref changed) && style is SymbolProperties symbol)
            {
                CurrentSymbolStyle = symbol;
            }
        }
    }
}
