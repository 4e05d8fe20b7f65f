using System.Windows;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using BraveRex.Controls.Primitives;

// ReSharper disable once CheckNamespace
namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        /// <summary>
        /// Reacts to a change of the load offset along Y. Values are truncated to int, so a move
        /// between 0.3 and 0.7 counts as no change, and -0.5 counts as zero.
        /// </summary>
        protected override void OneyChanged(double oldValue, double newValue)
        {
            base.OneyChanged(oldValue, newValue);

            var olddecimalPoints = (int)oldValue;
            var newdecimalPoints = (int)newValue;

            // The Y dimension and its top label are hidden only while ex1 is also zero, and only
            // on a crossing to or from zero.
            if (ex1 == 0 && newdecimalPoints == 0 && olddecimalPoints != 0)
            {
                dimensions.FindByName("YDimension").SetValue(null);
                dimensionLabels.FindByName("YLabelTop").SetValue(null);
            }

            if (ex1 == 0 && newdecimalPoints != 0 && olddecimalPoints == 0)
            {
                dimensions.FindByName("YDimension").SetValue(OneyDimensionValue);
                dimensionLabels.FindByName("YLabelTop").SetValue(OneyLabelValue);
            }

            // The bottom label and the mirror flag change only when the sign can have changed, and
            // are left alone when the offset becomes zero.
            if (newdecimalPoints != 0 && newdecimalPoints != olddecimalPoints)
            {
                var label = dimensionLabels.FindByName("YLabelBottom");
                if (newdecimalPoints < 0)
                {
                    label.ShiftDirection = ShiftDirection.Right;
                    MIOLGIDIMKPPGFBHMGHNAJKDFFAKLHDIIMOH.IsMirrored = true;
                }
                else
                {
                    label.ShiftDirection = ShiftDirection.Left;
                    MIOLGIDIMKPPGFBHMGHNAJKDFFAKLHDIIMOH.IsMirrored = false;
                }
            }

            if (newdecimalPoints < 0)
            {
                // Height uses the old offset, so an old -2 gives cDim - 2*2 = cDim - 4.
                if (isCircCol == false) {ColumnRect = new Rect(
                    ColumnRect.TopLeft,
                    new Point(
                    (ColumnRect.TopLeft.X + data.cDimRoundEff * InchSize),
                    (ColumnRect.TopLeft.Y + (data.ecLength - data.cDim) * InchSize + (data.cDim - 2 * ((int) oldValue * -1)) * InchSize)
                    )
                );
                }
            }
            
            // Zero counts as positive here, so the top edge is raised by the whole-inch offset.
            if (newValue >= 0)
            {
                if (isCircCol == false) { ColumnRect = new Rect(
                    new Point((- data.cDim / 2d + data.acLength) * InchSize, (- data.cDim / 2d) * InchSize - (int) newValue * InchSize),
                    ColumnRect.BottomRight
                );
                }
            }
        }
        
    }
}
