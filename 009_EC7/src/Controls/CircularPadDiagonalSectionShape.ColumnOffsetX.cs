/*
 * Reacts to changes of ex1: while ey is zero, ex1 moving to or from zero hides or restores the
 * ModeExy dimension and its label, and then the column rectangle is recomputed.
 */
using EC7.Common;

using Microsoft.CSharp.RuntimeBinder;
using System.Windows;
using System.Runtime.CompilerServices;

namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        public double ex1
        {
            get => (double)GetValue(ex1Property);
            set => SetValue(ex1Property, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Onex1Changed(double oldValue, double newValue)
        {
            var oldSign = System.Math.Sign(oldValue);
            var newSign = System.Math.Sign(newValue);
            // Only a change of sign acts, so 0.5 to 0 hides the dimension, 0 to -0.2 shows it
            // again, and 0.5 to 0.8 changes nothing.
            if (ey == 0 && newSign == 0 && oldSign != 0)
            {
                dimensions.FindByName(ModeExy)?.Pen = null;
                dimensionLabels.FindByName(ModeExy).Foreground = null;
            }
            if (ey == 0 && newSign != 0 && oldSign == 0)
            {
                dimensions.FindByName(ModeExy)?.Pen = DimensionPen;
                dimensionLabels.FindByName(ModeExy).Foreground = Foreground;
            }

            // This runs on every change, whatever the signs are.
            ColumnRect = CalculateColumn();
        }
    }
}
