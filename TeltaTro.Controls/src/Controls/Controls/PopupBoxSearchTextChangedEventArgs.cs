using System;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Event data for a PopupBox search; Text starts as null.
    /// </summary>
    public class PopupBoxSearchTextChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The Typed value that triggered search.
        /// </summary>
        public string Text
        {
            get; set;
        }
    }
}
