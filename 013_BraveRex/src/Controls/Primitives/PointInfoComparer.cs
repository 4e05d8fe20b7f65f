/*
 * Orders connection points by the longest squared vector of their attached dimensions, then puts
 * end points after inner ones, then breaks ties by the ordinal names of the neighbouring
 * dimensions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using PointInfo = BraveRex.Controls.Primitives.ConnectionPoint;

namespace BraveRex.Controls.Primitives
{
    internal class PointInfoComparer : IComparer<PointInfo>
    {
        public int Compare(PointInfo first, PointInfo second)
        {
            if (first == null || second == null) throw new ArgumentNullException();
            if (first == second) return 0;
            // The difference is rounded with Constants.RoundFactor so that nearly equal lengths
            // tie, and only its sign is returned.
            double result = ((GetLength(first) - GetLength(second)).Round(Constants.RoundFactor));
            if (result == 0)
            {
                // A point that lacks either neighbour is an end, and an end sorts after an inner
                // point of equal length.
                bool firstIsEnd = first.Previous == null || first.Next == null;
                if (firstIsEnd != (second.Previous == null || second.Next == null))
                    return firstIsEnd ? 1 : -1;
                // Ties of the same kind go by their dimensions' names: the sorted set of junctions
                // drops an item that compares equal.
                int byName = string.CompareOrdinal(first.Previous?.Name, second.Previous?.Name);
                return byName != 0 ? byName : string.CompareOrdinal(first.Next?.Name, second.Next?.Name);
            }
            return Math.Sign(result);
        }

        private static double GetLength(PointInfo pointInfo)
        {
            bool hasPrevious = pointInfo.Previous != null;
            bool hasNext = pointInfo.Next != null;
            // With both neighbours the larger squared length counts; for example, 9 and 16 give
            // 16. A point with neither neighbour throws.
            if (hasPrevious && hasNext)
                return Math.Max(pointInfo.Previous.Vector.LengthSquared, pointInfo.Next.Vector.LengthSquared);
            if (hasPrevious)
                return pointInfo.Previous.Vector.LengthSquared;
            if (hasNext)
                return pointInfo.Next.Vector.LengthSquared;
            throw new ArgumentException();
        }
    }
}
