/*
 * Wraps a raw window handle as a Windows Forms IWin32Window, returning it unchanged through
 * Handle.
 */
using System;
namespace LANVARIO.MelsaNex
{
    class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }
        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
