using System.Windows.Input;

namespace BraveRex.Commands
{
    /// <summary>The command that opens the culture selection (RootWindow's Language menu).</summary>
    public static class ChangeCultureCommand
    {
        public static readonly RoutedUICommand Command = new RoutedUICommand("Language", "ChangeCulture", typeof(ChangeCultureCommand));
    }
}
