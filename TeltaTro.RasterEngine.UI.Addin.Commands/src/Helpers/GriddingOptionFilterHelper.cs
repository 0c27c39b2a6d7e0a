using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.Addin
{
    /// <summary>
    /// Help for the gridding panels.
    /// </summary>
    public static class GriddingOptionFilterHelper
    {
        /// <summary>
        /// The help topic id for a gridding method's details, for example "InterpolationDetails".
        /// </summary>
        public static int GetHelpTopicId(string name)
        {
            return (int)HelpTopicProvider.GetHelpTopic(name);
        }
    }
}
