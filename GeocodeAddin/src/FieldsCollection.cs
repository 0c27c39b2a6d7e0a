using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GeocodeAddin
{
  /// <summary>The column names offered for one mapping, the empty-field entry first.</summary>
  public class FieldsCollection : ObservableCollection<string>
  {
    public FieldsCollection()
    {
    }

    public FieldsCollection(IEnumerable<string> fields) : base(fields)
    {
    }
  }
}
