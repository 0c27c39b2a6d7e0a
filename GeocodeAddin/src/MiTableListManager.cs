/*
 * Keeps the list of open host tables that can serve as geocoding input, and checks whether a
 * chosen file matches a usable input or output table. The singleton reads the host catalog when it
 * is created, so MiApplication.MiApp must be set before Instance is first used. Init fills the
 * list once; after that, handlers driven by host events add, remove, rename, clear, rescan and
 * update selection counts. Each list change raises TableAddRemoveEvent and each selection update
 * raises TableSelectionChangedEvent.
 */
using GeocodeAddin.Model;
using GeocodeAddin.Properties;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DataFormat = TeltaTro.Types.Data.DataFormat;

namespace GeocodeAddin
{
  public class MiTableListManager
  {
    /// <summary>
    /// Captured once in the constructor; a later change to MiApp does not reach this catalog.
    /// </summary>
    private readonly ICatalog _catalog;
    private static MiTableListManager _instance;
    private readonly IList<GeoCodeTable> _tableList = new List<GeoCodeTable>();

    /// <summary>
    /// The first access to Instance throws if MiApp is still null, because the catalog is read
    /// here.
    /// </summary>
    private MiTableListManager()
    {
      _catalog = MiApplication.MiApp.Catalog;
    }

    /// <summary>
    /// Init fills the list without raising TableAddRemoveEvent, unlike Refresh, so listeners must
    /// read TableList afterwards.
    /// </summary>
    public void Init()
    {
      LoadOpenProTableList();
    }

    public static MiTableListManager Instance
    {
      get
      {
        return _instance ?? (_instance = new MiTableListManager());
      }
    }
    internal void Refresh()
    {

      // Entries are matched by FullPath, not alias, so a table already listed is skipped. Each new
      // usable table raises TableAdded.
      foreach (var item in GetSupportedTables().Select(x => new GeoCodeTable(x, x.Alias, false)))
      {
        if (_tableList.Any(x => x.FullPath == item.FullPath) == false)
        {
          if (item.CanTableBeUsedForInputTable())
          {
            _tableList.Add(item);
            OnTableAddRemoveEvent(new TableActionEventAgrs(item, TableActionType.TableAdded));
          }
        }
      }
    }

    public IEnumerable<GeoCodeTable> TableList
    {
      get
      {
        // Returns the backing list itself, not a copy, so readers see later additions and
        // removals.
        return _tableList;
      }
    }

    public event EventHandler<TableActionEventAgrs> TableAddRemoveEvent;
    protected void OnTableAddRemoveEvent(TableActionEventAgrs e)
    {
      // The sender is the MiTableListManager Type object, not the instance, so handlers cannot
      // reach the manager through sender.
      TableAddRemoveEvent?.Invoke(typeof(MiTableListManager), e);
    }

    public event EventHandler<GeoCodeTable> TableSelectionChangedEvent;
    protected void OnTableSelectionChangedEvent(GeoCodeTable table)
    {
      TableSelectionChangedEvent?.Invoke(typeof(MiTableListManager), table);
    }

    public void AddTable(string tableAlias)
    {
      // An unknown or unsupported alias leaves the list unchanged. Unlike Refresh and Init, no
      // duplicate check is made before adding.
      var tbl = GetSupportedTables().FirstOrDefault(t => t.Alias == tableAlias);
      if (tbl == null) return;

      GeoCodeTable t = new GeoCodeTable(tbl, tbl.Alias, false);
      if (t.CanTableBeUsedForInputTable())
      {
        _tableList.Add(t);
        OnTableAddRemoveEvent(new TableActionEventAgrs(t, TableActionType.TableAdded));
      }
    }

    public void RemoveTable(string tableAlias)
    {
      // Removes only the first entry with that alias; an alias with no entry is ignored and raises
      // nothing.
      var tbl = _tableList.FirstOrDefault(t => t.Alias == tableAlias);
      if (tbl != null)
      {
        _tableList.Remove(tbl);
        OnTableAddRemoveEvent(new TableActionEventAgrs(tbl, TableActionType.TableRemoved));
      }
    }

    public void RenameTable(string oldAlias, string newAlias)
    {
      var tbl = _tableList.FirstOrDefault(t => t.Alias == oldAlias);
      if (tbl != null)
      {
        // Both the indexed entry and tbl get the new alias and the old name before TableUpdated is
        // raised.
        _tableList[_tableList.IndexOf(tbl)].Alias = newAlias;
        _tableList[_tableList.IndexOf(tbl)].OldName = oldAlias;

        tbl.OldName = oldAlias;
        tbl.Alias = newAlias;
        OnTableAddRemoveEvent(new TableActionEventAgrs(tbl, TableActionType.TableUpdated));
      }
    }

