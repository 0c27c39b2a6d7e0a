using System.Windows;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Tool Commands ID
    /// Note: These values must be in synch with those in Commands.h in the Common MFC project
    /// Also, there are aliased values for some of these, such as in the Web Services area,
    /// and the sub menu options
    /// </summary>
    [Command(typeof(ToolCommands))]
    public enum ToolCommandID
    {
        /// <summary>
        /// Select
        /// </summary>
        Select = 1701,

        /// <summary>
        /// SearchRadius
        /// </summary>
        SearchRadius = 1703,

        /// <summary>
        /// SearchBoundary
        /// </summary>
        SearchBoundary = 1704,

        /// <summary>
        /// PointQuery
        /// </summary>
        PointQuery = 1707,

        /// <summary>
        /// LabelTool
        /// </summary>
        LabelTool = 1708,

        /// <summary>
        /// Ruler
        /// </summary>
        Ruler = 1710,

        /// <summary>
        /// SearchRect
        /// </summary>
        SearchRect = 1722,

        /// <summary>
        /// SearchPolygon
        /// </summary>
        SearchPolygon = 1733,

        /// <summary>
        /// ReCenter
        /// </summary>
        Recenter = 1702,

        /// <summary>
        /// Zoom In
        /// </summary>
        ZoomIn = 1705,

        /// <summary>
        /// ZoomOut
        /// </summary>
        ZoomOut = 1706,

        /// <summary>
        /// AddNode
        /// </summary>
        AddNode = 1723,

        /// <summary>
        /// Hotlink
        /// </summary>
        HotLink = 1736,

        /// <summary>
        /// SelectRasterRegPoint
        /// </summary>
        SelectRasterRegPoint = 1730

    }
}
