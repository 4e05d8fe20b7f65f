/*
 * Provides a mutable 2D point with arithmetic, rotation, distance and tolerance-based comparison,
 * plus polygon helpers over Point2d arrays. The == and != operators treat points within 1e-6 as
 * equal, while Equals(object), GetHashCode and the array searches used by IsOnContour and
 * IsConvexPointOf match exact coordinates. CreateConvexHull sorts a copy with CompareByXThenY and
 * uses the cross-product sign from IsOnLine to decide which vertices to keep. IsConvexPointOf
 * counts other vertices whose line to this point crosses no non-adjacent edge, using the Line2d
 * and LineSeg2d types.
 */
using System;
using System.Linq;


namespace EC7.Calculation
{
    /// <summary>
    /// X and Y are public setters, so a point passed into an array or operator can be changed
    /// afterwards by any holder of the reference.
    /// </summary>
    public class Point2d
    {
        public Double X { get; set; }
        public Double Y { get; set; }

        public Point2d(Double x, Double y)
        {
            Set(x, y);
        }

        public Point2d()
        {
            Set(0.0, 0.0);
        }

        public Point2d(Point2d pt)
        {
            CopyFrom(pt);
        }

        public Point2d(System.Windows.Point point)
        {
            Set(point.X, point.Y);
        }

