using System;
using System.Windows;
using System.Windows.Input;

namespace GeoSoilDatabase
{
    /// <summary>
    ///   A command declared as a view resource: it forwards to the <see cref="Command" /> bound or set
    ///   on it, so code-behind can run a view model's command through the resource key.
    /// </summary>
    public class CommandReference : Freezable, ICommand
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(CommandReference), new PropertyMetadata(OnCommandChanged));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => Command != null && Command.CanExecute(parameter);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter)) Command.Execute(parameter);
        }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var reference = (CommandReference)d;
            if (e.OldValue is ICommand oldCommand) oldCommand.CanExecuteChanged -= reference.RaiseCanExecuteChanged;
            if (e.NewValue is ICommand newCommand) newCommand.CanExecuteChanged += reference.RaiseCanExecuteChanged;
            reference.RaiseCanExecuteChanged(reference, EventArgs.Empty);
        }

        private void RaiseCanExecuteChanged(object sender, EventArgs e) => CanExecuteChanged?.Invoke(this, e);

        protected override Freezable CreateInstanceCore() => new CommandReference();
    }
}
