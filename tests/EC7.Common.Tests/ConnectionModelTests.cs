using System.Collections.Generic;
using System.Windows;
using EC7.Common.Connectors;
using EC7.Common.Results;
using EC7.Enums;
using Xunit;

namespace EC7.Common.Tests
{
    public class ConnectionModelTests
    {
        // A 2 x 2 pile layout 1.2 m by 0.8 m, with the pile in column 1, row 1 switched off.
        private static ConnectorLocationsCollection Layout()
        {
            var c = new ConnectorLocationsCollection();
            c.Add(new ConnectorLocation(0, 0, 0, 0) { IsActive = true });
            c.Add(new ConnectorLocation(1.2, 0, 1, 0) { IsActive = true });
            c.Add(new ConnectorLocation(0, 0.8, 0, 1) { IsActive = true });
            c.Add(new ConnectorLocation(1.2, 0.8, 1, 1) { IsActive = false });
            return c;
        }

        [Fact]
        public void Layout_gives_active_counts_extremes_and_identical_x_groups()
        {
            var c = Layout();
            Assert.Equal(3, c.ActiveCount());
            Assert.Equal(2, c.GetNumberOfItemsInRow(0));
            Assert.Equal(1, c.GetNumberOfItemsInRow(1));
            Assert.Equal(0.8, c.GetMaxActiveZ());
            Assert.Equal(0.0, c.GetMinActiveZ());
            Assert.Equal(3, c.ToListPoint(true).Count);
            var groups = c.GetDiscreteX();
            Assert.Equal(2, groups.Count);
            Assert.Equal(0.0, groups[0].X);
            Assert.Equal(2, groups[0].Count);
            Assert.Equal(1.2, groups[1].X);
            Assert.Equal(1, groups[1].Count);
            Assert.Equal(0.0 + 1.44 + 0.64, c.SumSquaredLocations(0, 0), 9);
        }

        [Fact]
        public void Empty_layout_has_no_groups_and_no_extremes()
        {
            var c = new ConnectorLocationsCollection();
            Assert.Empty(c.GetDiscreteX());
            Assert.Null(c.GetMaxActiveZ());
            Assert.Equal(0.0, c.CalculateR(0, 0));
        }

        [Fact]
        public void Range_is_valid_between_its_limits_unless_validation_is_off()
        {
            var r = new Range { MinValue = 0.1, MaxValue = 0.5, Value = 0.3 };
            Assert.True(r.IsValid);
            r.Value = 0.6;
            Assert.False(r.IsValid);
            r.DisableValidation = true;
            Assert.True(r.IsValid);
        }

        [Fact]
        public void Geometry_is_valid_only_when_its_ranges_are()
        {
            var g = new ConnectorGeometry("1");
            foreach (var r in new[] { g.A1, g.A2, g.A3, g.A4 })
            {
                r.MinValue = 0;
                r.MaxValue = 1;
                r.Value = 0.5;
            }
            Assert.True(g.IsValid());
            g.A3.Value = 2;
            Assert.False(g.IsValid());
            g.ValidateA3 = false;
            Assert.True(g.IsValid());
        }

        [Fact]
        public void Crack_check_passes_below_resistance_and_fails_above()
        {
            var r = new CrackCapacityResult("1");
            Assert.Equal(ConnectionResultEnum.NA, r.Result);
            r.F90Rd = 16;
            r.FvEd = 12;
            Assert.Equal(ConnectionResultEnum.VERIFIED, r.Result);
            Assert.True(r.IsValid());
            Assert.Equal(0.75, r.GetWspolczynnikWytezenia(), 9);
            r.FvEd = 20;
            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, r.Result);
            Assert.False(r.IsValid());
        }