    public void UpdateTableSelectionChanged(SelectionChangedEventArgs selectionChangedEventArgs)
    {
      // BaseTable names the table whose selection changed; a listed table takes the new row count
      // and raises the selection event.
      string alias = selectionChangedEventArgs.BaseTable; int rowCount = selectionChangedEventArgs.RowCount;
      var x = _tableList.FirstOrDefault(t => t.Alias == alias);
      if (x != null)
      {
        x.SelectedRowCount = rowCount;
        OnTableSelectionChangedEvent(x);
      }
      else
      {
        // Example: if listed table A shows 5 selected rows and an event arrives for unlisted alias
        // B with RowCount 0, A is set to 0 and raises the event. A nonzero count for an unlisted
        // alias changes nothing.
        if (rowCount == 0)
        {
          var tbl = _tableList.FirstOrDefault(t => t.SelectedRowCount > 0);
          if (tbl != null)
          {
            tbl.SelectedRowCount = rowCount;
            OnTableSelectionChangedEvent(tbl);
          }
        }
      }
    }

    public void Clear()
    {
      // Walks from the end so each index stays valid while entries are removed; every removal
      // raises TableRemoved.
      for (int i = _tableList.Count - 1; i >= 0; i--)
      {
        var tbl = _tableList[i];
        _tableList.Remove(tbl);
        OnTableAddRemoveEvent(new TableActionEventAgrs(tbl, TableActionType.TableRemoved));
      }
    }

    //Predicates to be used for filtering input tables
    private IEnumerable<ITable> GetSupportedTables()
    {
      return _catalog.Tables.Where(t => InputTablePredicate(t));
    }
    public bool InputTablePredicate(ITable table)
    {
      return (table.TableType == TableType.Base ||
           table.TableType == TableType.QueryResult) &&
           !table.IsSeamless;
    }

    //Predicates to be used for filtering output tables
    public bool OutputTablePredicate(ITable table)
    {
      // Accepts only non-seamless base tables stored as MITABFile, ExcelXlsx or ExcelXls.
      if (table.TableType == TableType.Base &&
         (table.DataFormat == DataFormat.MITABFile ||
         table.DataFormat == DataFormat.ExcelXlsx ||
         table.DataFormat == DataFormat.ExcelXls) && !table.IsSeamless &&
         table.TableType != TableType.QueryResult && table.DataFormat != DataFormat.DelimitedFile)
      {
        return true;
      }
      return false;
    }

    public IEnumerable<ITable> GetSupportedOutputTables()
    {
      return _catalog.Tables.Where(t => OutputTablePredicate(t));
    }

    private void LoadOpenProTableList()
    {
      // proTables is a lazy query, so the catalog is read while the loop below runs, and each item
      // is a new GeoCodeTable.
      var proTables = GetSupportedTables().Select(x => new GeoCodeTable(x, x.Alias, false));
      // If a selection exists, the entry whose FullPath matches its base table gets the catalog's
      // selected row count; every other entry keeps its default.
      var baseTable = _catalog.SelectionBaseTable();
      string selectionTable = string.Empty;
      if (baseTable != null)
      {
        selectionTable = baseTable.FullPath;
      }
      foreach (var item in proTables)
      {
        if (_tableList.Any(x => x.FullPath == item.FullPath) == false)
        {
          if (!string.IsNullOrEmpty(selectionTable))
          {
            if (item.FullPath == selectionTable)
            {
              item.SelectedRowCount = _catalog.SelectionCount();
            }
          }
          if (item.CanTableBeUsedForInputTable())
          {
            _tableList.Add(item);
          }
        }
      }
    }

    public bool IsTableSupportedForOutputTable(string fileName, out string reason)
    {
      bool isTableSupported = false;
      reason = string.Empty;
      //THE file path got from FileBrowse ends with md0 or mdd0 while the file path of tables for comparison  ends with  *.tab etc., hence cutting it off
      var table = GetSupportedOutputTables().FirstOrDefault(t => (t.FullPath.Substring(0, t.FullPath.LastIndexOf('.')) == fileName.Substring(0, fileName.LastIndexOf('.'))));
      if (table == null)
      {
        // An unmatched file gets the generic unsupported message; a matched table without write
        // support gets the write-access message followed by the quoted alias.
        reason = Resources.UnsupportedTable;
        return isTableSupported;
      }
      else
      {
        if (table.IsWriteSupportedOnTable())
        {
          isTableSupported = true;
        }
        else
        {
          isTableSupported = false;
          reason = Resources.Mdal_tableWriteAccess_Error + "'" + table.Alias + "'";
        }
      }
      return isTableSupported;
    }

    public bool IsTableSupportedForInputTable(string fileName, out string reason)
    {
      bool isTableSupported = false;
      reason = string.Empty;
      // Matches against input-eligible tables rather than output ones, and needs only read or
      // write support; the read-access message carries no alias.
      var table = GetSupportedTables().FirstOrDefault(t => (t.FullPath.Substring(0, t.FullPath.LastIndexOf('.')) == fileName.Substring(0, fileName.LastIndexOf('.'))));
      if (table == null)
      {
        reason = Resources.UnsupportedTable;
        return isTableSupported;
      }
      else
      {
        if (table.IsReadOrWriteSupportedOnTable())
        {
          isTableSupported = true;
        }
        else
        {
          isTableSupported = false;
          reason = Resources.Mdal_tableReadAccess_Error;
        }
      }
      return isTableSupported;
    }
  }
}
