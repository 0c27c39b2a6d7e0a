namespace TeltaTro.MelsaNex.Base
{
    /// <summary>
    /// Unit Type used for TeltaTro Print Layout
    /// </summary>
    public enum PaperUnits
    {
        /// <summary>
        /// Unit Type of Pixels
        /// </summary>
        Pixels  = 0,
        /// <summary>
        /// Unit Type of Inches
        /// </summary>
        Inches = 1,
        /// <summary>
        /// Unit Type of Centimeters
        /// </summary>
        Centimeters = 2,

        /// <summary>
        /// Unit Type of Millimeters
        /// </summary>
        Millimeters = 3,

        /// <summary>
        /// Unit Type of Picas
        /// </summary>
        Picas = 4,

        /// <summary>
        /// Unit Type of Points
        /// </summary>
        Points = 5
    }
}
