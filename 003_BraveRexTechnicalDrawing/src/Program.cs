/*
 * Entry point: turns on visual styles, makes controls default to GDI text rendering, and runs the
 * CFormApp form's message loop on a single-threaded apartment thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BraveRex.TechnicalDrawing.Graphical_elements;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Tools;

namespace BraveRex.TechnicalDrawing
{
    static class Program
    {
        #region Application Entry Point
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CFormApp());
        }
        #endregion
    }
}
