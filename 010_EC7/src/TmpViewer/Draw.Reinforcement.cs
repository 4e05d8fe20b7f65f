using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using EC7.Calculation;
using EC7.Models;

namespace EC7.TmpViewer
{
    using Resources = EC7.Properties.Resources;
    public static partial class Draw
    {
      
        /// <summary>
        /// Builds a section label for a bar zone; metre inputs are shown multiplied by 1000, so
        /// 0.35 becomes "350". rebarN2 of zero means a single bar count.
        /// </summary>
        private static TextBlock CreateRebarZone(double elevation, double xCentre, double yCentreTop, double yCentreBot, int rebarN, int rebarN2)
        {
            var elevText = new TextBlock();    
            // Zero drops the NB field; any other value, negative included, prints both counts.
            if (rebarN2 ==  0)
            {    
                elevText.Text = Resources.BarsNum + "-D:" + (elevation * 1000).ToString() + " C:" + (xCentre * 1000).ToString()
                + " T:" + (yCentreTop * 1000).ToString()
                + " B:" + (yCentreBot * 1000).ToString()
                + " NT:" + rebarN;
            }
            else
            {
                elevText.Text = Resources.BarsNum + "-D:" + (elevation * 1000).ToString() + " C:" + (xCentre * 1000).ToString()
               + " T:" + (yCentreTop * 1000).ToString()
               + " B:" + (yCentreBot * 1000).ToString()
                + " NT:" + rebarN + " NB:" + rebarN2;
            } 
            // The tag marks the block as section text so it can be found among drawn shapes.
            elevText.Tag = ShapeNames.SecText;
            return elevText;
        }

        private static TextBlock CreateRebarZone(double elevation, double xCentre, double yCentreTop, double yCentreBot)
        {
            var elevText = new TextBlock();
            // Same layout as the overload above but with no count fields.
            elevText.Text = Resources.BarsNum + "-D:" + (elevation * 1000).ToString() + " C:" + (xCentre * 1000).ToString()
                        + " T:" + (yCentreTop * 1000).ToString()
                        + " B:" + (yCentreBot * 1000).ToString();
            elevText.Tag = ShapeNames.SecText;
            return elevText;
        }


        private static TextBlock CreateRebarZone(double elevation, double xCentre, int N = 0)
        {
            var elevText = new TextBlock();       
            elevText.Text = Resources.BarsDiam + "-E:" + (elevation * 1000).ToString()
                + " C:" + (xCentre * 1000).ToString();
            // N of zero or less omits the count, so the default gives position only.
            if (N > 0)
            {
                elevText.Text = elevText.Text + " N:" + N;
            }
            elevText.Tag = ShapeNames.SecText;
            return elevText;
           
        }
       

