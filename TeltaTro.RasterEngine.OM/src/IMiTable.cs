using System.Collections.Generic;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// Facts about an open table, read from the host (implemented by MiTable).
    /// </summary>
    public interface IMiTable
    {
        string TableAlias { get; set; }
        bool IsRasterHandlerUsed { get; set; }
        string TableName { get; set; }
        string TableFileName { get; set; }
        string ImageFileName { get; set; }
        string TableId { get; }
        string ParentTableId { get; }
        bool IsVectorTable { get; }
        bool IsRasterImage { get; }
        TableDataFormat TableDataFormat { get; }
        TableType TableType { get; }
        bool IsMappable { get; }
        bool IsReadOnly { get; }
        bool IsTemporary { get; }
        bool IsSeamlessTable { get; }
        string CoOrdinateName { get; }
        string CoordsysClause { get; }
        string UnitName { get; }
        IList<ColumnDetail> Columns { get; }
        IEnumerable<string> NumericColumns { get; }
        double GetTableWidth(string cordinateSystem);
        double GetTableHeight(string cordinateSystem);
    }

    /// <summary>
    /// Something the add-in reads data from: a table or a window.
    /// </summary>
    public interface IMiDataSource
    {
        string Name { get; }
    }

    /// <summary>
    /// A host window as the add-in sees it: its id and, for a map, its layers.
    /// </summary>
    public interface IMiWindow : IMiDataSource
    {
        int WindowId { get; }
        IList<MiLayer> AssociatedLayers { get; }
    }

    /// <summary>
    /// A layer of a map window: its position and the alias of its table.
    /// </summary>
    public class MiLayer
    {
        public MiLayer(int layerNumber, string layerName)
        {
            LayerNumber = layerNumber;
            LayerName = layerName;
        }

        public int LayerNumber { get; private set; }

        public string LayerName { get; private set; }
    }

    /// <summary>
    /// A point in map coordinates.
    /// </summary>
    public class MiPoint
    {
        public MiPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }

        public double Y { get; private set; }
    }
}
