// Stand-in for the DevExpress.Mvvm commands (DelegateCommand, AsyncCommand and their interfaces).
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
    public interface IDelegateCommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }

    public interface IAsyncCommand : IDelegateCommand
    {
    }

    public class DelegateCommand<T> : IDelegateCommand
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Raised only by RaiseCanExecuteChanged. DevExpress's WPF DelegateCommand by default also
        /// follows CommandManager.RequerySuggested.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(ToParameter(parameter));
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                execute(ToParameter(parameter));
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        // A null parameter gives default(T); a string from XAML (such as "True") goes through T's type converter.
        private static T ToParameter(object parameter)
        {
            if (parameter is T value)
            {
                return value;
            }

            return parameter == null ? default : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(parameter);
        }
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute, Func<bool> canExecute = null)
            : base(_ => execute(), canExecute == null ? null : _ => canExecute())
        {
        }
    }

    public class AsyncCommand<T> : DelegateCommand<T>, IAsyncCommand
    {
        /// <summary>
        /// Starts the task and returns at once. Unlike DevExpress, there is no IsExecuting, and
        /// CanExecute does not turn false while a run is in progress.
        /// </summary>
        public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null)
            : base(async parameter => await execute(parameter), canExecute)
        {
        }
    }

    public class AsyncCommand : AsyncCommand<object>
    {
        public AsyncCommand(Func<Task> execute)
            : base(_ => execute())
        {
        }

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute)
            : base(_ => execute(), _ => canExecute())
        {
        }
    }
}
