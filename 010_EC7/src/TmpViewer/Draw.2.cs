using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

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
        /// The reinforcement sketch: a footing in plan with its bottom mesh (the bars along X and
        /// along Y, each spread marked and named) and its section below with the bottom and top
        /// layers. In the report form (report true) the sketch is put in a Viewbox of its own
        /// size, the canvas's first child, which DrawReinfircementView renders.
        /// </summary>
        private static void DrawReinforcement(Canvas canvas, bool report)
        {
            if (canvas == null)
                return;
            canvas.Children.Clear();
            Canvas c = report ? new Canvas() : canvas;
            double d = 60.0, W = 300.0, H = 200.0, h = 60.0, cover = 12.0, label = 120.0;
            c.Width = 2.0 * d + W + label;
            c.Height = 3.0 * d + H + h;
            Point plan = new Point(d + W / 2.0, d + H / 2.0);
            c.Children.Add(CreateRect(plan, H, W));
            for (int i = 0; i < 6; i++)
            {
                double y = plan.Y - H / 2.0 + cover + i * (H - 2.0 * cover) / 5.0;
                double x = plan.X - W / 2.0 + cover + i * (W - 2.0 * cover) / 5.0;
                c.Children.Add(new Line { X1 = plan.X - W / 2.0 + cover, Y1 = y, X2 = plan.X + W / 2.0 - cover, Y2 = y });
                c.Children.Add(new Line { X1 = x, Y1 = plan.Y - H / 2.0 + cover, X2 = x, Y2 = plan.Y + H / 2.0 - cover });
            }
            c.Children.Add(new ReinforcementDimX { Point = plan, W = W, H = H, XTextStart = plan.X + W / 2.0 + label / 2.0, Stroke = Brushes.Black });
            c.Children.Add(CreateLabel(Resources.RFReinforcementX, plan.X + W / 2.0 + label / 2.0, plan.Y - H / 4.0));
            c.Children.Add(new ReinforcementDimY { Point = plan, W = W, H = H, XTextStart = W / 4.0, YTextFinish = d / 2.0, Stroke = Brushes.Black });
            c.Children.Add(CreateLabel(Resources.RFReinforcementY, plan.X, plan.Y + H / 2.0 + d / 2.0));
            Point section = new Point(plan.X, d * 2.0 + H + h / 2.0);
            c.Children.Add(CreateRect(section, h, W));
            for (int i = 0; i < 6; i++)
            {
                double x = section.X - W / 2.0 + cover + i * (W - 2.0 * cover) / 5.0;
                c.Children.Add(CreateBar(x, section.Y + h / 2.0 - cover));
                c.Children.Add(CreateBar(x, section.Y - h / 2.0 + cover));
            }
            c.Children.Add(CreateLabel(Resources.BarsBottom, section.X + W / 2.0 + d / 4.0, section.Y + h / 2.0 - cover));
            c.Children.Add(CreateLabel(Resources.TopReinforcement, section.X + W / 2.0 + d / 4.0, section.Y - h / 2.0 + cover));
            if (report)
            {
                Viewbox viewbox = new Viewbox { Width = c.Width, Height = c.Height, Child = c };
                canvas.Children.Add(viewbox);
            }
        }

        /// <summary>A bar cut by the section: a dot of diameter 6 centred on the point.</summary>
        private static Ellipse CreateBar(double x, double y)
        {
            Ellipse bar = new Ellipse { Width = 6.0, Height = 6.0, Fill = Brushes.Black };
            Canvas.SetLeft(bar, x - 3.0);
            Canvas.SetTop(bar, y - 3.0);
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
