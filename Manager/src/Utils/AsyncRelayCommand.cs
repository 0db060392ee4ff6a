using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Manager.Utils
{
    /// <summary>
    /// Command whose action is a task. While the task runs, InExecution is true and the command
    /// cannot run again; dialogs read InExecution to keep OK disabled meanwhile.
    /// </summary>
    public class AsyncRelayCommand : ICommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;
        /// <summary>
        /// Changed only through InExecution, so every change also asks WPF to query CanExecute
        /// again.
        /// </summary>
        private bool _inExecution;

        public AsyncRelayCommand(Func<Task> execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool InExecution
        {
            get { return _inExecution; }
            private set
            {
                _inExecution = value;
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested, so RaiseCanExecuteChanged
        /// makes WPF query every command, not only this one.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return !InExecution && (_canExecute == null || _canExecute());
        }

        public async void Execute(object parameter)
        {
            await ExecuteAsync();
        }

        public async Task ExecuteAsync()
        {
            // Checked again here because ExecuteAsync can be called directly, not only from a
            // bound control. A second call while the task runs returns at once.
            if (!CanExecute(null))
                return;
            InExecution = true;
            try
            {
                await _execute();
            }
            finally
            {
                // In finally so that a failing task still enables the command again. The exception
                // then goes on to the caller.
                InExecution = false;
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
