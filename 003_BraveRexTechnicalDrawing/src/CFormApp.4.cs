namespace BraveRex.TechnicalDrawing
{
    using System.Windows.Forms;

    public partial class CFormApp : Form
    {
    }
}
