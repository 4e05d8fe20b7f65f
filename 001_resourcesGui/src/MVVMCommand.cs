using System;
using System.Windows.Input;

namespace resourcesGui
{
    /// <summary>
    /// A command that runs the given action; always executable.
    /// </summary>
    public class MVVMCommand : ICommand
    {
        private readonly Action<object> execute;

        public MVVMCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => execute(parameter);
    }
}