        /// <summary>
        /// 设置
        /// </summary>
        public void Set(Double x, Double y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        public void CopyFrom(Point2d pt)
        {
            Set(pt.X, pt.Y);
        }

        /// <summary>
        /// 到某个点的距离
        /// </summary>
        public Double DistanceTo(Point2d pt)
        {
            // Euclidean distance, for example (0,0) to (3,4) gives sqrt(9+16) = 5.
            return Math.Sqrt(Math.Pow((this.X - pt.X), 2.0) + Math.Pow((this.Y - pt.Y), 2.0));
        }

        /// <summary>
        /// 是否相等
        /// </summary>
        public Boolean Equals(Point2d pt, Double tolerance)
        {
            // Inclusive bound, so a distance exactly equal to tolerance counts as equal.
            return this.DistanceTo(pt) <= tolerance;
        }

        /// <summary>
        /// 按X排序，X相等比较Y
        /// </summary>
        static public int CompareByXThenY(Point2d pt1, Point2d pt2)
        {
            if (ReferenceEquals(pt1, pt2))
            {
                return 0;
            }
            // A null sorts after any non-null point, and two nulls compare equal through the
            // ReferenceEquals check above.
            if (ReferenceEquals(null, pt2))
            {
                return -1;
            }
            if (ReferenceEquals(pt1, null))
            {
                return 1;
            }
            if (pt1.X < pt2.X)
            {
                return -1;
            }
            if (pt1.X > pt2.X)
            {
                return 1;
            }
            if (pt1.Y < pt2.Y)
            {
                return -1;
            }
            if (pt1.Y > pt2.Y)
            {
                return 1;
            }
            return 0;
        }
        public System.Windows.Point Point
        {
            get
            {
                // Builds a new WPF point on each read, so changing it does not affect this
                // instance.
                return new System.Windows.Point(X, Y);
            }
        }

        /// <summary>
        /// 转换
        /// </summary>
        public static Point2d operator +(Point2d arg1, Vector2d arg2)
        {
            // Works on a copy, so neither operand is modified.
            Point2d res = new Point2d(arg1);
            res.X = res.X + arg2.X;
            res.Y += arg2.Y;
            return res;
        }

        /// <summary>
        /// 转换
        /// </summary>
        public static Point2d operator +(Point2d arg1, Point2d arg2)
        {
            Point2d res = new Point2d(arg1);
            res.X = res.X + arg2.X;
            res.Y = res.Y + arg2.Y;
            return res;
        }

        /// <summary>
        /// 转换
        /// </summary>
        public static Vector2d operator -(Point2d arg1, Point2d arg2)
        {
            // The result is the vector pointing from arg2 to arg1.
            Vector2d res = new Vector2d();
            res.X = arg1.X - arg2.X;
            res.Y = arg1.Y - arg2.Y;
            return res;
        }

        /// <summary>
        /// 转换
        /// </summary>
        public static Point2d operator *(Point2d ptIn, Matrix2d mx)
        {
            // Treats the point as a row vector times a matrix whose rows are XAxis and YAxis,
            // giving X*XAxis + Y*YAxis.
            Point2d ptOut =
            new Point2d(
                ptIn.X * mx.XAxis.X + ptIn.Y * mx.YAxis.X,
                ptIn.X * mx.XAxis.Y + ptIn.Y * mx.YAxis.Y);
            return ptOut;
        }

        /// <summary>
        /// 转换
        /// </summary>
        public static Point2d operator *(Double d, Point2d ptIn)
        {
            return new Point2d(d * ptIn.X, d * ptIn.Y);
        }

        public static bool operator ==(Point2d arg1, Point2d arg2)
        {
            if (ReferenceEquals(arg1, arg2))
            {
                return true;
            }
            if (ReferenceEquals(arg1, null) || ReferenceEquals(arg2, null))
            {
                return false;
            }
            // Tolerance comparison, unlike Equals(object), which compares coordinates exactly.
            return (arg1.DistanceTo(arg2) <= 1e-6);
        }

        /// <summary>
        /// 比较
        /// </summary>
        public static bool operator !=(Point2d arg1, Point2d arg2)
        {
            if (ReferenceEquals(arg1, arg2))
            {
                return false;
            }
            if (ReferenceEquals(arg1, null) || ReferenceEquals(arg2, null))
            {
                return true;
            }
            // Kept as the exact negation of ==, including the null cases.
            return (arg1.DistanceTo(arg2) > 1e-6);
        }

        /// <summary>
        /// 绕原点旋转。转τ角度
        /// </summary>
        /// <param name="angle">转τ角度</param>
        public void Rotate(Double angle)
        {
            // Counterclockwise rotation by angle in radians; for example (1,0) rotated by π/2
            // becomes about (0,1).
            Double x, y;
            //计算旋转后x、y坐标
            x = Math.Cos(angle) * X - Math.Sin(angle) * Y;
            y = Math.Sin(angle) * X + Math.Cos(angle) * Y;
            Set(x, y);
        }

        /// <summary>
        /// 方向角
        /// </summary>
        public Double GetAngleToX()
        {
            // Atan2 keeps the quadrant (-π..π); the origin gives 0.
            return Math.Atan2(Y, X);
        }

        /// <summary>
        /// 半径
        /// </summary>
        public Double GetRadius()
        {
            return Math.Sqrt(X * X + Y * Y);
        }

        /// <summary>
        /// 是否在直线上（AX+BY+C=0）
        /// </summary>
        /// <param name="p1">直线上的点1</param>
        /// <param name="p2">直线上的点2</param>
        public Double IsOnLine(Point2d p1, Point2d p2)
        {
            // Cross product of p1→p2 and p1→this: positive when this point lies left of the
            // directed line, zero on it, negative right of it. For example, (1,1) against
            // (0,0)→(2,0) gives 2*1 - 1*0 = 2.
            return (p2.X - p1.X) * (Y - p1.Y) - ((X - p1.X) * (p2.Y - p1.Y));
        }

        /// <summary>
        /// 是否与图形中的某个顶点重合
        /// </summary>
        public Boolean IsOnContour(Point2d[] contour)
        {
            // Contains calls the Equals(object) override, so this matches only a vertex with
            // exactly the same coordinates.
            return contour.Contains(this);
        }

        /// <summary>
        /// 创建凸多边形图形（单调链算法）。
        /// </summary>
        /// <param name="contour">原始图形</param>
        /// <returns>凸多边形图形</returns>
        static public Point2d[] CreateConvexHull(Point2d[] contour)
        {
            //图形为空返回空图形
            if (ReferenceEquals(contour, null))
            {
                // A null input is returned as null.
                return contour;
            }

            //复制
            Point2d[] pts = (Point2d[])contour.Clone();

            //n总顶点个数
            int n = pts.Length;

            //n小于等于3返回复制的图形
            if (n <= 3)
            {
                // Up to three points are returned as an unsorted copy, without any hull check.
                return pts;
            }

            //顺序排列
            Array.Sort(pts, CompareByXThenY);

            //创建容量为n个坐标点的堆图形
            System.Collections.Generic.Stack<Point2d> convexHull = new System.Collections.Generic.Stack<Point2d>(n);

            int i;

            //X最小的点中Y最小和Y最大的点
            int minMin = 0;
            // Scans the sorted run of points that share the smallest X; minMin is the lowest of
            // them and minMax the highest.
            double X0 = pts[0].X;
            for (i = 1; i < n; i++)
            {
                if (pts[i].X != X0)
                {
                    break;
                }
            }
            int minMax = i - 1;

            //所有点的X都相同
            if (minMax == n - 1)
            {
                // Degenerate vertical set: returns bottom, top if it differs, then bottom again as
                // a closed segment.
                convexHull.Push(pts[minMin]);
                if (pts[minMax].Y != pts[minMin].Y)
                {
                    convexHull.Push(pts[minMax]);
                }
                convexHull.Push(pts[minMin]);
                return convexHull.ToArray();
            }

            //X最大的点中Y最小和Y最大的点
            int maxMax = n - 1;
            // Likewise maxMin and maxMax are the lowest and highest points with the largest X.
            double XMax = pts[n - 1].X;
            for (i = n - 2; i >= 0; i--)
            {
                if (pts[i].X != XMax)
                {
                    break;
                }
            }
            int maxMin = i + 1;

            //求下凸包
            convexHull.Push(pts[minMin]);
            i = minMax;
            // Lower chain from minMin to maxMin: points on or above the line minMin→maxMin cannot
            // be on the lower hull and are skipped, except maxMin itself.
            while (++i <= maxMin)
            {
                //忽略在下边线上方或线上的点
                if (i < maxMin && pts[i].IsOnLine(pts[minMin], pts[maxMin]) >= 0)
                {
                    continue;
                }

                // Pops the top until the new point makes a strict left turn from the previous
                // edge, so collinear and right-turn vertices are dropped.
                while (convexHull.Count >= 2)
                {
                    Point2d stackTop = convexHull.Pop();
                    if (pts[i].IsOnLine(convexHull.Peek(), stackTop) > 0)
                    {
                        convexHull.Push(stackTop);
                        break;
                    }
                }
                convexHull.Push(pts[i]);
            }

            //求上凸包
            if (maxMax != maxMin)
            {
                // A second point at maximum X is needed only when the right side is a vertical
                // edge.
                convexHull.Push(pts[maxMax]);
            }
            // bottom fixes the lower chain, so the upper pass never pops below it and Peek always
            // has an element.
            int bottom = convexHull.Count;
            i = maxMin;
            // Upper chain walks back from maxMin toward minMax, skipping points on or below the
            // line maxMax→minMax.
            while (--i >= minMax)
            {
                //忽略在上边线下方或线上的点
                if (i > minMax && pts[i].IsOnLine(pts[maxMax], pts[minMax]) >= 0)
                {
                    continue;
                }

                while (convexHull.Count - bottom >= 1)
                {
                    Point2d stackTop = convexHull.Pop();
                    if (pts[i].IsOnLine(convexHull.Peek(), stackTop) > 0)
                    {
                        convexHull.Push(stackTop);
                        break;
                    }
                }
                convexHull.Push(pts[i]);
            }

            //去掉重复的终点
            if (minMax == minMin)
            {
                // When the left side is a single point, the last push repeats minMin and is
                // removed. For example, points (0,0),(0,2),(1,1),(2,0),(2,2) give the stack
                // (0,0),(2,0),(2,2),(0,2), and (1,1) is skipped by both chain filters.
                convexHull.Pop();
            }

            // Stack.ToArray lists items from the most recently pushed, so the array runs in
            // reverse order of the pushes.
            return convexHull.ToArray();

        }

        /// <summary>
        /// 求自己到阵列的最远的点。
        /// </summary>
        public Point2d RemotePointOf(Point2d[] arrOfPoints)
        {
            // Starts at 0 with index 0, so ties keep the earliest point and an all-coincident
            // array returns its first element.
            Double dRes = 0;

            int iRes = 0;

            Double d;

            for (int i = 0; i < arrOfPoints.Length; i++)
            {
                d = this.DistanceTo(arrOfPoints[i]);

                if (d > dRes)
                {
                    iRes = i;//最大的距离，记录
                    dRes = d;
                }

            }
            // An empty array has no index 0 to return.
            return arrOfPoints[iRes];
        }
        /// <summary>
        /// 求自己到阵列的最近的点。
        /// </summary>
        public Point2d NearestPointOf(Point2d[] arrOfPoints)
        {
            // Starts at MaxValue so the first point always wins; later ties keep the earlier
            // index.
            Double dRes = Double.MaxValue;
            int iRes = 0;
            Double d;


            for (int i = 0; i < arrOfPoints.Length; i++)
            {
                d = this.DistanceTo(arrOfPoints[i]);

                if (d < dRes)
                {
                    iRes = i;
                    dRes = d;
                }

            }
            return arrOfPoints[iRes];
        }

        /// <summary>
        ///  是否是多边形的凸点（与自己的连线不和其他边相交的顶点至少有两个）
        /// </summary>
        public bool IsConvexPointOf(Point2d[] arrOfPoints)
        {
            Boolean result = false;

            int count = 0;

            int i, j, k;
            int n = arrOfPoints.Length;
            // The point must be one of the array's vertices with exactly the same coordinates,
            // because m indexes it below.
            int m = Array.IndexOf(arrOfPoints, this);

            //遍历其他顶点，检查自己和该顶点的连线是否与不相邻的边相交
            for (j = 0; j < n; j++)
            {
                if (j == m)
                {
                    continue;
                }

                Line2d ln = new Line2d(arrOfPoints[m], arrOfPoints[j]);

                Boolean isVisible = true;

                for (i = 0; i < n; i++)
                {
                    k = (i + 1) % n;
                    // Edges that touch this vertex or the target vertex j are skipped, since their
                    // shared endpoints are not crossings.
                    if (i == m || i == j || k == m || k == j)
                    {
                        continue;
                    }

                    LineSeg2d lnSeg = new LineSeg2d(arrOfPoints[i], arrOfPoints[k]);

                    // One crossing with a remaining edge hides vertex j from this point.
                    if (lnSeg.IsIntersect(ln))
                    {
                        isVisible = false;
                        break;
                    }
                }

                if (isVisible)
                {
                    count++;
                }

                //有两个这样的顶点即为凸点
                if (count == 2)
                {
                    result = true;
                    break;
                }
            }

            return result;

        }

        /// <summary>
        /// 两点是否方向相同（同象限)
        /// </summary>
        public Boolean PointInSameQuarter(Point2d origin, Point2d p)
        {
            // A zero offset on either axis passes its test, so points on the axes through origin,
            // or origin itself, count as the same quarter.
            return (this.X - origin.X) * (p.X - origin.X) >= 0 && (this.Y - origin.Y) * (p.Y - origin.Y) >= 0;
        }

        public override bool Equals(object obj)
        {
            Point2d pt = obj as Point2d;
            // Exact coordinate match, consistent with GetHashCode below.
            return !ReferenceEquals(pt, null) && (X == pt.X) && (Y == pt.Y);
        }

        public override int GetHashCode()
        {
            // Built from the exact X and Y hashes, so points that are equal under Equals(object)
            // hash the same.
            return X.GetHashCode() ^ (~Y.GetHashCode());
        }

        public override string ToString()
        {
            return string.Format("{0},{1}", X, Y);
        }
    }
}
