namespace EC7.Controls
{
    using EC7.Model;
    using System.Windows;

    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        #region columnRect
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Onb1Changed(double oldValue, double newValue)
        {
            // The rectangle runs from Offset to Offset plus the new width across and Data.sx down,
            // so a width of 0.4 at offset (10, 5) with sx 0.6 gives corners (10, 5) and (10.4,
            // 5.6).
            ColumnRect = new Rect(new Point(Offset.X, Offset.Y), new Point(Offset.X + newValue, Offset.Y + (double)Data.sx));
        }
        #endregion

		#region Properties

        /// <summary>
        /// Height
        /// </summary>
        public double b1
        {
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
            // The boxed value is unboxed as double, so the property must only ever hold doubles or
            // this cast throws.
            return Coercions.CoerceDouble((double)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static void Onex1Changed(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared, so instances of other types are ignored here.
            if (o is CircularPadDiagonalSectionShape)
                ((CircularPadDiagonalSectionShape)o).AddDimensions((double)e.NewValue);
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
