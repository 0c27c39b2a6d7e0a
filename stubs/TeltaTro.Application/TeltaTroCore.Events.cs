// Stand-in for the native mapping engine's core (TeltaTroCore), continued: the front window, which the core
// changes as windows open, close or are set to the front, reported to the application object.
using System;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        /// <summary>Raised with the id of the window that became the front window (0: none is open).</summary>
        public static event Action<int> FrontWindowChanged;

        /// <summary>Makes the window the front window; the application object is told when it changes.</summary>
        private static void SetFrontWindow(int id)
        {
            if (FrontWindowId == id)
            {
                return;
            }
            FrontWindowId = id;
            FrontWindowChanged?.Invoke(id);
        }
    }
}
