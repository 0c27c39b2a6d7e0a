// Stand-in for the host's application object (TeltaTroApplication), continued: the catalog follows the tables
// the core opens and closes and the selection it makes (and the shell and add-ins hear of both), the core's windows
// get their window type and caption, and the Explorer's layer control and table list show the core's map windows
// and open tables.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Application
{
    public partial class TeltaTroApplication
    {
        // The Explorer's layer control and table list while it is open (kept as object so this class loads without WPF).
        private object _explorerLayers;
        private object _explorerTables;

        internal static WindowType ToWindowType(CoreWindowType type)
        {
            switch (type)
            {
                case CoreWindowType.Map:
                    return WindowType.Map;
                case CoreWindowType.MapBasic:
                    return WindowType.MapBasic;
                case CoreWindowType.Explorer:
                    return WindowType.Tool;
                case CoreWindowType.Sql:
                    return WindowType.SqlQueryBuilder;
                case CoreWindowType.Python:
                    return WindowType.PythonConsole;
                case CoreWindowType.Notifications:
                    return WindowType.Notifications;
                default:
                    return WindowType.Browser;
            }
        }

        internal static string CaptionOf(CoreWindow window)
        {
            switch (window.Type)
            {
                case CoreWindowType.Map:
                case CoreWindowType.Browser:
                    return string.Join(", ", window.Tables) + (window.Type == CoreWindowType.Map ? " Map" : " Browser");
                case CoreWindowType.Sql:
                    return "SQL";
                default:
                    return window.Type.ToString();
            }
        }

        /// <summary>A table the core opened joins the catalog, with its kind, bounds and the columns of its file.</summary>
        private void OnCoreTableOpened(string alias, string path, bool hidden)
        {
            var catalog = Catalog as Catalog;
            if (catalog == null || catalog.Tables[alias] != null || catalog.HiddenTable(alias) != null)
            {
                return;
            }
            var table = new Table(alias, path, path == null ? TableType.Query : TableType.Base) { IsHidden = hidden };
            TeltaTroCore.DescribeTable(table);
            foreach (var field in TeltaTroCore.TableFields(alias))
            {
                ColumnType type;
                table.Columns.Add(new Column(field.Item1, Enum.TryParse(field.Item2, true, out type) ? type : ColumnType.Undefined, field.Item3) { Table = table });
            }
            catalog.AddTable(table, hidden);
            if (_explorerLayers != null)
            {
                FillExplorerLists();
            }
            if (!hidden)
            {
                (Events as ApplicationEvents)?.RaiseTableOpened(new TableEventArgs(alias));
            }
        }

        /// <summary>A table the core closed leaves the catalog.</summary>
        private void OnCoreTableClosed(string alias)
        {
            var catalog = Catalog as Catalog;
            var table = catalog?.Tables[alias] ?? catalog?.HiddenTable(alias);
            if (table != null)
            {
                catalog.RemoveTable(table);
            }
            if (_explorerLayers != null)
            {
                FillExplorerLists();
            }
            if ((table as Table)?.IsHidden == false)
            {
                (Events as ApplicationEvents)?.RaiseTableClosed(new TableEventArgs(alias));
            }
        }

        /// <summary>The catalog records the selection the core made (null: none), and the shell and add-ins are told.</summary>
        private void OnCoreSelectionChanged(string alias)
        {
            var catalog = Catalog as Catalog;
            var table = alias == null ? null : Catalog.Tables[alias] ?? catalog?.HiddenTable(alias);
            var rows = table?.RowCount() ?? 0;
            catalog?.SetSelection(table, rows);
            (Events as ApplicationEvents)?.RaiseSelectionChanged(new TeltaTro.Types.SelectionChangedEventArgs(alias, rows));
        }

        /// <summary>The layer control lists each map window with its tables; the table list lists the open tables.</summary>
        private void FillExplorerLists()
        {
            var layers = ((LcControl_Ux)_explorerLayers).LcLayerContainer;
            layers.Items.Clear();
            foreach (var window in TeltaTroCore.OpenWindows.Where(w => w.Type == CoreWindowType.Map))
            {
                // Each item holds its map window and layer id (-1 for the map itself), which a selection hands on.
                var map = new TreeViewItem { Header = Windows.FromId(window.Id)?.Caption ?? CaptionOf(window), IsExpanded = true, Tag = new KeyValuePair<int, int>(window.Id, -1) };
                for (var i = 0; i < window.Tables.Length; i++)
                {
                    map.Items.Add(new TreeViewItem { Header = window.Tables[i], Tag = new KeyValuePair<int, int>(window.Id, i + 1) });
                }
                layers.Items.Add(map);
            }
            ((TlvControl_Ux)_explorerTables).Tables = Catalog.Tables.Select(t => new TlvTableDefinition { Name = t.Alias, Path = t.FullPath }).ToList();
        }
    }
}
