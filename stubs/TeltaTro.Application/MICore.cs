// Stand-in for the native engine's managed core object (MICore): it holds the core's controller,
// its event broker, and the shell's ITeltaTroApplicationInternal implementation that the core
// calls back into.
using System;
using GartaTix;
using TeltaTro.MelsaNex;

namespace TeltaTro.Application
{
    public partial class MICore
    {
        private static readonly MICore _instance = new MICore();

        public static MICore Instance => _instance;

        /// <summary>False while the core shows a modal dialog of its own; the stand-in core shows none.</summary>
        public static bool IsWindowEnabled => true;

        public ICoreController CoreController { get; } = new CoreController();

        public CoreEventBroker EventBroker { get; } = new CoreEventBroker();

        /// <summary>
        /// The shell's implementation of the core's callbacks (dialogs, notifications,
        /// extensibility). The shell hands it to the core when it starts.
        /// </summary>
        public ITeltaTroApplicationInternal MIApplication { get; set; }

        /// <summary>The window that last got the keyboard focus, 0 when a WPF window lost it.</summary>
        public int FocusWindowId { get; private set; }

        /// <summary>Tells the core that a WPF-hosted window got (or lost) the keyboard focus.</summary>
        public void SendFocusMessageForWpfWindow(int windowId, bool gotFocus)
        {
            FocusWindowId = gotFocus ? windowId : 0;
        }
    }
}
