using System.Runtime.InteropServices;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// A Win32 rectangle (left, top, right, bottom), as GetClientRect and the dock window's float
    /// size use it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }
}
