/*
 * Keeps a rectangular base outline under a pad top shape in step with the shape's L1, B1, ex1 and
 * ey values and its geometry rectangle. When L1 or B1 changes, WPF first coerces the value. The
 * change callback then scales it, writes it into the shared data object through runtime-bound
 * member access, and computes a Rect by invoking a member on this that is found by name at run
 * time. Each resulting Rect is stored as the base rectangle, which updates the base
 * RectangleGeometry, the base pin points and, through the BaseRect setter, the dimension drawer
 * layout. The runtime-binder call sites are static, created on first use and shared by all
 * instances. ReinitializeDimensionsOnex1Changed rebuilds the ey, b1 and B1 dimensions with
 * endpoints that depend on the sign it is given.
 */
namespace EC7.Controls {
    using BraveRex.Controls;
    using BraveRex.Controls.Primitives;
    using Microsoft.CSharp.RuntimeBinder;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Derived shapes inherit the base part, the L1 and B1 properties and the recalculation hooks.
    /// The inherited hierarchy supplies the members used here but not declared here: data,
    /// dimensions, dimensionDrawer, dimensionLabels, the ey, b1 and ex1 dimensions, the column pin
    /// points, defaultL1, defaultB1 and ScaleValue.
    /// </summary>
    public abstract class SteppedPadTopShapeBase : SquarePadTopShapeBaseImpl {
        private const string B1PropertyName = "B1";

        /// <summary>
        /// This RectangleGeometry is registered as the "Base" shape part in the constructor.
        /// UpdateBaseGeometry overwrites its Rect, so the drawn outline follows each new base
        /// rectangle.
        /// </summary>
        protected readonly RectangleGeometry baseGeometry = new RectangleGeometry();
        /// <summary>
        /// Not readonly, because ReinitializeDimensionsOnex1Changed replaces it with a new
        /// dimension whose endpoint order depends on the sign. Code that holds this reference must
        /// read it again after that call.
        /// </summary>
        protected Dimension B1Dimension;
        /// <summary>
        /// Created once and never replaced in this class, unlike B1Dimension.
        /// </summary>
        protected readonly Dimension L1Dimension = new Dimension();
        /// <summary>
        /// These fixed pin-point instances are moved only through their Point, in
        /// UpdateBaseDimensions. B1Dimension is built between the top-left and bottom-left
        /// instances.
        /// </summary>
        protected readonly PinPoint baseTopLeftPinPoint = new PinPoint();
        protected readonly PinPoint baseTopRightPinPoint = new PinPoint();
        protected readonly PinPoint baseBottomLeftPinPoint = new PinPoint();
        /// <summary>
        /// Backing field for BaseRect. Onex1Changed writes it directly to avoid OnBaseRectChanged;
        /// every other writer in this class goes through the property.
        /// </summary>
        protected Rect baseRect;

        /// <summary>The base outline is drawn with the pad.</summary>
        protected SteppedPadTopShapeBase() {
            // The base constructor has finished by now, so Pen, Fill and the geometries collection
            // passed here are the ones it set up; baseGeometry is added under the part name
            // "Base".
            AddShapePart(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.Geometry>("Base", baseGeometry), Pen, Fill, geometries);
        }

        /// <summary>
        /// Assigned in the static constructor, together with a coerce callback and a change
        /// callback. The L1 CLR property below reads and writes through it.
        /// </summary>
        public static readonly DependencyProperty L1Property;
        /// <summary>
        /// Registered in the same way as L1Property, using CoerceB1 and OnB1PropertyChanged.
        /// </summary>
        public static readonly DependencyProperty B1Property;

        /// <summary>
        /// A value type holding eight doubles behind plain get and set accessors, with no
        /// validation and no derived values. Uppercase and lowercase names such as L1 and l1 are
        /// separate fields.
        /// </summary>
        protected internal struct Data {
            /// <summary>
            /// There is one private field for each property below; nothing else writes to them.
            /// </summary>
            private double valueL;
            private double valueB;
            private double valueL1;
            private double valueB1;
            private double valueSmallL1;
            private double valueSmallB1;
            private double valueEy;
            private double valueEx1;

            public double L {
                // NoInlining makes the JIT keep each accessor as a separate method call; it does
                // not change what is stored or returned.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return valueL;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    valueL = value;
                }
            }

            public double B {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return valueB;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    valueB = value;
                }
            }

