/*
 * Wraps a parameterless action and an optional condition as a WPF command; both ignore the
 * parameter. Without a condition the command can always run, and CanExecuteChanged handlers are
 * dropped. With one, handlers are attached to CommandManager.RequerySuggested, which
 * RaiseCanExecuteChanged triggers.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace GeoCommonUtils
{
    public class RelayCommand : IRelayCommand, ICommand
    {
        private readonly Action _execute;

        private readonly Func<bool> _canExecute;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public RelayCommand(Action execute)
			: this(execute, null)
		{

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public RelayCommand(Action execute, Func<bool> canExecute)
		{
			if (execute == null)
			{
				throw new ArgumentNullException(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(346));
			}
			_execute = execute;
			_canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// With no condition the result never changes, so handlers are not attached, and
				// remove skips them to match.
				if (_canExecute != null)
				{
					CommandManager.RequerySuggested += value;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				if (_canExecute != null)
				{
					CommandManager.RequerySuggested -= value;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaiseCanExecuteChanged()
		{
			// Makes WPF re-query every command listening on RequerySuggested, not just this one.
			CommandManager.InvalidateRequerySuggested();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		public bool CanExecute(object parameter)
		{
			// A null condition means the command is always executable.
			return _canExecute == null || _canExecute();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute(object parameter)
		{
			_execute();
		}
    }
}
