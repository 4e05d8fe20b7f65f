using System.Windows.Input;

namespace BraveRex.Reporting
{
    /// <summary>
    /// The commands of the preview page's buttons: calculate, add the block to the note, update
    /// the note's block.
    /// </summary>
    public static class PreviewCommands
    {
        public static readonly RoutedUICommand Calculate = new RoutedUICommand("Calculate", "Calculate", typeof(PreviewCommands));
        public static readonly RoutedUICommand AddToNote = new RoutedUICommand("Add to note", "AddToNote", typeof(PreviewCommands));
        public static readonly RoutedUICommand UpdateNote = new RoutedUICommand("Update note", "UpdateNote", typeof(PreviewCommands));
    }
}
