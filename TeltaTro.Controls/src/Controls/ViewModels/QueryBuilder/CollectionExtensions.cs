// AddRange for any collection; the code calls it on ICollection<T> and ObservableCollection<T> without a home in the repo.
using System.Collections.Generic;

namespace TeltaTro.Controls
{
  public static class CollectionExtensions
  {
    /// <summary>Adds the items one by one.</summary>
    public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
    {
      if (collection == null || items == null)
        return;
      foreach (var item in items)
        collection.Add(item);
    }
  }
}
