/*
 * ICommand implementations that forward Execute and CanExecute to delegates supplied at
 * construction. One passes a typed command parameter, and the other ignores the parameter. A
 * missing CanExecute delegate means the command is always enabled. Change notification goes
 * through WPF's CommandManager.RequerySuggested, so the enabled state is re-evaluated whenever WPF
 * raises that event, and nothing here raises it directly.
 */
using System;
using System.Windows.Input;

namespace MvvmFoundation.Wpf
{
    public class RelayCommand<T> : ICommand
    {
        public RelayCommand(Action<T> execute) : this(execute, null)
        {
        }

        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            _canExecute = canExecute;
        }

        [global::System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // The parameter is cast to T. A null parameter works for a reference or nullable T,
            // but for a non-nullable value type the unboxing throws NullReferenceException.
            return _canExecute == null || _canExecute((T)parameter);
        }
        

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Without a predicate the command never changes state, so no handler is
                // subscribed. RequerySuggested holds its handlers weakly, so subscribers must keep
                // their own reference to the handler alive.
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }

            remove
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }

        readonly Action<T> _execute;
        readonly Predicate<T> _canExecute;
    }

    public class RelayCommand : ICommand
    {
        public RelayCommand(Action execute) : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            _canExecute = canExecute;
        }

        [global::System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // The parameter is ignored, because the predicate takes no arguments.
            return _canExecute == null || _canExecute();
        }
        

        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }

            remove
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        public void Execute(object parameter)
        {
            _execute();
        }

        readonly Action _execute;
        readonly Func<bool> _canExecute;
    }
}
