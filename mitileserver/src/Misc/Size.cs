namespace TeltaTro.MelsaNex.MiTileServer.Misc
{
    /// <summary>
    /// Tile size in pixels. Built as (height, width), the order of the TileSize element's attributes.
    /// </summary>
    public struct Size
    {
        public Size(int height, int width)
        {
            Height = height;
            Width = width;
        }

        public int Height { get; set; }

        public int Width { get; set; }

        public override string ToString()
        {
            return Width + "x" + Height;
        }
    }
}
