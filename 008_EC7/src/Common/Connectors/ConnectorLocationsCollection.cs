/*
 * Stores connector positions on an X–Z plane and answers geometric and grid questions about them,
 * mostly counting only connectors whose IsActive flag is set. Distance queries share one
 * squared-distance helper: CalculateR takes the largest distance from a point, and
 * SumSquaredLocations adds up the squared distances. Row and column queries count active
 * connectors by their Row and Column indexes. RotateCoordinates builds a new collection and
 * assigns fresh Row and Column indexes by grouping the rotated coordinates. The other methods
 * derive counts, Z extremes, centroids and point lists from the current contents each time they
 * are called, without caching.
 */
using BIMCommonUtils;
using EC7.Common.ViewerElements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace EC7.Common.Connectors
{
    [Serializable]
    public class ConnectorLocationsCollection : ObservableCollectionEx<ConnectorLocation>
    {
        /// <summary>
        /// Gives the squared planar distance in X and Z, ignoring any Y. For a location at (3, 4)
        /// and the point (0, 0) it gives 9 + 16 = 25.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double CalculateSquaredDistanceToPoint(ConnectorLocation location, double x, double z)
        {
            return Math.Pow(location.X - x, 2) + Math.Pow(location.Z - z, 2);
        }

        /// <summary>
        /// Compares squared distances and takes the square root only once, at the end, which gives
        /// the same ordering. Because the comparison is strict, the first of several equally
        /// distant connectors is the one kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ConnectorLocationsCollection.FarthestResult GetFarthestConnector(double xOffset, double zOffset)
        {
            // This starts at double.MinValue so the first active connector always replaces it. If
            // no connector is active, Location stays null and Distance is 0.
            double maxDistance = double.MinValue;
            double distance = 0.0;
            ConnectorLocation farthestConnector = null;
            for (int index = 0; index < this.Count; ++index)
            {
                if (this[index].IsActive)
                {
                    distance = this.CalculateSquaredDistanceToPoint(this[index], xOffset, zOffset);
                    if (distance > maxDistance)
                    {
                        farthestConnector = this[index];
                        maxDistance = distance;
                    }
                }
            }
            return new ConnectorLocationsCollection.FarthestResult()
            {
                Distance = farthestConnector == null ? 0.0 : Math.Sqrt(maxDistance),
                Location = farthestConnector
            };
        }

        /// <summary>
        /// Returns the Euclidean distance from (xOffset, zOffset) to the farthest active connector.
        /// For active connectors at (3, 4) and (1, 0) measured from the origin, the result is 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double CalculateR(double xOffset, double zOffset)
        {
            // An empty collection returns 0, and a collection with no active items reaches
            // GetFarthestConnector, which also returns 0.
            if (this.Count == 0)
                return 0.0;
            return this.GetFarthestConnector(xOffset, zOffset).Distance;
        }

        /// <summary>
        /// Unlike CalculateR, this takes no square root and sums over all active connectors. For
        /// the active points (3, 4) and (1, 0) about the origin, the result is 25 + 1 = 26.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double SumSquaredLocations(double xOffset, double zOffset)
        {
            double sumOfSquares = 0.0;
            for (int index = 0; index < this.Count; ++index)
            {
                if (this[index].IsActive)
                    sumOfSquares += this.CalculateSquaredDistanceToPoint(this[index], xOffset, zOffset);
            }
            return sumOfSquares;
        }

        /// <summary>
        /// When isActiveOnly is false, every connector is converted, and the list keeps the order
        /// of the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Point> ToListPoint(bool isActiveOnly)
        {
            List<Point> pointList = new List<Point>();
            for (int index = 0; index < this.Count; ++index)
            {
                if (!isActiveOnly || this[index].IsActive)
                    pointList.Add(this[index].ToPoint());
            }
            return pointList;
        }

        /// <summary>
        /// Converts every element, active or not, through the conversion applied by the foreach
        /// loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator List<Point>(
          ConnectorLocationsCollection c)
        {
            List<Point> pointList = new List<Point>();
            foreach (Point point in c)
                pointList.Add(point);
            return pointList;
        }

        /// <summary>
        /// Counts only active connectors, and the row match goes through
        /// ValueConversionUtils.ComplexEq rather than ==.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetNumberOfItemsInRow(int rowId)
        {
            return Enumerable.Count(Enumerable.Where(
              this,
              loc => ValueConversionUtils.ComplexEq(rowId, loc.Row) && loc.IsActive));
        }

        /// <summary>
        /// Works like GetNumberOfItemsInRow but matches on Column. GetNb uses it to rank columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetNumberOfItemsInColumn(int colId)
        {
            return Enumerable.Count(Enumerable.Where(
              this,
              loc => ValueConversionUtils.ComplexEq(colId, loc.Column) && loc.IsActive));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int ActiveCount()
        {
            return Enumerable.Count(Enumerable.Where(
              this,
              loc => loc.IsActive));
        }

        /// <summary>
        /// Enumerable.Max throws InvalidOperationException on an empty sequence, so this needs at
        /// least one active connector. It returns the largest Row index, not a count of rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int MaxRowId()
        {
            return Enumerable.Max<int>(
              Enumerable.Select<ConnectorLocation, int>(
                Enumerable.Where<ConnectorLocation>(
                  this,
                  loc => loc.IsActive),
                loc => loc.Row));
        }

        /// <summary>
        /// Returns null when no connector is active. InternalExtremum is lazy, so it is enumerated
        /// twice here, once by Count and once by Max.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double? GetMaxActiveZ()
        {
            double? nullable = new double?();
            IEnumerable<double> inExtremum = this.InternalExtremum();
            if (inExtremum != null && Enumerable.Count<double>(inExtremum) > 0)
                nullable = new double?(Enumerable.Max(inExtremum));
            return nullable;
        }

        /// <summary>
        /// Mirrors GetMaxActiveZ, but takes the minimum and gives the same null result when no
        /// connector is active.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double? GetMinActiveZ()
        {
            double? nullable = new double?();
            IEnumerable<double> inExtremum = this.InternalExtremum();
            if (inExtremum != null && Enumerable.Count<double>(inExtremum) > 0)
                nullable = new double?(Enumerable.Min(inExtremum));
            return nullable;
        }

        /// <summary>
        /// Groups the sorted X values of active connectors into runs judged equal by
        /// ValueConversionUtils.Eq, giving one entry per run with its size. For X values 2, 1, 1
        /// the sorted list is 1, 1, 2, and the result is (1, 2), (2, 1).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<IdenticalXCount> GetDiscreteX()
        {
            List<IdenticalXCount> identicalXcountList = new List<IdenticalXCount>();
            // A collection with items but none active also ends up with an empty list, because the
            // loop below then never runs.
            if (this.Count == 0)
                return identicalXcountList;
            List<double> list = Enumerable.ToList<double>(Enumerable.Select<ConnectorLocation, double>(
              Enumerable.Where<ConnectorLocation>(
                this,
                loc => loc.IsActive),
              loc => loc.X));
            list.Sort();
            // double.MinValue acts as a start marker, so the first X always opens a new run.
            double currentX = double.MinValue;
            int count = 0;
            foreach (double x in list)
            {
                double value = x;
                // The counter is raised before the comparison. When a new run starts it has
                // already counted that new value, so the finished run's size is count - 1.
                ++count;
                if (!ValueConversionUtils.Eq(value, currentX))
                {
                    if (identicalXcountList.Count != 0)
                        identicalXcountList[identicalXcountList.Count - 1] = new IdenticalXCount(currentX, count - 1);
                    currentX = value;
                    count = 1;
                    identicalXcountList.Add(new IdenticalXCount(currentX, count));
                }
            }
            // The last run has no later value to close it, so its size is written here.
            if (identicalXcountList.Count != 0)
                identicalXcountList[identicalXcountList.Count - 1] = new IdenticalXCount(currentX, count);
            return identicalXcountList;
        }

        /// <summary>
        /// Returns a deferred query over the Z values of active connectors, so it sees the contents
        /// at the time it is enumerated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IEnumerable<double> InternalExtremum()
        {
            return Enumerable.Select<ConnectorLocation, double>(
              Enumerable.Where<ConnectorLocation>(
                this,
                loc => loc.IsActive),
              loc => loc.Z);
        }

        /// <summary>
        /// Takes r as the farthest active distance from the origin, then keeps only the active
        /// connectors whose X2plusY2 matches r² under ComplexEq. Among those it picks the one whose
        /// column holds the most active connectors, and returns that connector's Row and Z with the
        /// column count. Because the comparison is strict, the first connector reached wins a tie.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConnectorLocationsCollection.NbResult GetNb(
          double xOffset,
          double yOffset)
        {
            double r = this.CalculateR(0.0, 0.0);
            IEnumerable<ConnectorLocation> source = Enumerable.Where(
               this,
               loc => ValueConversionUtils.ComplexEq(loc.X2plusY2, Math.Pow(r, 2.0)) && loc.IsActive);
            int maxCount = 0;
            ConnectorLocation connectorLocation = null;
            foreach (ConnectorLocation loc in source)
            {
                int numberOfItemsInColumn = this.GetNumberOfItemsInColumn(loc.Column);
                if (numberOfItemsInColumn > maxCount)
                {
                    maxCount = numberOfItemsInColumn;
                    connectorLocation = loc;
                }
            }
            return new ConnectorLocationsCollection.NbResult(connectorLocation.Row, maxCount, connectorLocation.Z);
        }

        /// <summary>
        /// Appends all items of the given collection through the base class's AddCollection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void AddLocations(
          ConnectorLocationsCollection locations)
        {
            this.AddCollection(locations);
        }

        /// <summary>
        /// Counts the distinct Row values among active connectors. Active rows 0, 0 and 1 give 2.
        /// </summary>
        protected int ActiveN1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Enumerable.Count<int>(Enumerable.Distinct<int>(Enumerable.Select<ConnectorLocation, int>(
                  Enumerable.Where<ConnectorLocation>(
                    this,
                    loc => loc.IsActive),
                  loc => loc.Row)));
            }
        }

        /// <summary>
        /// Counts the distinct Column values among active connectors, in the same way as ActiveN1.
        /// </summary>
        protected int ActiveN2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Enumerable.Count<int>(Enumerable.Distinct<int>(Enumerable.Select<ConnectorLocation, int>(
                  Enumerable.Where<ConnectorLocation>(
                    this,
                    loc => loc.IsActive),
                  loc => loc.Column)));
            }
        }

        /// <summary>
        /// Averages X and Z over every connector, active or not. The early return for an empty
        /// collection gives (0, 0) and avoids dividing by a zero count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point CentreAllLocation()
        {
            Point point = new Point();
            if (this.Count == 0)
                return point;
            double count = 0.0;
            using (IEnumerator<ConnectorLocation> enumerator = ((IEnumerable<ConnectorLocation>)this).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ConnectorLocation current = enumerator.Current;
                    point.X += current.X;
                    point.Y += current.Z;
                    ++count;
                }
            }
            return new Point(point.X / count, point.Y / count);
        }

        /// <summary>
        /// Averages only active connectors. When there are none, or the collection is empty, the
        /// divisor is forced to 1 so the result is (0, 0) rather than NaN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point CentreActiveLocation()
        {
            Point point = new Point();
            double count = 0.0;
            if (this.Count == 0)
                count = 1.0;
            else
            {
                using (IEnumerator<ConnectorLocation> enumerator = ((IEnumerable<ConnectorLocation>)this).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ConnectorLocation current = enumerator.Current;
                        if (current.IsActive)
                        {
                            point.X += current.X;
                            point.Y += current.Z;
                            ++count;
                        }
                    }
                }
                if (count == 0.0)
                    count = 1.0;
            }
            return new Point(point.X / count, point.Y / count);
        }

        /// <summary>
        /// Returns null for an empty collection. The sorting below reads element 0, so it needs at
        /// least one point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ConnectorLocationsCollection RotateCoordinates(
          double angleRad,
          double xMovement,
          double zMovement)
        {
            if (this.Count == 0)
                return null;
            ConnectorLocationsCollection rotatedCollection = new ConnectorLocationsCollection();
            Point point = new Point();
            // The keys are the insertion indexes, which match the positions in rotatedCollection,
            // so the Row and Column assignments below reach the right items.
            Dictionary<int, Point> rotatedPoints = new Dictionary<int, Point>();
            int pointIndex = 0;
            using (IEnumerator<ConnectorLocation> enumerator = ((IEnumerable<ConnectorLocation>)this).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ConnectorLocation current = enumerator.Current;
                    point = Mathtom.RotationPoint(new Point(current.X, current.Z), angleRad, false, Mathtom.RotationMode.BothXY, Mathtom.RotationDirectionMode.ClockwiseFromY);
                    // The IsActive flag is copied, but the new items get their Row and Column only
                    // from the grouping passes below. Inactive points take part in that grouping
                    // too.
                    rotatedCollection.Add(new ConnectorLocation(point.X + xMovement, point.Y + zMovement, current.IsActive));
                    // Grouping uses the rotated points before the shift. Every point is shifted by
                    // the same amount, so the ordering and the gaps between values do not change.
                    rotatedPoints.Add(pointIndex++, point);
                }
            }
            int id = 0;
            double tolerance = Constants.DoublePrecissionDeltaInDoubleComparsion;
            // Walking the points in Y order, a new row starts only when a value exceeds the
            // current row's first value by more than the tolerance. With tolerance t, Y values 0,
            // 0.5t and 1.5t give rows 0, 0 and 1.
            List<KeyValuePair<int, Point>> sortedByY = Enumerable.ToList<KeyValuePair<int, Point>>(Enumerable.OrderBy<KeyValuePair<int, Point>, double>(rotatedPoints, n => n.Value.Y));
            double previousY = sortedByY[0].Value.Y;
            using (List<KeyValuePair<int, Point>>.Enumerator enumerator = sortedByY.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, Point> current = enumerator.Current;
                    if (current.Value.Y > previousY + tolerance)
                    {
                        ++id;
                        previousY = current.Value.Y;
                    }
                    rotatedCollection[current.Key].Row = id;
                }
            }
            id = 0;
            // Columns are assigned the same way along X. The id counter is reset first, so column
            // numbering starts again from 0.
            List<KeyValuePair<int, Point>> sortedByX = Enumerable.ToList<KeyValuePair<int, Point>>(Enumerable.OrderBy<KeyValuePair<int, Point>, double>(rotatedPoints, n => n.Value.X));
            double previousX = sortedByX[0].Value.X;
            using (List<KeyValuePair<int, Point>>.Enumerator enumerator = sortedByX.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, Point> current = enumerator.Current;
                    if (current.Value.X > previousX + tolerance)
                    {
                        ++id;
                        previousX = current.Value.X;
                    }
                    rotatedCollection[current.Key].Column = id;
                }
            }
            return rotatedCollection;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConnectorLocationsCollection()
          : base()
        {
        }

        /// <summary>
        /// Holds the result of GetNb: the chosen connector's Row, the active count of its column,
        /// and its Z.
        /// </summary>
        public struct NbResult
        {
            public int Row;
            public int Count;
            public double Z;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NbResult(int row, int count, double z)
            {
                this.Row = row;
                this.Count = count;
                this.Z = z;
            }
        }

        /// <summary>
        /// GetFarthestConnector returns a null Location with Distance 0 when no connector is
        /// active.
        /// </summary>
        private struct FarthestResult
        {
            public double Distance;
            public ConnectorLocation Location;
        }
    }
}
