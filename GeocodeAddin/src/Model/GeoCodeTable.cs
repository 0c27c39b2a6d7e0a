using TeltaTro.Types.Data;

namespace GeocodeAddin.Model
{
  /// <summary>
  /// An open table as the geocoding panel lists it: the host table with the alias shown, the alias it had
  /// before a rename, and the number of its rows that are selected.
  /// </summary>
  public class GeoCodeTable
  {
    public GeoCodeTable(ITable table, string alias, bool isOutputTable)
    {
      Table = table;
      Alias = alias;
      IsOutputTable = isOutputTable;
    }

    public ITable Table { get; private set; }
    public string Alias { get; set; }
    public string OldName { get; set; }
    public int SelectedRowCount { get; set; }
    public bool IsOutputTable { get; private set; }
    public string FullPath => Table?.FullPath;

    /// <summary>A table can be read for geocoding when the host can read it and it has columns to map.</summary>
    public bool CanTableBeUsedForInputTable()
    {
      return Table != null && Table.IsReadOrWriteSupportedOnTable() && Table.Columns.Count > 0;
    }

    public override string ToString() => Alias;
  }
}
