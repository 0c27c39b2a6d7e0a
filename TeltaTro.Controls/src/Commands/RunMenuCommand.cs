using System;
using System.Windows.Input;
using GartaTix;

namespace TeltaTro.Commands
{
    /// <summary>
    /// This is a custom command class derived from RoutedUICommand.  It provides execute and can execute handlers similar to standard TeltaTro menu handlers,
    /// the command id is hardcoded into the custom handlers.
    /// </summary>
    [Serializable]
    public class RunMenuCommand : RoutedUICommand
    {
        //Singletons
        /// <summary>
        /// The menu command to RunMenuCommand
        /// </summary>
        internal static readonly RoutedUICommand MbRunMenuCommand = new RunMenuCommand("Run Menu Command", "MbRunMenuCommand");

        /// <summary>
        /// The mapbasic command that is run by this routed command.
        /// </summary>
        public string MbCommand { get; set; }

        /// <summary>
        /// The default constructor
        /// </summary>
        public RunMenuCommand()
        {
        }

        /// <summary>
        /// Constructor for the RunMenuCommand class.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="name"></param>
        public RunMenuCommand(string text, string name) : base(text, name, typeof(MapBasicRunMenuCommand))
        {
            // Format string for the host command; the placeholder takes the menu command number
            // passed as the parameter.
            MbCommand = "run menu command {0}";
        }

        /// <summary>
        /// The method used to execute the run menu command.  The command is given in the parameter attribute of the menu e, it should be an int.
        /// </summary>
        /// <param name="sender">The standard sender required for an execute command.</param>
        /// <param name="e">The routed event.</param>
        public static void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            ICommandController controller = MapBasicCommand.CommandController;
            // Only a RunMenuCommand carries an MbCommand, so other routed commands are ignored.
            if (controller != null && e.Command is RunMenuCommand run)
            {
                // we have a command of type RunMenuCommand, and a non-null controller
                string inputCommand = string.Format(run.MbCommand, e.Parameter);
                // The parameter is formatted with its default ToString, so 42 gives "run menu
                // command 42".
                controller.RunMapBasicCommand(inputCommand, true, true);
            }
        }
        /// <summary>
        /// The can execute handler.  This method will return true of the command is enabled.
        /// </summary>
        /// <param name="sender">This parameter is not used.</param>
        /// <param name="e">The CanExecuteRoutedEventArgs which contains the result of running the can execute method.</param>
        public static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Without a controller e.CanExecute is left unset, so the command stays disabled.
            if (MapBasicCommand.CommandController == null)
            {
                return;
            }
            // input is routed command with a parameter containing an integer (the integer is the MenuItem MB constant)
            if (MapBasicCommand.CommandController == null || e.Command is not RunMenuCommand || MapBasicCommand.CommandController == null || e.Parameter is not int commandId || commandId <= 0)
            {
                return;
            }

            // The host decides enablement for the positive menu command number.
            e.CanExecute = MapBasicCommand.CommandController.IsCommandEnabled(commandId);
        }
    }
}