        /// <summary>
        /// The reinforcement sketch of the model: the footing in plan (B across, L down) with its
        /// bottom mesh (the bars along X and along Y, each spread marked and named) and its
        /// section through h below with the bottom layer and, for two columns, the top layer. The
        /// larger side is drawn 300 long and every length, spacing and diameter takes its scale;
        /// each row holds one bar fewer than the calculation's count, centred at its spacing, as
        /// the DXF export draws them. In the report form (report true) the sketch is put in a
        /// Viewbox of its own size, the canvas's first child, which DrawReinfircementView renders.
        /// </summary>
        private static void DrawReinforcement(WorkModel model, Canvas canvas, bool report)
        {
            if (canvas == null)
                return;
            canvas.Children.Clear();
            Canvas c = report ? new Canvas() : canvas;
            DesignReinforcementParameters bars = model.ReinforcementParamModel.ReinforcementParameters;
            // A circular pad has no B or L of its own; its diameter stands for both.
            bool circular = model.FoundationModel.eConnectionType == EConnectionType.Circular;
            double B = circular ? 2.0 * model.FoundationModel.R : Calc.CalcDesignParamModel.B(model);
            double L = circular ? 2.0 * model.FoundationModel.R : Calc.CalcDesignParamModel.L(model);
            double scale = 300.0 / Math.Max(B, L);
            double d = 60.0, W = B * scale, H = L * scale, h = model.FoundationModel.h * scale, cover = bars.Cnom * scale, label = 120.0;
            c.Width = 2.0 * d + W + label;
            c.Height = 3.0 * d + H + h;
            Point plan = new Point(d + W / 2.0, d + H / 2.0);
            c.Children.Add(CreateRect(plan, H, W));
            // The X bars run down the plan, spread across B; the Y bars run across it, spread down L.
            foreach (double x in BarRow(plan.X, Calc.CalcReinforcementModel.bottomBarsX(model) - 1, bars.BotXSpacing * scale))
                c.Children.Add(CreateBarLine(new Point(x, plan.Y - H / 2.0 + cover), new Point(x, plan.Y + H / 2.0 - cover), bars.BotXDiam * scale));
            foreach (double y in BarRow(plan.Y, Calc.CalcReinforcementModel.bottomBarsY(model) - 1, bars.BotYSpacing * scale))
                c.Children.Add(CreateBarLine(new Point(plan.X - W / 2.0 + cover, y), new Point(plan.X + W / 2.0 - cover, y), bars.BotYDiam * scale));
            c.Children.Add(new ReinforcementDimX { Point = plan, W = W, H = H, XTextStart = plan.X + W / 2.0 + label / 2.0, Stroke = Brushes.Black });
            c.Children.Add(CreateLabel(Resources.RFReinforcementX, plan.X + W / 2.0 + label / 2.0, plan.Y - H / 4.0));
            c.Children.Add(new ReinforcementDimY { Point = plan, W = W, H = H, XTextStart = W / 4.0, YTextFinish = d / 2.0, Stroke = Brushes.Black });
            c.Children.Add(CreateLabel(Resources.RFReinforcementY, plan.X, plan.Y + H / 2.0 + d / 2.0));
            // The section cuts the X bars; they rest on the Y bars, which lie one cover in from the
            // bottom face (and hang from those under the top face).
            Point section = new Point(plan.X, d * 2.0 + H + h / 2.0);
            double left = section.X - W / 2.0 + cover, right = section.X + W / 2.0 - cover;
            c.Children.Add(CreateRect(section, h, W));
            double yBar = section.Y + h / 2.0 - cover - bars.BotYDiam * scale / 2.0;
            c.Children.Add(CreateBarLine(new Point(left, yBar), new Point(right, yBar), bars.BotYDiam * scale));
            yBar -= (bars.BotYDiam + bars.BotXDiam) * scale / 2.0;
            foreach (double x in BarRow(section.X, Calc.CalcReinforcementModel.bottomBarsX(model) - 1, bars.BotXSpacing * scale))
                c.Children.Add(CreateBar(x, yBar, bars.BotXDiam * scale));
            c.Children.Add(CreateLabel(Resources.BarsBottom, section.X + W / 2.0 + d / 4.0, section.Y + h / 2.0 - cover));
            if (model.FoundationModel.eColumnType == EColumnType.Two)
            {
                yBar = section.Y - h / 2.0 + cover + bars.TopYDiam * scale / 2.0;
                c.Children.Add(CreateBarLine(new Point(left, yBar), new Point(right, yBar), bars.TopYDiam * scale));
                yBar += (bars.TopYDiam + bars.TopXDiam) * scale / 2.0;
                foreach (double x in BarRow(section.X, Calc.CalcReinforcementModel.topBarsX(model) - 1, bars.TopXSpacing * scale))
                    c.Children.Add(CreateBar(x, yBar, bars.TopXDiam * scale));
                c.Children.Add(CreateLabel(Resources.TopReinforcement, section.X + W / 2.0 + d / 4.0, section.Y - h / 2.0 + cover));
            }
            if (report)
            {
                Viewbox viewbox = new Viewbox { Width = c.Width, Height = c.Height, Child = c };
                canvas.Children.Add(viewbox);
            }
        }

        /// <summary>
        /// The centres of a row of count bars at the spacing, symmetric about the centre: an odd
        /// count has a bar on it, an even one half a spacing either side (as DrawBarRow places them).
        /// </summary>
        private static IEnumerable<double> BarRow(double centre, double count, double spacing)
        {
            for (int i = 0; i < count; i++)
                yield return centre + (i - (count - 1) / 2.0) * spacing;
        }

        /// <summary>A bar seen along its length: a black line as thick as its diameter.</summary>
        private static Line CreateBarLine(Point start, Point end, double diameter)
        {
            Line line = CreateLine(start, end);
            line.StrokeThickness = diameter;
            return line;
        }

        /// <summary>A bar cut by the section: a dot of its diameter centred on the point.</summary>
        private static Ellipse CreateBar(double x, double y, double diameter)
        {
            Ellipse bar = new Ellipse { Width = diameter, Height = diameter, Fill = Brushes.Black };
            Canvas.SetLeft(bar, x - diameter / 2.0);
            Canvas.SetTop(bar, y - diameter / 2.0);
            return bar;
        }

        /// <summary>A section text whose left end sits on the point, centred on it vertically.</summary>
        private static TextBlock CreateLabel(string text, double x, double y)
        {
            TextBlock block = new TextBlock { Text = text, Tag = ShapeNames.SecText };
            Canvas.SetLeft(block, x);
            Canvas.SetTop(block, y - DrawEC7.SecTextSize);
            return block;
        }
    }

   
}
