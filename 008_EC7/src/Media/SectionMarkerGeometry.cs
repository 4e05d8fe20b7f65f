/*
 * Draws a section-marker outline: two end marks placed on either side of Center along Direction,
 * optionally joined by a single stroke through the center. Each of the eight dependency properties
 * has a static coerce callback and a static change callback that forward to protected virtual
 * hooks. The coerce hooks return the value unchanged. Every change hook calls UpdateGeometry with
 * its new value plus the current values of the other seven. UpdateGeometry draws into the
 * inherited geometry field through the context returned by its Open method. The sign of the angle
 * between Direction and the positive x-axis picks which end is the start, while SectionSide picks
 * which side of the axis the long bars reach toward.
 */
namespace EC7.Media
{
   using System;
   using System.Windows;
   using System.Windows.Media;
   using BraveRex.Extensions;

   /// <summary>
   /// Inherits the geometry field that UpdateGeometry draws into, and is a Freezable, so it must
   /// supply CreateInstanceCore.
   /// </summary>
   public class SectionMarkerGeometry : BraveRex.Media.GeometryBaseImpl
   {
      #region Private Fields

      /// <summary>
      /// Default length of the bar on the SectionSide at each end, and of the stub each end gets
      /// toward the center when IsContinuous is false.
      /// </summary>
      private const double DefaultBigProtuberance = 16;
      /// <summary>
      /// Default offset of each end's tip point from its bar along the axis, on the side away from
      /// Center when Padding is positive.
      /// </summary>
      private const double DefaultDirectionalProtuberance = 4.0;
      /// <summary>
      /// Default length of each end bar on the side opposite SectionSide.
      /// </summary>
      private const double DefaultPerpendicularProtuberance = 8;

      /// <summary>
      /// Reference axis for the signed angle that decides which end is the start.
      /// </summary>
      private static readonly Vector VDirection = new Vector(1, 0);
      /// <summary>
      /// Applied to a vector (x, y), this 90° rotation gives (-y, x), so (0,-1), pointing up on
      /// screen, becomes (1,0), to its right.
      /// </summary>
      private static readonly RotateTransform RtRightSide = new RotateTransform(90);

      #endregion

      #region Public Dependency Properties

      /// <summary>
      /// Midpoint of the marker; each end sits Padding away from it along Direction.
      /// </summary>
      public static readonly DependencyProperty CenterProperty = DependencyProperty.Register(
         "Center",
         typeof(Point),
         typeof(SectionMarkerGeometry),
         new UIPropertyMetadata(default(Point), OnCenterChanged, OnCoerceCenter));

      /// <summary>
      /// Axis of the marker, defaulting to (0,-1). A zero vector empties the geometry. Reversing it
      /// leaves the ends in place but mirrors the bars to the other side, because the start end is
      /// chosen from the angle while the perpendicular is not.
      /// </summary>
      public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register(
         "Direction",
         typeof(Vector),
         typeof(SectionMarkerGeometry),
         new UIPropertyMetadata(new Vector(0, -1), OnDirectionChanged, OnCoerceDirection));

      /// <summary>
      /// Half the distance between the two ends, measured along the axis from Center.
      /// </summary>
      public static readonly DependencyProperty PaddingProperty = DependencyProperty.Register(
         "Padding",
         typeof(double),
         typeof(SectionMarkerGeometry),
         new UIPropertyMetadata(0.0, OnPaddingChanged, OnCoercePadding));

      /// <summary>
      /// Length of each end bar on the SectionSide, and of the stubs in the non-continuous mode.
      /// </summary>
      public static readonly DependencyProperty BigProtuberanceProperty = DependencyProperty.Register(
         "BigProtuberance",
         typeof(double),
         typeof(SectionMarkerGeometry),
         new UIPropertyMetadata(DefaultBigProtuberance, OnBigProtuberanceChanged, OnCoerceBigProtuberance));

      public static readonly DependencyProperty DirectionalProtuberanceProperty = DependencyProperty.Register(
         "DirectionalProtuberance",
         typeof(double),
         typeof(SectionMarkerGeometry),
         new UIPropertyMetadata(
            DefaultDirectionalProtuberance, OnDirectionalProtuberanceChanged, OnCoerceDirectionalProtuberance));

      /// <summary>
      /// Length of each end bar on the side away from SectionSide.
      /// </summary>
      public static readonly DependencyProperty PerpendicularProtuberanceProperty = DependencyProperty.Register(
         "PerpendicularProtuberance",
         typeof(double),
         typeof(SectionMarkerGeometry),
         new UIPropertyMetadata(
            DefaultPerpendicularProtuberance, OnPerpendicularProtuberanceChanged, OnCoercePerpendicularProtuberance));

