/*
 * Wraps an action and a condition as an ICommand. CanExecute and Execute both ignore their
 * parameter. Nothing in the class raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace Controls02.Common
{
    /// <summary>
    /// A command that runs an action while a condition allows it.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public event EventHandler CanExecuteChanged;

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// The condition is evaluated again on each call, so the back command reflects the frame's
        /// current state.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return this.canExecute();
        }

        public void Execute(object parameter)
        {
            this.execute();
        }
    }
}
