using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Controls;

namespace EC7.ViewModels {
    public partial class ReinforcmentViewModel : BaseViewModel {

        /// <summary>
        /// Creates a horizontal solid strip between the x coordinates of p1 and p2, centred on the y coordinate of p1.
        /// </summary>
        /// <param name="p1">Start point of the strip.</param>
        /// <param name="p2">End point of the strip.</param>
        /// <param name="width">Width of the strip.</param>
        /// <param name="aciColor">Colour of the strip.</param>
        /// <param name="layer">Layer of the strip.</param>
        /// <returns>The created solid.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private netDxf.Entities.Solid CreateHorizontalSolid(netDxf.Vector3f p1, netDxf.Vector3f p2, double width, netDxf.AciColor aciColor, netDxf.Tables.Layer layer) {
            netDxf.Entities.Solid solid = new netDxf.Entities.Solid();
            solid.Color = aciColor;
            solid.Layer = layer;
            // Thickness extrudes the solid along its normal, while every vertex is placed at z 0.
            solid.Thickness = 1.0;
            // DXF fills a SOLID in the order first, second, fourth, third. So the third vertex
            // sits under the first and the fourth under the second; listing them around the
            // outline would draw a bow-tie. Half the width goes to each side of p1.Y, so width 0.4
            // at y 2.0 gives edges at 2.2 and 1.8. p2 supplies only its X.
            solid.FirstVertex = new netDxf.Vector3f(p1.X, p1.Y + width / 2, 0.0);
            solid.SecondVertex = new netDxf.Vector3f(p2.X, p1.Y + width / 2, 0.0);
            solid.ThirdVertex = new netDxf.Vector3f(p1.X, p1.Y - width / 2, 0.0);
            solid.FourthVertex = new netDxf.Vector3f(p2.X, p1.Y - width / 2, 0.0);
            return solid;
        }

        /// <summary>
        /// Creates a vertical solid strip between the y coordinates of p1 and p2, centred on the x coordinate of p1.
        /// </summary>
        /// <param name="p1">Start point of the strip.</param>
        /// <param name="p2">End point of the strip.</param>
        /// <param name="width">Width of the strip.</param>
        /// <param name="aciColor">Colour of the strip.</param>
        /// <param name="layer">Layer of the strip.</param>
        /// <returns>The created solid.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private netDxf.Entities.Solid CreateVerticalSolid(netDxf.Vector3f p1, netDxf.Vector3f p2, double width, netDxf.AciColor aciColor, netDxf.Tables.Layer layer) {
            netDxf.Entities.Solid solid = new netDxf.Entities.Solid();
            solid.Color = aciColor;
            solid.Layer = layer;
            solid.Thickness = 1.0;
            // The same crossed vertex order applies here, rotated a quarter turn. Only p1.X sets
            // the centre line; p2 supplies only its Y.
            solid.FirstVertex = new netDxf.Vector3f(p1.X + width / 2, p1.Y, 0.0);
            solid.SecondVertex = new netDxf.Vector3f(p1.X + width / 2, p2.Y, 0.0);
            solid.ThirdVertex = new netDxf.Vector3f(p1.X - width / 2, p1.Y, 0.0);
            solid.FourthVertex = new netDxf.Vector3f(p1.X - width / 2, p2.Y, 0.0);
            return solid;
        }
    }
}