      /// <summary>
      /// True joins both ends with one stroke through Center; false draws two separate figures,
      /// each with a stub toward the center.
      /// </summary>
      public static readonly DependencyProperty IsContinuousProperty = DependencyProperty.Register(
         "IsContinuous",
         typeof(bool),
         typeof(SectionMarkerGeometry),
         new UIPropertyMetadata(false, OnIsContinuous, OnCoerceIsContinuous));

      /// <summary>
      /// Which side of Direction the long bars point to.
      /// </summary>
      public static readonly DependencyProperty SectionSideProperty = DependencyProperty.Register(
         "SectionSide",
         typeof(SectionSide),
         typeof(SectionMarkerGeometry),
         new UIPropertyMetadata(SectionSide.Right, OnSectionSideChanged, OnCoerceSectionSide));

      #endregion

      #region Public Properties

      /// <summary>
      /// The wrappers go through SetValue, so coercion and the change hook run, and the marker is
      /// redrawn on every actual change.
      /// </summary>
      public Point Center { get => (Point)GetValue(CenterProperty); set => SetValue(CenterProperty, value); }

      public Vector Direction { get => (Vector)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }

      public double Padding { get => (double)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

      public double BigProtuberance
      {
         get => (double)GetValue(BigProtuberanceProperty);
         set => SetValue(BigProtuberanceProperty, value);
      }

      public double DirectionalProtuberance
      {
         get => (double)GetValue(DirectionalProtuberanceProperty);
         set => SetValue(DirectionalProtuberanceProperty, value);
      }

      public double PerpendicularProtuberance
      {
         get => (double)GetValue(PerpendicularProtuberanceProperty);
         set => SetValue(PerpendicularProtuberanceProperty, value);
      }

      public bool IsContinuous { get => (bool)GetValue(IsContinuousProperty); set => SetValue(IsContinuousProperty, value); }

      public SectionSide SectionSide
      {
         get => (SectionSide)GetValue(SectionSideProperty);
         set => SetValue(SectionSideProperty, value);
      }

      #endregion

      #region Dependency Properties CallBacks

      #region Center

      /// <summary>
      /// Runs before a new Center is stored. An owner of another type, or a non-Point value, passes
      /// through untouched.
      /// </summary>
      private static object OnCoerceCenter(DependencyObject d, object value)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && value is Point)
         {
            return instance.OnCoerceCenter((Point)value);
         }

         return value;
      }

      /// <summary>
      /// Override point for clamping Center. If the returned value equals the current one, WPF
      /// raises no change callback and nothing is redrawn.
      /// </summary>
      protected virtual Point OnCoerceCenter(Point value)
      {
         return value;
      }

