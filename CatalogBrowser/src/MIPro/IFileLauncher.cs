using System.Collections.Generic;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Defines a handler for <see cref="FileLaunchInfo"/> instances.
    /// </summary>
    public interface IFileLauncher
    {
        #region IFileLauncher Operations

        /// <summary>
        /// Determines if the handler can handle a <see cref="FileLaunchInfo"/> instance.
        /// </summary>
        /// <param name="info"><see cref="FileLaunchInfo"/> used to determine if the handler
        /// is able handle processing the information.</param>
        /// <returns>True if the given <see cref="FileLaunchInfo"/> can be handled; otherwise, false.</returns>
        bool CanLaunch(FileLaunchInfo info);

        /// <summary>
        /// Launches the given <see cref="FileLaunchInfo"/> and returns a <see cref="List{FileLaunchInfo}"/>.
        /// </summary>
        /// <param name="info"><see cref="FileLaunchInfo"/> used to handle processing the information.</param>
        /// <param name="tableName">If not null, the optional table name to use when opening the launched file.</param>
        /// <returns>A list of <see cref="FileLaunchInfo"/> instances if one or more are launched by the 
        /// tool; otherwise, null.</returns>
        List<FileLaunchInfo> Launch(FileLaunchInfo info, ref string tableName);

        #endregion
    }
}
