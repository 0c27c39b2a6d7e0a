using TeltaTro.Controls.Windows;
using System.Windows;
using System.Windows.Input;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Command class for handling what to do when the user selects the 
    /// Task Manager preferences menu item on a menu.
    /// </summary>
    internal class TaskManagerPreferencesCommand : MapBasicCommand
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="name">The name of this command (eg: Cut)</param>
        /// <param name="inputGestureCollection">Input Gesture Collection to initialize</param>
        public TaskManagerPreferencesCommand(string name, InputGestureCollection inputGestureCollection)
            : base(string.Empty, name, string.Empty, typeof(MapBasicCommand), inputGestureCollection)
        {
            // CanExecute asks CommandController about this id, so changing it changes which enable
            // state the command follows.
            CommandId = 229;
        }

        /// <summary>
        /// Called by the main frame Window command infrastructure to show the
        /// Task Manager preferences dialog.
        /// </summary>
        /// <param name="sender">The parent form or frame window.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> Is not used.</param>
        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            // A new dialog is created on each run, so no state from an earlier display is kept in
            // this object.
            Window wnd = new TaskManagerPreferences();
            // Owning it by the main window keeps the dialog above that window.
            wnd.Owner = System.Windows.Application.Current.MainWindow;
            // ShowDialog blocks until the dialog closes, so Execute returns only after the user
            // dismisses it.
            wnd.ShowDialog();
        }

        /// <summary>
        /// Called by the main frame Window command infrastructure to query whether
        /// execution is enabled/disabled.
        /// </summary>
        /// <param name="sender">The parent form or frame window.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> Is not used.</param> 
        /// <returns>True if the command is enabled.</returns>
        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            return CommandController.IsCommandEnabled(CommandId);
        }
    }
}
