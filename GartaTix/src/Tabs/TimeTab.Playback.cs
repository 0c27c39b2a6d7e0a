namespace GartaTix.Tabs
{
    public partial class TimeTab
    {
        /// <summary>True while the time series plays (the playback timer runs).</summary>
        internal bool IsPlaying => _playTimer != null && _playTimer.Enabled;
    }
}
