/*
 * Adds text labels to a WPF canvas around the point of a RectStress, choosing which labels to add
 * from its selection type. There are three cases. CircPadOne gets two labels. Strip, StepStrip and
 * TrapezStrip get two labels, picked by comparing two IDs. Every other type gets four. Each label
 * is placed at the point shifted by half the width or height plus Gap, and is appended to the
 * canvas children without clearing them, so each call adds to what earlier calls drew.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BraveRex.Common;

using EC7.ViewModels;

namespace EC7.TmpViewer
{
    public static partial class Draw
    {
        /// <summary>
        /// Builds TextBlocks from input.Point, W, H, Gap and the ID getters, and appends them to
        /// canvas.Children; each branch returns early, so a call draws only one label set.
        /// </summary>
        private static void DrawRectStressLabels(RectStress input, Canvas canvas)
        {
            // Scratch coordinates, reassigned from input.Point before every label rather than
            // carried between labels.
            double u_P;
            double v_P;

            // CircPadOne draws a name label at left/top and a u0 label at right/top.
            if (input.Type == SelectionTypes.CircPadOne)
            {
                TextBlock txt_Name = new TextBlock();
                txt_Name.Text = input.GetPointID() == 0 ? "u0= " : "ui= ";
                u_P = input.Point.X;
                // For example, Point.X = 100, W = 20 and Gap = 5 give 100 + 10 + 5 = 115 from the
                // canvas's left edge.
                Canvas.SetLeft(txt_Name, u_P + input.W / 2 + input.Gap);
                v_P = input.Point.Y;
                Canvas.SetTop(txt_Name, v_P + input.H / 2 + input.Gap);
                canvas.Children.Add(txt_Name);

                TextBlock txt_xo = new TextBlock();
                txt_xo.Text = input.GetUPoint() == 0 ? "u0 = " : "u0 = ";
                u_P = input.Point.X;
                // SetRight measures from the canvas's right edge, so the same 115 places this
                // label mirrored relative to a SetLeft label.
                Canvas.SetRight(txt_xo, u_P + input.W / 2 + input.Gap);
                v_P = input.Point.Y;
                Canvas.SetTop(txt_xo, v_P + input.H / 2 + input.Gap);
                canvas.Children.Add(txt_xo);
                return;
            }

            // All three strip types share one layout.
            if (input.Type == SelectionTypes.Strip || input.Type == SelectionTypes.StepStrip || input.Type == SelectionTypes.TrapezStrip)
            {
                // When GetUOListID matches GetUPoint, the origin labels u0 and v0 are drawn;
                // otherwise ui and ∆u are drawn.
                if (input.GetUOListID() == input.GetUPoint())
                {
                    TextBlock txt_xo = new TextBlock();
                    txt_xo.Text = input.GetPointID() == 0 ? "u0 = " : "u0 = ";
                    u_P = input.Point.X;
                    Canvas.SetRight(txt_xo, u_P + input.W / 2 + input.Gap);
                    v_P = input.Point.Y;
                    Canvas.SetTop(txt_xo, v_P + input.H / 2 + input.Gap);
                    canvas.Children.Add(txt_xo);

                    TextBlock txt_yo = new TextBlock();
                    txt_yo.Text = input.GetUPoint() == 0 ? "v0 = " : "v0 = ";
                    u_P = input.Point.X;
                    Canvas.SetRight(txt_yo, u_P + input.W / 2 + input.Gap);
                    v_P = input.Point.Y;
                    // SetBottom measures from the canvas's bottom edge, so this label sits
                    // relative to the bottom edge while the one above uses the top.
                    Canvas.SetBottom(txt_yo, v_P + input.H / 2 + input.Gap);
                    canvas.Children.Add(txt_yo);
                }
                else
                {
                    TextBlock txt_xP = new TextBlock();
                    txt_xP.Text = input.GetUPoint() == 0 ? "ui = " : "ui = ";
                    u_P = input.Point.X;
                    Canvas.SetLeft(txt_xP, u_P + input.W / 2 + input.Gap);
                    v_P = input.Point.Y;
                    Canvas.SetTop(txt_xP, v_P + input.H / 2 + input.Gap);
                    canvas.Children.Add(txt_xP);

                    TextBlock txt_od = new TextBlock();
                    txt_od.Text = input.GetPointID() == 0 ? "∆u = " : "∆u = ";
                    u_P = input.Point.X;
                    Canvas.SetRight(txt_od, u_P + input.W / 2 + input.Gap);
                    v_P = input.Point.Y;
                    Canvas.SetBottom(txt_od, v_P + input.H / 2 + input.Gap);
                    canvas.Children.Add(txt_od);
                }
                // Without this return, strip types would fall through and also receive the four
                // general labels.
                return;
            }

            // Any type not handled above gets four labels, each positioned from the same Point, W,
            // H and Gap offset.
            TextBlock txt_uo = new TextBlock();
            txt_uo.Text = input.GetUOListID() == 0 ? "u0 = " : "u0 = ";
            u_P = input.Point.X;
            Canvas.SetRight(txt_uo, u_P + input.W / 2 + input.Gap);
            v_P = input.Point.Y;
            Canvas.SetTop(txt_uo, v_P + input.H / 2 + input.Gap);
            canvas.Children.Add(txt_uo);

            TextBlock txt_yP = new TextBlock();
            txt_yP.Text = input.GetVOListID() == 0 ? "vi = " : "vi = ";
            u_P = input.Point.X;
            Canvas.SetLeft(txt_yP, u_P + input.W / 2 + input.Gap);
            v_P = input.Point.Y;
            Canvas.SetBottom(txt_yP, v_P + input.H / 2 + input.Gap);
            canvas.Children.Add(txt_yP);

            TextBlock txt_ui = new TextBlock();
            txt_ui.Text = input.GetUIListID() == 0 ? "ui = " : "ui = ";
            u_P = input.Point.X;
            Canvas.SetRight(txt_ui, u_P + input.W / 2 + input.Gap);
            v_P = input.Point.Y;
            Canvas.SetTop(txt_ui, v_P + input.H / 2 + input.Gap);
            canvas.Children.Add(txt_ui);

            TextBlock txt_pd = new TextBlock();
            txt_pd.Text = input.GetVIListID() == 0 ? "∆u = " : "∆u = ";
            u_P = input.Point.X;
            Canvas.SetRight(txt_pd, u_P + input.W / 2 + input.Gap);
            v_P = input.Point.Y;
            Canvas.SetBottom(txt_pd, v_P + input.H / 2 + input.Gap);
            canvas.Children.Add(txt_pd);
        }
    }
}
