/*
 * Keeps a section shape's column geometry in step with its dependency properties: b1 changes
 * rebuild ColumnRect, and ex1 values are coerced, then a static callback passes each new value to
 * the instance handler.
 */
namespace EC7.Controls
{
    using System.Windows;

    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        #region columnRect
        /// <summary>
        /// ColumnRect is recomputed whole from CalculateColumn, so neither oldValue nor newValue is
        /// used here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Onb1Changed(double oldValue, double newValue)
        {
            // A rectangular column's section width across the diagonal is sqrt(l1² + b1²); a round
            // column keeps its r1 size.
            ColumnRect = CalculateColumn();
        }
        #endregion

		#region Properties

        /// <summary>
        /// Height
        /// </summary>
        public double b1
        {
            // Setting only through SetValue lets any coercion or change callbacks on b1Property
            // run; WPF bindings bypass this wrapper, so logic placed here would not run for them.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { SetValue(b1Property, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (double)GetValue(b1Property); }
        }
        #endregion

		#region Events

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static object OnCoerceex1(DependencyObject o, object value)
        {
            // The boxed value is unboxed to double, and the helper's result becomes the stored ex1
            // value.
            return CoerceZeroableDimension((double)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static void Onex1Changed(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // The type check keeps other DependencyObject senders from failing the cast, and only
            // NewValue is forwarded.
            if (o is CircularPadDiagonalSectionShape)
                ((CircularPadDiagonalSectionShape)o).Onex1Changed((double)e.NewValue);
        }
        #endregion

		#region Rendering Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddDimensions(double combinedMargin)
        {
        }
        #endregion
    }
}
