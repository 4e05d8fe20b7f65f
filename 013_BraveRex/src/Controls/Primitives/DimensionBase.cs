using BraveRex.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Runtime.CompilerServices;

namespace BraveRex.Controls.Primitives
{
    /// <summary>
    /// Holds state, animation settings and orientation shared by all dimension annotations; derived
    /// classes supply the geometries and labels.
    /// </summary>
    public abstract class DimensionBase
    {
        #region Fields

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DimensionBase()
        {
            // One rotation is shared by every dimension instance, so it must never be changed
            // after this point, or every extension line direction would change with it.
            transform = new RotateTransform(-90);
        }

        /// <summary>
        /// The rotate transform for orienting the unit axis-X vector in the direction of the lines that extend to the vertical offsets of a dimension.
        /// </summary>
        protected static RotateTransform transform;
        protected bool isMirrored;
        // Use a unit axis-X vector for calculating the orientation of a measurement.
        /// <summary>
        /// The unit axis-X vector.
        /// </summary>
        protected readonly Vector axisXVector = new Vector(1, 0);

        #endregion

        #region Properties

        private bool isInitialized = false;
        /// <summary>
        /// Only derived classes may set this flag. It starts false and is reset whenever the
        /// mirroring changes.
        /// </summary>
        public virtual bool IsInitialized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isInitialized; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { isInitialized = value; }
        }

        /// <summary>
        /// A flag that refers to the direction of the left and right rail offsets.
        /// </summary>
        public virtual bool IsMirrored
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isMirrored; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { IsInitialized = false; isMirrored = value; }
        }

        protected internal abstract IEnumerable<KeyValuePair<string, Geometry>> Geometries { get; }
        protected internal abstract IEnumerable<KeyValuePair<string, ILabel>> Labels { get; }

        private Duration duration;
        /// <summary>
        /// The duration of the labels animation.
        /// </summary>
        protected internal Duration Duration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return duration; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { duration = value; }
        }

        private IEasingFunction easingFunction;
        /// <summary>
        /// The easing function for the labels animation.
        /// </summary>
        protected internal IEasingFunction EasingFunction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return easingFunction; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { easingFunction = value; }
        }

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DimensionBase() { IsInitialized = false; }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the viewer.
        /// </summary>
        protected internal abstract void InitializeGeometries(double protuberance, double padding);
        /// <summary>
        /// Adjusts the viewer.
        /// </summary>
        protected internal abstract void EditGeometries(double protuberance, double padding, Boolean ProhibitAnibation = false);
        /// <summary>
        /// Callers act on the returned flag; its meaning is defined by each derived class.
        /// </summary>
        internal abstract Boolean RearrangeConnectionPoints(Double distance, Double protuberance);
        internal abstract Boolean ResizeGeometries(Double distance);

        #endregion

        /// <summary>
        /// Only derived classes set this value. Until then it holds the default (0,0) vector, which
        /// gives a zero-length projection in GetVector.
        /// </summary>
        private Vector orientation;
        /// <summary>
        /// The orientation of the post attachments.
        /// </summary>
        public Vector Orientation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return orientation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { orientation = value; }
        }

        #region Support Methods

        /// <summary>
        /// Gets the intended vector starting at the first pin point with a positive magnitude toward the horizontal axis of intended orientation.
        /// </summary>
        /// <param name="orientation">Orientation of intended direction.</param>
        /// <returns>An intended vector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static Vector GetVector(PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            // NOTE: Do not use point members interchangeably since some dimensions allow the reassignment of pin points in the middle of consecutive updates.

            // Get the vector from the first point to the second point.
            var vector = pinPoint2.Point - pinPoint1.Point;

            // If an orientation is not specified, return the acquired vector.
            if (!orientation.HasValue)
                return vector;

            // Otherwise, return the vector projected onto the orientation.
            var vectorOrientation = orientation.Value;
            // The signed length is |v|·cos(angle between v and the orientation), so a span
            // pointing away from the orientation yields a vector opposite to it; for example
            // v=(3,4) onto (1,0) gives length 5·0.6=3. Lenghten and Round are extension methods
            // whose exact behaviour is not shown here, so the result is only as exact as
            // Constants.RoundFactor allows.
            return vectorOrientation.Lenghten(vector.Length * Math.Cos(Math.Atan2(vector.Y, vector.X) - Math.Atan2(vectorOrientation.Y, vectorOrientation.X))).Round(Constants.RoundFactor);
        }

        /// <summary>
        /// Gets the vector that will be used to create the extension lines. This vector is obtained by rotating the reference vector by -90 degrees.
        /// </summary>
        /// <returns>The vector that will be used for obtaining the direction of the extension lines.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static Vector GetExtensionLineVector(Vector vector)
        {
            // A -90 degree rotation turns (1,0) into (0,-1) in WPF's y-down coordinates, so
            // extension lines run perpendicular to the measured vector on a fixed side. Rounding
            // removes the tiny sine and cosine residue that the rotation leaves.
            return transform.Transform(vector).Normalise().Round(Constants.RoundFactor);
        }

        #endregion
    }
}
