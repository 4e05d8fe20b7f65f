using System.Windows;
using System.Windows.Controls;
using EC7.Properties;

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
       
    }

   
}
