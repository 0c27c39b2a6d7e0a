namespace SchemaProviderDefinitions
{
    /// <summary>
    /// Opens or saves the data behind a distribution link; the host application supplies it.
    /// </summary>
    public interface IDistributionInfoLauncher
    {
        /// <summary>
        /// Opens the link of the given record, or only saves it when saveOnly is true.
        /// </summary>
        void LaunchUrl(IDistributionInfo info, IRecordViewer viewer, bool saveOnly);

        /// <summary>
        /// Tells which actions the host offers for the link (-1 when none).
        /// </summary>
        int GetActions(IDistributionInfo info);
    }
}
