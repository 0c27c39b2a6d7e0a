using System.Windows.Controls;

namespace GartaTix.Tabs
{
    /// <summary>
    /// Exclusive choices, not flags, so TopLeft and BottomRight cannot be combined.
    /// </summary>
    public enum UiLabelSides
    {
        /// <summary>
        /// All sides are shown
        /// </summary>
        AllSides,

        /// <summary>
        /// Only Top-Left is shown
        /// </summary>
        TopLeft,

        /// <summary>
        /// Only Bottom-Right is shown
        /// </summary>
        BottomRight,

        /// <summary>
        /// Do not show
        /// </summary>
        None
    }
}
