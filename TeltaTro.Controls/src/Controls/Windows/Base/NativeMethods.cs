// User32 declarations the shell's dialogs call (they named them in miui's NativeInterop, which the repo lacks).
using System;
using System.Runtime.InteropServices;

namespace TeltaTro.MelsaNex.NativeInterop
{
  /// <summary>A window handle.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct HWND
  {
    /// <summary>
    /// The only field, so with sequential layout the struct marshals exactly like a bare window
    /// handle in the declarations below.
    /// </summary>
    public IntPtr Handle;

    public HWND(IntPtr handle)
    {
      Handle = handle;
    }

    /// <summary>
    /// A zero handle; Win32Helper.RemoveIcon passes it as the insert-after window, which
    /// SWP_NOZORDER makes SetWindowPos ignore.
    /// </summary>
    public static readonly HWND NULL = new HWND(IntPtr.Zero);

    /// <summary>
    /// Lets an HWND go wherever an IntPtr is expected without reading Handle.
    /// </summary>
    public static implicit operator IntPtr(HWND hwnd) => hwnd.Handle;
  }

  /// <summary>GetWindowLong/SetWindowLong offsets.</summary>
  public enum GWL
  {
    /// <summary>
    /// Negative offsets pick window attributes rather than extra window bytes; Win32Helper reads
    /// and writes GWL_EXSTYLE.
    /// </summary>
    GWL_WNDPROC = -4,
    GWL_HINSTANCE = -6,
    GWL_HWNDPARENT = -8,
    GWL_STYLE = -16,
    GWL_EXSTYLE = -20,
    GWL_USERDATA = -21,
    GWL_ID = -12
  }

  /// <summary>SetWindowPos flags.</summary>
  [Flags]
  public enum SWP : uint
  {
    /// <summary>
    /// Flags combine with |; with SWP_NOMOVE and SWP_NOSIZE set, the position and size arguments
    /// are ignored, so callers pass zeros.
    /// </summary>
    SWP_NOSIZE = 0x0001,
    SWP_NOMOVE = 0x0002,
    SWP_NOZORDER = 0x0004,
    SWP_NOREDRAW = 0x0008,
    SWP_NOACTIVATE = 0x0010,
    SWP_FRAMECHANGED = 0x0020,
    SWP_SHOWWINDOW = 0x0040,
    SWP_HIDEWINDOW = 0x0080,
    SWP_NOOWNERZORDER = 0x0200
  }

  /// <summary>Window styles.</summary>
  [Flags]
  public enum WS : uint
  {
    WS_MAXIMIZEBOX = 0x00010000,
    WS_MINIMIZEBOX = 0x00020000,
    WS_THICKFRAME = 0x00040000,
    WS_SYSMENU = 0x00080000,
    WS_CAPTION = 0x00C00000
  }

  /// <summary>Window style values as plain ints.</summary>
  public static class NativeConstants
  {
    /// <summary>
    /// The same bits as WS, typed int, so they mask GetWindowLong's int result without casts.
    /// </summary>
    public const int WS_MAXIMIZEBOX = 0x00010000;
    public const int WS_MINIMIZEBOX = 0x00020000;
    public const int WS_EX_CONTEXTHELP = 0x00000400;
  }

  public static class NativeMethods
  {
    /// <summary>
    /// SetLastError lets Marshal.GetLastWin32Error read the failure code after a zero return.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
    public static extern int GetWindowLong(HWND hWnd, GWL nIndex);

    /// <summary>
    /// Returns the attribute's previous value.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowLong", SetLastError = true)]
    public static extern int SetWindowLong(HWND hWnd, GWL nIndex, int dwNewLong);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetWindowPos(HWND hWnd, HWND hWndInsertAfter, int x, int y, int cx, int cy, SWP uFlags);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    public static extern IntPtr SendMessage(HWND hWnd, int msg, IntPtr wParam, IntPtr lParam);
  }
}
