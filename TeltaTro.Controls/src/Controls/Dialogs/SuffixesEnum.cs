// Frame-name suffixes of a time-series export (the code names the enum without a home in the repo).
namespace TeltaTro.Controls.Dialogs
{
    /// <summary>What each exported frame's file name ends with: its period number or its time range.</summary>
    public enum SuffixesEnum
    {
        Period,
        TimeRange
    }
}
