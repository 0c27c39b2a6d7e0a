/*
 * Event data for TableAddRemoveEvent that pairs the affected table with whether it was added,
 * removed or updated; both values are fixed at construction.
 */
using GeocodeAddin.Model;
using System;

namespace GeocodeAddin
{
  public class TableActionEventAgrs : EventArgs
  {
    public TableActionType ActionType { get; private set; }
    public GeoCodeTable Table { get; private set; }

    public TableActionEventAgrs(GeoCodeTable table, TableActionType actionType)
    {
      this.ActionType = actionType;
      this.Table = table;
    }
  }
}
