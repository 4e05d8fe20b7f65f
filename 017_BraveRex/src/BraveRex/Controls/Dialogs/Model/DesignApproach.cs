/*
 * Three design approach choices, DA1 to DA3, valued 0, 1, 2.
 */
namespace BraveRex.Controls.Dialogs.Model
{
    public enum DesignApproach
    {
        DA1,
        DA2,
        DA3
    }
}
