/*
 * Stores a native window handle and passes it, with each given WPF window, to
 * MetadataManager.SetWindowOwner.
 */
using System;
using System.Windows;
using LANVARIO.MIPro;
namespace LANVARIO.MelsaNex
{
    public class WindowOwner
    {
        private IntPtr _hwnd = IntPtr.Zero;
        public WindowOwner(IntPtr hwnd)
        {
            _hwnd = hwnd;
        }
        public void SetWindowOwner(Window window)
        {
            MetadataManager.SetWindowOwner(window, _hwnd);
        }
    }
}
