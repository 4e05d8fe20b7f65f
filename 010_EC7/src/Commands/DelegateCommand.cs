using System;
using GeoCommonUtils;

namespace EC7.Commands
{
    /// <summary>
    /// The view models' command: a parameterless action with an optional can-execute predicate,
    /// as GeoCommonUtils' RelayCommand runs it.
    /// </summary>
    public class DelegateCommand : RelayCommand
    {
        public DelegateCommand(Action execute)
            : base(execute)
        {
        }

        public DelegateCommand(Action execute, Func<bool> canExecute)
            : base(execute, canExecute)
        {
        }
    }
}