            public double L1 {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return valueL1;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    valueL1 = value;
                }
            }

            public double B1 {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return valueB1;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    valueB1 = value;
                }
            }

            /// <summary>
            /// l1 and L1 are separate members; setting one leaves the other unchanged.
            /// </summary>
            public double l1 {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return valueSmallL1;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    valueSmallL1 = value;
                }
            }

            /// <summary>
            /// b1 is stored separately from B1 in the same way as l1 and L1.
            /// </summary>
            public double b1 {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return valueSmallB1;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    valueSmallB1 = value;
                }
            }

            /// <summary>
            /// ey and ex1 are stored like the other members; nothing in this struct connects them
            /// to the shape's OneyChanged or Onex1Changed handlers.
            /// </summary>
            public double ey {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return valueEy;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    valueEy = value;
                }
            }

            public double ex1 {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return valueEx1;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    valueEx1 = value;
                }
            }
        }

        /// <summary>
        /// Three runtime-binder call sites used by ApplyL1: a conversion to double, a member read
        /// on data and a member write on data. The static fields start null, are created on first
        /// use and are then reused by every instance of every derived type.
        /// </summary>
        private static class L1ValueSites {
            /// <summary>
            /// Converts the object returned by GetOld to double; if the runtime value cannot be
            /// converted, the binder throws RuntimeBinderException.
            /// </summary>
            public static CallSite<Func<CallSite, object, double>> ToDouble;
            /// <summary>
            /// Reads from data one member whose name is fixed when the site is built.
            /// </summary>
            public static CallSite<Func<CallSite, object, object>> GetOld;
            /// <summary>
            /// Writes a double into a data member. The double is passed with its compile-time type,
            /// so the binder treats it as double and not as object.
            /// </summary>
            public static CallSite<Func<CallSite, object, double, object>> SetNew;
        }

        /// <summary>
        /// Call sites for OnL1Changed: five member reads on data, one invocation of a member on
        /// this, and a conversion of that call's result to Rect.
        /// </summary>
        private static class L1RectSites {
            public static CallSite<Func<CallSite, object, Rect>> ToRect;
            /// <summary>
            /// The receiver is typed as this class. The call takes four dynamic arguments, then the
            /// new L1 as a double in fifth place, then a final dynamic argument. The binder chooses
            /// the overload at run time from the actual argument types.
            /// </summary>
            public static CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, object, object, double, object, object>> Compute;
            public static CallSite<Func<CallSite, object, object>> Arg1;
            public static CallSite<Func<CallSite, object, object>> Arg2;
            public static CallSite<Func<CallSite, object, object>> Arg3;
            public static CallSite<Func<CallSite, object, object>> Arg4;
            public static CallSite<Func<CallSite, object, object>> Arg5;
        }

        /// <summary>
        /// The same three kinds of site as L1ValueSites, kept in a separate class so that each site
        /// keeps its own member name and binding cache.
        /// </summary>
        private static class B1ValueSites {
            public static CallSite<Func<CallSite, object, double>> ToDouble;
            public static CallSite<Func<CallSite, object, object>> GetOld;
            public static CallSite<Func<CallSite, object, double, object>> SetNew;
        }

        /// <summary>
        /// Sites for OnB1Changed. Here the new B1 is the sixth and last argument, after five values
        /// read from data.
        /// </summary>
        private static class B1RectSites {
            public static CallSite<Func<CallSite, object, Rect>> ToRect;
            public static CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, object, object, object, double, object>> Compute;
            public static CallSite<Func<CallSite, object, object>> Arg1;
            public static CallSite<Func<CallSite, object, object>> Arg2;
            public static CallSite<Func<CallSite, object, object>> Arg3;
            public static CallSite<Func<CallSite, object, object>> Arg4;
            public static CallSite<Func<CallSite, object, object>> Arg5;
        }

        /// <summary>
        /// Sites for Onex1Changed. The new ex1 is the third argument of the invocation, between two
        /// and three values read from data.
        /// </summary>
        private static class Ex1RectSites {
            public static CallSite<Func<CallSite, object, Rect>> ToRect;
            public static CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, double, object, object, object, object>> Compute;
            public static CallSite<Func<CallSite, object, object>> Arg1;
            public static CallSite<Func<CallSite, object, object>> Arg2;
            public static CallSite<Func<CallSite, object, object>> Arg3;
            public static CallSite<Func<CallSite, object, object>> Arg4;
            public static CallSite<Func<CallSite, object, object>> Arg5;
        }

        /// <summary>
        /// Sites for OneyChanged. The new ey is the fourth argument, with three data values before
        /// it and two after it.
        /// </summary>
        private static class EyRectSites {
            public static CallSite<Func<CallSite, object, Rect>> ToRect;
            public static CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, object, double, object, object, object>> Compute;
            public static CallSite<Func<CallSite, object, object>> Arg1;
            public static CallSite<Func<CallSite, object, object>> Arg2;
            public static CallSite<Func<CallSite, object, object>> Arg3;
            public static CallSite<Func<CallSite, object, object>> Arg4;
            public static CallSite<Func<CallSite, object, object>> Arg5;
        }

        /// <summary>
        /// Sites for OnGeometryRectChanged. All six arguments of the invocation come from data;
        /// none of the handler's parameters is passed.
        /// </summary>
        private static class GeometryRectSites {
            public static CallSite<Func<CallSite, object, Rect>> ToRect;
            public static CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, object, object, object, object, object>> Compute;
            public static CallSite<Func<CallSite, object, object>> Arg1;
            public static CallSite<Func<CallSite, object, object>> Arg2;
            public static CallSite<Func<CallSite, object, object>> Arg3;
            public static CallSite<Func<CallSite, object, object>> Arg4;
            public static CallSite<Func<CallSite, object, object>> Arg5;
            public static CallSite<Func<CallSite, object, object>> Arg6;
        }

        /// <summary>
        /// Two setter sites used by UpdateScaledData to write the rescaled B1 and L1 values into
        /// data.
        /// </summary>
        private static class ScaledDataSites {
            public static CallSite<Func<CallSite, object, double, object>> SetB1;
            public static CallSite<Func<CallSite, object, double, object>> SetL1;
        }

        /// <summary>
        /// Every assignment calls OnBaseRectChanged with the previous and the new rectangle, even
        /// when the two are equal. That call redraws the base outline and lays out the dimensions
        /// again.
        /// </summary>
        protected Rect BaseRect {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return baseRect;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The old value is captured before the field is overwritten, so overrides of
                // OnBaseRectChanged receive both rectangles.
                Rect oldValue = baseRect;
                baseRect = value;
                OnBaseRectChanged(oldValue, value);
            }
        }

        /// <summary>
        /// WPF calls this before storing a new L1. The value it returns becomes the effective L1
        /// and reaches the change callback as NewValue. The cast relies on the property being
        /// registered as double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object CoerceL1(DependencyObject d, object value) {
            return FoundationShape.CoerceDimension((double)value);
        }

        /// <summary>
        /// WPF calls this after coercion, when the effective value has changed. The as-cast makes
        /// it ignore any DependencyObject that is not one of these shapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnL1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            SteppedPadTopShapeBase shape = d as SteppedPadTopShapeBase;
            if (shape != null) {
                shape.ApplyL1((double)e.NewValue);
            }
        }

        /// <summary>
        /// Turns the new dependency-property value into the scaled value kept in data, then passes
        /// the previous and new scaled values to OnL1Changed. The old value is read from data, so
        /// it is the last scaled value, not the last raw L1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyL1(double value) {
            // When this static check returns true, the method returns before data or the base
            // rectangle is changed.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(648)) {
                return;
            }
            // Scaling is done here and not in CoerceL1, so the L1 property keeps the unscaled
            // value and UpdateScaledData can scale it again from L1 when the scale changes.
            double newValue = ScaleValue(value);
            // Each site is built on the first call only; on later calls these null checks are
            // false and the cached sites are reused.
            if (L1ValueSites.ToDouble == null) {
                L1ValueSites.ToDouble = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(double), typeof(SteppedPadTopShapeBase)));
            }
            if (L1ValueSites.GetOld == null) {
                L1ValueSites.GetOld = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8970), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            // The old value must be read before the SetNew write below. If the two steps were
            // swapped, OnL1Changed would receive the new value as both arguments.
            object current = L1ValueSites.GetOld.Target(L1ValueSites.GetOld, data);
            double oldValue = L1ValueSites.ToDouble.Target(L1ValueSites.ToDouble, current);
            if (L1ValueSites.SetNew == null) {
                L1ValueSites.SetNew = CallSite<Func<CallSite, object, double, object>>.Create(Binder.SetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8978), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                }));
            }
            // The result of the member write is discarded; only the side effect on data matters.
            L1ValueSites.SetNew.Target(L1ValueSites.SetNew, data, newValue);
            // Called even when the old and new scaled values are equal, so the base rectangle is
            // recomputed either way.
            OnL1Changed(oldValue, newValue);
        }

        /// <summary>
        /// Recomputes the base rectangle from five values read from data plus the new scaled L1,
        /// and assigns it through BaseRect so that the geometry, pin points and dimension layout
        /// follow. An override that does not call base skips this recalculation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnL1Changed(double oldValue, double newValue) {
            {
                if (L1RectSites.ToRect == null) {
                    L1RectSites.ToRect = CallSite<Func<CallSite, object, Rect>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(Rect), typeof(SteppedPadTopShapeBase)));
                }
                if (L1RectSites.Compute == null) {
                    L1RectSites.Compute = CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, object, object, double, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.InvokeSimpleName, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8986), null, typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                    }));
                }
                if (L1RectSites.Arg1 == null) {
                    L1RectSites.Arg1 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9030), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                    }));
                }
                // Each argument is read from data when this handler runs, so the write that
                // ApplyL1 made just before is already visible.
                object arg1 = L1RectSites.Arg1.Target(L1RectSites.Arg1, data);
                if (L1RectSites.Arg2 == null) {
                    L1RectSites.Arg2 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9036), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                    }));
                }
                object arg2 = L1RectSites.Arg2.Target(L1RectSites.Arg2, data);
                if (L1RectSites.Arg3 == null) {
                    L1RectSites.Arg3 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9042), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                    }));
                }
                object arg3 = L1RectSites.Arg3.Target(L1RectSites.Arg3, data);
                if (L1RectSites.Arg4 == null) {
                    L1RectSites.Arg4 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9052), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                    }));
                }
                object arg4 = L1RectSites.Arg4.Target(L1RectSites.Arg4, data);
                if (L1RectSites.Arg5 == null) {
                    L1RectSites.Arg5 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9060), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                    }));
                }
                object arg5 = L1RectSites.Arg5.Target(L1RectSites.Arg5, data);
                // newValue goes in the fifth slot with compile-time type double; the other
                // arguments carry whatever runtime types data returns.
                object rect = L1RectSites.Compute.Target(L1RectSites.Compute, this, arg1, arg2, arg3, arg4, newValue, arg5);
                // A result that is not a Rect makes the conversion throw. The assignment goes
                // through the property and not the field, so OnBaseRectChanged runs.
                BaseRect = L1RectSites.ToRect.Target(L1RectSites.ToRect, rect);
            }
        }

        /// <summary>
        /// CLR wrapper over L1Property. A set goes through CoerceL1 and, if the effective value
        /// changes, OnL1PropertyChanged. Bindings and styles call SetValue directly and bypass this
        /// wrapper, so any logic added for L1 belongs in those callbacks.
        /// </summary>
        public double L1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (double)GetValue(L1Property);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                SetValue(L1Property, value);
            }
        }

        /// <summary>
        /// Same coercion as CoerceL1, applied to B1 before it is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object CoerceB1(DependencyObject d, object value) {
            return FoundationShape.CoerceDimension((double)value);
        }

        /// <summary>
        /// The B1 counterpart of OnL1PropertyChanged: it passes the coerced value on, and only for
        /// instances of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnB1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            SteppedPadTopShapeBase shape = d as SteppedPadTopShapeBase;
            if (shape != null) {
                shape.ApplyB1((double)e.NewValue);
            }
        }

        /// <summary>
        /// Same flow as ApplyL1 for B1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyB1(double value) {
            // This method has no early static check. The check for B1 is at the start of
            // OnB1Changed, so data receives the new scaled B1 even when the recalculation is
            // skipped.
            double newValue = ScaleValue(value);
            if (B1ValueSites.ToDouble == null) {
                B1ValueSites.ToDouble = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(double), typeof(SteppedPadTopShapeBase)));
            }
            if (B1ValueSites.GetOld == null) {
                B1ValueSites.GetOld = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9068), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            // As in ApplyL1, the old value is read before the write so that OnB1Changed gets two
            // different snapshots.
            object current = B1ValueSites.GetOld.Target(B1ValueSites.GetOld, data);
            double oldValue = B1ValueSites.ToDouble.Target(B1ValueSites.ToDouble, current);
            if (B1ValueSites.SetNew == null) {
                B1ValueSites.SetNew = CallSite<Func<CallSite, object, double, object>>.Create(Binder.SetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9076), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                }));
            }
            B1ValueSites.SetNew.Target(B1ValueSites.SetNew, data, newValue);
            // Called regardless of whether the scaled value actually changed.
            OnB1Changed(oldValue, newValue);
        }

        /// <summary>
        /// Recomputes the base rectangle when the scaled B1 changes, from five data values plus the
        /// new B1, and assigns it through BaseRect. An override that does not call base loses this
        /// step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnB1Changed(double oldValue, double newValue) {
            // When this check returns true, the base rectangle keeps its old value, although data
            // already holds the new B1 written by ApplyB1.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(660)) {
                return;
            }
            if (B1RectSites.ToRect == null) {
                B1RectSites.ToRect = CallSite<Func<CallSite, object, Rect>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(Rect), typeof(SteppedPadTopShapeBase)));
            }
            if (B1RectSites.Compute == null) {
                B1RectSites.Compute = CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, object, object, object, double, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.InvokeSimpleName, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9084), null, typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                }));
            }
            if (B1RectSites.Arg1 == null) {
                B1RectSites.Arg1 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9128), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            // As in OnL1Changed, the arguments are read from data at call time and reflect the B1
            // that ApplyB1 has just written.
            object arg1 = B1RectSites.Arg1.Target(B1RectSites.Arg1, data);
            if (B1RectSites.Arg2 == null) {
                B1RectSites.Arg2 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9134), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg2 = B1RectSites.Arg2.Target(B1RectSites.Arg2, data);
            if (B1RectSites.Arg3 == null) {
                B1RectSites.Arg3 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9140), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg3 = B1RectSites.Arg3.Target(B1RectSites.Arg3, data);
            if (B1RectSites.Arg4 == null) {
                B1RectSites.Arg4 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9150), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg4 = B1RectSites.Arg4.Target(B1RectSites.Arg4, data);
            if (B1RectSites.Arg5 == null) {
                B1RectSites.Arg5 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9158), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg5 = B1RectSites.Arg5.Target(B1RectSites.Arg5, data);
            // The new B1 is the sixth and last argument, passed as a compile-time double.
            object rect = B1RectSites.Compute.Target(B1RectSites.Compute, this, arg1, arg2, arg3, arg4, arg5, newValue);
            // Assigning through the property runs OnBaseRectChanged, which refreshes the outline,
            // the pin points and the dimension layout.
            BaseRect = B1RectSites.ToRect.Target(B1RectSites.ToRect, rect);
        }

        /// <summary>
        /// CLR wrapper over B1Property. The same rules as for L1 apply: coercion and the change
        /// callback run on SetValue, whether or not the value comes through this wrapper.
        /// </summary>
        public double B1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (double)GetValue(B1Property);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                SetValue(B1Property, value);
            }
        }

        /// <summary>
        /// Rebuilds the ey, b1 and B1 dimensions for the given sign. A negative sign takes the
        /// first branch; zero and positive take the second. For example, -1 leads to the column's
        /// left edge and 0 or 1 to its right edge for b1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ReinitializeDimensionsOnex1Changed(int newValueSign) {
            // Clears the shape's own dimensions list. The drawer's collection is handled
            // separately by removing only the three dimensions that are about to be replaced.
            dimensions.Clear();
            ObservableDimensionCollection dynamicDimensionCollection = dimensionDrawer.Dimensions;
            // The mirrored state of ey is saved before ey is removed, so the ey rebuilt in the
            // negative branch can take it over.
            bool eyMirrored = eyDimension.IsMirrored;
            // The three old dimension objects leave the drawer's collection here. Their
            // replacements are created with that same collection passed in.
            dynamicDimensionCollection.Remove(eyDimension);
            dynamicDimensionCollection.Remove(b1Dimension);
            dynamicDimensionCollection.Remove(B1Dimension);
            // The labels are looked up by name and attached to the new dimensions, so the existing
            // label objects survive the rebuild.
            LabelShapePart shiftedLabel = dimensionLabels.FindByName(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9166));
            LabelShapePart eyLabel = dimensionLabels.FindByName(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9176));
            LabelShapePart baseB1Label = dimensionLabels.FindByName(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9184));
            LabelShapePart b1Label = dimensionLabels.FindByName(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9192));
            dimensionLabels.FindByName(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9200));
            // This flag is toggled on every call, whatever the sign, so two calls restore it:
            // false becomes true, then false again.
            ex1Dimension.IsMirrored = !ex1Dimension.IsMirrored;
            if (newValueSign < 0) {
                // The label's ShiftDirection is set from a raw enum value: 1 in this branch and 5
                // in the other.
                shiftedLabel.ShiftDirection = (ShiftDirection)1;
                // ey runs from the column centre to the shape centre with offset vector (0, 1);
                // the other branch uses the same vector with the endpoints swapped.
                eyDimension = DimensionableShape.CreateDimension<Dimension>(new Func<string, ILabel, PinPoint, PinPoint, Vector?, Dimension>(DimensionableShape.CreateDimension), dynamicDimensionCollection, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9232), eyLabel, column1CenterPinPoint, centerPinPoint, new Vector(0d, 1d));
                eyDimension.IsMirrored = eyMirrored;
                // b1 is measured along the column's left edge, from bottom to top; the other
                // branch uses the right edge, from top to bottom.
                b1Dimension = DimensionableShape.CreateDimension<Dimension>(new Func<string, ILabel, PinPoint, PinPoint, Vector?, Dimension>(DimensionableShape.CreateDimension), dynamicDimensionCollection, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9240), b1Label, column1BottomLeftPinPoint, column1TopLeftPinPoint, null);
                // B1 runs from the base top-left to the base bottom-left; the other branch uses
                // the same two pin points in reverse order.
                B1Dimension = DimensionableShape.CreateDimension<Dimension>(new Func<string, ILabel, PinPoint, PinPoint, Vector?, Dimension>(DimensionableShape.CreateDimension), dynamicDimensionCollection, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9248), baseB1Label, baseTopLeftPinPoint, baseBottomLeftPinPoint, null);
            } else {
                shiftedLabel.ShiftDirection = (ShiftDirection)5;
                eyDimension = DimensionableShape.CreateDimension<Dimension>(new Func<string, ILabel, PinPoint, PinPoint, Vector?, Dimension>(DimensionableShape.CreateDimension), dynamicDimensionCollection, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9208), eyLabel, centerPinPoint, column1CenterPinPoint, new Vector(0d, 1d));
                b1Dimension = DimensionableShape.CreateDimension<Dimension>(new Func<string, ILabel, PinPoint, PinPoint, Vector?, Dimension>(DimensionableShape.CreateDimension), dynamicDimensionCollection, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9216), b1Label, column1TopRightPinPoint, column1BottomRightPinPoint, null);
                B1Dimension = DimensionableShape.CreateDimension<Dimension>(new Func<string, ILabel, PinPoint, PinPoint, Vector?, Dimension>(DimensionableShape.CreateDimension), dynamicDimensionCollection, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9224), baseB1Label, baseBottomLeftPinPoint, baseTopLeftPinPoint, null);
            }
        }

        /// <summary>
        /// Recomputes the base rectangle with the new ex1 as the third argument. It writes the
        /// field directly and calls UpdateBaseGeometry, so OnBaseRectChanged and
        /// dimensionDrawer.UpdateLayout do not run here. The base handler runs last and sees the
        /// updated geometry and pin points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Onex1Changed(double oldValue, double newValue) {
            if (Ex1RectSites.ToRect == null) {
                Ex1RectSites.ToRect = CallSite<Func<CallSite, object, Rect>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(Rect), typeof(SteppedPadTopShapeBase)));
            }
            if (Ex1RectSites.Compute == null) {
                Ex1RectSites.Compute = CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, double, object, object, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.InvokeSimpleName, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9256), null, typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            if (Ex1RectSites.Arg1 == null) {
                Ex1RectSites.Arg1 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9300), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            // All five data reads happen before the invocation, each through its own cached site.
            object arg1 = Ex1RectSites.Arg1.Target(Ex1RectSites.Arg1, data);
            if (Ex1RectSites.Arg2 == null) {
                Ex1RectSites.Arg2 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9306), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg2 = Ex1RectSites.Arg2.Target(Ex1RectSites.Arg2, data);
            if (Ex1RectSites.Arg3 == null) {
                Ex1RectSites.Arg3 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9312), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg3 = Ex1RectSites.Arg3.Target(Ex1RectSites.Arg3, data);
            if (Ex1RectSites.Arg4 == null) {
                Ex1RectSites.Arg4 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9320), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg4 = Ex1RectSites.Arg4.Target(Ex1RectSites.Arg4, data);
            if (Ex1RectSites.Arg5 == null) {
                Ex1RectSites.Arg5 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9328), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg5 = Ex1RectSites.Arg5.Target(Ex1RectSites.Arg5, data);
            // newValue takes the third argument slot as a compile-time double.
            object rect = Ex1RectSites.Compute.Target(Ex1RectSites.Compute, this, arg1, arg2, newValue, arg3, arg4, arg5);
            // Writing the field and not the property skips OnBaseRectChanged, and with it the
            // drawer layout update that the other handlers trigger.
            baseRect = Ex1RectSites.ToRect.Target(Ex1RectSites.ToRect, rect);
            // BaseRect returns the field that was just written, so the geometry and pin points
            // receive exactly the computed rectangle.
            UpdateBaseGeometry(BaseRect);
            // The base handler is called after the base rectangle is updated, which reverses the
            // order used in OneyChanged.
            base.Onex1Changed(oldValue, newValue);
        }

        /// <summary>
        /// After the static check, the base handler runs first, so any change it makes to data is
        /// in place before the arguments are read. The new ey then goes into the fourth argument
        /// slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OneyChanged(double oldValue, double newValue) {
            // When this check returns true, neither the base handler nor the recalculation runs.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(672)) {
                return;
            }
            base.OneyChanged(oldValue, newValue);
            if (EyRectSites.ToRect == null) {
                EyRectSites.ToRect = CallSite<Func<CallSite, object, Rect>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(Rect), typeof(SteppedPadTopShapeBase)));
            }
            if (EyRectSites.Compute == null) {
                EyRectSites.Compute = CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, object, double, object, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.InvokeSimpleName, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9336), null, typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            if (EyRectSites.Arg1 == null) {
                EyRectSites.Arg1 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9380), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg1 = EyRectSites.Arg1.Target(EyRectSites.Arg1, data);
            if (EyRectSites.Arg2 == null) {
                EyRectSites.Arg2 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9386), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg2 = EyRectSites.Arg2.Target(EyRectSites.Arg2, data);
            if (EyRectSites.Arg3 == null) {
                EyRectSites.Arg3 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9392), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg3 = EyRectSites.Arg3.Target(EyRectSites.Arg3, data);
            if (EyRectSites.Arg4 == null) {
                EyRectSites.Arg4 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9402), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg4 = EyRectSites.Arg4.Target(EyRectSites.Arg4, data);
            if (EyRectSites.Arg5 == null) {
                EyRectSites.Arg5 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9410), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg5 = EyRectSites.Arg5.Target(EyRectSites.Arg5, data);
            // newValue is fourth, between three data values and two data values.
            object rect = EyRectSites.Compute.Target(EyRectSites.Compute, this, arg1, arg2, arg3, newValue, arg4, arg5);
            // Assigning through the property runs OnBaseRectChanged and the dimension layout
            // update.
            BaseRect = EyRectSites.ToRect.Target(EyRectSites.ToRect, rect);
        }

        /// <summary>
        /// The geometry takes the rect parameter, but UpdateBaseDimensions reads BaseRect. Callers
        /// must therefore have stored the same rectangle in baseRect first, as both callers in this
        /// class do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateBaseGeometry(Rect rect) {
            baseGeometry.Rect = rect;
            UpdateBaseDimensions();
        }

        /// <summary>
        /// Virtual hook run by the BaseRect setter. An override that does not call base leaves the
        /// outline, the pin points and the drawer layout out of date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnBaseRectChanged(Rect oldValue, Rect newValue) {
            UpdateBaseGeometry(newValue);
            dimensionDrawer.UpdateLayout(false);
        }

        /// <summary>
        /// Moves three base pin points to corners of BaseRect. For Rect(10, 20, 30, 40):
        /// bottom-left is (10, 60), top-left is (10, 20) and top-right is (40, 20).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateBaseDimensions() {
            baseBottomLeftPinPoint.Point = BaseRect.BottomLeft;
            baseTopLeftPinPoint.Point = BaseRect.TopLeft;
            baseTopRightPinPoint.Point = BaseRect.TopRight;
        }

        /// <summary>
        /// After the static check, the parameters go only to the base handler. The new base
        /// rectangle is then computed from six values in data and assigned through BaseRect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue) {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(680)) {
                return;
            }
            // The base handler runs before the data reads, so anything it writes to data is used
            // in the recalculation.
            base.OnGeometryRectChanged(oldValue, newValue);
            if (GeometryRectSites.ToRect == null) {
                GeometryRectSites.ToRect = CallSite<Func<CallSite, object, Rect>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(Rect), typeof(SteppedPadTopShapeBase)));
            }
            if (GeometryRectSites.Compute == null) {
                GeometryRectSites.Compute = CallSite<Func<CallSite, SteppedPadTopShapeBase, object, object, object, object, object, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.InvokeSimpleName, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9434), null, typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            if (GeometryRectSites.Arg1 == null) {
                GeometryRectSites.Arg1 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9478), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg1 = GeometryRectSites.Arg1.Target(GeometryRectSites.Arg1, data);
            if (GeometryRectSites.Arg2 == null) {
                GeometryRectSites.Arg2 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9484), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg2 = GeometryRectSites.Arg2.Target(GeometryRectSites.Arg2, data);
            if (GeometryRectSites.Arg3 == null) {
                GeometryRectSites.Arg3 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9490), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg3 = GeometryRectSites.Arg3.Target(GeometryRectSites.Arg3, data);
            if (GeometryRectSites.Arg4 == null) {
                GeometryRectSites.Arg4 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9500), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg4 = GeometryRectSites.Arg4.Target(GeometryRectSites.Arg4, data);
            if (GeometryRectSites.Arg5 == null) {
                GeometryRectSites.Arg5 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9508), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg5 = GeometryRectSites.Arg5.Target(GeometryRectSites.Arg5, data);
            if (GeometryRectSites.Arg6 == null) {
                GeometryRectSites.Arg6 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9516), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            }
            object arg6 = GeometryRectSites.Arg6.Target(GeometryRectSites.Arg6, data);
            // No handler parameter is passed; all six arguments are data values read just above.
            object rect = GeometryRectSites.Compute.Target(GeometryRectSites.Compute, this, arg1, arg2, arg3, arg4, arg5, arg6);
            BaseRect = GeometryRectSites.ToRect.Target(GeometryRectSites.ToRect, rect);
        }

        /// <summary>
        /// After the base class rescales its own data, this writes the scaled B1 and L1 into data,
        /// computed from the raw property values with ScaleValue. It does not call OnB1Changed or
        /// OnL1Changed, so the base rectangle is not recomputed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UpdateScaledData(double scale) {
            // When this check returns true, neither the base rescale nor the B1 and L1 updates
            // take place.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(684)) {
                return;
            }
            base.UpdateScaledData(scale);
            if (ScaledDataSites.SetB1 == null) {
                ScaledDataSites.SetB1 = CallSite<Func<CallSite, object, double, object>>.Create(Binder.SetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9524), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                }));
            }
            // B1 is read through its wrapper, so the coerced, unscaled property value is what gets
            // scaled.
            ScaledDataSites.SetB1.Target(ScaledDataSites.SetB1, data, ScaleValue(B1));
            if (ScaledDataSites.SetL1 == null) {
                ScaledDataSites.SetL1 = CallSite<Func<CallSite, object, double, object>>.Create(Binder.SetMember(CSharpBinderFlags.None, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9532), typeof(SteppedPadTopShapeBase), new CSharpArgumentInfo[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                }));
            }
            // L1 is written after B1; neither write triggers a change handler.
            ScaledDataSites.SetL1.Target(ScaledDataSites.SetL1, data, ScaleValue(L1));
        }

        /// <summary>
        /// Runs once per application domain, before the first instance is created or any static
        /// member is accessed. It assigns L1Property and B1Property, which instance code depends
        /// on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static SteppedPadTopShapeBase() {
            // This call runs before the properties are registered and must stay first.
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            // The metadata arguments are, in order: the default value, the change callback and the
            // coerce callback. Because registration is on this abstract type, all derived shapes
            // share L1Property.
            L1Property = DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9540), typeof(double), typeof(SteppedPadTopShapeBase), new FrameworkPropertyMetadata(defaultL1, new PropertyChangedCallback(OnL1PropertyChanged), new CoerceValueCallback(CoerceL1)));
            // B1 is registered in the same way, with defaultB1, OnB1PropertyChanged and CoerceB1.
            B1Property = DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9548), typeof(double), typeof(SteppedPadTopShapeBase), new FrameworkPropertyMetadata(defaultB1, new PropertyChangedCallback(OnB1PropertyChanged), new CoerceValueCallback(CoerceB1)));
        }
    }
}
