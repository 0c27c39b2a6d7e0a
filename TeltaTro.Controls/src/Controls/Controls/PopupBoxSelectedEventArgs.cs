using System;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Event data for a PopupBox selection, with both values settable by handlers.
    /// </summary>
    public class PopupBoxSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Object selected in the PopupBox.
        /// </summary>
        public object SelectedObject
        {
            get; set;
        }

        public bool IsClosing
        {
            get; set;
        }
    }
}
