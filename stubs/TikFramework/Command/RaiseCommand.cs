// Stand-in for TikFramework's RaiseCommand, which no registry serves: only what the project calls.
using System;
using System.Windows.Input;

namespace TikFramework.Command
{
    /// <summary>
    /// A command from an action and its condition; WPF asks the condition again whenever
    /// CommandManager suggests a requery.
    /// </summary>
    public class RaiseCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        public RaiseCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
