/*
 * Round-trips a window's Win32 placement through XML. GetPlacement reads the placement from the
 * window handle and serializes the WINDOWPLACEMENT struct. SetPlacement parses such a string and
 * applies it to the window. The structs mirror the native layout field for field, so their field
 * order and types must not change.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Xml;
using System.Xml.Serialization;

namespace WelviVio
{
    /// <summary>
    /// Saves and restores a window's position and state as an XML string (the MainWindowPlacement
    /// user setting), through the Win32 window placement calls.
    /// </summary>
    public static class WindowPlacement
    {
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Sequential layout with only int fields gives the native struct's size. That size is what
        /// SetPlacement writes into length.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPLACEMENT
        {
            public int length;
            public int flags;
            public int showCmd;
            public POINT minPosition;
            public POINT maxPosition;
            public RECT normalPosition;
        }

        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

        [DllImport("user32.dll")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);

        /// <summary>
        /// Built once and shared by both directions, since constructing an XmlSerializer is costly.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(WINDOWPLACEMENT));

        /// <summary>
        /// An empty or unreadable placement is ignored. A window saved minimized comes back normal.
        /// </summary>
        public static void SetPlacement(Window window, string placementXml)
        {
            if (string.IsNullOrEmpty(placementXml))
                return;
            try
            {
                WINDOWPLACEMENT placement;
                // The reader refuses document type declarations in the stored string; such input
                // throws and is then ignored by the catch.
                using (var reader = XmlReader.Create(new StringReader(placementXml),
                           new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                    placement = (WINDOWPLACEMENT)Serializer.Deserialize(reader);
                // Length and flags are recomputed rather than taken from the XML, so the size
                // always matches the running process's struct.
                placement.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
                placement.flags = 0;
                // Only the minimized value is rewritten. Any other stored showCmd, such as
                // maximized, is applied as saved.
                placement.showCmd = placement.showCmd == SW_SHOWMINIMIZED ? SW_SHOWNORMAL : placement.showCmd;
                SetWindowPlacement(new WindowInteropHelper(window).Handle, ref placement);
            }
            catch (Exception)
            {
            }
        }

        public static string GetPlacement(Window window)
        {
            GetWindowPlacement(new WindowInteropHelper(window).Handle, out var placement);
            using (var stream = new MemoryStream())
            {
                // The writer is disposed before ToArray so its buffered output reaches the stream.
                // The bytes are then decoded with the same UTF-8 encoding the writer used.
                using (var writer = new XmlTextWriter(stream, Encoding.UTF8))
                    Serializer.Serialize(writer, placement);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
