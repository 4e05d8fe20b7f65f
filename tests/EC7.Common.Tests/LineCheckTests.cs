using System.Collections.Generic;
using EC7.MathT;
using Xunit;

namespace EC7.Common.Tests
{
    // The Robot import keeps a selected support node only when it lies on the line
    // through the first two selected nodes (one node: the line from it to the origin). A single column
    // foot at (2, 3, 0) (line direction (-2, -3, 0): z held at 0, 0/0 on that axis) and one at the
    // origin (every axis held) are on their line; with supports (0, 0, 0) and (4, 0, 0) selected, a
    // third at (2, 1, 0) is off it (y held at 0, the node at 1: 1/0). Both single feet were refused.
    // A line set again, from along x to along y, takes (0, 2, 0): it was refused while the second
    // line was appended after the first, which the check kept reading. Supports at (1.1, 2.2, 0) and
    // (3.3, 4.4, 0) take the one at (2.2, 3.3, 0) between them, whose x and y parameters round apart.
    public class LineCheckTests
    {
        private static bool? Check(double[] first, double[] second, double[] node)
        {
            var line = new ParametricLineEquation3D();
            line.SetParametricEquation(first[0], first[1], first[2], second[0], second[1], second[2]);
            return line.CheckPointIsOnLine(new List<double>(node));
        }

        [Fact]
        public void SingleColumnFootIsOnItsLineAndANodeOffTheLineIsRefused()
        {
            double[] origin = { 0, 0, 0 }, foot = { 2, 3, 0 };
            Assert.True(Check(foot, origin, foot));
            Assert.True(Check(origin, origin, origin));
            Assert.False(Check(origin, new double[] { 4, 0, 0 }, new double[] { 2, 1, 0 }));

            var line = new ParametricLineEquation3D();
            line.SetParametricEquation(0, 0, 0, 4, 0, 0);
            line.SetParametricEquation(0, 0, 0, 0, 4, 0);
            Assert.True(line.CheckPointIsOnLine(new List<double> { 0, 2, 0 }));
            Assert.True(Check(new double[] { 1.1, 2.2, 0 }, new double[] { 3.3, 4.4, 0 }, new double[] { 2.2, 3.3, 0 }));
        }
    }
}
