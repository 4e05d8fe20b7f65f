/*
 * Adapts a typed delegate to WPF's ICommand. Execute casts the parameter to T and invokes the
 * action. CanExecute returns the predicate's result, or true when no predicate was given.
 * CanExecuteChanged subscriptions are forwarded to CommandManager.RequerySuggested, so WPF
 * re-queries CanExecute whenever it suggests a requery.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase
{
    public class GetCommand<T> : ICommand
    {
        #region Fields

        private readonly Action<T> _execute = null;
        private readonly Predicate<T> _canExecute = null;

        #endregion

        // Create command that will always execute
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetCommand(Action<T> execute) : this(null, execute) { }

        // Create command that depends on something (canExecute)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetCommand(Predicate<T> canExecute, Action<T> execute)
        {
            // Check arguments
            if (execute == null)
                throw new ArgumentNullException(GeoSoilConstData.fExceptionExecute);

            // The action is required, but the predicate may be null, which means the command is
            // always enabled.
            _execute = execute;
            _canExecute = canExecute;
        }

        #region ICommand Members

        public event EventHandler CanExecuteChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { CommandManager.RequerySuggested += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { CommandManager.RequerySuggested -= value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public bool CanExecute(Object parameter)
        {
            // The cast throws if the parameter is not a T, and a null parameter throws when T is a
            // value type.
            return _canExecute == null ? true : _canExecute((T)parameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public void Execute(Object parameter)
        {
            _execute((T)parameter);
        }

        #endregion
    }
}
