// Stand-in for the native engine's interop helpers (InteropUtility): colour and window-id
// conversions, the recent-files list and session paths, and the core's start-up preferences.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Media;
using TeltaTro.Application;
using TeltaTro.Constants;

namespace TeltaTro.MelsaNex.Interop
{
    public static partial class InteropUtility
    {
        /// <summary>No user-level installer has run for the stand-in core.</summary>
        public static bool RanUserInstaller => false;

        /// <summary>The user preference for the welcome window; shown unless turned off.</summary>
        public static bool ShowWelcomeWindow { get; set; } = true;

        /// <summary>The documents opened recently, newest first, with their FileType.</summary>
        public static IReadOnlyCollection<KeyValuePair<string, int>> MruList => TeltaTroCore.MruList;

        /// <summary>The workspace the core saves the session to when it closes.</summary>
        public static string LastSessionWorPath => Path.Combine(ConstantsC.GetProAppDataFolder(), "LastSession.wor");

        /// <summary>The core checks for Esc between the steps of a long operation; the stand-in has none.</summary>
        public static void CheckEsc()
        {
        }

        /// <summary>A WPF colour as the core's 0x00BBGGRR colour value.</summary>
        public static uint ClrToNativeColor(Color color)
        {
            return (uint)(color.R | color.G << 8 | color.B << 16);
        }

        /// <summary>A core 0x00BBGGRR colour value as an opaque WPF colour.</summary>
        public static Color NativeToClrColor(uint color)
        {
            return Color.FromRgb((byte)(color & 0xFF), (byte)(color >> 8 & 0xFF), (byte)(color >> 16 & 0xFF));
        }

        /// <summary>The stand-in core's windows have one id, used both by MapBasic and the shell.</summary>
        public static int MapBasicWindowIDFromWindow(long window) => (int)window;

        public static long WindowIdFromMapBasicWindowId(int windowId) => windowId;

        /// <summary>Whether a table of that name is open in the core.</summary>
        public static bool IsPermanentTableInUse(string tableName)
        {
            return TeltaTroCore.OpenTables.Any(t => string.Equals(t, tableName, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A MapBasic identifier: a letter or underscore, then letters, digits or underscores.</summary>
        public static bool IsValidIdentifier(string name)
        {
            return name != null && Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*$");
        }
    }
}
