using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// The host's open tables, map windows and selected layers as the add-in sees them, and the
    /// window/selection/close-all notifications the add-in hands on to its parts.
    /// </summary>
    public class MiUtility
    {
        private static readonly MiUtility _instance = new MiUtility();
        private readonly Dictionary<string, MiTable> _tables = new Dictionary<string, MiTable>(StringComparer.OrdinalIgnoreCase);
        private List<Tuple<int, List<int>>> _selectedLayers = new List<Tuple<int, List<int>>>();

        private MiUtility()
        {
        }

        public static MiUtility Instance
        {
            get { return _instance; }
        }

        /// <summary>Raised when the host's front window changes.</summary>
        public event EventHandler<IWindowInfo> FrontWindowChangedEvent;

        /// <summary>Raised after the selected layers changed (SelectedLayers holds the new selection).</summary>
        public event EventHandler LayerSelectionChangedEvent;

        /// <summary>Raised when the host closed all tables.</summary>
        public event EventHandler ClosedAllTablesEvent;

        /// <summary>
        /// The open tables (NumTables() of them, TableInfo code 1 gives each alias). A table keeps its MiTable
        /// (and what it read) while it stays open.
        /// </summary>
        public IList<IMiTable> TableList
        {
            get
            {
                var list = new List<IMiTable>();
                int count;
                int.TryParse(MiMapBasicUtility.EvalMapBasicCommand("NumTables()"), out count);
                var aliases = new List<string>();
                for (int i = 1; i <= count; i++)
                {
                    var alias = MiMapBasicUtility.EvalMapBasicCommand(string.Format("TableInfo({0},{1})", i, 1));
                    if (string.IsNullOrEmpty(alias))
                        continue;
                    MiTable table;
                    if (!_tables.TryGetValue(alias, out table))
                    {
                        table = new MiTable(alias);
                        _tables.Add(alias, table);
                    }
                    aliases.Add(alias);
                    list.Add(table);
                }
                foreach (var closed in _tables.Keys.Where(k => !aliases.Contains(k, StringComparer.OrdinalIgnoreCase)).ToList())
                {
                    _tables.Remove(closed);
                }
                return list;
            }
        }

        /// <summary>
        /// The open map windows (NumWindows() windows, WindowInfo code 3 is 1 for a map).
        /// </summary>
        public IList<IMiWindow> WindowList
        {
            get
            {
                var list = new List<IMiWindow>();
                int count;
                int.TryParse(MiMapBasicUtility.EvalMapBasicCommand("NumWindows()"), out count);
                for (int i = 1; i <= count; i++)
                {
                    int windowId;
                    if (!int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("WindowID({0})", i)), out windowId) || windowId == 0)
                        continue;
                    if (MiMapBasicUtility.EvalMapBasicCommand(string.Format("WindowInfo({0},{1})", windowId, 3)) != "1")
                        continue;
                    list.Add(new MiWindow(windowId));
                }
                return list;
            }
        }

        /// <summary>
        /// The selected layers per map window: the window id and its selected layer numbers.
        /// </summary>
        public IList<Tuple<int, List<int>>> SelectedLayers
        {
            get { return _selectedLayers; }
        }

        /// <summary>
        /// The front window if it is a map window, else null.
        /// </summary>
        public IMiWindow CurrentActiveWindow
        {
            get
            {
                int windowId;
                if (!int.TryParse(MiMapBasicUtility.GetFrontWindowId, out windowId) || windowId == 0)
                    return null;
                return WindowList.FirstOrDefault(w => w.WindowId == windowId);
            }
        }

        /// <summary>
        /// The host's front window changed.
        /// </summary>
        public void OnFrontWindowChanged(object sender, IWindowInfo e)
        {
            FrontWindowChangedEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// The host's layer selection changed: keeps the selected layers (-1: none in that window) and tells the
        /// add-in's parts.
        /// </summary>
        public void OnLayerSelectionChanged(object sender, LayerSelectionEventArgs e)
        {
            _selectedLayers = e.Items
                .Where(i => i.Value != -1)
                .GroupBy(i => i.Key)
                .Select(g => Tuple.Create(g.Key, g.Select(i => i.Value).ToList()))
                .ToList();
            LayerSelectionChangedEvent?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// The host closed all tables: forgets the tables and the selection and tells the add-in's parts.
        /// </summary>
        public void OnCloseAllExecuted(object sender, EventArgs e)
        {
            _tables.Clear();
            _selectedLayers = new List<Tuple<int, List<int>>>();
            ClosedAllTablesEvent?.Invoke(sender, EventArgs.Empty);
        }
    }
}