      private static void OnCenterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && e.OldValue is Point && e.NewValue is Point)
         {
            instance.OnCenterChanged((Point)e.OldValue, (Point)e.NewValue);
         }
      }

      /// <summary>
      /// Overrides that skip this base call leave the drawn marker out of date with the properties.
      /// </summary>
      protected virtual void OnCenterChanged(Point oldValue, Point newValue)
      {
         this.UpdateGeometry(newValue, this.Direction, this.Padding, this.BigProtuberance, this.DirectionalProtuberance, this.PerpendicularProtuberance, this.IsContinuous, this.SectionSide);
      }

      #endregion

      #region Direction

      private static object OnCoerceDirection(DependencyObject d, object value)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && value is Vector)
         {
            return instance.OnCoerceDirection((Vector)value);
         }

         return value;
      }

      /// <summary>
      /// Passing the value through keeps a zero vector possible, which UpdateGeometry treats as
      /// drawing nothing.
      /// </summary>
      protected virtual Vector OnCoerceDirection(Vector value)
      {
         return value;
      }

      private static void OnDirectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && e.OldValue is Vector && e.NewValue is Vector)
         {
            instance.OnDirectionChanged((Vector)e.OldValue, (Vector)e.NewValue);
         }
      }

      /// <summary>
      /// Passes the raw vector; normalising happens inside UpdateGeometry, so the stored Direction
      /// keeps the length the caller set.
      /// </summary>
      protected virtual void OnDirectionChanged(Vector oldValue, Vector newValue)
      {
         this.UpdateGeometry(this.Center, newValue, this.Padding, this.BigProtuberance, this.DirectionalProtuberance, this.PerpendicularProtuberance, this.IsContinuous, this.SectionSide);
      }

      #endregion

      #region Padding

      private static object OnCoercePadding(DependencyObject d, object value)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && value is double)
         {
            return instance.OnCoercePadding((double)value);
         }

         return value;
      }

      /// <summary>
      /// No bound is applied, so a negative Padding is stored and puts each end on the opposite
      /// side of Center.
      /// </summary>
      protected virtual double OnCoercePadding(double value)
      {
         return value;
      }

      private static void OnPaddingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && e.OldValue is double && e.NewValue is double)
         {
            instance.OnPaddingChanged((double)e.OldValue, (double)e.NewValue);
         }
      }

      protected virtual void OnPaddingChanged(double oldValue, double newValue)
      {
         this.UpdateGeometry(this.Center, this.Direction, newValue, this.BigProtuberance, this.DirectionalProtuberance, this.PerpendicularProtuberance, this.IsContinuous, this.SectionSide);
      }

      #endregion

      #region BigProtuberance

      private static object OnCoerceBigProtuberance(DependencyObject d, object value)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && value is double)
         {
            return instance.OnCoerceBigProtuberance((double)value);
         }

         return value;
      }

      /// <summary>
      /// Unclamped, so a negative value points that bar toward the side opposite SectionSide.
      /// </summary>
      protected virtual double OnCoerceBigProtuberance(double value)
      {
         return value;
      }

      private static void OnBigProtuberanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && e.OldValue is double && e.NewValue is double)
         {
            instance.OnBigProtuberanceChanged((double)e.OldValue, (double)e.NewValue);
         }
      }

      protected virtual void OnBigProtuberanceChanged(double oldValue, double newValue)
      {
         this.UpdateGeometry(this.Center, this.Direction, this.Padding, newValue, this.DirectionalProtuberance, this.PerpendicularProtuberance, this.IsContinuous, this.SectionSide);
      }

      #endregion

      #region DirectionalProtuberance

      private static object OnCoerceDirectionalProtuberance(DependencyObject d, object value)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && value is double)
         {
            return instance.OnCoerceDirectionalProtuberance((double)value);
         }

         return value;
      }

      protected virtual double OnCoerceDirectionalProtuberance(double value)
      {
         return value;
      }

      private static void OnDirectionalProtuberanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && e.OldValue is double && e.NewValue is double)
         {
            instance.OnDirectionalProtuberanceChanged((double)e.OldValue, (double)e.NewValue);
         }
      }

      protected virtual void OnDirectionalProtuberanceChanged(double oldValue, double newValue)
      {
         this.UpdateGeometry(this.Center, this.Direction, this.Padding, this.BigProtuberance, newValue, this.PerpendicularProtuberance, this.IsContinuous, this.SectionSide);
      }

      #endregion

      #region PerpendicularProtuberance

      private static object OnCoercePerpendicularProtuberance(DependencyObject d, object value)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && value is double)
         {
            return instance.OnCoercePerpendicularProtuberance((double)value);
         }

         return value;
      }

      protected virtual double OnCoercePerpendicularProtuberance(double value)
      {
         return value;
      }

      private static void OnPerpendicularProtuberanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && e.OldValue is double && e.NewValue is double)
         {
            instance.OnPerpendicularProtuberanceChanged((double)e.OldValue, (double)e.NewValue);
         }
      }

      protected virtual void OnPerpendicularProtuberanceChanged(double oldValue, double newValue)
      {
         this.UpdateGeometry(this.Center, this.Direction, this.Padding, this.BigProtuberance, this.DirectionalProtuberance, newValue, this.IsContinuous, this.SectionSide);
      }

      #endregion

      #region IsContinuous

      private static object OnCoerceIsContinuous(DependencyObject d, object value)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && value is bool)
         {
            return instance.OnCoerceIsContinuous((bool)value);
         }

         return value;
      }

      protected virtual bool OnCoerceIsContinuous(bool value)
      {
         return value;
      }

      private static void OnIsContinuous(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && e.OldValue is bool && e.NewValue is bool)
         {
            instance.OnIsContinuous((bool)e.OldValue, (bool)e.NewValue);
         }
      }

      /// <summary>
      /// Switching this value changes the figure count: one figure when continuous, two when not.
      /// </summary>
      protected virtual void OnIsContinuous(bool oldValue, bool newValue)
      {
         this.UpdateGeometry(this.Center, this.Direction, this.Padding, this.BigProtuberance, this.DirectionalProtuberance, this.PerpendicularProtuberance, newValue, this.SectionSide);
      }

      #endregion

      #region SectionSide

      private static object OnCoerceSectionSide(DependencyObject d, object value)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && value is SectionSide)
         {
            return instance.OnCoerceSectionSide((SectionSide)value);
         }

         return value;
      }

      /// <summary>
      /// Any enum value is accepted; UpdateGeometry treats every value except Left as the
      /// right-hand side.
      /// </summary>
      protected virtual SectionSide OnCoerceSectionSide(SectionSide value)
      {
         return value;
      }

      private static void OnSectionSideChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var instance = d as SectionMarkerGeometry;
         if (instance != null && e.OldValue is SectionSide && e.NewValue is SectionSide)
         {
            instance.OnSectionSideChanged((SectionSide)e.OldValue, (SectionSide)e.NewValue);
         }
      }

      protected virtual void OnSectionSideChanged(SectionSide oldValue, SectionSide newValue)
      {
         this.UpdateGeometry(this.Center, this.Direction, this.Padding, this.BigProtuberance, this.DirectionalProtuberance, this.PerpendicularProtuberance, this.IsContinuous, newValue);
      }

      #endregion

      #endregion

      /// <summary>
      /// Works only from its arguments, not from the properties, so each change hook controls which
      /// value is the new one.
      /// </summary>
      private void UpdateGeometry(Point center, Vector direction, double padding, double bigProtuberance, double directionalProtuberance, double perpendicularProtuberance, bool isContinuous, SectionSide sectionSide)
      {
         // A zero direction gives no axis to measure along, so the figures are cleared and nothing
         // else is computed.
         if (direction == default(Vector))
         {
            this.geometry.Clear();
            return;
         }

         // Padding and the protuberances below are multiples of this vector, so with a unit result
         // they act as distances regardless of Direction's length.
         direction = direction.Normalise();
         // Signed angle in degrees from the positive x-axis, in -180..180 with y pointing down:
         // (1,0) gives 0, (0,-1) gives -90, (0,1) gives 90, (-1,0) gives 180. Rounding to
         // RoundFactor digits makes angles within that precision of ±90 compare as exactly ±90.
         double a = Math.Round(Vector.AngleBetween(VDirection, direction), BraveRex.Constants.RoundFactor);

         Vector pd = direction * padding;
         Point st;
         Point ft;

         // For angles in [-90, 90) the start lies behind Center along direction; otherwise the
         // roles swap. Either way, the start is behind Center along the direction folded into that
         // half-plane. Example: the default (0,-1) with Padding 20 around (0,0) gives start (0,20)
         // and finish (0,-20).
         if (a < 90 && a >= -90)
         {
            st = center - pd;
            ft = center + pd;
         }
         else
         {
            st = center + pd;
            ft = center - pd;
         }

         Vector n;
         // The normal is the direction rotated to its right, negated for Left; the default (0,-1)
         // with Right gives (1,0).
         switch (sectionSide)
         {
            case SectionSide.Left:
               n = -RtRightSide.Transform(direction);
               break;
            default:
               n = RtRightSide.Transform(direction);
               break;
         }

         // bp reaches toward SectionSide and ph is subtracted to reach the other way. The
         // directional offset uses the same sign fold as the start and finish, so tips always
         // point away from the center.
         Vector bp = n * bigProtuberance;
         Vector ph = n * perpendicularProtuberance;
         Vector masterDirectionOffset = direction * (a < 90 && a >= -90 ? directionalProtuberance : -directionalProtuberance);
         // Start mark: bar end on the SectionSide, bar end on the other side, then the tip. With
         // the numbers above and defaults 16, 4 and 8, this gives (16,20), (-8,20) and (0,24).
         var qt = new Point[]
         {
            st + bp,
            st - ph,
            st - masterDirectionOffset
         };
         // Finish mark in reverse order, so a continuous stroke goes tip first: (0,-24), (-8,-20),
         // (16,-20) in the example.
         var mt = new Point[]
         {
            ft + masterDirectionOffset,
            ft - ph,
            ft + bp
         };

         var geometryContext = geometry.Open();
         using (geometryContext)
         {
            // An unfilled, open figure starting at the first start point; each PolyLineTo segment
            // is stroked with smooth joins.
            geometryContext.BeginFigure(qt[0], false, false);
            geometryContext.PolyLineTo(qt, true, true);

            if (isContinuous)
            {
               // Continues from the start tip through Center to the finish tip, then draws the
               // finish bar, for a single figure.
               geometryContext.PolyLineTo(mt, true, true);
            }
            else
            {
               // Each mark gets a stub BigProtuberance long toward Center. In the example, the
               // first runs from (0,24) to (0,4), and the second figure starts at (0,-4). With
               // Padding under 16, the stubs pass Center and overlap.
               Vector bigOffset = direction * (a < 90 && a >= -90 ? bigProtuberance : -bigProtuberance);
               geometryContext.LineTo(st + bigOffset, true, true);
               geometryContext.BeginFigure(ft - bigOffset, false, false);
               geometryContext.PolyLineTo(mt, true, true);
            }
         }
      }

      /// <summary>
      /// Freezable cloning creates the copy through this method, so clones stay
      /// SectionMarkerGeometry. A derived class must override it again to keep its own type.
      /// </summary>
      protected override Freezable CreateInstanceCore()
      {
         return new SectionMarkerGeometry();
      }
   }
}
