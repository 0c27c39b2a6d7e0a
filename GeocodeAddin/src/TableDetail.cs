/*
 * Plain holder of a table name and its absolute path, with no logic.
 */
namespace GeocodeAddin
{
  public class TableDetail
  {
    public string Name { get; set; }
    public string AbsolutePath { get; set; }
  }
}