        [Fact]
        public void Checks_fail_when_a_negative_action_exceeds_the_resistance()
        {
            // An action can come in with a minus sign; 90 against 60 is a ratio of 1.5 either way.
            var bending = new BendingCapacityResult("1") { McRd = 60, Mx = -90 };
            Assert.Equal(1.5, bending.GetWspolczynnikWytezenia(), 9);
            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, bending.Result);
            var compression = new CompressiveCapacityResult("1") { NcRd = 60, Nc = -90 };
            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, compression.Result);
            var blockShear = new BlockShearCapacityResult("1") { FbsRd = 60, N = -90 };
            Assert.Equal(EC7.Enums.ConnectionResultEnum.NOT_SAFE, blockShear.Result);
            var crack = new CrackCapacityResult("1") { F90Rd = 60, FvEd = -90 };
            Assert.Equal(ConnectionResultEnum.NOT_VERIFIED, crack.Result);
            // Below the resistance the negative action still passes.
            bending.Mx = -45;
            Assert.Equal(ConnectionResultEnum.VERIFIED, bending.Result);
        }

        [Fact]
        public void Capacity_ratio_with_zero_resistance_is_zero()
        {
            var r = new CrackCapacityResult("1") { FvEd = 5 };
            Assert.Equal(0.0, r.GetWspolczynnikWytezenia());
        }
    }

    public class MathTTests
    {
        [Fact]
        public void Lines_intersect_at_their_common_point_and_parallels_do_not()
        {
            var p = MathT.MathT.CalcIntersection(new MathT.MathT.CLine(1, 0, 0, 1, 1), new MathT.MathT.CLine(-1, 0, 2, 2, 0));
            Assert.Equal(1.0, p.Value.X, 9);
            Assert.Equal(1.0, p.Value.Y, 9);
            Assert.Null(MathT.MathT.CalcIntersection(new MathT.MathT.CLine(1, 0, 0, 1, 1), new MathT.MathT.CLine(1, 0, 1, 1, 2)));
        }

        [Fact]
        public void Polygon_area_and_centroid()
        {
            var square = new List<Point> { new Point(0, 0), new Point(2, 0), new Point(2, 2), new Point(0, 2) };
            Assert.Equal(4.0, MathT.MathT.CalcPolygonArea(square), 9);
            var c = MathT.MathT.CalcPolygonCentroid(square, 0);
            Assert.Equal(1.0, c.Value.X, 9);
            Assert.Equal(1.0, c.Value.Y, 9);
            Assert.Equal(0.0, MathT.MathT.CalcPolygonArea(new List<Point> { new Point(0, 0), new Point(1, 1) }));
        }

        [Fact]
        public void Lines_through_x_intercepts_meet_and_a_centroid_keeps_its_side()
        {
            // y = x - 1 and y = -x + 3, each given by where it crosses the X axis, meet at (2, 1).
            var p = MathT.MathT.CalcIntersection(new MathT.MathT.CLine(1, 1, false), new MathT.MathT.CLine(-1, 3, false));
            Assert.Equal(2.0, p.Value.X, 9);
            Assert.Equal(1.0, p.Value.Y, 9);
            // A zone left of and below the pad centre, listed either way round, has its centroid
            // there too.
            var square = new List<Point> { new Point(-3, -2), new Point(-1, -2), new Point(-1, 0), new Point(-3, 0) };
            var c = MathT.MathT.CalcPolygonCentroid(square, 0);
            Assert.Equal(-2.0, c.Value.X, 9);
            Assert.Equal(-1.0, c.Value.Y, 9);
            square.Reverse();
            c = MathT.MathT.CalcPolygonCentroid(square, 0);
            Assert.Equal(-2.0, c.Value.X, 9);
            Assert.Equal(-1.0, c.Value.Y, 9);
        }

        [Fact]
        public void Line_meets_circle_in_the_upper_half_only()
        {
            // The chord y = e of a circular pad, as the eccentric bearing area takes it.
            var pts = MathT.MathT.CalcIntersection(new MathT.MathT.CLine(0, false, 1), new MathT.MathT.CCircle(2, 0, 0));
            Assert.Equal(2, pts.Count);
            Assert.All(pts, q => Assert.Equal(1.0, q.Y, 9));
            Assert.Equal(3.0, pts[0].X * pts[0].X, 9);
            Assert.Empty(MathT.MathT.CalcIntersection(new MathT.MathT.CLine(0, false, 1), new MathT.MathT.CCircle(2, 0, 0), true));
        }
    }
}
