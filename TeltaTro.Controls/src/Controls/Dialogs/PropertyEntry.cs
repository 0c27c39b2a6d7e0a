/*
 * Describes one property snippet offered in the variable dialog's properties list: display title,
 * tooltip and the text appended to PropertiesString.
 */
namespace TeltaTro.Controls.Dialogs
{
    using System.Windows;

    class PropertyEntry
    {
        public string Value { get; set; }
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public string Types { get; set; }
        /// <summary>
        /// Always Visible, so every entry shows in the list.
        /// </summary>
        public Visibility Visibility
        {
            get { return Visibility.Visible; }
        }
    }
}
