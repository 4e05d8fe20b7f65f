using System;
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
        /// Reacts to a change of the column's offset along Y, as the square pad's section does: the
        /// eccentricity dimension is hidden while both offsets are zero, and mirrored with ey's sign.
        /// </summary>
        protected override void OneyChanged(double oldValue, double newValue)
        {
            base.OneyChanged(oldValue, newValue);

            var oldSign = Math.Sign(oldValue);
            var newSign = Math.Sign(newValue);

            // The dimension and its label are hidden only while ex1 is also zero, and only on a
            // crossing to or from zero.
            if (ex1 == 0 && newSign == 0 && oldSign != 0)
            {
                dimensions.FindByName(ModeExy)?.Pen = null;
                dimensionLabels.FindByName(ModeExy).Foreground = null;
            }

            if (ex1 == 0 && newSign != 0 && oldSign == 0)
            {
                dimensions.FindByName(ModeExy)?.Pen = DimensionPen;
                dimensionLabels.FindByName(ModeExy).Foreground = Foreground;
            }

            // The label and the mirror flag change only when the sign has changed, and are left
            // alone when the offset becomes zero.
            if (newSign != 0 && newSign != oldSign)
            {
                var label = dimensionLabels.FindByName(ModeExy);
                if (newSign < 0)
                {
                    label.ShiftDirection = ShiftDirection.Right;
                    e1Dimension.IsMirrored = true;
                }
                else
                {
                    label.ShiftDirection = ShiftDirection.Left;
                    e1Dimension.IsMirrored = false;
                }
            }

            // The diagonal distance of the column from the pad's centre follows ey.
            ColumnRect = CalculateColumn();
        }
        
    }
}
