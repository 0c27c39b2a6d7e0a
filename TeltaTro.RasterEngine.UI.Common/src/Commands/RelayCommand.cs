using System;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.Common.Commands
{
    /// <summary>
    /// A command that hands its parameter on to a delegate; it can always execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="execute">
        /// Action run with the command parameter
        /// </param>
        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
