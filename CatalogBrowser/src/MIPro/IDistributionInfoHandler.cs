using System.Collections.Generic;
using SchemaProviderDefinitions;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Defines a handler for <see cref="IDistributionInfo"/> instances.
    /// </summary>
    public interface IDistributionInfoHandler
    {
        #region IDistributionInfoHandler Operations

        /// <summary>
        /// Determines if the handler can handle a <see cref="IDistributionInfo"/>.
        /// </summary>
        /// <param name="info"><see cref="IDistributionInfo"/> used to determine if the handler
        /// is able handle processing the information.</param>
        /// <returns>True if the given <see cref="IDistributionInfo"/> can be handled; otherwise, false.</returns>
        bool CanHandle(IDistributionInfo info);

        /// <summary>
        /// Handles any <see cref="IDistributionInfo"/> and returns a <see cref="List{FileLaunchInfo}"/>.
        /// </summary>
        /// <param name="info"><see cref="IDistributionInfo"/> used to handle processing the information.</param>
        /// <returns>A <see cref="List{FileLaunchInfo}"/>.</returns>
        List<FileLaunchInfo> Handle(IDistributionInfo info);

        /// <summary>
        /// Performs clean up operations. This is generally done when the handler
        /// has completed its processing or an error occurs.
        /// </summary>
        void Cleanup();

        #endregion
    }
}
