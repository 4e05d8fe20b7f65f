/*
 * Holds the state of one dimension segment behind the Dimensioning.Shape interface: two connection
 * points, two extension lines and an offset vector, plus name, text, pin point and orientation
 * values. Each interface property is implemented explicitly and forwards to an internal get_/set_
 * method pair over a private backing field. Code in the same assembly can call those methods
 * directly, while other code must go through the interface. RearrangeConnectionPoints compares the
 * two connection points against the vector and reports whether it called MoveConnectionPoints.
 */
using System.Windows;
using BraveRex.OldControls.Primitives;
using System.Runtime.CompilerServices;

namespace BraveRex.OldControls.Primitives
{
    public partial class DimensionSegment : Dimensioning.Shape
    {
        /// <summary>
        /// Backing fields for the explicit Dimensioning.Shape properties; in this class each is
        /// read and written only through its get_/set_ method.
        /// </summary>
        private Dimensioning.ConnectionPoint _ConnectionPoint1;
        private Dimensioning.ConnectionPoint _ConnectionPoint2;
        private ExtensionLine _ExtensionLine1;
        private ExtensionLine _ExtensionLine2;
        /// <summary>
        /// Expected offset from ConnectionPoint1's line point to ConnectionPoint2's line point,
        /// used by RearrangeConnectionPoints to decide whether the points already line up.
        /// </summary>
        private Vector _Vector;

        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public string Text { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        /// <summary>
        /// Unlike Name, Text and Orientation, the pin point has a public setter, so any caller may
        /// replace it after construction.
        /// </summary>
        public PinPoint Point { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public Vector Orientation { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Dimensioning.ConnectionPoint get_ConnectionPoint1()
        {
            return _ConnectionPoint1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void set_ConnectionPoint1(Dimensioning.ConnectionPoint value)
        {
            _ConnectionPoint1 = value;
        }
        Dimensioning.ConnectionPoint Dimensioning.Shape.ConnectionPoint1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return get_ConnectionPoint1();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                set_ConnectionPoint1(value);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Dimensioning.ConnectionPoint get_ConnectionPoint2()
        {
            return _ConnectionPoint2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void set_ConnectionPoint2(Dimensioning.ConnectionPoint value)
        {
            _ConnectionPoint2 = value;
        }
        Dimensioning.ConnectionPoint Dimensioning.Shape.ConnectionPoint2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return get_ConnectionPoint2();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                set_ConnectionPoint2(value);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ExtensionLine get_ExtensionLine1()
        {
            return _ExtensionLine1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void set_ExtensionLine1(ExtensionLine value)
        {
            _ExtensionLine1 = value;
        }
        ExtensionLine Dimensioning.Shape.ExtensionLine1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return get_ExtensionLine1();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                set_ExtensionLine1(value);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ExtensionLine get_ExtensionLine2()
        {
            return _ExtensionLine2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void set_ExtensionLine2(ExtensionLine value)
        {
            _ExtensionLine2 = value;
        }
        ExtensionLine Dimensioning.Shape.ExtensionLine2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return get_ExtensionLine2();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                set_ExtensionLine2(value);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Vector get_Vector()
        {
            return _Vector;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void set_Vector(Vector value)
        {
            _Vector = value;
        }
        /// <summary>
        /// The interface exposes only a getter, so code that holds the object as a
        /// Dimensioning.Shape cannot change the vector; set_Vector is the internal way to assign
        /// it.
        /// </summary>
        Vector Dimensioning.Shape.Vector
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return get_Vector();
            }
        }
        /// <summary>
        /// Forwards to the internal overload and passes the distance through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Dimensioning.Shape.RearrangeConnectionPoints(double distance)
        {
            return RearrangeConnectionPoints(distance);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool RearrangeConnectionPoints(double b)
        {
            // True when ConnectionPoint1's line point differs from ConnectionPoint2's line point
            // minus the vector; e.g. line points (0,0) and (5,0) with vector (5,0) match, so
            // nothing is moved and false is returned. Both connection points must be assigned
            // before this runs, because GetLinePoint is called on each of them.
            var flag2 = get_ConnectionPoint1().GetLinePoint() != get_ConnectionPoint2().GetLinePoint() - get_Vector();
            if (flag2)
            {
                MoveConnectionPoints(b);
                return true;
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveConnectionPoints(double b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DimensionSegment()
        {
            Initialize(this);
        }
    }
}
