/*
 * Builds three WPF path outlines for the profile: a split open outline with two short side
 * strokes, a closed outline with rounded corners, and a plain open outline. Each builder returns
 * at once when the shared check on its own argument reports true. Otherwise it adds segments to
 * the PathFigure it is given and records every vertex in the BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ
 * point list. Each builder then replaces EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE with a new
 * DashedLine. The closed builder also replaces DNDIFGDADPFNPOJNJPPPGGCLNIBDBLCINOMC.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.OldControls
{
	public partial class Profile : IDraw
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildSplitProfile(PathFigure figure, PathFigure upperLine, PathFigure lowerLine, Point origin)
		{
			// When the check reports true, nothing is added to the figures or to the point list,
			// and the dashed line keeps its previous value.
			if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(472))
			{
				return;
			}
			// The start lies IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN to the right of the origin and
			// half of IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF above it. With an origin of (0,0), an
			// offset of 10 and a height of 20, the start is (10,-10).
			Point start = new Point(origin.X + IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, origin.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(start);
			// Moving back left by the same offset puts this point at origin.X, giving (0,-10) in
			// the example.
			Point point = new Point(start.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, start.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			LineSegment lineSegment = new LineSegment(point, isStroked: true);
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(figure, start);
			((PathSegmentCollection)td(figure)).Add(lineSegment);
			point = new Point(point.X, point.Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			// This drop of IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF is not stroked, so the left side
			// of the split outline stays open. The example point becomes (0,10).
			lineSegment = new LineSegment(point, isStroked: false);
			ue(td(figure), lineSegment);
			// The bottom edge runs Length to the right and is stroked.
			point = new Point(point.X + Length, point.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(td(figure), lineSegment);
			un(figure, false);

			// The upper stroke is a separate figure that starts
			// GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG below the main start and runs left by the same
			// offset as the top edge.
			Point upperStart = new Point(start.X, start.Y + GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(upperStart);
			point = new Point(upperStart.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, upperStart.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(upperLine, upperStart);
			ue(td(upperLine), lineSegment);
			un(upperLine, false);

			// The lower stroke mirrors the upper one. It sits GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG
			// above the bottom edge, because the full height is added before that inset is
			// subtracted.
			Point lowerStart = new Point(start.X, start.Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF - GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(lowerStart);
			point = new Point(lowerStart.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, lowerStart.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(lowerLine, lowerStart);
			ue(td(lowerLine), lineSegment);
			un(lowerLine, false);

			// The sign flips the horizontal offsets of the dashed line, so that for Direction.Left
			// its ends extend the other way.
			int sign = 1;
			if (CBFAHMLKKIHLCFPKANBDBGDIMGKJKPMPPGOH == Direction.Left)
			{
				sign = -1;
			}
			// Indices 0 and 1 mean the start and its left neighbour only if the point list was
			// empty before this call. Adding half the height brings the dash to origin.Y: in the
			// example, -10 + 10 = 0.
			Point dashStart = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].X - MAEFHIPOKAPOJBGCBJMPFLEIOMCEIFCIMPMB * sign, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0);
			Point dashEnd = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X + KOKIPPOHIOLNGMABDHDIFOHBBLOJGPDEEBBK * sign, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0);
			EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(dashStart, dashEnd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildRoundedProfile(PathFigure figure, Point origin, double height, double width, double horizontalLength, double verticalLength, Size counterclockwiseArcSize, Size clockwiseArcSize)
		{
			// Returns before the point list or the figure is touched when the check reports true.
			if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(476))
			{
				return;
			}
			// The figure's existing start point, as returned by tm, is recorded first. The
			// segments below are placed from origin, not from that value.
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(tm(figure));

			Point point = new Point(origin.X + width, origin.Y);
			LineSegment lineSegment = new LineSegment(point, isStroked: true);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			((PathSegmentCollection)td(figure)).Add(lineSegment);

			point = new Point(point.X, point.Y + height);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(figure.Segments, lineSegment);

			// Each clockwise corner moves LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN along both axes
			// with a quarter arc. The counterclockwise corners use
			// ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI in the same way.
			point = new Point(point.X - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, point.Y + LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			ArcSegment arcSegment = new ArcSegment(point, clockwiseArcSize, 90.0, isLargeArc: false, SweepDirection.Clockwise, isStroked: true);
			((PathSegmentCollection)td(figure)).Add(arcSegment);

			point = new Point(point.X - horizontalLength, point.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(figure.Segments, lineSegment);

			point = new Point(point.X - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI, point.Y + ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			arcSegment = new ArcSegment(point, counterclockwiseArcSize, 90.0, isLargeArc: false, SweepDirection.Counterclockwise, isStroked: true);
			ue(td(figure), arcSegment);

			point = new Point(point.X, point.Y + verticalLength);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(td(figure), lineSegment);

			point = new Point(point.X + ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI, point.Y + ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			arcSegment = new ArcSegment(point, counterclockwiseArcSize, 90.0, isLargeArc: false, SweepDirection.Counterclockwise, isStroked: true);
			ue(td(figure), arcSegment);

			point = new Point(point.X + horizontalLength, point.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(figure.Segments, lineSegment);

			point = new Point(point.X + LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, point.Y + LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			arcSegment = new ArcSegment(point, clockwiseArcSize, 90.0, isLargeArc: false, SweepDirection.Clockwise, isStroked: true);
			ue(td(figure), arcSegment);

			// The second half climbs back through the same moves in mirror order. With width 4,
			// height 2, both corner offsets 1, horizontal length 3 and vertical length 5, the
			// outline passes (4,13) and (0,13).
			point = new Point(point.X, point.Y + height);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(td(figure), lineSegment);

			point = new Point(point.X - width, point.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(figure.Segments, lineSegment);

			// Going up by height cancels only the second of the two downward height steps. Every
			// other move is undone, so the last point is (origin.X, origin.Y + height), which is
			// (0,2) in the example.
			point = new Point(point.X, point.Y - height);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(td(figure), lineSegment);

			point = new Point(point.X + LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, point.Y - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			arcSegment = new ArcSegment(point, clockwiseArcSize, 90.0, isLargeArc: false, SweepDirection.Clockwise, isStroked: true);
			ue(td(figure), arcSegment);

			point = new Point(point.X + horizontalLength, point.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(td(figure), lineSegment);

			point = new Point(point.X + ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI, point.Y - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			arcSegment = new ArcSegment(point, counterclockwiseArcSize, 90.0, isLargeArc: false, SweepDirection.Counterclockwise, isStroked: true);
			((PathSegmentCollection)td(figure)).Add(arcSegment);

			point = new Point(point.X, point.Y - verticalLength);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(td(figure), lineSegment);

			point = new Point(point.X - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI, point.Y - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			arcSegment = new ArcSegment(point, counterclockwiseArcSize, 90.0, isLargeArc: false, SweepDirection.Counterclockwise, isStroked: true);
			((PathSegmentCollection)td(figure)).Add(arcSegment);

			point = new Point(point.X - horizontalLength, point.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			((PathSegmentCollection)td(figure)).Add(lineSegment);

			point = new Point(point.X - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, point.Y - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			arcSegment = new ArcSegment(point, clockwiseArcSize, 90.0, isLargeArc: false, SweepDirection.Clockwise, isStroked: true);
			ue(td(figure), arcSegment);

			// Setting IsClosed lets WPF draw the final edge from that last point back to the
			// figure's start point.
			figure.IsClosed = true;
			// Both dashed lines are centred on OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO. The
			// horizontal one is ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP wide.
			Point horizontalStart = new Point(OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO.X - ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2.0, OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO.Y);
			Point horizontalEnd = new Point(OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO.X + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2.0, OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO.Y);
			EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(horizontalStart, horizontalEnd);
			// The vertical dashed line spans IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF, half above and
			// half below the centre.
			Point verticalStart = new Point(OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO.X, OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0);
			Point verticalEnd = new Point(OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO.X, OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO.Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0);
			DNDIFGDADPFNPOJNJPPPGGCLNIBDBLCINOMC = new DashedLine(verticalStart, verticalEnd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildOpenProfile(PathFigure figure, Point origin, double height)
		{
			if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(480))
			{
				return;
			}
			// This follows the same geometry as the split builder, but it takes its height from
			// the argument and strokes every edge, so the left side is drawn.
			Point start = new Point(origin.X + IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, origin.Y - height / 2.0);
			Point point = new Point(start.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, start.Y);
			LineSegment lineSegment = new LineSegment(point, isStroked: true);
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(figure, start);
			// The start and its left neighbour are added first, so they are indices 0 and 1 below,
			// provided the list was empty before this call.
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(start);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			ue(td(figure), lineSegment);

			point = new Point(point.X, point.Y + height);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(td(figure), lineSegment);

			point = new Point(point.X + Length, point.Y);
			BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
			lineSegment = new LineSegment(point, isStroked: true);
			ue(td(figure), lineSegment);
			un(figure, false);

			// Unlike the split case, the dash is offset downward by half of
			// ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP rather than half the height, and it has no
			// direction sign. It runs from the left vertex back to the start.
			Point dashStart = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].Y + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2.0);
			Point dashEnd = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2.0);
			EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(dashStart, dashEnd);
		}
	}
}
