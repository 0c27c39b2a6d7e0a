/*
 * Wraps delegates as a WPF command. Execute passes the parameter straight to the stored action.
 * CanExecute asks the optional predicate and treats a missing one as always enabled.
 */
using System;
using System.Windows.Input;

namespace WelviVio
{
    /// <summary>
    /// Command that runs a method with the command parameter; used by the recent-items menu.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public DelegateCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Forwarding to CommandManager.RequerySuggested means bound controls re-ask CanExecute
        /// whenever WPF re-queries commands, so nothing here has to raise the event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
