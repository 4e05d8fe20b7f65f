using EC7.Common;
using EC7.DBModels;
using EC7.Utility;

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
            var dx = EccentricityV(oldValue);
            var hx = EccentricityV(newValue);
            // The dimension and label are cleared only when the offset goes from nonzero to zero
            // while ey is also zero; with ey nonzero they stay as they are.
            if (ey == 0 && hx == 0 && dx != 0)
            {
                dimensions.FindByName(EC7_Dimension_Key.ex1).Value = null;
                dimensionLabels.FindByName(EC7_Dimension_Value.ex1_Full).Value = null;
            }
            // They are restored only on the zero-to-nonzero change, so repeated nonzero edits
            // don't reassign them.
            if (ey == 0 && hx != 0 && dx == 0)
            {
                dimensions.FindByName(EC7_Dimension_Key.ex1).Value = ex1DimensionValue;
                dimensionLabels.FindByName(EC7_Dimension_Value.ex1_Full).Value = ex1LabelValue;
            }

            // Always rebuilt from newValue, even when the dimension state is unchanged.
            ColumnRect = BuildRect(data.PlainTop, newValue, data.h1, data.h2, data.b);
        }
    }
}
