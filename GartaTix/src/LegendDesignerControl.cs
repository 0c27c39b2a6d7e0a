using GartaTix;
using TeltaTro.Application;

namespace GartaTix.Tabs
{
    /// <summary>
    /// The control of a legend designer window, as the legend tab drives it (LegendCommand): its
    /// design grid (size, snapping, grid lines shown).
    /// </summary>
    public class LegendDesignerControl : DesignGridControl, ILegendCommand
    {
        public LegendDesignerControl(int windowId)
        {
            WindowId = windowId;
        }

        public int WindowId { get; }
    }
}
