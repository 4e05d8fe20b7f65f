/*
 * Turns shape and reinforcement models into sketches, either as image bytes or drawn onto a
 * caller's canvas. DrawGeometryView picks a viewer control and view model from the model's
 * SelectionType. It copies matching properties across by name through reflection and derives a
 * scale from a few key dimensions. It then lays the control out at a fixed size and returns its
 * Draw() bytes. The DrawView overloads send a view model to this partial class's per-shape drawing
 * methods. DrawReinfircementView renders the reinforcement sketch off-screen, so layout must be
 * forced before the image is captured.
 */
using System.Windows;
using System.Windows.Controls;
using BraveRex.Controls;
using EC7.Models;
using EC7.ViewerModels;
using EC7.ViewModels;
using EC7.Viewers;
using StripModel = EC7.ViewerModels.StripModel;

namespace EC7.TmpViewer
{
    public static partial class Draw
    {
        /// <summary>
        /// Measuring with infinite room on both axes lets DesiredSize report the control's natural,
        /// unconstrained size; DesiredSize is only meaningful after Measure has run.
        /// </summary>
        public static Size GetControlSize(FrameworkElement c)
        {
            c.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return c.DesiredSize;
        }

        public static byte[] DrawGeometryView(GeometryModel model)
        {
            ScalableUserControl visualControl = null;
            BaseViewModel viewModel = null;

            // The selection decides both which viewer and view model are built and, further down,
            // the layout size and which scaling formula applies.
            var selection = model.SelectionType;

            // Each case pairs a view model with its matching viewer and binds them through
            // DataContext, so the property values copied later reach the viewer by binding.
            switch (selection)
            {
                case SelectionTypes.PadOne:
                    viewModel = new PadOneModel();
                    var viewer = new PadOneViewer();
                    viewer.DataContext = viewModel;
                    visualControl = viewer;
                    break;
                case SelectionTypes.PadTwo:
                    viewModel = new PadTwoModel();
                    var viewer1 = new PadTwoViewer();
                    viewer1.DataContext = viewModel;
                    visualControl = viewer1;
                    break;
                case SelectionTypes.CircPadOne:
                    viewModel = new CircPadOneModel();
                    var viewer2 = new CircPadOneViewer();
                    viewer2.DataContext = viewModel;
                    visualControl = viewer2;
                    break;
                case SelectionTypes.StepPadOne:
                    viewModel = new StepOneModel();
                    var viewerStepOne = new StepPadOneViewer();
                    viewerStepOne.DataContext = viewModel;
                    visualControl = viewerStepOne;
                    break;
                case SelectionTypes.StepPadTwo:
                    viewModel = new StepTwoModel();
                    var setviewerStepTwo = new StepPadTwoViewer();
                    setviewerStepTwo.DataContext = viewModel;
                    visualControl = setviewerStepTwo;
                    break;
                case SelectionTypes.StepStrip:
                    viewModel = new StepStripModel();
                    var viewerStepIsoli = new StepStripViewer();
                    viewerStepIsoli.DataContext = viewModel;
                    visualControl = viewerStepIsoli;
                    break;
                case SelectionTypes.Strip:
                    viewModel = new StripModel();
                    var viewerStripKleti = new StripViewer();
                    viewerStripKleti.DataContext = viewModel;
                    visualControl = viewerStripKleti;
                    break;
                case SelectionTypes.TrapezStrip:
                    viewModel = new TrapezStripModel();
                    var viewerTrapezStripKleti = new TrapezStripViewer();
                    viewerTrapezStripKleti.DataContext = viewModel;
                    visualControl = viewerTrapezStripKleti;
                    break;
                case SelectionTypes.TrapezPadOne:
                    viewModel = new TrapezOneModel();
                    var viewerTrapezPad = new TrapezPadOneViewer();
                    viewerTrapezPad.DataContext = viewModel;
                    visualControl = viewerTrapezPad;
                    break;
                case SelectionTypes.TrapezPadTwo:
                    viewModel = new TrapezTwoModel();
                    var setViewerTrapezPad = new TrapezPadTwoViewer();
                    setViewerTrapezPad.DataContext = viewModel;
                    visualControl = setViewerTrapezPad;
                    break;
            }

            // A selection with no matching case leaves viewModel null, and the method returns null
            // here before anything touches visualControl.
            if (viewModel == null)
                return null;

            try
            {
                double maxRadiusField = 0;
                double maxBiasFaceLength = 0;
                double maxRadius = 0.0;
                double maxBF = 0.0;
                // Properties are matched by name only; a model property with no same-named view
                // model property is skipped.
                var properties = model.GetType().GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    var modelProperty = properties[i];
                    var vmProperty = viewModel.GetType().GetProperty(modelProperty.Name);

                    if (vmProperty == null) continue;
                    bool par;
                    // Each value is turned into text and tried first as a bool, then as a double,
                    // so "True" is copied as a bool and 2.5 as a double; values that parse as
                    // neither are not copied.
                    if (bool.TryParse(modelProperty.GetValue(model, null).ToString(), out par))
                    {
                        vmProperty.SetValue(viewModel, par, null);
                    }
                    else
                    {
                        double par1;
                        if (double.TryParse(modelProperty.GetValue(model, null).ToString(), out par1))
                        {
                            // Besides being copied, four named dimensions are kept for scaling
                            // below; any that the model lacks stay 0.
                            if (modelProperty.Name.Equals(SelectionStrings.ColonEdge))
                                maxRadius = par1;

                            if (modelProperty.Name.Equals(SelectionStrings.H))
                                maxRadiusField = par1;
                            if (modelProperty.Name.Equals(SelectionStrings.H1))
                                maxBiasFaceLength = par1;

                            if (modelProperty.Name.Equals(SelectionStrings.BF))
                                maxBF = par1;
                            vmProperty.SetValue(viewModel, par1, null);
                        }
                    }
                }
                Size maxSize;
                // Two-pad variants get a wider 1000 by 380 layout, and every other selection uses
                // 800 by 360.
                switch (selection)
                {   
                    default:
                        maxSize = new Size(800, 360);
                        break;
                    case SelectionTypes.PadTwo:
                    case SelectionTypes.StepPadTwo:
                    case SelectionTypes.TrapezPadTwo:
                        maxSize = new Size(1000, 380);
                        break;
                }
                // Separate horizontal and vertical factors are computed, and the smaller one is
                // applied later so the sketch fits in both directions; both stay 1 for a selection
                // with no formula.
                double zoomKoef = 1;
                double zoomKoefY = 1;
                if (selection == SelectionTypes.PadOne || selection == SelectionTypes.StepPadOne || selection == SelectionTypes.TrapezPadOne)
                {
                    // Example for PadOne with H = 1.5, H1 = 1.0 and ColonEdge = 0.4: zoomKoef = 5
                    // / 2.5 = 2, zoomKoefY = 2 / max(1.0, 0.4) = 2, so the scale is 2.
                    zoomKoef = 5 / (maxRadiusField + maxBiasFaceLength);
                    zoomKoefY = 2 / (maxBiasFaceLength > maxRadius ? maxBiasFaceLength : maxRadius);
                }
                else if (selection == SelectionTypes.PadTwo || selection == SelectionTypes.StepPadTwo || selection == SelectionTypes.TrapezPadTwo)
                {
                    // The two-pad variants count H1 twice in the horizontal extent, once per side,
                    // and use a larger numerator than the single-pad case.
                    zoomKoef = 7 / (maxRadiusField + 2.0 * maxBiasFaceLength);
                    zoomKoefY = 2 / (maxBiasFaceLength > maxRadius ? maxBiasFaceLength : maxRadius);
                }
                else if (selection == SelectionTypes.StepStrip || selection == SelectionTypes.Strip || selection == SelectionTypes.TrapezStrip)
                {
                    // The strip variants scale horizontally by H1 alone; H does not enter.
                    zoomKoef = 2 / maxBiasFaceLength;
                    zoomKoefY = 2 / (maxBiasFaceLength > maxRadius ? maxBiasFaceLength : maxRadius);
                }
                else if (selection == SelectionTypes.CircPadOne)
                {
                    // The circular pad measures its width as twice BF, and that same doubled value
                    // competes with ColonEdge for the vertical factor.
                    zoomKoef = 3 / (2.0 * maxBF);
                    zoomKoefY = 2 / (2.0 * maxBF > maxRadius ? 2.0 * maxBF : maxRadius);
                }
                // Taking the minimum keeps the aspect ratio fixed, so the limiting direction sets
                // the scale for both axes.
                visualControl.Scale = System.Math.Min(zoomKoef, zoomKoefY);
                visualControl.Zoom = 100;
                // Width, Height, Measure, Arrange and UpdateLayout run in this order because the
                // control is not shown on screen, so no layout pass would otherwise size it before
                // Draw renders it.
                visualControl.Width = maxSize.Width;
                visualControl.Height = maxSize.Height;
                visualControl.Measure(maxSize);
                visualControl.Arrange(new System.Windows.Rect(maxSize));
                visualControl.UpdateLayout();
            }
            catch (System.Exception)
            {
                // An exception during copying, scaling or layout is swallowed, and the control is
                // still drawn in whatever state it reached.
                return visualControl.Draw();
            }
            return visualControl.Draw();
        }
        /// <summary>
        /// Passes act on to each shape drawer. The first matching type test wins, so the order of
        /// the checks decides which drawer handles an object that passes more than one test.
        /// </summary>
        public static void DrawView(BaseViewModel vmodel, Canvas canvas, System.Func<string, string> act)
        {
            if (vmodel is PadTwoModel)
            {
                DrawPadTwo(vmodel as PadTwoModel, canvas, act);
            }
            else if (vmodel is PadOneModel)
            {
                DrawPadOne(vmodel as PadOneModel, canvas, act);
            }
            else if (vmodel is StepOneModel)
            {
                DrawStepOne(vmodel as StepOneModel, canvas, act);
            }
            else if (vmodel is StepTwoModel)
            {
                DrawStepTwo(vmodel as StepTwoModel, canvas, act);
            }
            else if (vmodel is StepStripModel)
            {
                DrawStripStep(vmodel as StepStripModel, canvas, act);
            }
            else if (vmodel is StripModel)
            {
                DrawStrip(vmodel as StripModel, canvas, act);
            }
            else if (vmodel is CircPadOneModel)
            {
                DrawCircPadOne(vmodel as CircPadOneModel, canvas, act);
            }
            else if (vmodel is TrapezOneModel)
            {
                DrawTrapezPadOne(vmodel as TrapezOneModel, canvas, act);
            }
            else if (vmodel is TrapezStripModel)
            {
                DrawTrapezStrip(vmodel as TrapezStripModel, canvas, act);
            }
            else if (vmodel is TrapezTwoModel)
            {
                DrawTrapezPadTwo(vmodel as TrapezTwoModel, canvas, act);
            }
            else if (vmodel is ReinforcementParametersViewModel)
            {
                // The reinforcement sketch ignores act and draws the page's model in its
                // interactive form (false).
                DrawReinforcement(((ReinforcementParametersViewModel)vmodel).Model, canvas, false);
            }
            else
            {
                // A null vmodel fails every is test and lands here too, leaving the canvas empty.
                canvas.Children.Clear();
            }
        }
        /// <summary>
        /// Same dispatch as the overload above, except that every shape drawer receives null in
        /// place of the callback.
        /// </summary>
        public static void DrawView(BaseViewModel vmodel, Canvas canvas)
        {
            if (vmodel is PadTwoModel)
            {
                DrawPadTwo(vmodel as PadTwoModel, canvas, null);
            }
            else if (vmodel is PadOneModel)
            {
                DrawPadOne(vmodel as PadOneModel, canvas, null);
            }
            else if (vmodel is StepOneModel)
            {
                DrawStepOne(vmodel as StepOneModel, canvas, null);
            }
            else if (vmodel is StepTwoModel)
            {
                DrawStepTwo(vmodel as StepTwoModel, canvas, null);
            }
            else if (vmodel is StepStripModel)
            {
                DrawStripStep(vmodel as StepStripModel, canvas, null);
            }
            else if (vmodel is StripModel)
            {
                DrawStrip(vmodel as StripModel, canvas, null);
            }
            else if (vmodel is CircPadOneModel)
            {
                DrawCircPadOne(vmodel as CircPadOneModel, canvas, null);
            }
            else if (vmodel is TrapezOneModel)
            {
                DrawTrapezPadOne(vmodel as TrapezOneModel, canvas, null);
            }
            else if (vmodel is TrapezStripModel)
            {
                DrawTrapezStrip(vmodel as TrapezStripModel, canvas, null);
            }
            else if (vmodel is TrapezTwoModel)
            {
                DrawTrapezPadTwo(vmodel as TrapezTwoModel, canvas, null);
            }
            else if (vmodel is ReinforcementParametersViewModel)
            {
                DrawReinforcement(((ReinforcementParametersViewModel)vmodel).Model, canvas, false);
            }
            else
            {
                // Unknown or null view models clear the canvas rather than leave a previous sketch
                // on it.
                canvas.Children.Clear();
            }
        }
        /// <summary>
        /// Draws the reinforcement sketch in its report form (true) onto a new canvas and returns
        /// the image bytes. The method expects the first child to be a Viewbox with Width and
        /// Height set, and that size becomes the layout size.
        /// </summary>
        public static byte[] DrawReinfircementView(WorkModel model)
        {
            // The new canvas is never attached to a window, so its children get no layout unless
            // it is forced below.
            Canvas canvas = new Canvas();
            DrawReinforcement(model, canvas, true);
            // The cast throws if the canvas has no children or if its first child is not a
            // Viewbox.
            var viewBox = (Viewbox)canvas.Children[0];
            Size maxSize;
           maxSize = new Size(viewBox.Width, viewBox.Height);
           // Measuring and arranging at the Viewbox's own Width and Height gives it a real layout
           // before SaveCanvasToByteArray captures it.
           viewBox.Measure(maxSize);
           viewBox.Arrange(new System.Windows.Rect(maxSize));
            return ImageGeneratorBase.SaveCanvasToByteArray(viewBox);
        }
    }
}
