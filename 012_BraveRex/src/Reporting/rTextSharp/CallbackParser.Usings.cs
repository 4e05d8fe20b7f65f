using System.Windows;
using System.Windows.Controls;
using BraveRex.Common;
using BraveRex.Controls.Viewers;
using iTextSharp.text;
using iTextSharp.text.pdf;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;

namespace BraveRex.Reporting.rTextSharp
{
    public partial class CallbackParser
    {
    }
}
