using System.Runtime.InteropServices;
using System.Windows;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Contains state information about a floating window.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FloatState
    {
        /// <summary>
        /// Bounds of the floating window.
        /// </summary>
        public RECT Rect;
    }
}
