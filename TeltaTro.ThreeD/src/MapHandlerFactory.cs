using TeltaTro.ThreeD.Api;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// Gives the handler for a gallery command or host message name: the layer handlers that add
    /// layers to a 3D view, and the handler that creates a new view. An unknown name gives null.
    /// </summary>
    public static class MapHandlerFactory
    {
        /// <summary>Map layers picked in the Add Layers dialog (GeoJSON, bitmap and tile layers).</summary>
        public const string AutoAddLayers = "Window3DAutoAdd";

        /// <summary>An elevation (terrain) source.</summary>
        public const string TerrainLayer = "Window3DTerrain";

        /// <summary>A glTF shape drawn at each point of a layer.</summary>
        public const string ShapeLayer = "Window3DShape";

        /// <summary>A column drawn at each point of a layer.</summary>
        public const string ColumnLayer = "Window3DColumn";

        /// <summary>A new 3D view.</summary>
        public const string NewWindow = "Window3DNew";

        public static I3DMapAddLayerHandler GetLayerHandler(string name)
        {
            switch (name)
            {
                case AutoAddLayers:
                    return new AddLayerHandler(name) { Name = Properties.Resources.IDS_LayersGalleryMapLayers_Label };
                case TerrainLayer:
                    return new AddTerrainLayerHandler(name) { Name = Properties.Resources.AddTerrainLayer_Title, ThreeDLayerType = "TerrainLayer" };
                case ShapeLayer:
                    return new AddShapeLayerHandler(name) { Name = Properties.Resources.IDS_LayersGalleryShapeLayer_Label, ThreeDLayerType = "ScenegraphLayer" };
                case ColumnLayer:
                    return new AddPointColumnLayerHandler(name) { Name = Properties.Resources.IDS_LayersGalleryColumnLayer_Label, ThreeDLayerType = "ColumnLayer" };
                default:
                    return null;
            }
        }

        public static I3DMapCreationHandler GetCreationHandler(string name)
        {
            return name == NewWindow ? new MapCreationHandler(name) : null;
        }
    }
}
