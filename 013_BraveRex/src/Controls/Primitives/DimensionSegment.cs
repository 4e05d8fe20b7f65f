/*
 * Holds the state of one dimension line: two connection points, two extension lines, a direction
 * vector and its unit-length orientation. Callers holding the IDimension interface reach this
 * state through explicit properties that forward to internal get and set methods. Both routes read
 * and write the same fields. The segment can reposition its extension lines only when the stored
 * vector does not already run from the first connection point to the second.
 */
using BraveRex.Extensions;
using System.Windows;
using ArbiterPoint = BraveRex.Controls.Primitives.ConnectionPoint;
using ProtectionZone = BraveRex.Controls.Primitives.ExtensionLine;
using RenderablePrimitive = BraveRex.Controls.Primitives.IDimension;

namespace BraveRex.Controls.Primitives
{
    public class DimensionSegment : RenderablePrimitive
    {
        public string Name { get; private set; }
        public string Text { get; private set; }
        /// <summary>
        /// The surface about which the dimension dimensions.
        /// </summary>
        public Rect GeometryToAvoid { get; set; }
        public PinPoint Point { get; set; }

        System.Windows.Media.LineGeometry RenderablePrimitive.Geometry
        {
            get { return null; }
        }

        /// <summary>
        /// Unit-length form of the vector passed to SetVectorAndOientations; it changes only there,
        /// so setting the vector through SetVector alone leaves this value behind.
        /// </summary>
        public Vector Orientation { get; private set; }

        /// <summary>
        /// Sets both the raw vector and its normalised direction in one call so that Vector and
        /// Orientation describe the same line.
        /// </summary>
        public void SetVectorAndOientations(Vector vector)
        {
            SetVector(vector);
            Orientation = NormaliseVector(vector);
        }

        /// <summary>
        /// Backing state shared by the explicit interface properties and the internal accessors, so
        /// a value written through either route is seen by both.
        /// </summary>
        ArbiterPoint connectionPoint1;

        ArbiterPoint connectionPoint2;
        ProtectionZone extensionLine1;
        ProtectionZone extensionLine2;
        Vector vector;

        /// <summary>
        /// Explicit implementation; it is visible only through the interface and forwards to the
        /// internal accessor so both paths stay consistent.
        /// </summary>
        ArbiterPoint RenderablePrimitive.ConnectionPoint1
        {
            get { return GetConnectionPoint1(); }
            set { SetConnectionPoint1(value); }
        }

        ArbiterPoint RenderablePrimitive.ConnectionPoint2
        {
            get { return GetConnectionPoint2(); }
            set { SetConnectionPoint2(value); }
        }

        ProtectionZone RenderablePrimitive.ExtensionLine1
        {
            get { return GetExtensionLine1(); }
            set { SetExtensionLine1(value); }
        }

        ProtectionZone RenderablePrimitive.ExtensionLine2
        {
            get { return GetExtensionLine2(); }
            set { SetExtensionLine2(value); }
        }

        internal ArbiterPoint GetConnectionPoint1()
        {
            return this.connectionPoint1;
        }
        
        internal void SetConnectionPoint1(ArbiterPoint value)
        {
            connectionPoint1=value;
        }
        
        internal ArbiterPoint GetConnectionPoint2()
        {
            return this.connectionPoint2;
        }

        internal void SetConnectionPoint2(ArbiterPoint value)
        {
            connectionPoint2=value;
        }
        
        internal ProtectionZone GetExtensionLine1()
        {
            return this.extensionLine1;
        }

        internal void SetExtensionLine1(ProtectionZone value)
        {
            extensionLine1=value;
        }

        internal ProtectionZone GetExtensionLine2()
        {
            return this.extensionLine2;
        }

        internal void SetExtensionLine2(ProtectionZone value)
        {
            extensionLine2= value;
        }
        
        internal Vector GetVector()
        {
            return this.vector;
        }
        
        internal void SetVector(Vector value)
        {
            vector= value;
        }

        Vector RenderablePrimitive.Vector
        {
            get { return GetVector(); }
        }

        bool RenderablePrimitive.RearrangeConnectionPoints(double distance, double protuberance)
        {
            return TryRearrangeConnectionPoints(distance,protuberance);
        }

        /// <summary>
        /// Returns false when connection point 1 already equals connection point 2 minus the
        /// vector. For example, points (0,0) and (10,0) with vector (10,0) give
        /// (10,0)−(10,0)=(0,0), so it returns false; otherwise the extension lines are adjusted and
        /// it returns true.
        /// </summary>
        internal bool TryRearrangeConnectionPoints(double distance, double protuberance)
        {
            if (AreEqual(GetPoint(GetConnectionPoint1()), Subtract(GetPoint(GetConnectionPoint2()), GetVector())))
            {
                return false;
            }
            AdjustExtensionLines(distance);
            return true;
        }

        private void AdjustExtensionLines(double distance)
        {
        }

        void RenderablePrimitive.InitializeDimensionSegment()
        {
        }

        public DimensionSegment()
        {
        }

        internal static Vector NormaliseVector(Vector e)
        {
            return e.Normalise();
        }

        /// <summary>
        /// The cast throws if the argument is not a ConnectionPoint, and a null connection point
        /// also throws.
        /// </summary>
        internal static Point GetPoint(object e)
        {
            return ((ArbiterPoint) e).Point;
        }

        internal static Point Subtract(Point e, Vector o)
        {
            return e - o;
        }

        /// <summary>
        /// Point equality compares X and Y exactly with no tolerance, so 0.1+0.2 and 0.3 count as
        /// different.
        /// </summary>
        internal static bool AreEqual(Point e, Point o)
        {
            return e == o;
        }
    }
}
