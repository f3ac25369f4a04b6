using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DraveNo.ViewModels.Commands.Commands
{
    public class AsyncRelayCommand<T> : ICommand
    {
        private readonly Func<T, Task> _execute;
        private readonly Predicate<T> _canExecute;

        public AsyncRelayCommand(Func<T, Task> execute, Predicate<T> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        // Never raised: the view asks CanExecute again itself.
        public event EventHandler? CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object? parameter) => _canExecute((T)parameter!);

        public async void Execute(object? parameter) => await ExecuteAsync((T)parameter!);

        public Task ExecuteAsync(T parameter) => _execute(parameter);
    }
}
