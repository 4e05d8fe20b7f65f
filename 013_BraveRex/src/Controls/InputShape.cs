namespace BraveRex.Controls
{
    using BraveRex.Controls.Input;
    using BraveRex.Controls.Primitives;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;


    /// <summary>
    /// Base class for all input-enabled shapes.
    /// </summary>
    public abstract class InputShape : Shape
    {
        #region Fields

        /// <summary>The array of child Visuals currently attached to the shape.</summary>
        protected readonly VisualCollection containerVisuals;

        /// <summary>
        /// The container of all hit-testable geometry parts currently attached
        /// to the shape.
        /// </summary>
        protected readonly ShapePartContainer<GeometryShapePart> geometries;

        /// <summary>
        /// The container of all labels currently attached to the shape.
        /// </summary>
        protected readonly ShapePartContainer<ILabelShapePart> labels;

        /// <summary>
        /// A map of container visuals and their respective shape part containers
        /// which must be hit-tested.
        /// </summary>
        protected readonly Dictionary<ContainerVisual, IShapePartContainer<IShapePart>> hitTestableShapeParts;

        /// <summary>
        /// One pen shared by the shape, built from its Stroke properties and handed to every part
        /// in geometries.
        /// </summary>
        readonly Pen pen = new Pen();
        private Vector zeroOffset;

        #endregion

        #region RoutedEvents

        /// <summary>RoutedEvent ID for the ElementClick routed event.</summary>
        public static readonly RoutedEvent ElementClickEvent =
            EventManager.RegisterRoutedEvent(
                nameof(ElementClick), RoutingStrategy.Bubble,
                typeof(EventHandler<ShapeElementEventArgs>), typeof(InputShape));


        /// <summary>Raised when an element of the shape is clicked.</summary>
        public event EventHandler<ShapeElementEventArgs> ElementClick
        {
            // The event is routed with bubbling, so handlers on ancestors also receive clicks from
            // this shape.
            add { AddHandler(ElementClickEvent, value); }
            remove { RemoveHandler(ElementClickEvent, value); }
        }


        /// <summary>A helper method to raise the <see cref="ElementClick"/> event.</summary>
        protected virtual void OnClick(object originalSource, string elementName)
        {
            // The source is this shape. originalSource is the visual of the part that was hit, and
            // elementName is that part's name.
            var arg = new ShapeElementEventArgs(
                ElementClickEvent, this, originalSource, elementName);

            RaiseEvent(arg);
        }

        #endregion

        #region Properties

        #region HoveredFill

        /// <summary>Backing store for the <see cref="HoveredFill"/> property.</summary>
        public static readonly DependencyProperty HoveredFillProperty =
            DependencyProperty.Register(
                nameof(HoveredFill),
                typeof(Brush),
                typeof(InputShape),
                new FrameworkPropertyMetadata(
                    null,
                    (s, e) => ((InputShape)s).OnHoveredFillChanged(
                        (Brush)e.OldValue,
                        (Brush)e.NewValue),
                    (s, e) =>
                    {
                        // Coercion is only applied for InputShape instances. Any other owner gets
                        // the value back unchanged.
                        if (s is InputShape shape)
                            return shape.OnCoerceHoveredFill((Brush)e);

                        return e;
                    }));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="HoveredFill"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnHoveredFillChanged(Brush oldValue, Brush newValue)
        {
        }


        /// <summary>Gets or sets the fill for the shape when it's hovered.</summary>
        public Brush HoveredFill
        {
            get { return (Brush)GetValue(HoveredFillProperty); }
            set { SetValue(HoveredFillProperty, value); }
        }


        /// <summary>
        /// A helper method that coerces the value of the <see cref="HoveredFill"/>
        /// property.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        /// <param name="value">
        /// The value of the property prior to coercion.
        /// </param>
        /// <returns>The coerced value.</returns>
        protected virtual object OnCoerceHoveredFill(Brush value)
        {
            // A frozen brush cannot be modified. Storing a clone keeps the stored brush
            // modifiable. The caller's instance is then not the stored one, so later edits to it
            // do not show.
            if (value == null) return value;
            if (value.IsFrozen) value = value.Clone();
            return value;
        }

        #endregion

        #region HoveredStroke

        /// <summary>Backing store for the <see cref="HoveredStroke"/> property.</summary>
        public static readonly DependencyProperty HoveredStrokeProperty =
            DependencyProperty.Register(
                nameof(HoveredStroke),
                typeof(Brush),
                typeof(InputShape),
                new FrameworkPropertyMetadata(
                    null,
                    (s, e) => ((InputShape)s).OnHoveredStrokeChanged(
                        (Brush)e.OldValue,
                        (Brush)e.NewValue),
                    (s, e) =>
                    {
                        if (s is InputShape shape)
                            return shape.OnCoerceHoveredStroke((Brush)e);

                        return e;
                    }));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="HoveredStroke"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnHoveredStrokeChanged(Brush oldValue, Brush newValue)
        {
        }


        /// <summary>Gets or sets the stroke for the shape when it's hovered.</summary>
        public Brush HoveredStroke
        {
            get { return (Brush)GetValue(HoveredStrokeProperty); }
            set { SetValue(HoveredStrokeProperty, value); }
        }


        /// <summary>
        /// A helper method that coerces the value of the <see cref="HoveredStroke"/>
        /// property.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        /// <param name="value">
        /// The value of the property prior to coercion.
        /// </param>
        /// <returns>The coerced value.</returns>
        protected virtual object OnCoerceHoveredStroke(Brush value)
        {
            // Same as HoveredFill: a frozen stroke brush is replaced by a modifiable clone, and
            // null passes through.
            if (value == null) return value;
            if (value.IsFrozen) value = value.Clone();
            return value;
        }

        #endregion

        #region HoveredStrokeThikness

        /// <summary>Backing store for the <see cref="HoveredStrokeThikness"/> property.</summary>
        public static readonly DependencyProperty HoveredStrokeThiknessProperty =
            DependencyProperty.Register(
                nameof(HoveredStrokeThikness),
                typeof(double),
                typeof(InputShape),
                new FrameworkPropertyMetadata(
                    0d,
                    (s, e) => ((InputShape)s).OnHoveredStrokeThiknessChanged(
                        (double)e.OldValue,
                        (double)e.NewValue)));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="HoveredStrokeThikness"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnHoveredStrokeThiknessChanged(double oldValue, double newValue)
        {
        }


        /// <summary>Gets or sets the stroke thickness for the shape when it's hovered.</summary>
        public double HoveredStrokeThikness
        {
            get { return (double)GetValue(HoveredStrokeThiknessProperty); }
            set { SetValue(HoveredStrokeThiknessProperty, value); }
        }

        #endregion

        #region Foreground

        /// <summary>Backing store for the <see cref="Foreground"/> property.</summary>
        public static readonly DependencyProperty ForegroundProperty =
            TextBlock.ForegroundProperty.AddOwner(
                typeof(InputShape),
                new FrameworkPropertyMetadata(
                    (TextBlock.ForegroundProperty.DefaultMetadata.DefaultValue as Brush).Clone(),
                    (s, e) => ((InputShape)s).OnForegroundChanged(
                        (Brush)e.OldValue,
                        (Brush)e.NewValue),
                    (s, e) =>
                    {
                        if (s is InputShape shape)
                            return shape.OnCoerceForeground((Brush)e);

                        return e;
                    }));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="Foreground"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnForegroundChanged(Brush oldValue, Brush newValue)
        {
        }


        /// <summary>Gets or sets the foreground brush of the shape.</summary>
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }


        /// <summary>
        /// A helper method that coerces the value of the <see cref="Foreground"/>
        /// property.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        /// <param name="value">
        /// The value of the property prior to coercion.
        /// </param>
        /// <returns>The coerced value.</returns>
        protected virtual Brush OnCoerceForeground(Brush value)
        {
            // Same rule as the hovered brushes: a frozen foreground is replaced by a modifiable
            // clone.
            if (value != null && value.IsFrozen)
            {
                value = value.Clone();
            }
            return value;
        }

        #endregion

        #region HoveredForeground

        /// <summary>Backing store for the <see cref="HoveredForeground"/> property.</summary>
        public static readonly DependencyProperty HoveredForegroundProperty =
            DependencyProperty.Register(
                nameof(HoveredForeground),
                typeof(Brush),
                typeof(InputShape),
                new FrameworkPropertyMetadata(
                    null,
                    (s, e) => ((InputShape)s).OnHoveredForegroundChanged(
                        (Brush)e.OldValue,
                        (Brush)e.NewValue),
                    (s, e) =>
                    {
                        if (s is InputShape shape)
                            return shape.OnCoerceHoveredForeground((Brush)e);

                        return e;
                    }));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="HoveredForeground"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnHoveredForegroundChanged(Brush oldValue, Brush newValue)
        {
        }


        /// <summary>Gets or sets the foreground brush of the shape when it's hovered.</summary>
        public Brush HoveredForeground
        {
            get { return (Brush)GetValue(HoveredForegroundProperty); }
            set { SetValue(HoveredForegroundProperty, value); }
        }


        /// <summary>
        /// A helper method that coerces the value of the <see cref="HoveredForeground"/>
        /// property.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        /// <param name="value">
        /// The value of the property prior to coercion.
        /// </param>
        /// <returns>The coerced value.</returns>
        protected virtual object OnCoerceHoveredForeground(Brush value)
        {
            // Same rule: null passes through, and a frozen brush is replaced by a modifiable
            // clone.
            if (value == null) return value;
            if (value.IsFrozen) value = value.Clone();
            return value;
        }

        #endregion

        #region FontFamily

        /// <summary>Backing store for the <see cref="FontFamily"/> property.</summary>
        public static readonly DependencyProperty FontFamilyProperty =
            TextBlock.FontFamilyProperty.AddOwner(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnFontFamilyChanged(
                    (FontFamily)e.OldValue,
                    (FontFamily)e.NewValue)));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="FontFamily"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnFontFamilyChanged(FontFamily oldValue, FontFamily newValue)
        {
        }


        /// <summary>Gets or sets the font family of the label.</summary>
        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        #endregion

        #region FontSize

        /// <summary>Backing store for the <see cref="FontSize"/> property.</summary>
        public static readonly DependencyProperty FontSizeProperty =
            TextBlock.FontSizeProperty.AddOwner(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnFontSizeChanged(
                    (double)e.OldValue,
                    (double)e.NewValue)));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="FontSize"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnFontSizeChanged(double oldValue, double newValue)
        {
        }


        /// <summary>Gets or sets the font size of the label.</summary>
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        #endregion

        #region FontStretch

        /// <summary>Backing store for the <see cref="FontStretch"/> property.</summary>
        public static readonly DependencyProperty FontStretchProperty =
            TextBlock.FontStretchProperty.AddOwner(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnFontStretchChanged(
                    (FontStretch)e.OldValue,
                    (FontStretch)e.NewValue)));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="FontStretch"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnFontStretchChanged(FontStretch oldValue, FontStretch newValue)
        {
        }


        /// <summary>Gets or sets the font stretch of the label.</summary>
        public FontStretch FontStretch
        {
            get { return (FontStretch)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        #endregion

        #region FontStyle

        /// <summary>Backing store for the <see cref="FontStyle"/> property.</summary>
        public static readonly DependencyProperty FontStyleProperty =
            TextBlock.FontStyleProperty.AddOwner(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnFontStyleChanged(
                    (FontStyle)e.OldValue,
                    (FontStyle)e.NewValue)));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="FontStyle"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnFontStyleChanged(FontStyle oldValue, FontStyle newValue)
        {
        }


        /// <summary>Gets or sets the font style of the label.</summary>
        public FontStyle FontStyle
        {
            get { return (FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        #endregion

        #region FontWeight

        /// <summary>Backing store for the <see cref="FontWeight"/> property.</summary>
        public static readonly DependencyProperty FontWeightProperty =
            TextBlock.FontWeightProperty.AddOwner(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnFontWeightChanged(
                    (FontWeight)e.OldValue,
                    (FontWeight)e.NewValue)));


        /// <summary>
        /// A helper method that is called when the value of the <see cref="FontWeight"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnFontWeightChanged(FontWeight oldValue, FontWeight newValue)
        {
        }


        /// <summary>Gets or sets the font weight of the label.</summary>
        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        #endregion

        #region Stroke

        /// <summary>
        /// A helper method that is called when the value of the <see cref="Stroke"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnStrokeChanged(Brush oldValue, Brush newValue)
        {
            // The pen mirrors the Stroke properties one by one. Each change is pushed to the parts
            // through OnPenChanged.
            pen.Brush = newValue;
            OnPenChanged();
        }


        #endregion

        #region StrokeThickness

        /// <summary>
        /// A helper method that is called when the value of the <see cref="StrokeThickness"/>
        /// property is coerced.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual object OnCoerceStrokeThikness(double value)
        {
            // A negative thickness becomes its magnitude: -3 becomes 3. Measure and the zero
            // offset therefore never shrink the size because of a negative stroke.
            return Math.Abs(value.GetValueOrDefault());
        }


        /// <summary>
        /// A helper method that is called when the value of the <see cref="StrokeThickness"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnStrokeThicknessChanged(double oldValue, double newValue)
        {
            pen.Thickness = newValue;
            OnPenChanged();
        }


        #endregion

        #region StrokeStartLineCap

        /// <summary>
        /// A helper method that is called when the value of the <see cref="StrokeStartLineCap"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnStrokeStartLineCapChanged(PenLineCap oldValue, PenLineCap newValue)
        {
            pen.StartLineCap = newValue;
            OnPenChanged();
        }

        #endregion

        #region StrokeEndLineCap

        /// <summary>
        /// A helper method that is called when the value of the <see cref="StrokeEndLineCap"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnStrokeEndLineCapChanged(PenLineCap oldValue, PenLineCap newValue)
        {
            pen.EndLineCap = newValue;
            OnPenChanged();
        }


        #endregion

        #region StrokeLineJoin

        /// <summary>
        /// A helper method that is called when the value of the <see cref="StrokeLineJoin"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnStrokeLineJoinChanged(PenLineJoin oldValue, PenLineJoin newValue)
        {
            pen.LineJoin = newValue;
            OnPenChanged();
        }


        #endregion

        #region StrokeMiterLimit

        /// <summary>
        /// A helper method that is called when the value of the <see cref="StrokeMiterLimit"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnStrokeMiterLimitChanged(double oldValue, double newValue)
        {
            pen.MiterLimit = newValue;
            OnPenChanged();
        }


        #endregion

        #region StrokeDashCap

        /// <summary>
        /// A helper method that is called when the value of the <see cref="StrokeDashCap"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnStrokeDashCapChanged(PenLineCap oldValue, PenLineCap newValue)
        {
            pen.DashCap = newValue;
            OnPenChanged();
        }


        #endregion

        #region StrokeDashArray

        /// <summary>
        /// A helper method that is called when the value of the <see cref="StrokeDashArray"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnStrokeDashArrayChanged(DoubleCollection oldValue, DoubleCollection newValue)
        {
            // A null dash array removes dashing entirely. Otherwise the current StrokeDashOffset
            // is carried into the new style, so replacing the array keeps the offset.
            if (newValue == null)
            {
                pen.DashStyle = null;
            }
            else
            {
                pen.DashStyle = new DashStyle(newValue, StrokeDashOffset);
            }

            OnPenChanged();
        }


        #endregion

        #region StrokeDashOffset

        /// <summary>
        /// A helper method that is called when the value of the <see cref="StrokeDashOffset"/>
        /// property is changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnStrokeDashOffsetChanged(double oldValue, double newValue)
        {
            DashStyle dashStyle = null;

            // An existing dash style is updated in place. Otherwise one is built only when there
            // is a non-empty dash array, so with no array the pen stays solid and the offset is
            // only kept by the property.
            if (pen.DashStyle != null)
            {
                pen.DashStyle.Offset = newValue;
                dashStyle = pen.DashStyle;
            }
            else if (StrokeDashArray != null && StrokeDashArray.Count > 0)
            {
                dashStyle = new DashStyle(StrokeDashArray, newValue);
            }

            if (dashStyle != null)
            {
                pen.DashStyle = dashStyle;
            }

            OnPenChanged();
        }

        #endregion

        #region Pen

        /// <summary>
        /// Gets the device-independent representation of the stroke fill, width, and pattern.
        /// </summary>
        protected Pen Pen
        {
            get { return pen; }
        }

        #endregion

        #region ZeroOffset

        /// <summary>
        /// Gets or sets the offset that positions the upper left corner of the inner shape
        /// at zero coordinates.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Since the <see cref="Stroke"/> is rendered centered on the geometry it adds half
        /// its thickness extra space above and to the left of the geometry. This property
        /// holds an offset which moves the geometry to account for that.
        /// </para>
        /// </remarks>
        protected Vector ZeroOffset
        {
            get { return zeroOffset; }
            set
            {
                // The setter always notifies, even when the value is unchanged. Every arrange
                // therefore re-applies the offset to all container visuals.
                zeroOffset = value;
                OnZeroOffsetChanged(zeroOffset);
            }
        }


        /// <summary>
        /// A helper method that is called when the value of the <see cref="ZeroOffset"/>
        /// has changed.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual void OnZeroOffsetChanged(Vector zeroOffset)
        {
            // Every ContainerVisual child receives the same offset, so all containers stay aligned
            // with each other. Children of other visual types are left untouched.
            foreach (var visual in containerVisuals.OfType<ContainerVisual>())
            {
                visual.Offset = zeroOffset;
            }
        }


        /// <summary>
        /// A helper method that calculates the zero offset of the geometry part
        /// based on the part bounds and the given final size.
        /// </summary>
        /// <remarks>
        /// Derived classes may handle this method to provide additional processing.
        /// </remarks>
        protected virtual Vector CalculateZeroOffset(Size finalSize)
        {
            var strokeThickness = StrokeThickness;

            // Any extra space beyond the desired size is split evenly on both sides, and half the
            // stroke is added so the outer edge of the stroke starts inside the shape. Example:
            // final 120x80, desired 110x70, stroke 10 gives ((120-110+10)/2, (80-70+10)/2) = (10,
            // 10).
            return new Vector(
                (finalSize.Width - DesiredSize.Width + strokeThickness) / 2d,
                (finalSize.Height - DesiredSize.Height + strokeThickness) / 2d);
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="InputShape" /> class.</summary>
        /// <remarks>
        /// Overriding the metadata of shape's Stroke-related properties causes
        /// the static initialization proper order to be upset, resulting in the
        /// metadata being overwritten by that of the base <see cref="Shape"/>
        /// class when the subsequent property registration are executed, thus
        /// must all be performed in the static constructor.
        /// </remarks>
        static InputShape()
        {
            #region StrokeProperty

            Shape.StrokeProperty.OverrideMetadata(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnStrokeChanged(
                    (Brush)e.OldValue,
                    (Brush)e.NewValue)));

            #endregion

            #region StrokeStartLineCapProperty

            Shape.StrokeStartLineCapProperty.OverrideMetadata(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnStrokeStartLineCapChanged(
                    (PenLineCap)e.OldValue,
                    (PenLineCap)e.NewValue)));

            #endregion

            #region StrokeEndLineCapProperty

            Shape.StrokeEndLineCapProperty.OverrideMetadata(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnStrokeEndLineCapChanged(
                    (PenLineCap)e.OldValue,
                    (PenLineCap)e.NewValue)));

            #endregion

            #region StrokeLineJoinProperty

            Shape.StrokeLineJoinProperty.OverrideMetadata(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnStrokeLineJoinChanged(
                    (PenLineJoin)e.OldValue,
                    (PenLineJoin)e.NewValue)));

            #endregion

            #region StrokeDashCapProperty

            Shape.StrokeDashCapProperty.OverrideMetadata(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnStrokeDashCapChanged(
                    (PenLineCap)e.OldValue,
                    (PenLineCap)e.NewValue)));

            #endregion

            #region StrokeThicknessProperty

            // The default is kept equal to Shape's, so only the callbacks change for this type.
            Shape.StrokeThicknessProperty.OverrideMetadata(
                typeof(InputShape),
                new FrameworkPropertyMetadata(
                    Shape.StrokeThicknessProperty.DefaultMetadata.DefaultValue,
                    (s, e) => ((InputShape)s).OnStrokeThicknessChanged(
                        (double)e.OldValue,
                        (double)e.NewValue),
                    (s, e) => ((InputShape)s).OnCoerceStrokeThikness((double)e)));

            #endregion

            #region StrokeMiterLimitProperty

            Shape.StrokeMiterLimitProperty.OverrideMetadata(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnStrokeMiterLimitChanged(
                    (double)e.OldValue,
                    (double)e.NewValue)));

            #endregion

            #region StrokeDashArrayProperty

            Shape.StrokeDashArrayProperty.OverrideMetadata(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnStrokeDashArrayChanged(
                    (DoubleCollection)e.OldValue,
                    (DoubleCollection)e.NewValue)));

            #endregion

            #region StrokeDashOffsetProperty

            Shape.StrokeDashOffsetProperty.OverrideMetadata(
                typeof(InputShape),
                new FrameworkPropertyMetadata((s, e) => ((InputShape)s).OnStrokeDashOffsetChanged(
                    (double)e.OldValue,
                    (double)e.NewValue)));

            #endregion

            // Stretch defaults to None, so the geometry is drawn at its own size. This matches
            // MeasureOverride, which uses the raw geometry bounds.
            StretchProperty.OverrideMetadata(typeof(InputShape), new FrameworkPropertyMetadata(Stretch.None));
        }


        /// <summary>Initializes a new instance of the <see cref="InputShape"/> class.</summary>
        public InputShape()
        {
            // The map and the visual collection must exist before the hit-testable containers are
            // created, because creating one adds it to both.
            hitTestableShapeParts = new Dictionary<ContainerVisual, IShapePartContainer<IShapePart>>();
            // Passing this as the parent makes every visual added to the collection a visual child
            // of the shape.
            containerVisuals = new VisualCollection(this);
            // geometries is created first, so it sits below labels in child order. Labels are
            // drawn over geometry parts and are hit first.
            geometries = CreateHitTestableContainer<GeometryShapePart>();
            labels = CreateHitTestableContainer<ILabelShapePart>();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// A helper method that is called when one or more of the pen's properties had changed.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Derived classes should handle this method to internally update any fields that derive
        /// their value from <see cref="Pen"/>.
        /// </para>
        /// </remarks>
        protected virtual void OnPenChanged()
        {
            // The shared pen instance is assigned to every part in geometries. Any per-part pen
            // copy set when the part was added is replaced whenever a Stroke property changes.
            foreach (var part in geometries)
            {
                part.Pen = Pen;
            }
        }

        /// <summary>Adds the given object as a "logical" child of the <see cref="InputShape"/>.</summary>
        /// <param name="child">The object to add as a "logical" child of the current <see cref="InputShape"/>.</param>
        protected internal void AddLogicalChild(object child)
        {
            // Widens access so code in this assembly can attach logical children to the shape.
            base.AddLogicalChild(child);
        }

        /// <summary>Removes the given object as a "logical" child of the current <see cref="InputShape"/>.</summary>
        /// <param name="child">The object to remove as a "logical" child of the current <see cref="InputShape"/>.</param>
        protected internal void RemoveLogicalChild(object child)
        {
            base.RemoveLogicalChild(child);
        }


        /// <summary>When implemented in a derived class in DotNet Framework...</summary>
        protected override int VisualChildrenCount => containerVisuals.Count;


        /// <summary>When implemented in a derived class in DotNet Framework...</summary>
        protected override Visual GetVisualChild(int index)
        {
            // Child order follows the order in which containers were added. Later containers
            // render on top.
            return containerVisuals[index];
        }


        /// <summary>When implemented in a derived class in DotNet Framework...</summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            // The desired size is the geometry bounds plus one full stroke thickness, half on each
            // side. Example: bounds 100x60 with thickness 4 gives 104x64. availableSize is not
            // consulted, so the shape always asks for its natural size.
            Rect geometryBounds = DefiningGeometry.Bounds;
            var width = geometryBounds.Width;
            var height = geometryBounds.Height;

            var strokeThickness = StrokeThickness;
            width += strokeThickness;
            height += strokeThickness;

            return new Size(width, height);
        }


        /// <summary>When implemented in a derived class in DotNet Framework...</summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The offset must be computed before the base arrange. The ZeroOffset setter pushes it
            // to every container visual, so parts are positioned for this final size.
            ZeroOffset = this.CalculateZeroOffset(finalSize);
            return base.ArrangeOverride(finalSize);
        }


        /// <summary>
        /// A helper method that creates a new <see cref="ShapePartContainer{T}"/> for
        /// the given type and stores it each time it's called.
        /// </summary>
        /// <typeparam name="T">The type of the shape part to be stored inside the container.</typeparam>
        /// <returns>The newly created container.</returns>
        protected ShapePartContainer<T> CreateContainer<T>() where T : class, IShapePart
        {
            // This container is a visual and logical child but is not put in the hit-test map, so
            // its parts never raise ElementClick.
            var container = new ShapePartContainer<T>();
            var visual = container.Container;
            containerVisuals.Add(visual);
            this.AddLogicalChild(visual);

            return container;
        }


        /// <summary>
        /// A helper method that creates a new <see cref="ShapePartContainer{T}"/> for
        /// the given type, stores it and stores it in a map of hit-testable containers
        /// each time it's called.
        /// </summary>
        /// <typeparam name="T">The type of the shape part to be stored inside the container.</typeparam>
        /// <returns>The newly created container.</returns>
        protected ShapePartContainer<T> CreateHitTestableContainer<T>() where T : class, IShapePart
        {
            var container = new ShapePartContainer<T>();
            var visual = container.Container;
            containerVisuals.Add(visual);
            this.AddLogicalChild(visual);
            // Dictionary.Add throws if the same container visual is registered twice.
            hitTestableShapeParts.Add(visual, container);
            return container;
        }


        /// <summary>
        /// A helper method that stores the given container of type <see cref="IShapePart"/>
        /// each time it's called.
        /// </summary>
        /// <param name="container">The container to be stored.</param>
        protected void AddContainer(IShapePartContainer<IShapePart> container)
        {
            var visual = container.Container;
            containerVisuals.Add(visual);
            this.AddLogicalChild(visual);
        }


        /// <summary>
        /// A helper method that stores the given container of type <see cref="IShapePart"/>
        /// each time its called.
        /// </summary>
        /// <param name="container">The container to be stored.</param>
        protected void AddHitTestableContainer(IShapePartContainer<IShapePart> container)
        {
            var visual = container.Container;
            containerVisuals.Add(visual);
            this.AddLogicalChild(visual);
            // Dictionary.Add throws if this container visual is already registered as
            // hit-testable.
            hitTestableShapeParts.Add(visual, container);
        }


        /// <summary>
        /// A helper method that removes the given container of type <see cref="IShapePart"/>
        /// each time it's called.
        /// </summary>
        /// <param name="container">The container to be removed.</param>
        protected void RemoveContainer(IShapePartContainer<IShapePart> container)
        {
            var visual = container.Container;
            // Removing a key that is not in the map does nothing. This works for both plain and
            // hit-testable containers.
            hitTestableShapeParts.Remove(visual);
            this.RemoveLogicalChild(visual);
            containerVisuals.Remove(visual);
        }


        /// <summary>
        /// A helper method that removes all parts of the geometry part with the
        /// given name from the container.
        /// </summary>
        /// <param name="name">The name of the part(s) which are to be removed.</param>
        /// <param name="container">The container from which to remove the parts.</param>
        /// <returns>True if the element was successfully removed; otherwise, false.
        /// This method also returns false if name isn't found in the container.</returns>
        protected static bool RemoveShapePart(string name, IShapePartContainer<GeometryShapePart> container)
        {
            // Returns false when no part with this name is in the container.
            return container.RemoveByName(name);
        }

        /// <summary>
        /// A helper method that adds the given grouped geometry parts with the given pen
        /// and brush to the given container.
        /// </summary>
        /// <param name="parts">The parts to be added.</param>
        /// <param name="pen">The pen to use for all parts.</param>
        /// <param name="brush">The brush to use for all parts.</param>
        /// <param name="geometryParts">The container to which the parts are added.</param>
        protected void AddShapeParts(ILookup<string, Geometry> parts, Pen pen, Brush brush, ShapePartContainer<GeometryShapePart> geometryParts)
        {
            foreach (var grouping in parts)
            {
                // Each group becomes one part named by its key. Its geometries are all the group's
                // elements.
                AddShapePart(grouping, pen, brush, geometryParts);
            }
        }

        /// <summary>
        /// A helper method that adds the given grouped geometry part with the given pen
        /// and brush to the given container.
        /// </summary>
        /// <param name="part">The part to be added.</param>
        /// <param name="pen">The pen to use for this part.</param>
        /// <param name="brush">The brush to use for this part.</param>
        /// <param name="geometryParts">The container to which the part is added.</param>
        protected static void AddShapePart(IGrouping<string, Geometry> part, Pen pen, Brush brush, ShapePartContainer<GeometryShapePart> geometryParts)
        {
            var name = part.Key;
            var geometryPart = new GeometryShapePart(part.Key, part);
            // Parts with a null or empty name get no pen or brush of their own here. They keep
            // whatever GeometryShapePart assigns by default.
            var singleNamedPart = string.IsNullOrEmpty(name);

            // Each named part gets its own brush copy. A change to one part's brush then does not
            // reach the caller's brush or the other parts.
            if (brush != null && !singleNamedPart)
                geometryPart.Brush = brush.Clone();

            if (pen != null && !singleNamedPart)
            {
                // Each named part gets its own pen copy for the same reason. The thickness comes
                // from the given pen.
                var p = pen.Clone();
                p.Thickness = pen.Thickness;
                geometryPart.Pen = p;
            }

            geometryParts.Add(geometryPart);
        }


        /// <summary>
        /// A helper method that inserts the given grouped geometry part with the given pen
        /// and brush to the given container.
        /// </summary>
        /// <param name="part">The part to be inserted.</param>
        /// <param name="index">The index at which the part is to be inserted.</param>
        /// <param name="pen">The pen to use for this part.</param>
        /// <param name="brush">The brush to use for this part.</param>
        /// <param name="geometryParts">The container to which the part is inserted.</param>
        protected static void InsertShapePart(int index, IGrouping<string, Geometry> part, Pen pen, Brush brush, ShapePartContainer<GeometryShapePart> geometryParts)
        {
            var name = part.Key;
            var geometryPart = new GeometryShapePart(part.Key, part);
            var singleNamedPart = string.IsNullOrEmpty(name);

            // Same rules as the grouped AddShapePart: unnamed parts get no own pen or brush, and
            // named parts get independent copies.
            if (brush != null && !singleNamedPart)
                geometryPart.Brush = brush.Clone();

            if (pen != null && !singleNamedPart)
            {
                var p = pen.Clone();
                p.Thickness = pen.Thickness;
                geometryPart.Pen = p;
            }

            // The index goes straight to the container, so it must be valid for the container's
            // current count.
            geometryParts.Insert(index, geometryPart);
        }

        /// <summary>
        /// A helper method that adds the given geometry part wih the given pen, brush
        /// and making sure names are handled to the given container.
        /// </summary>
        /// <param name="part">The part to be added.</param>
        /// <param name="pen">The pen to use for this part.</param>
        /// <param name="brush">The brush to use for this part.</param>
        /// <param name="geometryParts">The container to which the part is added.</param>
        protected static void AddShapePart(KeyValuePair<string, Geometry> part, Pen pen, Brush brush, ShapePartContainer<GeometryShapePart> geometryParts)
        {
            var name = part.Key;
            var geometryPart = new GeometryShapePart(part.Key, new[] { part.Value });
            var singleNamedPart = string.IsNullOrEmpty(name);

            // Same rules as the grouped overload, but the part wraps exactly one geometry.
            if (brush != null && !singleNamedPart)
                geometryPart.Brush = brush.Clone();

            if (pen != null && !singleNamedPart)
            {
                var p = pen.Clone();
                p.Thickness = pen.Thickness;
                geometryPart.Pen = p;
            }

            geometryParts.Add(geometryPart);
        }

        /// <summary>
        /// A helper method that inserts the given geometry part wih the given pen, brush
        /// and making sure names are handled to the given container.
        /// </summary>
        /// <param name="part">The part to be inserted.</param>
        /// <param name="index">The index at which the part is to be inserted.</param>
        /// <param name="pen">The pen to use for this part.</param>
        /// <param name="brush">The brush to use for this part.</param>
        /// <param name="geometryParts">The container to which the part is inserted.</param>
        protected static void InsertShapePart(int index, KeyValuePair<string, Geometry> part, Pen pen, Brush brush, ShapePartContainer<GeometryShapePart> geometryParts)
        {
            var name = part.Key;
            var geometryPart = new GeometryShapePart(part.Key, new[] { part.Value });
            var singleNamedPart = string.IsNullOrEmpty(name);

            // Same rules as the other overloads, but the part is placed at index instead of
            // appended.
            if (brush != null && !singleNamedPart)
                geometryPart.Brush = brush.Clone();

            if (pen != null && !singleNamedPart)
            {
                var p = pen.Clone();
                p.Thickness = pen.Thickness;
                geometryPart.Pen = p;
            }

            geometryParts.Insert(index, geometryPart);
        }

        /// <summary>When implemented in a derived class in DotNet Framework...</summary>
        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            var hit = e.GetPosition(this);
            base.OnMouseLeftButtonUp(e);

            // Mouse events promoted from stylus input carry a StylusDevice. OnStylusUp already
            // hit-tests those, so skipping them here keeps one release from raising two clicks.
            if (e.StylusDevice != null)
                return;

            MyHitTest(new PointHitTestParameters(hit));
        }


        /// <summary>When implemented in a derived class in DotNet Framework...</summary>
        protected override void OnStylusUp(System.Windows.Input.StylusEventArgs e)
        {
            var hit = e.GetPosition(this);
            base.OnStylusUp(e);

            // Touch input is also promoted to stylus events. OnTouchUp handles touch, so only
            // pen-type stylus devices are hit-tested here. This avoids a duplicate click for the
            // same contact.
            if (e.StylusDevice.TabletDevice != null
                && e.StylusDevice.TabletDevice.Type == System.Windows.Input.TabletDeviceType.Touch)
                return;

            MyHitTest(new PointHitTestParameters(hit));
        }


        private void MyHitTest(HitTestParameters hit)
        {
            // No filter callback is passed, so every visual under this shape is offered to
            // HitTestResult.
            VisualTreeHelper.HitTest(this, null, HitTestResult, hit);
        }

        private HitTestResultBehavior HitTestResult(HitTestResult result)
        {
            // A null result carries no visual, so skip it and keep enumerating.
            if (result == null)
                return HitTestResultBehavior.Continue;

            var visualHit = result.VisualHit;

            // The shape itself is reported when its own rendered geometry is hit. It is not a
            // part, so hit testing moves on to the next result.
            if (visualHit == this)
                return HitTestResultBehavior.Continue;

            DependencyObject child = visualHit;
            DependencyObject parent = null;

            // Walk up from the hit visual until this shape is reached. At each step, check whether
            // the parent is a registered hit-testable container. If it is, the current child is
            // one of its direct children and may map to a named part. The first match raises the
            // click and ends the walk.
            while (parent != this)
            {
                parent = VisualTreeHelper.GetParent(child);
                var p = parent as ContainerVisual;
                IShapePartContainer<IShapePart> k;

                // Only containers added through CreateHitTestableContainer or
                // AddHitTestableContainer are in the map. Parts held in plain containers never
                // raise ElementClick.
                if (p != null && hitTestableShapeParts.TryGetValue(p, out k))
                {
                    var visualChild = child as Visual;
                    // FindByVisual maps the visual back to the part that owns it. A visual that
                    // belongs to no part gives null, and the walk goes on upward, so nested
                    // visuals inside a part still resolve to that part.
                    var hitTestPart = visualChild != null ? k.FindByVisual(visualChild) : null;

                    if (hitTestPart != null)
                    {
                        OnClick(visualChild, hitTestPart.Name);
                        // WPF reports hit results topmost first, so stopping here raises at most
                        // one ElementClick per release, for the topmost part under the point.
                        return HitTestResultBehavior.Stop;
                    }
                }

                // Step up one level. The loop ends once the parent reached is this shape.
                child = parent;
            }

            return HitTestResultBehavior.Continue;
        }


        /// <summary>When implemented in a derived class in DotNet Framework...</summary>
        protected override void OnTouchUp(System.Windows.Input.TouchEventArgs e)
        {
            var hit = e.GetTouchPoint(this);
            base.OnTouchUp(e);

            // Touch is tested with an ellipse covering the contact bounds rather than a single
            // point. A finger can then hit thin parts that a point test would miss. Any part
            // intersecting the ellipse counts.
            MyHitTest(new GeometryHitTestParameters(new EllipseGeometry(hit.Bounds)));
        }

        #endregion
    }
}
