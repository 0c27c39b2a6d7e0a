using System;
using System.Windows;

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// An interface that could be used for a class that drives a modal dialog.
    /// </summary>
    public interface IModalDialogController
    {
        /// <summary>
        /// This is called before a dialog is invoked.
        /// </summary>
        /// <param name="owner">The owning window of the dialog.</param>
        void OnBeforeInvoked(ref IntPtr owner);

        /// <summary>
        /// Called after the dialog is dismissed.
        /// </summary>
        void OnAfterDismissed();

        /// <summary>
        /// Given a pointer to the owning window, this method should return the Rect of the owning window.
        /// </summary>
        /// <param name="owner">A pointer to the owning window.</param>
        /// <param name="ownerRect">Out variable for the rectangle of the owner</param>
        /// <returns>True if success.  False if failure.</returns>
        bool OwnerRect(IntPtr owner, out Rect ownerRect);

        /// <summary>
        /// Opens the help for the dialog this controller drives.
        /// </summary>
        void ShowDialogHelp();
    }
}
