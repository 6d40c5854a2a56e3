// Stand-in for the charting library's ActionCommand, which no registry serves.
using System;
using System.Windows.Input;

namespace SciChart.Charting.Common.Helpers
{
    /// <summary>
    /// A command from an action and an optional condition; RaiseCanExecuteChanged tells the bound
    /// controls to ask the condition again.
    /// </summary>
    public class ActionCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public ActionCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
