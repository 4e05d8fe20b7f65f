using System.Windows.Input;

namespace BraveRex.Commands
{
    /// <summary>The commands of RootWindow's File and Help items that ApplicationCommands has none for; the host binds their handlers.</summary>
    public static class MenuCommands
    {
        public static readonly RoutedUICommand Exit = new RoutedUICommand("Exit", "Exit", typeof(MenuCommands));
        public static readonly RoutedUICommand About = new RoutedUICommand("About", "About", typeof(MenuCommands));
        public static readonly RoutedUICommand License = new RoutedUICommand("License", "License", typeof(MenuCommands));
        public static readonly RoutedUICommand Updates = new RoutedUICommand("Updates", "Updates", typeof(MenuCommands));
        public static readonly RoutedUICommand Help = new RoutedUICommand("Help", "Help", typeof(MenuCommands));
    }
}
