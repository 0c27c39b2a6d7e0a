using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using TeltaTro.Events;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.Addin
{
    /// <summary>
    /// The raster add-in the host loads: on Initialize it starts the object model's host notifications and
    /// builds the Raster tab (AddInRibbon); it keeps the list of open rasters as tables open and close; on Unload it
    /// removes them again. Its MapBasic program calls
    /// <see cref="OnObjSelChange"/> when the selected objects change.
    /// </summary>
    public class RasterAddIn : MiProAddInBase
    {
        /// <summary>The temporary table that holds the profile marker.</summary>
        private const string MarkerTable = "RasterProfileMarker";

        private AddInRibbon _addInRibbon;
        private bool _objSelChangeHandlerEnabled;
        private string _markerSymbol = "Symbol (34, 16711680, 12)";
        private bool _markerTableOpen;

        /// <summary>Raised when the host's selected objects change, while the handler is enabled.</summary>
        public event EventHandler<MiObjSelChangeEventArgs> MiObjSelChange;

        /// <summary>The ids of the objects the profile tools track, by their key.</summary>
        public Dictionary<int, int> ObjectIdDict { get; } = new Dictionary<int, int>();

        public override void Initialize(IGartaTix teltaTroApplication, string mbxName)
        {
            base.Initialize(teltaTroApplication, mbxName);
            MiApplication.MiAppEvents = TeltaTroEvents.InitializeEvents(teltaTroApplication, ThisApplication);

            MiApplication.MiAppEvents.FrontWindowChanged += MiUtility.Instance.OnFrontWindowChanged;
            MiApplication.MiAppEvents.LayerSelectionChanged += MiUtility.Instance.OnLayerSelectionChanged;
            MiApplication.MiAppEvents.CloseAllExecuted += MiUtility.Instance.OnCloseAllExecuted;
            MiApplication.MiAppEvents.TableOpened += OnTableOpened;
            MiApplication.MiAppEvents.TableClosed += OnTableClosed;
            MiApplication.MiAppEvents.CloseAllExecuted += OnCloseAllExecuted;
            UpdateOpenRasters(null);

            _addInRibbon = new AddInRibbon(this);
            _addInRibbon.AddRasterTab();
        }

        public override void Unload()
        {
            if (_addInRibbon != null)
            {
                _addInRibbon.CleanUp();
                _addInRibbon = null;
            }
            if (MiApplication.MiAppEvents != null)
            {
                MiApplication.MiAppEvents.FrontWindowChanged -= MiUtility.Instance.OnFrontWindowChanged;
                MiApplication.MiAppEvents.LayerSelectionChanged -= MiUtility.Instance.OnLayerSelectionChanged;
                MiApplication.MiAppEvents.CloseAllExecuted -= MiUtility.Instance.OnCloseAllExecuted;
                MiApplication.MiAppEvents.TableOpened -= OnTableOpened;
                MiApplication.MiAppEvents.TableClosed -= OnTableClosed;
                MiApplication.MiAppEvents.CloseAllExecuted -= OnCloseAllExecuted;
            }
            base.Unload();
        }

        /// <summary>
        /// Makes the add-in's raster list (GlobalRasterContainer, ViewModelBase.RasterItems) hold the image files of
        /// the host's open raster tables, leaving out the table <paramref name="closingAlias"/>.
        /// </summary>
        public static void UpdateOpenRasters(string closingAlias)
        {
            UI.ViewModels.CommonVM.GlobalRasterContainer.UpdateOpenRasters(MiUtility.Instance.TableList
                .Where(t => t.IsRasterImage && !string.Equals(t.TableAlias, closingAlias, StringComparison.OrdinalIgnoreCase))
                .Select(t => t.ImageFileName));
        }

        private void OnTableOpened(object sender, TableEventArgs e)
        {
            UpdateOpenRasters(null);
        }

        private void OnTableClosed(object sender, TableEventArgs e)
        {
            UpdateOpenRasters(e.TableAlias);
        }

        private void OnCloseAllExecuted(object sender, EventArgs e)
        {
            UpdateOpenRasters(null);
        }

        /// <summary>
        /// Records a docked panel's window, and tells the panel its window id.
        /// </summary>
        public void AddToAddinWindowList(MiWindow window)
        {
            AddInWindowInfoList.Add(window);
            UserControl panel;
            if (RasterUserControlList.TryGetValue(window.WindowType, out panel) && panel is BaseControl)
            {
                ((BaseControl)panel).WindowId = window.WindowId;
            }
        }

        /// <summary>
        /// Turns the handling of the host's object-selection changes on or off.
        /// </summary>
        public void EnableObjSelChangeHandler(bool enable)
        {
            _objSelChangeHandlerEnabled = enable;
        }

        /// <summary>
        /// Called by the add-in's MapBasic program when the selected objects change.
        /// </summary>
        /// <param name="selectionType">The kind of change (0: none)</param>
        public void OnObjSelChange(int selectionType)
        {
            if (_objSelChangeHandlerEnabled)
            {
                MiObjSelChange?.Invoke(this, new MiObjSelChangeEventArgs(selectionType));
            }
        }

        /// <summary>
        /// Sets the style of the profile marker: symbol code, size in points and colour.
        /// </summary>
        public void ChangeSymbolStyle(int symbolCode, double size, byte red, byte green, byte blue)
        {
            var color = (red << 16) + (green << 8) + blue;
            _markerSymbol = string.Format(CultureInfo.InvariantCulture, "Symbol ({0}, {1}, {2})", symbolCode, color, (int)Math.Round(size));
        }

        /// <summary>
        /// Shows the profile marker at <paramref name="point"/> in the front map window (null: removes it).
        /// </summary>
        public void ShowMarkerOnMap(MiPoint point)
        {
            if (_markerTableOpen)
            {
                MiMapBasicUtility.ExecuteMapBasicCommand("Delete From " + MarkerTable);
            }
            if (point == null)
                return;

            var frontWindow = MiMapBasicUtility.GetFrontWindowId;
            if (string.IsNullOrEmpty(frontWindow) || frontWindow == "0")
                return;

            if (!_markerTableOpen)
            {
                MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Create Table {0} (ID Integer) File TempFileName$(\"\") CoordSys Window {1}", MarkerTable, frontWindow));
                MiMapBasicUtility.ExecuteMapBasicCommand("Create Map For " + MarkerTable + " CoordSys Window " + frontWindow);
                MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Add Map Window {0} Layer {1}", frontWindow, MarkerTable));
                _markerTableOpen = true;
            }
            MiMapBasicUtility.ExecuteMapBasicCommand("Set CoordSys Window " + frontWindow);
            MiMapBasicUtility.ExecuteMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "Insert Into {0} (ID, Obj) Values (1, CreatePoint({1}, {2}))", MarkerTable, point.X, point.Y));
            MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Display Global Global {2}", frontWindow, MarkerTable, _markerSymbol));
        }
    }
}
