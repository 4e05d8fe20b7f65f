/*
 * Lets callers work with RectStress, OpenRectH, GeometryModel, OptimizationModal, ElementModel,
 * WPF Line and Canvas instances, and with several Draw routines, through static wrappers that take
 * and return object. Most wrappers cast their argument to the concrete type, then read or write
 * one member or forward to one other Draw or ImageGeneratorBase method. The cast is the only
 * check, so an argument of the wrong type throws InvalidCastException. Every wrapper is marked
 * NoInlining, so the JIT keeps each one as its own call. The wrappers share no state and need no
 * particular call order.
 */
using EC7.Models;
using EC7.ViewModels;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EC7.TmpViewer
{
	public static partial class Draw
	{
		/// <summary>
		/// The assignment reaches the caller's RectStress instance, not a copy. It compiles only
		/// because RectStress is a reference type, since assigning to a member of an unboxed struct
		/// is a compile error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQ3(object rect, double value)
		{
			((RectStress)rect).Q3 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQ4(object rect, double value)
		{
			((RectStress)rect).Q4 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetX1(object rect, double value)
		{
			((RectStress)rect).X1 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetY1(object rect, double value)
		{
			((RectStress)rect).Y1 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetY2(object rect, double value)
		{
			((RectStress)rect).Y2 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQmax(object rect, double value)
		{
			((RectStress)rect).Qmax = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQmin(object rect, double value)
		{
			((RectStress)rect).Qmin = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEx(object rect, double value)
		{
			((RectStress)rect).Ex = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEy(object rect, double value)
		{
			((RectStress)rect).Ey = value;
		}

		/// <summary>
		/// Returns the shared Brushes.Red instance. WPF's Brushes members are frozen, so the brush
		/// can be reused on many elements but not modified; a caller needing another opacity must
		/// clone it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRedBrush()
		{
			return Brushes.Red;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLightSteelBlueBrush()
		{
			return Brushes.LightSteelBlue;
		}

		/// <summary>
		/// Each of the four DrawRectStress wrappers casts the same two arguments and reaches a
		/// different routine: A goes to DrawRectStressLabels, B to DrawLoadEKNew, C to
		/// DrawFoundationDimensions and D to DrawRectStressDimensions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawRectStressA(object rect, object canvas)
		{
			DrawRectStressLabels((RectStress)rect, (Canvas)canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawRectStressB(object rect, object canvas)
		{
			DrawLoadEKNew((RectStress)rect, (Canvas)canvas);
		}

		/// <summary>
		/// The Viewbox comes back typed as object, so the caller must cast it before using it as a
		/// WPF element.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetViewboxFromCanvasStress(object canvas)
		{
			return ImageGeneratorBase.GetViewboxFromCanvasStress((Canvas)canvas);
		}

		/// <summary>
		/// Of the RectStress members used here, Q3, Q4, X1, Y1, Y2, Qmin, Qmax and Ey have both a
		/// getter and a setter. Ex is only set. Type, Point, W, Gap, H, Q1, Q2 and X2 are only
		/// read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SelectionTypes GetSelectionType(object rect)
		{
			return ((RectStress)rect).Type;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetQmin(object rect)
		{
			return ((RectStress)rect).Qmin;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetPoint(object rect)
		{
			return ((RectStress)rect).Point;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetW(object rect)
		{
			return ((RectStress)rect).W;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetGap(object rect)
		{
			return ((RectStress)rect).Gap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetH(object rect)
		{
			return ((RectStress)rect).H;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetQmax(object rect)
		{
			return ((RectStress)rect).Qmax;
		}

		/// <summary>
		/// Writes the Canvas.Left attached property, which affects layout only when the element's
		/// parent is a Canvas. If Canvas.Right is also set on the element, Left takes precedence.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLeft(object element, double value)
		{
			Canvas.SetLeft((UIElement)element, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetQ1(object rect)
		{
			return ((RectStress)rect).Q1;
		}

		/// <summary>
		/// Measures from the canvas bottom edge, so a larger value moves the element up. A
		/// Canvas.Top value on the same element overrides Bottom.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBottom(object element, double value)
		{
			Canvas.SetBottom((UIElement)element, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetQ2(object rect)
		{
			return ((RectStress)rect).Q2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetQ3(object rect)
		{
			return ((RectStress)rect).Q3;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetQ4(object rect)
		{
			return ((RectStress)rect).Q4;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetX1(object rect)
		{
			return ((RectStress)rect).X1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetX2(object rect)
		{
			return ((RectStress)rect).X2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetY2(object rect)
		{
			return ((RectStress)rect).Y2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetEy(object rect)
		{
			return ((RectStress)rect).Ey;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetY1(object rect)
		{
			return ((RectStress)rect).Y1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawRectStressC(object rect, object canvas)
		{
			DrawFoundationDimensions((RectStress)rect, (Canvas)canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawRectStressD(object rect, object canvas)
		{
			DrawRectStressDimensions((RectStress)rect, (Canvas)canvas);
		}

		/// <summary>
		/// Unlike most wrappers this one performs no cast. It passes the vector, point and distance
		/// to ReturnNextPoint in the same order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetPointAlongVector(Vector vector, Point point, double distance)
		{
			return ReturnNextPoint(vector, point, distance);
		}

		/// <summary>
		/// B1 and b1 are distinct GeometryModel members because C# names are case-sensitive, so
		/// GetB1 and GetSmallB1 can return different values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFixh(object geometry)
		{
			return ((GeometryModel)geometry).isFixh;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetH0(object optimization)
		{
			return ((OptimizationModal)optimization).h0;
		}

		/// <summary>
		/// Casts the geometry, optimization and canvas objects and forwards all nine arguments to
		/// DrawFoundation; the numeric and Point arguments pass through unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawOutline(double x, double y, double width, double height, object geometry, object optimization, object canvas, Point point, double ht)
		{
			DrawFoundation(x, y, width, height, (GeometryModel)geometry, (OptimizationModal)optimization, (Canvas)canvas, point, ht);
		}

		/// <summary>
		/// The result can be handed straight to the optimization-taking wrappers here, such as
		/// GetH0, DrawOutline or DrawDimensionsH, with no cast at the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOptimizationModal(object element)
		{
			return ((ElementModel)element).OptimizationModal;
		}

		/// <summary>
		/// As with RectStress, assigning through the cast shows OpenRectH is a reference type, so
		/// the writes to H, Point and W reach the caller's instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOpenRectHeight(object rectH, double value)
		{
			((OpenRectH)rectH).H = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOpenRectPoint(object rectH, Point value)
		{
			((OpenRectH)rectH).Point = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetB1(object geometry)
		{
			return ((GeometryModel)geometry).B1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOpenRectWidth(object rectH, double value)
		{
			((OpenRectH)rectH).W = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetSmallB1(object geometry)
		{
			return ((GeometryModel)geometry).b1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetOpenRectPoint(object rectH)
		{
			return ((OpenRectH)rectH).Point;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetOpenRectWidth(object rectH)
		{
			return ((OpenRectH)rectH).W;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetOpenRectHeight(object rectH)
		{
			return ((OpenRectH)rectH).H;
		}

		/// <summary>
		/// Forwards to DrawPads with the geometry, optimization, canvas, point and ht it received.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawDimensionsH(object geometry, object optimization, object canvas, Point point, double ht)
		{
			DrawPads((GeometryModel)geometry, (OptimizationModal)optimization, (Canvas)canvas, point, ht);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetL1(object geometry)
		{
			return ((GeometryModel)geometry).L1;
		}

		/// <summary>
		/// The two CreateShape overloads differ by argument count: a Point plus two doubles reaches
		/// CreateRect, and a Point plus three doubles reaches CreateCircle. Both return the result
		/// as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateShape(Point point, double first, double second)
		{
			return CreateRect(point, first, second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCircularColumn(object geometry)
		{
			return ((GeometryModel)geometry).isCircCol;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetR1(object geometry)
		{
			return ((GeometryModel)geometry).r1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateShape(Point point, double first, double second, double third)
		{
			return CreateCircle(point, first, second, third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetEx10(object optimization)
		{
			return ((OptimizationModal)optimization).ex10;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetEx20(object optimization)
		{
			return ((OptimizationModal)optimization).ex20;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetL10(object optimization)
		{
			return ((OptimizationModal)optimization).L10;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetEy0(object optimization)
		{
			return ((OptimizationModal)optimization).ey0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetB10(object optimization)
		{
			return ((OptimizationModal)optimization).B10;
		}

		/// <summary>
		/// These set the Line shape's endpoint properties in the line's own coordinate space. Where
		/// the line appears on a Canvas also depends on any Canvas.Left or Canvas.Bottom set on it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLineX1(object line, double value)
		{
			((Line)line).X1 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLineY1(object line, double value)
		{
			((Line)line).Y1 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLineX2(object line, double value)
		{
			((Line)line).X2 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLineY2(object line, double value)
		{
			((Line)line).Y2 = value;
		}

		/// <summary>
		/// Returns the magnitude: -2.5 gives 2.5, 4 stays 4 and NaN stays NaN.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double Adapt(double a)
		{
			return Math.Abs(a);
		}
	}
}
