// Stand-in for the host's interop services as 040 (the catalogue browser) calls them:
// InteropServices.TeltaTroApplication (MapBasic Eval/Do, dock windows) and the native application's
// dispatch pointer. Eval and Do go to the core stand-in (TeltaTroCore), which records them; the
// session functions the core stand-in does not answer (TempFileName$, GetFolderPath$,
// GetPreferencePath$, EPSGToCoordSysString$ for WGS 84 and Web Mercator, LibraryServiceInfo) are
// answered here from the user's folders and a small table of coordinate systems; there is no
// library service (its mode reads 0, disabled). A dock window keeps the state it
// is given.
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using TeltaTro.Application;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// Where a dock window is docked.
    /// </summary>
    public enum DockPosition
    {
        None = 0,
        DockLeft,
        DockRight,
        DockTop,
        DockBottom
    }

    /// <summary>
    /// The host's entry points for code running inside the application.
    /// </summary>
    public static class InteropServices
    {
        private static readonly TeltaTroApplication _application = new TeltaTroApplication();

        /// <summary>The application: MapBasic evaluation and execution, dock windows.</summary>
        public static TeltaTroApplication TeltaTroApplication
        {
            get { return _application; }
        }

        /// <summary>The native application's IDispatch pointer (zero when there is none).</summary>
        public static IntPtr ProDispatchPtr { get; set; }
    }

    /// <summary>
    /// The application as the interop services serve it.
    /// </summary>
    public class TeltaTroApplication
    {
        /// <summary>Evaluates a MapBasic expression and returns its value as text.</summary>
        public string Eval(string expression)
        {
            string result = TeltaTroCore.EvalMapBasicCommand(expression);
            if (string.IsNullOrEmpty(result))
                result = EvalSessionFunction(expression) ?? result;
            return result;
        }

        /// <summary>The folder the application keeps its per-user files in.</summary>
        public static string UserFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "teltatro"); }
        }

        private static string EvalSessionFunction(string expression)
        {
            Match m = Regex.Match(expression ?? "", @"^\s*(?<fn>\w+\$?)\s*\(\s*(?<arg>[^()]*?)\s*\)\s*$");
            if (!m.Success)
                return null;
            string arg = m.Groups["arg"].Value.Trim('"');
            switch (m.Groups["fn"].Value.ToLowerInvariant())
            {
                case "tempfilename$":
                    string folder = string.IsNullOrEmpty(arg) ? Path.GetTempPath() : arg;
                    return Path.Combine(folder, "~MAP" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".TMP");
                case "getfolderpath$":
                    Directory.CreateDirectory(UserFolder);
                    return UserFolder;
                case "getpreferencepath$":
                    int code;
                    string sub = int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out code) ? "preference" + code : "preference";
                    string path = Path.Combine(UserFolder, sub);
                    Directory.CreateDirectory(path);
                    return path + Path.DirectorySeparatorChar;
                case "libraryserviceinfo":
                    return arg == "1" ? "0" : string.Empty;
                case "epsgtocoordsysstring$":
                    switch (arg.ToUpperInvariant())
                    {
                        case "EPSG:4326":
                            return "CoordSys Earth Projection 1, 104";
                        case "EPSG:3857":
                            return "CoordSys Earth Projection 10, 157, \"m\", 0";
                        default:
                            return null;
                    }
                default:
                    return null;
            }
        }

        /// <summary>Runs a MapBasic statement.</summary>
        public void Do(string command)
        {
            TeltaTroCore.RunMapBasicCommand(command);
        }

        /// <summary>Makes a dock window of the native window with the handle.</summary>
        public DockWindow RegisterDockWindow(IntPtr hwnd)
        {
            return new DockWindow(hwnd);
        }

        public void UnregisterDockWindow(DockWindow dockWindow)
        {
            if (dockWindow != null)
                dockWindow.Close();
        }
    }

    /// <summary>
    /// A host window that docks or floats a native child window.
    /// </summary>
    public class DockWindow
    {
        private int _left, _top, _right, _bottom;

        internal DockWindow(IntPtr hwnd)
        {
            Handle = hwnd;
            Floating = true;
            DockPosition = DockPosition.DockLeft;
        }

        public IntPtr Handle { get; private set; }

        public string Title { get; set; }

        public bool Floating { get; private set; }

        public bool Pinned { get; private set; }

        public bool Closed { get; private set; }

        public DockPosition DockPosition { get; private set; }

        public int DockSizeCX { get; private set; }

        public int DockSizeCY { get; private set; }

        public void Activate()
        {
            Closed = false;
        }

        public void Close()
        {
            Closed = true;
        }

        public void Pin()
        {
            Pinned = true;
        }

        public void Float(int left, int top, int right, int bottom)
        {
            Floating = true;
            _left = left; _top = top; _right = right; _bottom = bottom;
        }

        /// <summary>The floating rectangle.</summary>
        public void FloatSize(ref int left, ref int top, ref int right, ref int bottom)
        {
            left = _left; top = _top; right = _right; bottom = _bottom;
        }

        public void Dock(DockPosition position, int cx, int cy)
        {
            Floating = false;
            DockPosition = position;
            DockSizeCX = cx;
            DockSizeCY = cy;
        }
    }
}
