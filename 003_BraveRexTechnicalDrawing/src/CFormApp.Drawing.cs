/*
 * Draws the project into an off-screen bitmap the size of the picture box, then copies that bitmap
 * onto the box in one call, so the screen shows only finished frames. Redraw creates the buffer,
 * lets Project draw into it, shows it, then disposes both the Graphics and the bitmap. Printing
 * hands the page's Graphics to Project.
 */
namespace BraveRex.TechnicalDrawing;

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing;

public partial class CFormApp
 : Form
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PictureBox_MouseDown(object sender, MouseEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PictureBox_MouseMove(object sender, MouseEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PictureBox_MouseUp(object sender, MouseEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PictureBox_MouseWheel(object sender, MouseEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
    {
        Project.Print(e.Graphics);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Graphics CreateBuffer(out Bitmap buffer)
    {
        // A zero width or height, as with a minimized form, makes the Bitmap constructor throw.
        buffer = new Bitmap(this.pbDrawArea.Width, this.pbDrawArea.Height);
        return Graphics.FromImage(buffer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowBuffer(Bitmap buffer)
    {
        Graphics graphics = this.pbDrawArea.CreateGraphics();

        graphics.DrawImage(buffer, 0, 0);
        graphics.Dispose();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Redraw()
    {
        // Redraw does nothing until fInitialized is set.
        if (this.fInitialized)
        {
            Bitmap buffer;
            Graphics graphics = this.CreateBuffer(out buffer);

            Project.Draw(graphics);

            // The bitmap must be shown before it is disposed below.
            this.ShowBuffer(buffer);
            graphics.Dispose();
            buffer.Dispose();
        }
    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CFormApp_Resize(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
                this.components.Dispose();
        }
        // The base class is called even when disposing is false.
        base.Dispose(disposing);
    }
}
