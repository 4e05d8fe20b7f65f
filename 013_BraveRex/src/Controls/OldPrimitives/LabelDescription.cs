/*
 * Models a text label tied to the segment between two points, with a base alignment, a current
 * alignment that can be overridden and restored, a shift setting and an animation duration. Each
 * edit method stores its values and raises Changed. SpaceChanged is raised separately, and only
 * when the squared segment length or CurrentWidth really differs, so listeners can re-measure just
 * then. In Edit, Changed handlers run before the stored squared length is updated and before
 * SpaceChanged fires.
 */
using BraveRex.Common;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls.OldPrimitives
{
    public class LabelDescription
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LabelDescription(string text, Point startPoint, Point endPoint, AlignmentX alignmentX, AlignmentY alignmentY, ShiftOffset shiftAlignment = ShiftOffset.Auto)
        {
            Text = text;

            this.StartPoint = startPoint;
            this.EndPoint = endPoint;
            // Squared length avoids a square root and serves only to detect a change in length;
            // for example, (0,0) to (3,4) gives 25.
            lengthSquared = (endPoint - startPoint).LengthSquared;

            // Base and current alignment start equal, and ResetAlignment copies the base back into
            // the current pair.
            AlignmentX = CurrentAlignmentX = alignmentX;
            CurrentAlignmentY = AlignmentY = alignmentY;
            ShiftAlignment = shiftAlignment;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Edit(Point startPoint, Point endPoint, Duration animationDuration = new Duration())
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            AnimationDuration = animationDuration;
            // Changed fires on every call, even when the points are unchanged.
            OnChanged();

            double endWidth = (endPoint - startPoint).LengthSquared;
            // This is an exact double comparison, so moving the segment without resizing it raises
            // only Changed; for example, (1,1) to (4,5) still gives 25.
            if (lengthSquared != endWidth)
            {
                lengthSquared = endWidth;
                OnSpaceChanged();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EditCurrentAlignment(AlignmentX currentAlignmentX, AlignmentY currentAlignmentY)
        {
            CurrentAlignmentX = currentAlignmentX;
            CurrentAlignmentY = currentAlignmentY;
            OnChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetAlignment()
        {
            CurrentAlignmentX = AlignmentX;
            CurrentAlignmentY = AlignmentY;
            // A reset also drops any duration left by an earlier Edit.
            AnimationDuration = new Duration();
            OnChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EditShiftAlignment(ShiftOffset shiftAlignment)
        {
            ShiftAlignment = shiftAlignment;
            OnChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnChanged()
        {
            // With no subscribers the event is null, and the call is skipped.
            if (this.Changed != null)
                this.Changed(this, new EventArgs());
        }

        public event EventHandler Changed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSpaceChanged()
        {
            if (this.SpaceChanged != null)
                this.SpaceChanged(this, new EventArgs());
        }

        public event EventHandler SpaceChanged;

        /// <summary>
        /// Text is assigned only in the constructor.
        /// </summary>
        public string Text { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public Point StartPoint { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public Point EndPoint { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public ShiftOffset ShiftAlignment { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }
        public AlignmentX AlignmentX { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }
        public AlignmentY AlignmentY { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }
        protected internal AlignmentX CurrentAlignmentX { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }
        protected internal AlignmentY CurrentAlignmentY { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }

        public Duration AnimationDuration { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }

        /// <summary>
        /// The width is supplied from outside rather than derived from the points; it starts at 0,
        /// and only a different value raises SpaceChanged.
        /// </summary>
        public double CurrentWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return width; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (width != value)
                {
                    width = value;
                    OnSpaceChanged();
                }
            }
        }
        private double width;
        /// <summary>
        /// This cached squared segment length is compared and refreshed in Edit.
        /// </summary>
        private double lengthSquared;
    }
}
