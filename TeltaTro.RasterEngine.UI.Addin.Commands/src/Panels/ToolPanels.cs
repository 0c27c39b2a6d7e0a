using TeltaTro.RasterEngine.UI.Controls.Processing;

// The docked tool panels that the add-in's commands open: each is a property grid over the tool's view model
// (PropertyGridContainer), with the filter that hides the rows the view model's choices leave out.

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    /// <summary>The Clip panel.</summary>
    public class Clip : PropertyGridContainer
    {
        public Clip()
        {
            _propertyGrid.CustomFilter = new ClipFilter();
        }
    }
}

namespace TeltaTro.RasterEngine.UI.Controls.Analysis
{
    /// <summary>The Classify panel.</summary>
    public class Classified : PropertyGridContainer
    {
        public Classified()
        {
            _propertyGrid.CustomFilter = new BaseFilter();
        }
    }

    /// <summary>The Polygonise panel.</summary>
    public class Polygonise : PropertyGridContainer
    {
        public Polygonise()
        {
            _propertyGrid.CustomFilter = new BaseFilter();
        }
    }
}

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>The Align panel.</summary>
    public class AlignRaster : PropertyGridContainer
    {
        public AlignRaster()
        {
            _propertyGrid.CustomFilter = new BaseFilter();
        }
    }

    /// <summary>A docked panel showing the settings of a rendering menu's view model (the advanced options).</summary>
    public class RasterSettingsPanel : PropertyGridContainer
    {
        public RasterSettingsPanel()
        {
            _propertyGrid.CustomFilter = new BaseFilter();
        }
    }
}

namespace TeltaTro.RasterEngine.UI.Controls.Utilities
{
    /// <summary>The Raster Processor panel.</summary>
    public class RasterProcessor : PropertyGridContainer
    {
        public RasterProcessor()
        {
            _propertyGrid.CustomFilter = new BaseFilter();
        }
    }
}

namespace TeltaTro.RasterEngine.UI.Controls.Warp
{
    /// <summary>The Warp Image panel.</summary>
    public class WarpImageControl : PropertyGridContainer
    {
        public WarpImageControl()
        {
            _propertyGrid.CustomFilter = new BaseFilter();
        }
    }
}
