// Window-style helpers the shell's dialogs call (they named them in miui, which the repo lacks).
using System;
using System.Windows;
using System.Windows.Interop;
using TeltaTro.MelsaNex.NativeInterop;

namespace TeltaTro.MelsaNex.Base
{
  public static class Win32Helper
  {
    private const int WS_EX_DLGMODALFRAME = 0x0001;
    private const int WM_SETICON = 0x0080;

    /// <summary>
    /// Removes the icon from the window's title bar (dialog frame, no small or big icon).
    /// Call it once the window has a handle (OnSourceInitialized).
    /// </summary>
    public static void RemoveIcon(Window window)
    {
      var hwnd = new HWND(new WindowInteropHelper(window).Handle);
      if (hwnd.Handle == IntPtr.Zero)
        return;
      int exStyle = NativeMethods.GetWindowLong(hwnd, GWL.GWL_EXSTYLE);
      NativeMethods.SetWindowLong(hwnd, GWL.GWL_EXSTYLE, exStyle | WS_EX_DLGMODALFRAME);
      NativeMethods.SendMessage(hwnd, WM_SETICON, IntPtr.Zero, IntPtr.Zero);
      NativeMethods.SendMessage(hwnd, WM_SETICON, new IntPtr(1), IntPtr.Zero);
      NativeMethods.SetWindowPos(hwnd, HWND.NULL, 0, 0, 0, 0,
        SWP.SWP_FRAMECHANGED | SWP.SWP_NOMOVE | SWP.SWP_NOSIZE | SWP.SWP_NOZORDER);
    }
  }
}
