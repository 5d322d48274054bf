/*
 * Wraps an execute delegate and an optional can-execute predicate as a WPF command, with its
 * re-query notices taken from CommandManager instead of its own event.
 */
using System;
using System.Windows.Input;

namespace ZalroVan.UI.Helpers
{
    /// <summary>
    /// Command that runs the given delegate. Nothing raises CanExecuteChanged by hand, so WPF
    /// re-queries CanExecute through CommandManager.RequerySuggested.
    /// </summary>
    internal class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            // A missing action fails when the command is built, not at its first Execute.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command can always run; otherwise the predicate decides for
            // the given parameter.
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
