using System.ServiceModel;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Label Rules
    /// </summary>
    public enum LabelRules
    {
        /// <summary>
        /// No label rule
        /// </summary>
        [ShowInMoreCommands(false)]
        None = 0,
        /// <summary>
        /// Regions, AutoSize default
        /// </summary>
        [ShowInMoreCommands(false)]
        RegionsAutoSizeDefault = 2545,
        /// <summary>
        /// Regions, AutoSize with Callouts
        /// </summary>
        [ShowInMoreCommands(false)]
        RegionsAutoSizeWithCallouts = 2546,
        /// <summary>
        /// Regions, AutoSize with Overflow
        /// </summary>
        [ShowInMoreCommands(false)]
        RegionsAutoSizeWithOverflow = 2547,
        /// <summary>
        /// Regions, Centroid
        /// </summary>
        [ShowInMoreCommands(false)]
        RegionsCentroid = 2548,
        /// <summary>
        /// Regions, AutoPosition
        /// </summary>
        [ShowInMoreCommands(false)]
        RegionAutoPosition = 2549,
        /// <summary>
        /// Regions, AutoPosition with Overflow
        /// </summary>
        [ShowInMoreCommands(false)]
        RegionAutoPositionWithOverflow = 2550,
        /// <summary>
        /// Regions, AutoPostition with Callout
        /// </summary>
        [ShowInMoreCommands(false)]
        RegionAutoPostitionWithCallout = 2551,


        /// <summary>
        /// Lines, Curved default
        /// </summary>
        [ShowInMoreCommands(false)]
        LinesCurvedDefault = 2552,
        /// <summary>
        /// Lines, Curved with fallback
        /// </summary>
        [ShowInMoreCommands(false)]
        LinesCurvedWithFallback = 2553,
        /// <summary>
        /// Lines, Rotated
        /// </summary>
        [ShowInMoreCommands(false)]
        LinesRotated = 2554,
        /// <summary>
        /// Lines, Horizontal
        /// </summary>
        [ShowInMoreCommands(false)]
        LinesHorizontal = 2555,

        /// <summary>
        /// Points, Default
        /// </summary>
        [ShowInMoreCommands(false)]
        PointsDefault = 2556,
    }
}
