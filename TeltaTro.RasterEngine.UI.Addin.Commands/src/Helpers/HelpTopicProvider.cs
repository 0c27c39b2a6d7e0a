using System;
using System.Linq;
using TeltaTro.RasterEngine.UI.Helpers;

namespace TeltaTro.RasterEngine.UI.Resources
{
    /// <summary>
    /// Finds help topics; its assembly holds the ribbon layout (RasterRibbonMenu.xml).
    /// </summary>
    public static class HelpTopicProvider
    {
        /// <summary>
        /// The topic whose name ends with "_" + <paramref name="name"/>, or the ribbon's topic when none does.
        /// </summary>
        public static HelpTopic GetHelpTopic(string name)
        {
            return Enum.GetValues(typeof(HelpTopic)).Cast<HelpTopic>()
                .Where(t => t.ToString().EndsWith("_" + name, StringComparison.OrdinalIgnoreCase))
                .DefaultIfEmpty(HelpTopic.X20050_Raster_Ribbon)
                .First();
        }
    }
}
