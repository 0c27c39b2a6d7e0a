using System.Windows;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Oracle Workspace Commands
    /// </summary>
    [Command(typeof(OracleWorkspaceCommands))]
    public enum OracleWorkspaceCommandID
    {
        /// <summary>
        /// New VersionedWorkspace
        /// </summary>
        CreateWorkspace = 1804,
        /// <summary>
        /// Delete VersionedWorkspace
        /// </summary>
        DeleteWorkspace = 1805,


        /// <summary>
        /// Enable VersionedWorkspace
        /// </summary>
        EnableOracleVersioning = 1806,

        /// <summary>
        /// Disable VersionedWrokspace
        /// </summary>
        DisableOracleVersioning = 1807,

        /// <summary>
        /// Merge
        /// </summary>
        MergeTable = 1808,

        /// <summary>
        /// RefreshOracleTable
        /// </summary>
        RefreshOracleTable = 1809
    }
}
