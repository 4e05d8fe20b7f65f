/*
 * Exports the current foundation geometry to a DXF drawing. _SaveToDXF picks a viewer model and
 * viewer control by the geometry's selection type, copies numeric geometry values into the model
 * by property name, and lays the control out in an unseen window so its shapes get sizes. It then
 * prints each foundation shape into one DxfDocument, side by side. ResizeForReinforcePreview runs
 * next and enlarges texts and fills placeholder labels; AnnotateReinforcementDrawing then colours
 * the drawing and adds labels and titles. A save dialog writes the file as AutoCad2000 and opens
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BraveRex.Common;
using EC7.ViewerModels;
using EC7.Viewers;
using EC7.Models;
using System.Windows;
using BraveRex;
using System.IO;
using netDxf;
using netDxf.Entities;
using System.Windows.Forms;
using BraveRex.Controls;
using EC7.Controls;

namespace EC7.ViewModels
{
    public partial class ReinforcmentViewModel : BaseViewModel
    {
        private void _SaveToDXF()
        {
            BaseViewModel bvm = null;
            GeometryModel geometryModel = ReinforcementWorkModel.GeometryModel;
            ScalableUserControl userControl = null;
            // Each case binds a new model to its viewer through DataContext; a selection type with
            // no case leaves bvm null, and the whole export is skipped without a message.
            switch (geometryModel.SelectionType)
            {
                case SelectionTypes.PadOne:
                    bvm = new PadOneModel();
                    userControl = new PadOneViewer() { DataContext = bvm };
                    break;
                case SelectionTypes.PadTwo:
                    bvm = new PadTwoModel();
                    userControl = new PadTwoViewer() { DataContext = bvm };
                    break;
                case SelectionTypes.StepPadOne:
                    bvm = new StepOneModel();
                    userControl = new StepPadOneViewer() { DataContext = bvm };
                    break;
                case SelectionTypes.StepPadTwo:
                    bvm = new StepTwoModel();
                    userControl = new StepPadTwoViewer() { DataContext = bvm };
                    break;
                case SelectionTypes.Strip:
                    bvm = new EC7.ViewerModels.StripModel();
                    userControl = new StripViewer() { DataContext = bvm };
                    break;
                case SelectionTypes.StepStrip:
                    bvm = new StepStripModel();
                    userControl = new StepStripViewer() { DataContext = bvm };
                    break;
                case SelectionTypes.TrapezPadOne:
                    bvm = new TrapezOneModel();
                    userControl = new TrapezPadOneViewer() { DataContext = bvm };
                    break;
                case SelectionTypes.TrapezPadTwo:
                    bvm = new TrapezTwoModel();
                    userControl = new TrapezPadTwoViewer() { DataContext = bvm };
                    break;
                case SelectionTypes.TrapezStrip:
                    bvm = new TrapezStripModel();
                    userControl = new TrapezStripViewer() { DataContext = bvm };
                    break;
                case SelectionTypes.CircPadOne:
                    bvm = new CircPadOneModel();
                    userControl = new CircPadOneViewer() { DataContext = bvm };
                    break;
            }
            if (bvm != null)
            {
                // Any exception while copying values or laying out is swallowed, so the export
                // goes on with whatever values were set before it.
                try
                {
                    // Properties are matched by name, and only values whose text parses as a
                    // double are copied: a geometry value of 2.5 sets the same-named model
                    // property to 2.5, while a property missing on the model or a non-numeric
                    // value is passed over.
                    PropertyInfo[] gmProps = geometryModel.GetType().GetProperties();
                    for (int i = 0; i < gmProps.Length; i++)
                    {
                        PropertyInfo pi = gmProps[i];
                        PropertyInfo prop = bvm.GetType().GetProperty(pi.Name);
                        if (prop != null)
                        {
                            double val;
                            if (double.TryParse(pi.GetValue(geometryModel, null).ToString(), out val))
                            {
                                prop.SetValue(bvm, val, null);
                            }
                        }
                    }

                    // The explicit size, Measure, Arrange and UpdateLayout give the control a
                    // finished layout, so its shapes have actual sizes before they are printed and
                    // measured below.
                    userControl.PixelScale = 50;

                    Size size = new Size(1000, 360);
                    userControl.Width = size.Width;
                    userControl.Height = size.Height;
                    userControl.Measure(size);
                    userControl.Arrange(new Rect(size));
                    userControl.InvalidateMeasure();
                    userControl.InvalidateArrange();
                    userControl.UpdateLayout();
                }
                catch (Exception) { }

                // The transparent, hidden, non-activated window gives the control a visual tree so
                // it can load and render without the user seeing it. Show returns at once, so the
                // window is closed again right after.
                Window windows = new Window
                {
                    WindowStyle = System.Windows.WindowStyle.None,
                    AllowsTransparency = true,
                    Background = null,
                    ShowInTaskbar = false,
                    ResizeMode = System.Windows.ResizeMode.NoResize,
                    ShowActivated = false,
                    Visibility = System.Windows.Visibility.Hidden,
                    Opacity = 0,
                    IsHitTestVisible = false,
                    Content = userControl
                };
                windows.Show();
                windows.Close();

                // The viewer's content must be a Grid; otherwise an ArgumentException leaves the
                // method and nothing is saved.
                System.Windows.Controls.Grid foundationCalculationGrid = userControl.Content as System.Windows.Controls.Grid;
                if (foundationCalculationGrid == null) throw new ArgumentException();
                DxfDocument dxfDocument = new DxfDocument();

                // Shapes are placed left to right: each one prints at the running offset, and the
                // next starts 100 units past its width. If the first shape is 300 wide, the second
                // prints at 400.
                double offset = 0;

                foreach (UIElement uiElement in foundationCalculationGrid.Children)
                {
                    FoundationShape shape = uiElement as FoundationShape;
                    if (shape != null)
                    {
                        // For these three two-part variants the first-section shape is left out of
                        // the drawing.
                        if (geometryModel.SelectionType == SelectionTypes.StepPadTwo && shape is SteppedPadSection1Shape)
                            continue;
                        if (geometryModel.SelectionType == SelectionTypes.TrapezPadTwo && shape is TrapezoidalPadSection1Shape)
                            continue;
                        if (geometryModel.SelectionType == SelectionTypes.PadTwo && shape is SquarePadSection1Shape)
                            continue;
                        shape.Print(dxfDocument, offset);
                        offset += GetActualWidth(shape) + 100;
                    }
                }
                // Line weights of all polylines and circles are reset to the default before the
                // annotation step recolours them.
                dxfDocument.GetPolylines().ForEach(p => p.Lineweight = netDxf.Tables.Lineweight.Default);
                foreach (var circle in dxfDocument.GetCircles())
                    circle.Lineweight = netDxf.Tables.Lineweight.Default;
                // Must run before annotation, because annotation copies the style of the first
                // text and so picks up the enlarged height set here.
                ResizeForReinforcePreview(dxfDocument, bvm);
                AnnotateReinforcementDrawing(dxfDocument);

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "";
                saveFileDialog.FileName = "";
                // Cancelling the dialog discards the drawing without saving.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    try
                    {
                        // FileMode.Create overwrites an existing file. A failure in saving, or in
                        // opening the saved file with Process.Start, shows the same error message.
                        using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                        {
                            dxfDocument.Save(stream, netDxf.Header.DxfVersion.AutoCad2000);
                        }
                        System.Diagnostics.Process.Start(fileName);
                    }
                    catch
                    {
                        System.Windows.MessageBox.Show("The file could not be saved.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Every text's height is multiplied by 10, and labels that name model values are replaced
        /// by those values in millimetres. "L1" and "L2" become half of PadLengthA and PadLengthB.
        /// Any other text that names a property of the model becomes that value times 1000. A text
        /// that matches no property, or whose value is not numeric, keeps its wording.
        /// </summary>
        private void ResizeForReinforcePreview(DxfDocument dxfDocument, BaseViewModel bvm)
        {
            List<Text> texts = dxfDocument.GetTexts();
            Text text;
            PropertyInfo pi;
            foreach (Text t in texts)
            {
                t.Height *= 10;
                pi = null;
                if (t.Value == "L1")
                {
                    pi = bvm.GetType().GetProperty("PadLengthA");
                    if (pi != null && double.TryParse(pi.GetValue(bvm, null).ToString(), out double PadLengthA))
                    {
                        text = t;
                        // For example, a PadLengthA of 2.4 gives 2.4 * 1000 / 2 = 1200, so the
                        // label reads "1200".
                        double aa = PadLengthA * 1000 / 2;
                        text.Value = aa.ToString();
                    }
                }
                else if (t.Value == "L2")
                {
                    pi = bvm.GetType().GetProperty("PadLengthB");
                    if (pi != null && double.TryParse(pi.GetValue(bvm, null).ToString(), out double PadLengthB))
                    {
                        text = t;
                        double aa = PadLengthB * 1000 / 2;
                        text.Value = aa.ToString();
                    }
                }
                else
                {
                    // The text itself is used as the property name, so a label "PadHeight" with a
                    // model value of 0.5 becomes "500". Numbers are written with the current
                    // culture's ToString.
                    pi = bvm.GetType().GetProperty(t.Value);
                    if (pi != null && double.TryParse(pi.GetValue(bvm, null).ToString(), out double value))
                    {
                        text = t;
                        text.Value = (value * 1000).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Dresses the exported drawing: outlines and circles take the drawing colour, the first
        /// outline (the plan) gets its bar strips and labels, the last one (the section) its bar
        /// rows and labels, and each view is titled under its centre. Drawing units are
        /// millimetres, so model values in metres are scaled by 1000 as in
        /// ResizeForReinforcePreview.
        /// </summary>
        private void AnnotateReinforcementDrawing(DxfDocument dxfDocument)
        {
            const double scale = 1000;
            // Only polylines with at least four vertices count as view outlines. If there is just
            // one, the plan and the section are the same polyline.
            List<Polyline> outlines = dxfDocument.GetPolylines().Where(p => p.Vertexes.Count >= 4).ToList();
            // Colouring covers every polyline and circle, including those that are not outlines.
            dxfDocument.GetPolylines().ForEach(ColorPolyline);
            foreach (Circle circle in dxfDocument.GetCircles())
                ColorCircle(circle);
            // Both views copy their text style from a text already in the drawing.
            if (outlines.Count == 0 || dxfDocument.Texts.Count == 0)
                return;
            Text template = dxfDocument.Texts.First();
            Polyline plan = outlines[0];
            Polyline section = outlines[outlines.Count - 1];
            // The lowest vertex of each view sets where its title goes. A bottom of 0 with a
            // template text 25 high puts the title's top edge at -100.
            double planBottom = plan.Vertexes.Min(v => v.Location.Y);
            double sectionBottom = section.Vertexes.Min(v => v.Location.Y);
            // The plan is done first: it reads the first circle of the drawing as a round
            // outline, and the section adds its bars as circles.
            DXFReinfromentReportView(dxfDocument, plan, scale, out double planCentre);
            // This is the second of the two calls, so the bar circles it adds are not the first
            // circle the plan step has already read; it also returns the section's centre for its
            // title.
            SetBotXSymbols(dxfDocument, section, scale, out double sectionCentre);
            // GetDxfPlanText must return a string at run time, or the cast throws. TopCenter
            // alignment makes the title hang downward from the given point.
            DrawMarkerText(dxfDocument, template, (string)GetDxfPlanText(), netDxf.TextAlignment.TopCenter,
                new Vector3f(planCentre, planBottom - 4 * template.Height, 0));
            DrawMarkerText(dxfDocument, template, (string)GetDxfSectionText(), netDxf.TextAlignment.TopCenter,
                new Vector3f(sectionCentre, sectionBottom - 4 * template.Height, 0));
        }
    }
}
