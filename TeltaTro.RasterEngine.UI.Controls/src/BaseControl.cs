/*
 * Base WPF user control that services dialog requests raised by its view model and highlights the
 * clicked row of a property panel. When the data context changes, it subscribes static handlers to
 * the view model's file-browse, save-as and message requests. Those handlers show an open or save
 * dialog or a message box and write the user's choice back into the same event args object, which
 * the raiser reads after the event returns. A left-button press climbs the visual tree from the
 * clicked element to the nearest DockPanel or to an element carrying the attached display text. It
 * then shades that panel, clears the previous one and passes the row's description to an
 * overridable hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using System.Linq;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// All Raster UI controls in TeltaTro.RasterEngine.UI.Controls inherits basecontrols
    /// and this class provides all basic events needed for all raster UI controls
    /// </summary>
    public class BaseControl : UserControl
    {
        #region Public events

        public EventHandler CloseEventHandler;

        #endregion

        #region Variables

        private string _controlName;
        /// <summary>
        /// Last DockPanel shaded by a click; its background is reset to white when another panel is
        /// selected.
        /// </summary>
        private DependencyObject PrevClick; //previous click dependency 
        /// <summary>
        /// Remaining parent steps FindDockPanel may take; it is reset to 50 before each climb so
        /// the recursion depth stays bounded.
        /// </summary>
        private int numoftries;

        #endregion

        #region Properties

        /// <summary>
        /// To set a display text which can be shown as code behind in UI horizontal datapanel
        /// </summary>
        public static readonly DependencyProperty PropertyDisplayTextProperty = DependencyProperty.RegisterAttached("PropertyDisplayText", typeof(string), typeof(BaseControl), new FrameworkPropertyMetadata((string)null));

        /// <summary>
        /// Attached-property accessors. FindDockPanel treats any element with non-empty display
        /// text as the target of a click and forwards that text to FindDescriptionTextBlock.
        /// </summary>
        public static void SetPropertyDisplayText(UIElement element, string value)
        {
            element.SetValue(PropertyDisplayTextProperty, value);
        }

        public static string GetPropertyDisplayText(UIElement element)
        {
            return (string)element.GetValue(PropertyDisplayTextProperty);
        }

        /// <summary>
        /// Keeps the WPF Name in step with the stored name, so setting ControlName also renames the
        /// element. The field is assigned before Name, so a value the Name setter rejects still
        /// ends up stored in the field.
        /// </summary>
        public string ControlName
        {
            get
            {
                return _controlName;
            }
            set
            {
                _controlName = value;
                Name = value;
            }
        }

        /// <summary>
        /// Identifier handed to MiMapBasicUtility on each left click to mark the hosting window
        /// active.
        /// </summary>
        public int WindowId { get; set; }

        #endregion

        /// <summary>
        /// Hooks DataContextChanged so request handlers are attached whenever a view model is
        /// assigned, and gives every derived control a one-pixel silver border by default.
        /// </summary>
        protected BaseControl()
        {
            this.DataContextChanged += UserControl_DataContextChanged;
            BorderThickness = new Thickness(1);
            BorderBrush = Brushes.Silver;
        }

       
        /// <summary>
        /// Virtual so derived controls can intercept the change; the default routes to
        /// UserControlDataContextChanged with the default process name.
        /// </summary>
        protected virtual void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UserControlDataContextChanged();
        }

        /// <summary>
        /// Shows an open-file dialog configured from args and writes the outcome back into args. A
        /// caller-supplied Filters string wins; otherwise the filter lists readable raster formats,
        /// narrowed to SupportedRasterFieldTypes when that is given. CurrentPath seeds both the
        /// file name and the starting folder.
        /// </summary>
        private static void BrowseFile(FileUIEventArgs args)
        {
            // RequestedPath is cleared up front so that a cancel with no CurrentPath leaves it
            // empty rather than holding a value from an earlier request.
            if (args != null)
                args.RequestedPath = string.Empty;

            // The GeoTIFF-plus-all filter set here is replaced below in both branches of the
            // filter choice.
            var dialogBox = new Microsoft.Win32.OpenFileDialog()
            {
                Filter =
                    FileSystemUtils.ConstructFileTypeFilter(new[] { FileSystemUtils.FileTypeFilters.GeoTIFF_GeoTIFF_tif_tiff,
                    FileSystemUtils.FileTypeFilters.All }, false)
            };

            if (string.IsNullOrEmpty(args.Filters))
            {
                string filter;
                if (args.SupportedRasterFieldTypes != null)
                    RasterFileDriverUtil.GetAllReadFormatsDrivers(args.SupportedRasterFieldTypes, out filter);
                else
                    RasterFileDriverUtil.GetAllReadFormatsDrivers(out filter);
                dialogBox.Filter = filter;
            }
            else if (!string.IsNullOrEmpty(args.Filters))
                dialogBox.Filter = args.Filters;

            // Localized default title, overridden by a non-empty args.Title.
            dialogBox.Title = UI.Resources.Strings.ResourceManager.GetString("Title_OpenRasterFile");
            if (!string.IsNullOrEmpty(args.Title))
                dialogBox.Title = args.Title;

            if (!string.IsNullOrEmpty(args.CurrentPath))
            {
                dialogBox.FileName = System.IO.Path.GetFileName(args.CurrentPath);
                dialogBox.InitialDirectory = System.IO.Path.GetDirectoryName(args.CurrentPath);
            }

            // With Multiselect on, RequestedPaths carries every chosen file while RequestedPath
            // holds the first.
            dialogBox.Multiselect = args.Multiselect;
            bool? result = dialogBox.ShowDialog();
            if (result == true)
            {
                args.RequestedPath = dialogBox.FileName;
                args.RequestedPaths = dialogBox.FileNames;
            }
            else
            {
                // Cancel is flagged, and RequestedPath falls back to CurrentPath so the caller
                // keeps its previous selection.
                args.IsCancelled = true;
                if (!string.IsNullOrEmpty(args.CurrentPath))
                    args.RequestedPath = args.CurrentPath;
            }
        }

        /// <summary>
        /// Shows a save dialog whose filter lists writable formats for the requested driver or
        /// field type, and preselects the filter entry that matches the current driver or file
        /// extension. After a successful save, it maps the chosen filter entry back to a driver ID
        /// stored in args.DriverID.
        /// </summary>
        private static void SaveFile(FileUIEventArgs args)
        {
            var dialogBox = new Microsoft.Win32.SaveFileDialog
            {
                Filter =
                    FileSystemUtils.ConstructFileTypeFilter(new[] { FileSystemUtils.FileTypeFilters.MRR_MultiResolutionRaster_mrr,
                        FileSystemUtils.FileTypeFilters.All }, false)
            };

            IList<IO.RasterDriver> drivers = null;
            string filters = "";
            // Any failure while building the filter, including a field-type name Enum.Parse cannot
            // match case-insensitively, falls back to all write filters. In that case drivers
            // stays null.
            try
            {
                // Precedence: the two generic driver IDs combine the driver with RasterFieldType;
                // otherwise RasterFieldType, then OverrideFieldType, narrows the list by field
                // type; with none of these set, all write filters are used.
                if (!string.IsNullOrEmpty(args.RequestedDriverID)
                    && (args.RequestedDriverID == "MI_GDAL_GENERIC" ||
                        args.RequestedDriverID == "MI_GDAL_ENVI_DAT"))
                {
                    var rasterTypeSelected = (RasterFieldType)Enum.Parse(typeof(RasterFieldType), args.RasterFieldType, true);
                    drivers = RasterFileDriverUtil.GetAllWriteFormatsDrivers(args.RequestedDriverID, rasterTypeSelected, out filters);
                }
                else if (!string.IsNullOrEmpty(args.RasterFieldType))
                    drivers = RasterFileDriverUtil.GetAllWriteFormatsDrivers((RasterFieldType)Enum.Parse(typeof(RasterFieldType), args.RasterFieldType, true), out filters);
                else if (!string.IsNullOrEmpty(args.OverrideFieldType))
                    drivers = RasterFileDriverUtil.GetAllWriteFormatsDrivers((RasterFieldType)Enum.Parse(typeof(RasterFieldType), args.OverrideFieldType, true), out filters);
                else
                    filters = IO.RasterDriverUtil.GetWriteFileFilters();

                dialogBox.Filter = filters;
            }
            catch (Exception)
            {
                dialogBox.Filter = IO.RasterDriverUtil.GetWriteFileFilters();
            }

            // A caller-supplied filter replaces whatever was built above, including the fallback
            // from the catch.
            if (!string.IsNullOrEmpty(args.Filters))
                dialogBox.Filter = args.Filters;

            dialogBox.Title = UI.Resources.Strings.ResourceManager.GetString("Title_SaveFileAs");
            if (!string.IsNullOrEmpty(args.Title))
                dialogBox.Title = args.Title;
            dialogBox.OverwritePrompt = args.OverwritePrompt;

            if (!string.IsNullOrEmpty(args.CurrentPath))
            {
                dialogBox.FileName = System.IO.Path.GetFileName(args.CurrentPath);
                dialogBox.InitialDirectory = System.IO.Path.GetDirectoryName(args.CurrentPath);

                // Filter strings alternate description and pattern, as in "A (*.a)|*.a|B
                // (*.b)|*.b", so item i belongs to entry (i / 2) + 1 of the dialog's one-based
                // FilterIndex.
                var filterItemList = dialogBox.Filter.Split(new[] { '|' });
                if (drivers != null)
                {
                    var supportedDriver = drivers.FirstOrDefault(v => v.ID == args.DriverID);
                    // When the driver is not among the field-type drivers, the override field type
                    // is tried. Only the driver list is refreshed here; the dialog filter keeps
                    // the entries built above.
                    if (supportedDriver == null && !string.IsNullOrEmpty(args.OverrideFieldType))
                    {
                        drivers = RasterFileDriverUtil.GetAllWriteFormatsDrivers((RasterFieldType)Enum.Parse(typeof(RasterFieldType), args.OverrideFieldType, true), out filters);
                        supportedDriver = drivers.FirstOrDefault(v => v.ID == args.DriverID);
                    }

                    if (supportedDriver != null)
                    {
                        int i =
                    filterItemList.ToList().FindIndex(v => v.Contains(supportedDriver.Capabilities.Name));
                        // Worked case: a match at item 2 (the description of B) or item 3 (the
                        // pattern of B) gives 2/2+1 = 3/2+1 = 2. Items 0 and 1, and no match (-1),
                        // all select the first entry.
                        if (i > 1)
                            dialogBox.FilterIndex = ((i / 2) + 1);
                        else
                            dialogBox.FilterIndex = 1;
                    }
                }
                else if (!string.IsNullOrEmpty(dialogBox.Filter))
                {
                    // Without a driver list, the extension of the current file name picks the
                    // entry, using the same index arithmetic.
                    string ext = System.IO.Path.GetExtension(dialogBox.FileName);
                    if (!string.IsNullOrEmpty(ext))
                    {
                        int i = filterItemList.ToList().FindIndex(v => v.Contains(ext));
                        if (i > 1)
                            dialogBox.FilterIndex = ((i / 2) + 1);
                        else
                            dialogBox.FilterIndex = 1;

                    }
                }
            }

            bool? result = dialogBox.ShowDialog();
            if (result == true)
            {
                args.RequestedPath = dialogBox.FileName;
                //Update the driver info from the selected filter
                if (!string.IsNullOrEmpty(dialogBox.Filter))
                {
                    // FilterIndex is one-based, so FilterIndex * 2 - 2 is the description item of
                    // the chosen entry; for entry 2 that is item 2.
                    var driverDescription = dialogBox.Filter.Split('|')[dialogBox.FilterIndex * 2 - 2];
                    // Only descriptions with text before a '(' are mapped. The text before the
                    // last '(' is trimmed and matched as a substring of each write driver's
                    // capability name, and the first hit sets DriverID. With no hit, DriverID
                    // keeps its earlier value.
                    if (driverDescription.IndexOf('(') > 0)
                    {
                        var desc = driverDescription.Substring(0, driverDescription.LastIndexOf('('));
                        drivers = RasterFileDriverUtil.GetAllWriteFormatsDrivers(out filters);
                        if (drivers != null)
                        {
                            var d = drivers.FirstOrDefault(v => v.Capabilities.Name.Contains(desc.Trim()));
                            if (d != null)
                            {
                                args.DriverID = d.ID;
                                return;
                            }
                        }

                    }
                }
            }
            else
            {
                args.IsCancelled = true;
                if (!string.IsNullOrEmpty(args.CurrentPath))
                    args.RequestedPath = args.CurrentPath;
            }
        }

        /// <summary>
        /// Static handlers compare equal across control instances. The remove-then-add in
        /// UserControlDataContextChanged therefore keeps at most one subscription per view model
        /// event, even when several controls share a view model. Event args of other types are
        /// ignored.
        /// </summary>
        protected static void viewModel_RequestFileBrowser(object sender, EventArgs e)
        {
            var args = e as FileUIEventArgs;

            if (args != null)
                BrowseFile(args);
        }

        public static void viewModel_RequestFileSaveAs(object sender, EventArgs e)
        {
            var args = e as FileUIEventArgs;

            if (args != null)
                SaveFile(args);
        }

        /// <summary>
        /// Shows a blocking message box and maps the pressed button back into args.Result. The
        /// caption defaults to the localized title only when args.Caption is null, so an empty
        /// caption is kept.
        /// </summary>
        public static void viewModel_RequestMessageDisplay(object sender, EventArgs e)
        {
            var args = e as MessageUIEventArgs;

            if (args != null)
            {
                string caption = UI.Resources.Strings.ResourceManager.GetString("TeltaTro_Raster_Title");
                if (args.Caption != null)
                    caption = args.Caption;

                // Buttons default to OK, and unmatched values keep OK. The image defaults to Error
                // for any unmatched value.
                MessageBoxButton messageboxbutton = MessageBoxButton.OK;
                if (args.Buttons == MessageUIButton.OKCANCEL)
                    messageboxbutton = MessageBoxButton.OKCancel;
                if (args.Buttons == MessageUIButton.YESNO)
                    messageboxbutton = MessageBoxButton.YesNo;
                else if (args.Buttons == MessageUIButton.YESNOCANCEL)
                    messageboxbutton = MessageBoxButton.YesNoCancel;

                MessageBoxImage mbimage = MessageBoxImage.Error;

                switch (args.Image)
                {
                    case MessageBoxUIImage.Error:
                        mbimage = MessageBoxImage.Error;
                        break;
                    case MessageBoxUIImage.Information:
                        mbimage = MessageBoxImage.Information;
                        break;
                    case MessageBoxUIImage.Warning:
                        mbimage = MessageBoxImage.Warning;
                        break;
                    case MessageBoxUIImage.Question:
                        mbimage = MessageBoxImage.Question;
                        break;
                    default:
                        mbimage = MessageBoxImage.Error;
                        break;
                }

                MessageBoxResult msgResult = MessageBox.Show(args.Message, caption, messageboxbutton, mbimage);

                // The five standard results map one to one onto MessageUIEventResult, which the
                // raiser reads after the event returns.
                if (msgResult == MessageBoxResult.Cancel)
                    args.Result = MessageUIEventResult.CANCEL;
                if (msgResult == MessageBoxResult.No)
                    args.Result = MessageUIEventResult.NO;
                if (msgResult == MessageBoxResult.None)
                    args.Result = MessageUIEventResult.NONE;
                if (msgResult == MessageBoxResult.OK)
                    args.Result = MessageUIEventResult.OK;
                if (msgResult == MessageBoxResult.Yes)
                    args.Result = MessageUIEventResult.YES;
            }
        }

        /// <summary>
        /// Hook for derived controls, called by FindDockPanel with the display text or DockPanel
        /// tag of the clicked row; the base does nothing.
        /// </summary>
        protected virtual void FindDescriptionTextBlock(string desc)
        {
        }

        /// <summary>
        /// Attaches the static request handlers to the new data context. A ViewModelBase gets the
        /// file browse, save-as and message handlers, while a BaseVm gets only the message handler.
        /// Each handler is removed before it is added, so repeated data-context changes to the same
        /// view model do not stack subscriptions.
        /// </summary>
        protected virtual void UserControlDataContextChanged(string processname="")
        {
            ViewModelBase vm = null;
            if (DataContext is ViewModelBase)
                vm = DataContext as ViewModelBase;

            if (vm != null)
            {
                vm.RequestFileBrowser -= viewModel_RequestFileBrowser;
                vm.RequestFileBrowser += viewModel_RequestFileBrowser;

                vm.RequestFileSaveAs -= viewModel_RequestFileSaveAs;
                vm.RequestFileSaveAs += viewModel_RequestFileSaveAs;

                vm.RequestMessageDisplay -= viewModel_RequestMessageDisplay;
                vm.RequestMessageDisplay += viewModel_RequestMessageDisplay;
            }
            else if (DataContext is BaseVm)
            {
                var baseVm = DataContext as BaseVm;
                baseVm.RequestMessageDisplay -= viewModel_RequestMessageDisplay;
                baseVm.RequestMessageDisplay += viewModel_RequestMessageDisplay;
            }
        }

        /// <summary>
        /// On an input-file change, raises PropertyChanged for every public property of the view
        /// model except those typed SelectorFileUploadVM, so their bindings re-read their values.
        /// </summary>
        protected void vm_InputFileSelectionChanged(object sender, EventArgs<string> e)
        {
            var vm = DataContext as ViewModelBase;
            if (vm != null)
            {
                foreach (PropertyDescriptor propDescriptor in TypeDescriptor.GetProperties(vm.GetType()))
                {
                    if (propDescriptor.PropertyType != typeof(SelectorFileUploadVM))
                        vm.NotifyPropertyChanged(propDescriptor.Name);
                }
            }
        }

        /// <summary>
        /// Climbs from v towards the root, one parent per recursive call. It stops at the first
        /// element carrying display text (forwarding that text and returning the element), at a
        /// DockPanel matched by its ToString text, when the parent is null, or when numoftries runs
        /// out. Example: with numoftries at 50 and no match, it returns the ancestor 50 steps up.
        /// </summary>
        protected DependencyObject FindDockPanel(DependencyObject v)
        {
            DependencyObject dok = v;
            
            if (dok is UIElement && !string.IsNullOrEmpty(GetPropertyDisplayText(dok as UIElement)))
            {

                FindDescriptionTextBlock(GetPropertyDisplayText(dok as UIElement));
                return dok;
            }

            //This is time consuming, must limit the recursion times
            else if (dok != null && dok.ToString() != "System.Windows.Controls.DockPanel" && numoftries > 0)
            {
                numoftries--;
                dok = System.Windows.Media.VisualTreeHelper.GetParent(dok);

                // The recursive result is returned, so the caller tests the level where the climb
                // stopped.
                if (dok != null)
                    return FindDockPanel(dok);
            }


            // Reached without recursing only at a DockPanel, at a null object, or when the budget
            // is spent. A DockPanel's Tag, when set, is passed to the hook as its description.
            var dp = dok as DockPanel;
            if (dp != null && dp.Tag != null)
            {
                FindDescriptionTextBlock(dp.Tag.ToString());
            }
            return dok;
        }

        /// <summary>
        /// Shades the clicked panel and activates the host window before normal handling; as a
        /// preview (tunneling) override, this runs before child controls see the press.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            var v = e.OriginalSource as Visual;
            if (v != null)
            {
                //Limit the recursion when walking up the visual tree
                numoftries = 50;
                var dok = FindDockPanel(v);

                // Only an actual DockPanel is shaded; an element found through its display text is
                // not. The previous panel is reset to white and the new one gets a light lavender
                // background.
                if (dok != null && dok.ToString() == "System.Windows.Controls.DockPanel")
                {
                    if (PrevClick != null)
                    {    ((DockPanel)PrevClick).Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));                    }

                    ((DockPanel)dok).Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 230, 230, 250));
                    PrevClick = (DockPanel)dok;
                }
            }

            // Activation failures are swallowed so the click still reaches base handling and the
            // controls below.
            try
            {
                if (!MiMapBasicUtility.IsUserControlActive(WindowId))
                    MiMapBasicUtility.SetUserControlActive(WindowId);
            }
            catch (Exception)
            {
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
        }
    }
}
