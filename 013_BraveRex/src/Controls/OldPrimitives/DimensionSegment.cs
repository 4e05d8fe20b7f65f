/*
 * Holds the state of a segment between two connection points: the points themselves, an extension
 * line at each end and the vector between them. That state is reached only through the explicit
 * IConnectable members, so callers must go through the interface to read or set it.
 * RearrangeConnectionPoints compares the two points against the stored vector and reports whether
 * an adjustment was run.
 */
#region Using Directives

using System.Windows;

#endregion

namespace BraveRex.Controls.OldPrimitives
{
    /// <summary>
    /// A visual node to define a line segment between two pin points.
    /// </summary>
    public class DimensionSegment : IConnectable
    {
        #region Constructor

        public DimensionSegment()
        {
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Name, Text and Orientation have private setters and are not assigned by the empty
        /// constructor.
        /// </summary>
        public string Name { get; private set; }
        public string Text { get; private set; }
        public PinPoint Point { get; set; }
        public Vector Orientation { get; private set; }

        #endregion
        #region IConnectable Interface

        /// <summary>
        /// Explicit implementation maps ConnectionPoint1 and ConnectionPoint2 onto the private
        /// Point1 and Point2, and ExtensionLine1 and ExtensionLine2 onto ExtensionLineA and
        /// ExtensionLineB.
        /// </summary>
        ConnectionPoint IConnectable.ConnectionPoint1
        {
            get { return this.Point1; }
            set { this.Point1 = value; }
        }

        ConnectionPoint IConnectable.ConnectionPoint2
        {
            get { return this.Point2; }
            set { this.Point2 = value; }
        }

        ExtensionLine IConnectable.ExtensionLine1
        {
            get { return this.ExtensionLineA; }
            set { this.ExtensionLineA = value; }
        }

        ExtensionLine IConnectable.ExtensionLine2
        {
            get { return this.ExtensionLineB; }
            set { this.ExtensionLineB = value; }
        }

        #endregion
        #region Private Properties

        private ConnectionPoint Point1 { get; set; }
        private ConnectionPoint Point2 { get; set; }
        private ExtensionLine ExtensionLineA { get; set; }
        private ExtensionLine ExtensionLineB { get; set; }
        private Vector VectorAB { get; set; }
        /// <summary>
        /// The interface exposes VectorAB as read-only; only this class can set it.
        /// </summary>
        Vector IConnectable.Vector => VectorAB;

        #endregion
        #region Methods

        /// <summary>
        /// The interface call forwards to the internal method, so both paths return the same
        /// result.
        /// </summary>
        bool IConnectable.RearrangeConnectionPoints(double distance)
        {
            return RearrangeConnectionPoints(distance);
        }

        internal bool RearrangeConnectionPoints(double distance)
        {
            // If Point1 already sits exactly one VectorAB back from Point2, nothing moves and
            // false is returned. For example, Point2 at (10,0) with VectorAB (10,0) matches only
            // when Point1 is at (0,0).
            if (Point1.Position == Point2.Position - VectorAB)
                return false;
            AdjustConnectionPoints(distance);
            return true;
        }

        private void AdjustConnectionPoints(double distance)
        {
        }

        #endregion
    }
}
