/*
 * Code-behind for a WPF cross-section view that connects a chart and a data grid to a
 * ProfilingBaseVM data context. When the chart's zoom or offset changes, the Reset Zoom button is
 * enabled or disabled to match. When the chart's marker point changes, map coordinates are queued
 * under a shared lock, and a 50 ms timer drains them on the UI dispatcher into the view model.
 * Options are edited on a cloned copy in a panel that slides in and out. Export renders the chart
 * area to an image file whose encoder is picked by extension, or saves the grid through SaveToCSV.
 */
using TeltaTro.RasterEngine.UI.ChartControl;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Shapes;
using ContextMenu = System.Windows.Controls.ContextMenu;
using System.Windows.Media.Imaging;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.Common;
using System.Timers;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Interaction logic for CrossSection.xaml
    /// </summary>
    public partial class CrossSection : BaseControl
    {
        #region Class Constructors

        /// <summary>
        /// InitializeComponent must run first, because every handler here relies on the named XAML
        /// elements it creates, such as CrossSectionChart and CursorSelector.
        /// </summary>
        public CrossSection()
        {
            InitializeComponent();
        }

        #endregion Class Constructors

        #region Private properties        

        /// <summary>
        /// The timer is created stopped with a 50 ms interval. Enqueueing a marker point starts it,
        /// and draining the queue stops it again. Its Elapsed event is raised off the UI thread, so
        /// the handler only posts work to the dispatcher.
        /// </summary>
        private System.Timers.Timer ShowMarkerOnMap_Timer = new System.Timers.Timer(50);
        /// <summary>
        /// Pending map marker positions, written by the chart handler and read by the drain, both
        /// under lockerObj.
        /// </summary>
        private Queue<Point?> ShowMarkerOnMap_Points = new Queue<Point?>();
        /// <summary>
        /// While false, a drain is already running, so further timer ticks post nothing. This keeps
        /// concurrent drains of the same queue from piling up.
        /// </summary>
        bool renderMarker = true;
        /// <summary>
        /// The lock is static, so one lock object serialises queue access for every CrossSection
        /// instance, not just this one.
        /// </summary>
        public static readonly object lockerObj = new object();

        #endregion Private properties        

        #region Event handlers

        /// <summary>
        /// Handler for when the Reset Zoom button has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetZoomButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The view model's cross section is reset only when the chart exists, so the chart and
            // the view model are reset together or not at all.
            if (CrossSectionChart != null)
            {
                CrossSectionChart.ResetChart();

                ProfilingBaseVM crossSectionViewModel = DataContext as ProfilingBaseVM;
                if (crossSectionViewModel != null)
                {
                    crossSectionViewModel.ResetXSection();
                }
            }
        }

        /// <summary>
        /// Handler for when the control has been loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CrossSection_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Turn panning off
            CrossSectionChart.ResetChart();
            // The chart starts in selection mode with panning off. This matches the Select entry,
            // index 0, of the cursor selector.
            CrossSectionChart.AllowPanning = false;
            CrossSectionChart.AllowSelection = true;

            // The selection cursor is taken from a TextBlock stored as the "SelectionCursor"
            // resource on the chart. A missing key or a resource of another type throws here.
            CrossSectionChart.Cursor = ((TextBlock)((FrameworkElement)CrossSectionChart).Resources["SelectionCursor"]).Cursor;

            // Disable Reset Zoom button
            ResetZoomButton.IsEnabled = false;

            if (CrossSectionChart != null)
            {
                CrossSectionChart.PropertyChanged += OnCrossSectionChartPropertyChanged;
            }
            // Subscribing on Loaded wires the timer drain to this control's Dispatcher and
            // DataContext.
            ShowMarkerOnMap_Timer.Elapsed += ShowMarkerOnMap_Timer_Elapsed;
        }

        private void ShowMarkerOnMap_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Ticks that arrive while a drain is in progress are dropped. The drain keeps looping
            // until the queue is empty, so points added during it are still delivered.
            if (renderMarker)
            {
                Dispatcher.BeginInvoke(new Action(DequeueMarkerPoints));
            }
        }

        private void DequeueMarkerPoints()
        {
            // The flag is cleared before taking the lock, so ticks that fire while this runs do
            // not post another drain.
            renderMarker = false;
            lock (CrossSection.lockerObj)
            {
                ProfilingBaseVM vm = DataContext as ProfilingBaseVM;
                // Each point is dequeued inside the lock and passed to the view model in order.
                // Points are not merged, so every queued position reaches ShowMarkerOnMap.
                while (ShowMarkerOnMap_Points.Count > 0)
                {
                    Dispatcher.Invoke(new Action<Point?>(p => vm.ShowMarkerOnMap(vm, p)), System.Windows.Threading.DispatcherPriority.Background, new object[]
                    {
                      ShowMarkerOnMap_Points.Dequeue()
                    });
                }
            }
            // The timer is stopped only after the queue has been emptied. The next enqueue
            // restarts it.
            ShowMarkerOnMap_Timer.Enabled = false;
            renderMarker = true;
        }

        /// <summary>
        /// Handler for when a property has changed in the cross section chart.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCrossSectionChartPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Both zoom and pan changes are checked against fit-to-window, so Reset Zoom is
            // enabled only when the view differs from the full extent.
            if (e.PropertyName == "Zoom" || e.PropertyName == "Offset")
            {
                ResetZoomButton.IsEnabled = !CrossSectionChart.IsFitToWindow();
            }

            // A marker change with no selected series or point leaves markerpoint null, and then
            // nothing is queued.
            if (e.PropertyName == "MarkerPoint")
            {
                ProfilingBaseVM crossSectionViewModel = DataContext as ProfilingBaseVM;

                Point? markerpoint = null;

                if (CrossSectionChart.SelectedDataSeries != null && CrossSectionChart.SelectedDataSeries.SelectedPoint != null)
                {
                    if (crossSectionViewModel != null && crossSectionViewModel.LineOfSightApplicable)
                    {
                        // The selected point's Data is cast according to the view model's mode:
                        // LineOfSightPoint with X_Coord/Y_Coord, or RasterCrossSection with X/Y.
                        // The else branch is also taken when there is no view model. Data of the
                        // other type makes the cast throw.
                        LineOfSightPoint los = (LineOfSightPoint)CrossSectionChart.SelectedDataSeries.SelectedPoint.Data;

                        markerpoint = new Point(los.X_Coord, los.Y_Coord);
                    }
                    else
                    {
                        RasterCrossSection rp = (RasterCrossSection)CrossSectionChart.SelectedDataSeries.SelectedPoint.Data;
                        markerpoint = new Point(rp.X, rp.Y);
                    }
                }


                // Points are queued only when the ShowMarkerOnMap option is shown, so turning that
                // option off stops map updates without changing chart selection.
                if (crossSectionViewModel != null && crossSectionViewModel.Options.ShowMarkerOnMap.IsShown)
                {
                    if (markerpoint != null)
                    {
                        lock (CrossSection.lockerObj)
                        {
                            // A plain Point is built from the nullable one before it is queued
                            // under the lock, shared with DequeueMarkerPoints.
                            Point p = new Point(markerpoint.Value.X, markerpoint.Value.Y);
                            ShowMarkerOnMap_Points.Enqueue(p);
                        }
                        // Enabling an already running timer has no extra effect, so rapid marker
                        // moves within 50 ms are delivered together by one drain.
                        ShowMarkerOnMap_Timer.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Handler for when the color mapping combobox selection has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Combobox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ProfilingBaseVM crossSectionViewModel = DataContext as ProfilingBaseVM;

            if (crossSectionViewModel != null)
            {
                // Columns are located by comparing each header's text with the localised resource
                // string, so renaming a header resource without matching the XAML header leaves
                // the column untouched.
                DataGridColumn visColumn = CrossSectionDataGrid.Columns.FirstOrDefault(x => x.Header.ToString() == Strings.ResourceManager.GetString("CrossSection_ColHdr_IsVisible"));
                if (visColumn != null)
                {
                    // Both the visibility and offset-required columns appear only in line-of-sight
                    // mode and are Hidden otherwise.
                    visColumn.Visibility = crossSectionViewModel.LineOfSightApplicable ? Visibility.Visible : Visibility.Hidden;
                }
                DataGridColumn offsetVisibilityColumn = CrossSectionDataGrid.Columns.FirstOrDefault(x => x.Header.ToString() == Strings.ResourceManager.GetString("CrossSection_ColHdr_OffsetRequired"));
                if (offsetVisibilityColumn != null)
                {
                    offsetVisibilityColumn.Visibility = crossSectionViewModel.LineOfSightApplicable ? Visibility.Visible : Visibility.Hidden;
                }
            }

            // When the combo box has no selection, the first NullDataSeries in the collection is
            // marked selected. The break means at most one is changed.
            if (sender is ComboBox && (sender as ComboBox).SelectedIndex < 0 && crossSectionViewModel != null)
            {
                foreach (NullDataSeries nds in crossSectionViewModel.DataSeriesCollection.OfType<NullDataSeries>())
                {
                    nds.IsSelected = true;
                    break;
                }
            }

            // A newly chosen DataSeries is marked selected on the series itself, not just in the
            // combo box.
            if (e.AddedItems.Count > 0 && e.AddedItems[0] is ChartControl.DataSeries)
            {
                ((ChartControl.DataSeries)e.AddedItems[0]).IsSelected = true;
            }

            if (crossSectionViewModel != null)
            {
                // The profile name is refreshed after selection flags change, so it reflects the
                // series chosen above.
                crossSectionViewModel.UpdateSelectedSeriesProfileName();
            }

            if (crossSectionViewModel != null)
            {
                // Raising DisplayExceptionMessage here makes bindings re-read it after the
                // selection changes.
                crossSectionViewModel.NotifyPropertyChanged(() => crossSectionViewModel.DisplayExceptionMessage);
            }

        }

        /// <summary>
        /// Handler for when the selection in the data grid has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCrossSectionDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid == null)
            {
                return;
            }

            // Only the first added item is scrolled into view. Removals and empty selections leave
            // the scroll position as it is.
            if (e.AddedItems.Count > 0)
            {
                object item = e.AddedItems[0];
                grid.ScrollIntoView(item);
            }
        }

        /// <summary>
        /// Hanlder for when the options button has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOptionsClick(object sender, RoutedEventArgs e)
        {
            ProfilingBaseVM viewModel = DataContext as ProfilingBaseVM;
            if (viewModel != null)
            {
                // Edits go to a clone, so the live view model options stay unchanged until the
                // panel closes with ApplyOptions set. Cancelling simply discards the clone.
                CrossSectionOptions optionsControl = new CrossSectionOptions { Options = viewModel.Options.Clone() };
                optionsControl.Options.DisplayLineOfSightOptions = viewModel.LineOfSightApplicable;
                optionsControl.ClosePanel += (o, arguments) =>
                {
                    // The panel slides back whether or not the options are applied. Assigning
                    // Options replaces the whole object rather than copying fields into it.
                    this.SlidePanelBack(optionsControl, CrossSectionRoot);
                    if (arguments.ApplyOptions)
                    {
                        viewModel.Options = optionsControl.Options;
                    }
                };
                this.SlidePanel(optionsControl, CrossSectionRoot);
            }
        }

        /// <summary>
        /// Slides the panel out to the right and removes it from its parent.
        /// </summary>
        /// <param name="panel">The panel.</param>
        /// <param name="parent">The parent grid.</param>
        private void SlidePanelBack(FrameworkElement panel, Grid parent)
        {
            // The panel is made visible during the 300 ms animation of its left margin from 0 to
            // its own width, which pushes it off to the right.
            panel.Visibility = Visibility.Visible;
            Storyboard storyboard = new Storyboard();
            ThicknessAnimation animation = new ThicknessAnimation(new Thickness(0, 0, 0, 0), new Thickness(panel.ActualWidth, 0, 0, 0), new Duration(new TimeSpan(0, 0, 0, 0, 300)));
            Storyboard.SetTargetProperty(animation, new PropertyPath("Margin"));
            // Hiding and removal wait for Completed, so the panel stays in the grid until the
            // slide has finished.
            storyboard.Completed += (o, args) =>
            {
                panel.Visibility = Visibility.Hidden;
                parent.Children.Remove(panel);
            };
            storyboard.Children.Add(animation);
            panel.BeginStoryboard(storyboard);
        }

        /// <summary>
        /// Adds the panel to its parent and slides it in from the right.
        /// </summary>
        /// <param name="panel">The panel.</param>
        /// <param name="parent">The parent grid.</param>
        private void SlidePanel(FrameworkElement panel, Grid parent)
        {
            // The left margin starts at the parent's width, which places the panel just outside
            // the right edge before it is added.
            panel.Margin = new Thickness(parent.ActualWidth, 0, 0, 0);
            parent.Children.Add(panel);
            // The Z-index is 1000 plus the child count after adding. For example, a grid with 2
            // children plus this panel gives 1003, keeping each newer panel above the older ones.
            panel.SetValue(Panel.ZIndexProperty, 1000 + parent.Children.Count);
            panel.Visibility = Visibility.Visible;
            Storyboard storyboard = new Storyboard();
            ThicknessAnimation animation = new ThicknessAnimation(new Thickness(parent.ActualWidth, 0, 0, 0), new Thickness(0), new Duration(new TimeSpan(0, 0, 0, 0, 300)));
            Storyboard.SetTargetProperty(animation, new PropertyPath("Margin"));
            storyboard.Children.Add(animation);
            panel.BeginStoryboard(storyboard);
        }

        /// <summary>
        /// Handler for when the export button has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExportChartClick(object sender, RoutedEventArgs e)
        {
            // A view model is required before the save dialog is shown. Without one, nothing is
            // exported.
            FileUIEventArgs args = new FileUIEventArgs();
            args.Filters = "Jpeg files|*.jpg|Bmp Files|*.bmp|PNG Files|*.png|Tiff Files|*.tif|Gif Files|*.gif";
            args.Title = Strings.ResourceManager.GetString("CrossSection_ExportChart");

            ProfilingBaseVM viewModel = DataContext as ProfilingBaseVM;
            string filePath = string.Empty;
            if (viewModel != null)
            {
                filePath = FileSystemUtils.SaveFileAs(Strings.ResourceManager.GetString("CrossSection_ExportChart"), "Jpeg files|*.jpg|Bmp Files|*.bmp|PNG Files|*.png|Tiff Files|*.tif|Gif Files|*.gif");
            }
            else
            {
                return;
            }

            // An empty path, from a cancelled dialog, skips rendering altogether.
            if (string.IsNullOrEmpty(filePath) == false)
            {
                // Kepp the bitmap cache off until the window has finished rendering
                CrossSectionChart.UseBitmapCache(false);
                // RenderUi and the cache re-enable are both queued at ApplicationIdle priority.
                // Same-priority operations run in posting order, so the cache comes back on only
                // after the image has been written.
                Dispatcher.BeginInvoke(new Action<string>(RenderUi), System.Windows.Threading.DispatcherPriority.ApplicationIdle, filePath);
                Dispatcher.BeginInvoke(new Action(() => CrossSectionChart.UseBitmapCache(true)), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// Renders the UI.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        private void RenderUi(string fileName)
        {
            // The exported image covers ChartGridRoot's descendant bounds.
            var viz = ChartGridRoot;
            Rect size = VisualTreeHelper.GetDescendantBounds(viz);
            // The bitmap is six times the bounds in pixels at 576 DPI, which is six times 96. For
            // example, 400×300 bounds give a 2400×1800 image that still measures 400×300
            // device-independent units.
            RenderTargetBitmap renderTarget = new RenderTargetBitmap((int)(6 * size.Width), (int)(6 * size.Height), 576, 576, PixelFormats.Pbgra32);
            DrawingVisual backgroundVisual = new DrawingVisual();
            using (DrawingContext drawingContext = backgroundVisual.RenderOpen())
            {
                // A white background is drawn first so that transparent parts of the chart are not
                // left transparent in formats such as JPEG.
                drawingContext.DrawRectangle(Brushes.White, null, new Rect(new Point(0, 0), size.Size));
            }
            renderTarget.Render(backgroundVisual);

            // Both header panels are collapsed while the chart is drawn into the bitmap and made
            // visible again straight afterwards.
            ChartHeaderLeftPanel.Visibility = Visibility.Collapsed;
            ChartHeaderRightPanel.Visibility = Visibility.Collapsed;

            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext drawingContext = visual.RenderOpen())
            {
                VisualBrush renderBrush = new VisualBrush(viz)
                {
                    Transform = new ScaleTransform(0.25, 0.25),
                    AlignmentY = AlignmentY.Top
                };

                // The chart is painted through a VisualBrush onto a rectangle four times the
                // bounds, with the brush scaled to a quarter and aligned to the top.
                drawingContext.DrawRectangle(renderBrush, null, new Rect(new Point(0, 0), new Size(size.Size.Width * 4, size.Size.Height * 4)));
            }
            renderTarget.Render(visual);

            ChartHeaderLeftPanel.Visibility = Visibility.Visible;
            ChartHeaderRightPanel.Visibility = Visibility.Visible;

            string extension = System.IO.Path.GetExtension(fileName);
            // GetExtension returns null only for a null path, so this guard returns without
            // writing.
            if (extension == null)
            {
                return;
            }

            // The extension is lowercased, so ".PNG" also matches. An extension not in the list
            // falls through, and no file is written.
            switch (extension.ToLower())
            {
                case ".bmp":
                    {
                        WriteImage(fileName, renderTarget, new BmpBitmapEncoder());
                        break;
                    }

                case ".gif":
                    {
                        WriteImage(fileName, renderTarget, new GifBitmapEncoder());
                        break;
                    }

                case ".png":
                    {
                        WriteImage(fileName, renderTarget, new PngBitmapEncoder());
                        break;
                    }

                case ".jpg":
                    {
                        WriteImage(fileName, renderTarget, new JpegBitmapEncoder());
                        break;
                    }

                case ".tif":
                    {
                        WriteImage(fileName, renderTarget, new TiffBitmapEncoder());
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes the image.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="bitmap">The bitmap.</param>
        /// <param name="encoder">The encoder.</param>
        private static void WriteImage(string fileName, BitmapSource bitmap, BitmapEncoder encoder)
        {
            // A single frame holding the full render is written. File.Create replaces an existing
            // file of the same name.
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (Stream fileStream = File.Create(fileName))
            {
                encoder.Save(fileStream);
            }
        }

        /// <summary>
        /// Event Handler for when the export button on the grid has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportDataGrid_OnClick(object sender, RoutedEventArgs e)
        {
            FileUIEventArgs args = new FileUIEventArgs();
            args.Filters = FileSystemUtils.ConstructFileTypeFilter(
                new[] { FileSystemUtils.FileTypeFilters.GridCSVTAB, FileSystemUtils.FileTypeFilters.CommaDelimitedTextFile }, false);

            // The grid is exported only when the DataContext is a ProfilingBaseVM, and the save
            // dialog is not shown otherwise.
            if (!(DataContext is ProfilingBaseVM))
            {
                return;
            }

            string fileName = FileSystemUtils.SaveFileAs(Strings.ResourceManager.GetString("Cross_Section_Save_Grid_Data"), args.Filters);
            Encoding utf8 = Encoding.UTF8; // set to default UTF-8 for TeltaTro

            // BodyName for UTF-8 is "utf-8", the encoding name handed to the TAB registration.
            string utf8Encoding = utf8.BodyName;

            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // Only the ".csv" comparison lowercases the name first.
            if (fileName.ToLower().EndsWith(".csv")) // Save to CSV
            {
                SaveToCSV(fileName, utf8);
            }
            else if (fileName.EndsWith(".tab")) // Save a CSV, then register it.
            {
                // The last four characters are swapped to build the companion file, for example
                // "profile.tab" becomes "profile.csv". The CSV is written there, and the TAB is
                // registered against it only if SaveToCSV returns true.
                string csvFile = fileName.Substring(0, fileName.Length - 4) + ".csv";
                if (SaveToCSV(csvFile, utf8))
                {
                    TeltaTro.RasterEngine.OM.MiMapBasicUtility.RegisterFileToTab(csvFile, fileName, utf8Encoding);
                }
            }
        }

        /// <summary>
        /// Keeps only letters and digits and turns each run of other characters that comes before a
        /// letter or digit into one underscore. For example, "a--b c" gives "a_b_c", "--ab" gives
        /// "_ab", and trailing characters such as in "ab!" are dropped, giving "ab".
        /// </summary>
        private string FormatStringForSplChar(string inputStr)
        {
            StringBuilder formattedStrBuilder = new StringBuilder();

            bool previousCharWasSpecial = false;
            foreach (var c in inputStr)
            {
                if (Char.IsLetterOrDigit(c))
                {
                    if (previousCharWasSpecial)
                    {
                        previousCharWasSpecial = false;
                        formattedStrBuilder.Append("_");
                    }
                    formattedStrBuilder.Append(c);
                }
                else
                {
                    previousCharWasSpecial = true;
                }
            }

            return formattedStrBuilder.ToString();
        }

        /// <summary>
        /// Handler for when the Select menu has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemSelect_OnClick(object sender, RoutedEventArgs e)
        {
            // Each menu item only sets the cursor selector index, which is 0 to 4 for select, pan,
            // zoom in, zoom out and zoom to selection. The selector's own change handling applies
            // the mode.
            CursorSelector.SelectedIndex = 0;
        }

        /// <summary>
        /// Handler for when the Pan menu has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemPan_OnClick(object sender, RoutedEventArgs e)
        {
            CursorSelector.SelectedIndex = 1;
        }

        /// <summary>
        /// Handler for when the Zoom In menu has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemZoomIn_OnClick(object sender, RoutedEventArgs e)
        {
            CursorSelector.SelectedIndex = 2;
        }

        /// <summary>
        /// Handler for when the Zoom Out menu has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemZoomOut_OnClick(object sender, RoutedEventArgs e)
        {
            CursorSelector.SelectedIndex = 3;
        }

        /// <summary>
        /// Handler for when the Zoom to Selection menu has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemZoomToSelection_OnClick(object sender, RoutedEventArgs e)
        {
            CursorSelector.SelectedIndex = 4;
        }

        private void LockProfileButton_OnClick(object sender, RoutedEventArgs e)
        {
            ProfilingBaseVM viewModel = DataContext as ProfilingBaseVM;

            if (viewModel == null)
            {
                return;
            }

            // An indeterminate IsChecked of null counts as unlocked.
            viewModel.ProfilesLocked = LockProfileButton.IsChecked.GetValueOrDefault() ? true : false;
        }
        #endregion Event handlers
    }
}
