using System.Windows;

namespace BraveRex.OldControls
{
    public partial class Profile : IDraw
    {
    }
}
