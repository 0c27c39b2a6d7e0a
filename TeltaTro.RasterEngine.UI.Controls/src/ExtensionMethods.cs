/*
 * Extension helpers for WPF controls hosted by this library. They set a dialog window's owner and
 * centre it, read a native window's rectangle, reach a DataGrid cell even when rows are
 * virtualized, and merge theme resource dictionaries from this assembly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using TeltaTro.RasterEngine.OM;

namespace TeltaTro.RasterEngine.UI.Controls
{
    using System.Drawing;

    /// <summary>
    /// Helper Static Library to MIRaster user controls
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// For Making a WPF window as modal window to any Windows forms application
        /// </summary>
        /// <param name="window"></param>
        /// <param name="hwnd"></param>
        public static void AddRasterWindowProperties(this Window window, IntPtr hwnd)
        {
            // When a WPF Application exists, its main window owns the dialog; otherwise the dialog
            // is attached to the native host window hwnd through WindowInteropHelper.
            if (System.Windows.Application.Current != null)
            {
                window.Owner = System.Windows.Application.Current.MainWindow;
            }
            else if (System.Windows.Application.Current == null)
            {
                var helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = hwnd;
            }

            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        #region Get Host Window hwnd Rect
        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out Rectangle rect);

        /// <summary>
        /// Returns the rectangle filled by the user32 call, in screen coordinates, for the window
        /// handle.
        /// </summary>
        public static Rectangle GetWindowRect(this IntPtr hWnd)
        {
            Rectangle rc;
            GetWindowRect(hWnd, out rc);
            return rc;
        }
        #endregion

        /// <summary>
        /// Gets the cell of a datagrid at input row and column.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public static DataGridCell GetCell(this DataGrid grid, DataGridRow row, int column)
        {
            // A null row gives null.
            if (row != null)
            {
                var presenter = MIRasterVisualTreeHelper.FindChild<System.Windows.Controls.Primitives.DataGridCellsPresenter>(row);


                // No presenter means the row's cells are not generated yet; scrolling the row and
                // column into view and forcing layout creates them before the second lookup.
                if (presenter == null)
                {
                    grid.ScrollIntoView(row.Item, grid.Columns[column]);
                    grid.UpdateLayout();
                    presenter = MIRasterVisualTreeHelper.FindChild<System.Windows.Controls.Primitives.DataGridCellsPresenter>(row);
                }

                // try to get the cell but it may possibly be virtualized
                return (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }

            return null;
        }

        public static void LoadResourceDictionary(this FrameworkElement element, params string[] resourceNames)
        {

            foreach (var resourceName in resourceNames)
            {
                // Builds a relative pack-style URI into this library's assembly, so themes load
                // from here whichever assembly calls. Each named dictionary is appended in order,
                // so on duplicate keys the later one wins.
                var uri = new System.Uri(string.Format("/{0};component/Themes/{1}", typeof(BaseControl).Assembly.GetName().Name, resourceName), System.UriKind.Relative);
                var res = new ResourceDictionary { Source = uri };
                element.Resources.MergedDictionaries.Add(res);
            }
        }

    }
}
