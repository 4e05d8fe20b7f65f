/*
 * Wraps a WPF geometry built by a subclass in an Animatable: each query, hit test, bounds and
 * outline call forwards to the Geometry returned by DefiningGeometry. A Transform dependency
 * property pushes its changes into that geometry's own Transform, through a static callback and
 * then the virtual OnTransformChanged. The implicit conversion hands out the same underlying
 * Geometry, so code that expects a Geometry can take an instance directly.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace BraveRex.Media
{
    public abstract class GeometryBase : Animatable
    {
        /// <summary>
        /// Read on every call and not cached here, so each forwarding member uses whatever instance
        /// the subclass returns at that moment.
        /// </summary>
        protected abstract Geometry DefiningGeometry { get; }

        /// <summary>
        /// Defaults to Transform.Identity; the callback fires only when the effective value
        /// changes, so assigning the same instance again does not reach the defining geometry.
        /// </summary>
        public static readonly DependencyProperty TransformProperty = DependencyProperty.Register("Transform", typeof(Transform), typeof(GeometryBase), new UIPropertyMetadata(Transform.Identity, new PropertyChangedCallback(OnTransformPropertyChanged)));

        public override string ToString()
        {
            return DefiningGeometry.ToString();
        }

        /// <summary>
        /// Static because dependency property callbacks are registered once for the type; it casts
        /// the sender back to GeometryBase and passes the old and new values to the instance
        /// method.
        /// </summary>
        private static void OnTransformPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeometryBase geometryBase = (GeometryBase)d;
            geometryBase.OnTransformChanged((Transform)e.OldValue, (Transform)e.NewValue);
        }

        /// <summary>
        /// An override receives oldValue so it can detach from the previous transform; the base
        /// version only assigns the new one, so an override that skips it leaves the geometry with
        /// its earlier transform.
        /// </summary>
        protected virtual void OnTransformChanged(Transform oldValue, Transform newValue)
        {
            DefiningGeometry.Transform = newValue;
        }

        public Transform Transform
        {
            get
            {
                return (Transform)GetValue(TransformProperty);
            }
            set
            {
                SetValue(TransformProperty, value);
            }
        }

        /// <summary>
        /// Includes the defining geometry's Transform but ignores any stroke; GetRenderBounds with
        /// a Pen gives the stroked extent.
        /// </summary>
        public Rect Bounds
        {
            get
            {
                return DefiningGeometry.Bounds;
            }
        }

          public double GetArea()
      {
          return DefiningGeometry.GetArea();
      }

      /// <summary>
      /// tolerance bounds the error allowed when curves are approximated; type says whether that
      /// bound is absolute or relative to the geometry's size.
      /// </summary>
      public double GetArea(double tolerance, ToleranceType type)
      {
          return DefiningGeometry.GetArea(tolerance, type);
      }

      public PathGeometry GetFlattenedPathGeometry()
      {
          return DefiningGeometry.GetFlattenedPathGeometry();
      }

      public PathGeometry GetFlattenedPathGeometry(double tolerance, ToleranceType type)
      {
          return DefiningGeometry.GetFlattenedPathGeometry(tolerance, type);
      }

      public PathGeometry GetOutlinedPathGeometry()
      {
          return DefiningGeometry.GetOutlinedPathGeometry();
      }

      public PathGeometry GetOutlinedPathGeometry(double tolerance, ToleranceType type)
      {
          return DefiningGeometry.GetOutlinedPathGeometry(tolerance, type);
      }

      public Rect GetRenderBounds(Pen pen)
      {
          return DefiningGeometry.GetRenderBounds(pen);
      }

      public Rect GetRenderBounds(Pen pen, double tolerance, ToleranceType type)
      {
          return DefiningGeometry.GetRenderBounds(pen, tolerance, type);
      }

      public PathGeometry GetWidenedPathGeometry(Pen pen)
      {
          return DefiningGeometry.GetWidenedPathGeometry(pen);
      }

      public PathGeometry GetWidenedPathGeometry(Pen pen, double tolerance, ToleranceType type)
      {
          return DefiningGeometry.GetWidenedPathGeometry(pen, tolerance, type);
      }

      public bool IsEmpty()
      {
          return DefiningGeometry.IsEmpty();
      }

      public bool MayHaveCurves()
      {
          return DefiningGeometry.MayHaveCurves();
    }

    public bool FillContains(Geometry geometry)
    {
        return DefiningGeometry.FillContains(geometry);
    }

    public bool FillContains(Point hitPoint)
    {
        return DefiningGeometry.FillContains(hitPoint);
    }

    public bool FillContains(Geometry geometry, double tolerance, ToleranceType type)
    {
        return DefiningGeometry.FillContains(geometry, tolerance, type);
    }

    public bool FillContains(Point hitPoint, double tolerance, ToleranceType type)
    {
        return DefiningGeometry.FillContains(hitPoint, tolerance, type);
    }

    public IntersectionDetail FillContainsWithDetail(Geometry geometry)
    {
        return DefiningGeometry.FillContainsWithDetail(geometry);
    }

    /// <summary>
    /// Only this overload is virtual; the two-argument overload above calls DefiningGeometry
    /// directly, so overriding this one does not change that overload's result.
    /// </summary>
    public virtual IntersectionDetail FillContainsWithDetail(Geometry geometry, double tolerance, ToleranceType type)
    {
        return DefiningGeometry.FillContainsWithDetail(geometry, tolerance, type);
    }

    public bool StrokeContains(Pen pen, Point hitPoint)
    {
        return DefiningGeometry.StrokeContains(pen, hitPoint);
    }

    public bool StrokeContains(Pen pen, Point hitPoint, double tolerance, ToleranceType type)
    {
        return DefiningGeometry.StrokeContains(pen, hitPoint, tolerance, type);
    }

    public IntersectionDetail StrokeContainsWithDetail(Pen pen, Geometry geometry)
    {
        return DefiningGeometry.StrokeContainsWithDetail(pen, geometry);
    }

    public IntersectionDetail StrokeContainsWithDetail(Pen pen, Geometry geometry, double tolerance, ToleranceType type)
    {
        return DefiningGeometry.StrokeContainsWithDetail(pen, geometry, tolerance, type);
    }

    public string ToString(IFormatProvider provider)
    {
        return DefiningGeometry.ToString(provider);
    }

    /// <summary>
    /// Returns the subclass's geometry object itself, so any change made through the result, such
    /// as setting its Transform, also changes this wrapper.
    /// </summary>
    public static implicit operator Geometry(GeometryBase geometry)
    {
        return geometry.DefiningGeometry;
    }
    }
}
