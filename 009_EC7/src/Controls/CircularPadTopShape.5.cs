using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using BraveRex.Media;
using EC7.Media;

namespace EC7.Controls
{
    public partial class CircularPadTopShape : PadTopShape
    {
        /// <summary>
        /// Rebuilds every shape part and dimension for the chosen column shape, so calling it again
        /// with the other shape value swaps the drawing instead of stacking a second set on top.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupShapeParts(bool circular)
        {
            ObservableDimensionCollection dimensions;
            {
                // Old parts are removed before new ones are added; without this, each call would
                // leave the previous section marker, axial line, dimensions and labels in place
                // next to the new ones.
                InputShape.RemoveShapePart(@"SectionMarker", geometries);
                decorations.Remove(@"SectionMarker");
                decorations.Remove(@"AxialLine");
                dimensionDrawer.Dimensions.Clear();
                dimensionLabels.Clear();
            }
            if (circular)
            {
                // Only one column outline is added per call: "Circ" for a round column, "Rect" for
                // a rectangular one.
                InputShape.AddShapePart(new KeyValuePair<string, Geometry>(@"Circ", HJNMBCEIPKADBBODEGOOLJDHOGFABCLOMDMA), AxialLinePen, Fill, geometries);
            }
            else
            {
                InputShape.AddShapePart(new KeyValuePair<string, Geometry>(@"Rect", OFEOMEIKBCPPDPCGKGPGIOPHBKAFKJIALLBC), AxialLinePen, Fill, geometries);
            }
            {
                var g = AxialLinePen;
                // The centre cross reuses the axial line pen so both are drawn with the same
                // stroke.
                decorations.Add(new GeometryShapePart(@"Cross", LFFHHCAFIBNOOBPAKGEJBAFJMIIOOGPAJJFG) { Pen = g });
                decorations.Add(new VisualShapePart(@"AxialLine", OMGHKECFLPGHHCLLGACGJBCCPOEGBNLKNCCP));
            }
            if (circular)
            {
                // The column geometry must be built before the helper call and the dimensions
                // below, which take their end points from it.
                columnCirc = ED6Geometry.CreateEllipseGeometry(R, ex1, ey, r1);
                GCPDCNEJANHHEDOOFNIOCBOPMLEDDJIBEJKF();
                // Both branches fill the same dimension fields, so code that reads those fields
                // works for either shape; the rectangular branch adds two more.
                dimensions = dimensionDrawer.Dimensions;
                BHDPAFKAGMJHHGCFCEIFMNAJJAOADLALFIOH = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰﾎﾟ-v", PNMGFKNPNLIJDPCPNCOKCCANJJHKAPOBGEGM, OPHFPILIMIGEDCONHLAJMLBJLCIADNHGCDMD, new Vector(1, 0));
                MAOECLECNKGBOPKIFEGKJLIPBGDFNAEJAKME = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰ下ﾛ-v", OPHFPILIMIGEDCONHLAJMLBJLCIADNHGCDMD, PNMGFKNPNLIJDPCPNCOKCCANJJHKAPOBGEGM, new Vector(0, -1));
                // This one dimension can be rotated; the others keep a fixed direction or the
                // given offset vector.
                MIOLGIDIMKPPGFBHMGHNAJKDFFAKLHDIIMOH = CreateRotateableDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰ下ﾛ-h", OPHFPILIMIGEDCONHLAJMLBJLCIADNHGCDMD, PNMGFKNPNLIJDPCPNCOKCCANJJHKAPOBGEGM);
                BPKJCDHIIMGFHHPJHODCCHCCPGKDKNOALBGI = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰ径-h", DILEPMCOIHKPOIEHODNAMNGEAGHFOFKMHCFB, CGMIBJCFAOJPDEBPDFBJFPMKJCOJBLMINEBD);
                MGDCOJNBNKOIPHENNENPLKLMJCMBMNPDFJMD = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰﾎﾟ-h", PNMGFKNPNLIJDPCPNCOKCCANJJHKAPOBGEGM, DAAONBKKEOLEIJAKKBGPLECPJDGBECEAMLNA);
            }
            else
            {
                columnRect = ED6Geometry.CreateRect(R, ex1, ey, l1, b1);
                JJKFEGBJINJAFCAHJFMICEEFAFIGFHAKILJB();
                dimensions = dimensionDrawer.Dimensions;
                BHDPAFKAGMJHHGCFCEIFMNAJJAOADLALFIOH = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"幅-v", PNMGFKNPNLIJDPCPNCOKCCANJJHKAPOBGEGM, OPHFPILIMIGEDCONHLAJMLBJLCIADNHGCDMD, new Vector(1, 0));
                MAOECLECNKGBOPKIFEGKJLIPBGDFNAEJAKME = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"左上ﾛ-v", OPHFPILIMIGEDCONHLAJMLBJLCIADNHGCDMD, PNMGFKNPNLIJDPCPNCOKCCANJJHKAPOBGEGM, new Vector(0, -1));
                MIOLGIDIMKPPGFBHMGHNAJKDFFAKLHDIIMOH = CreateRotateableDimension(CreateDimension, null, dimensions, dimensionLabels, @"左上ﾛ-h", OPHFPILIMIGEDCONHLAJMLBJLCIADNHGCDMD, PNMGFKNPNLIJDPCPNCOKCCANJJHKAPOBGEGM);
                NEOJHDHIDJAINKBOFGLNKMBDFADONMODKFPH = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"幅-h", OOEKBKBGHKGDHMONMNGJEMMINNIEEIGMHGAN, BNFJHALHGLNCBCAMFOJBFHJHPCDKPNBLICBI);
                APCCEFMBDJNOHHAPGAECBGDJFNFMKGLPPHNF = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"左右ﾎﾟ-h", BNFJHALHGLNCBCAMFOJBFHJHPCDKPNBLICBI, APJHDNPNAMCBCAMMOFKKNJIINBPDHMKPAAGC);
                MGDCOJNBNKOIPHENNENPLKLMJCMBMNPDFJMD = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"左右ﾎﾟ-v", PNMGFKNPNLIJDPCPNCOKCCANJJHKAPOBGEGM, DAAONBKKEOLEIJAKKBGPLECPJDGBECEAMLNA);
            }
            // Forces a redraw so the dimensions just added are shown immediately.
            dimensionDrawer.InvalidateVisual();
        }
    }
}
