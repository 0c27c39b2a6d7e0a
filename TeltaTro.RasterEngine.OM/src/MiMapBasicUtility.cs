using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// Runs and evaluates MapBasic through the host application object (MiApplication.MiApp).
    /// </summary>
    public class MiMapBasicUtility
    {
        /// <summary>
        /// Evaluates a MapBasic expression and returns its value as text. Errors of the host are passed on
        /// with the expression named.
        /// </summary>
        public static string EvalMapBasicCommand(string cmd)
        {
            try
            {
                return MiApplication.MiApp.EvalMapBasicCommand(cmd);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error in EvalMapBasicCommand: {0}", cmd) + "\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs a MapBasic statement. Errors of the host are passed on with the statement named.
        /// </summary>
        public static void ExecuteMapBasicCommand(string cmd)
        {
            try
            {
                MiApplication.MiApp.RunMapBasicCommand(cmd);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error in ExecuteMapBasicCommand: {0}", cmd) + "\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// The id of the front window as text ("0" when no window is open).
        /// </summary>
        public static string GetFrontWindowId
        {
            get { return EvalMapBasicCommand("FrontWindow()"); }
        }

        /// <summary>
        /// True when the add-in panel docked in window <paramref name="windowId"/> is the active one.
        /// </summary>
        public static bool IsUserControlActive(int windowId)
        {
            return MiProAddInBase.AddInWindowInfoList.Any(w => w.WindowId == windowId && w.IsActive);
        }

        /// <summary>
        /// Makes the add-in panel docked in window <paramref name="windowId"/> the active one (the others become
        /// inactive) and activates its window in the docking manager.
        /// </summary>
        public static void SetUserControlActive(int windowId)
        {
            foreach (var window in MiProAddInBase.AddInWindowInfoList)
            {
                window.IsActive = window.WindowId == windowId;
                if (window.IsActive && window.WindowInfo != null && MiApplication.MiApp != null && MiApplication.MiApp.DockingManager != null)
                {
                    MiApplication.MiApp.DockingManager.ActiveWindow = window.WindowInfo;
                }
            }
        }

        /// <summary>
        /// Registers a delimited text file as a table: writes a .tab beside it and opens it.
        /// </summary>
        /// <param name="csvFile">The text file</param>
        /// <param name="tableName">The table's file name (with .tab)</param>
        /// <param name="encoding">The text file's character set (for example "utf-8")</param>
        public static void RegisterFileToTab(string csvFile, string tableName, string encoding)
        {
            var charset = string.Equals(encoding, "utf-8", StringComparison.OrdinalIgnoreCase) ? "UTF-8" : encoding;
            ExecuteMapBasicCommand(string.Format("Register Table \"{0}\" Type ASCII Delimiter 44 Titles CharSet \"{1}\" Into \"{2}\"", csvFile, charset, tableName));
            ExecuteMapBasicCommand(string.Format("Open Table \"{0}\" Interactive", tableName));
        }

        /// <summary>
        /// The nodes of the polyline drawn with the interactive tool (CommandInfo code 13 holds the drawn object).
        /// </summary>
        public static IEnumerable<Point> InteractiveCrossSectionPolyLinePoints()
        {
            var points = new List<Point>();
            const string drawnObject = "CommandInfo(13)";
            int count;
            int.TryParse(EvalMapBasicCommand(string.Format("ObjectInfo({0}, {1})", drawnObject, 20)), out count);
            for (int i = 1; i <= count; i++)
            {
                var x = EvalMapBasicCommand(string.Format("ObjectNodeX({0}, 1, {1})", drawnObject, i));
                var y = EvalMapBasicCommand(string.Format("ObjectNodeY({0}, 1, {1})", drawnObject, i));
                points.Add(new Point(double.Parse(x, CultureInfo.GetCultureInfo("en-US")), double.Parse(y, CultureInfo.GetCultureInfo("en-US"))));
            }
            return points;
        }

        /// <summary>
        /// The image files of the visible raster layers of the front map window, top layer first.
        /// </summary>
        /// <param name="includeGrids">Include grid layers (layer type 4)</param>
        /// <param name="includeImages">Include image layers (layer type 2)</param>
        public IList<string> GetCurrentVisibleGridLayers(bool includeGrids, bool includeImages)
        {
            var files = new List<string>();
            var windowId = GetFrontWindowId;
            if (string.IsNullOrEmpty(windowId) || windowId == "0")
                return files;

            int layers;
            int.TryParse(EvalMapBasicCommand(string.Format("MapperInfo({0},{1})", windowId, 9)), out layers);
            for (int i = 1; i <= layers; i++)
            {
                int layerType;
                int.TryParse(EvalMapBasicCommand(string.Format("LayerInfo({0},{1},{2})", windowId, i, 24)), out layerType);
                if (!((includeGrids && layerType == 4) || (includeImages && layerType == 2)))
                    continue;
                // Display code 13: 0 means the layer is switched off.
                if (EvalMapBasicCommand(string.Format("LayerInfo({0},{1},{2})", windowId, i, 13)) == "0")
                    continue;
                var alias = EvalMapBasicCommand(string.Format("LayerInfo({0},{1},{2})", windowId, i, 1));
                var file = EvalMapBasicCommand(string.Format("RasterTableInfo({0},{1})", alias, 1));
                if (!string.IsNullOrEmpty(file))
                    files.Add(file);
            }
            return files;
        }
    }
}
