using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using BIMCommonUtils;
using GeoRobot;
using System.Windows.Media.Media3D;

namespace GeoRobot
{
    public class RobotGeoData
    {
        /// <summary>
        /// Resets the selection flag and gives Piles a new empty list rather than null, so a later
        /// PrepareToSelectePile call gets past its null check and returns false at the pile
        /// comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            IsSelectedData = false;
            Piles = new List<RobotGeoPile>();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString()
        {
            // Nothing is returned while no data is selected, even if Piles holds entries;
            // otherwise the text is each pile's own text joined with no separator.
            string result = string.Empty;
            if (!IsSelectedData)
            {
                return result;
            }
            foreach (var item in Piles)
            {
                result += item.ToString();
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PrepareToSelectePile()
        {
            if (Piles == null)
            {
                return false;
            }
            if (!IsSamePiles())
            {
                return false;
            }
            int rowByXCount;
            int rowByYCount;
            if (!GetRowCount(
                out rowByXCount, out rowByYCount))
            {
                return false;
            }
            RowByXCount = rowByXCount;
            RowByYCount = rowByYCount;
            CalcPileDistance(rowByXCount, rowByYCount);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CalcPileDistance(int rowByXCount, int rowByYCount)
        {
            var count = Piles.Count;
            if (count <= 0)
            {
                return;
            }
            // Sorting is what lets the code use i±1 for neighbours in the same row and
            // i±rowByXCount for neighbours in the next or previous row.
            SortPiles();
            var col = 0;
            var row = 1;
            for (var i = 0; i < count; i++)
            {
                col++;
                if (col > rowByXCount)
                {
                    col = 1;
                    row++;
                }
                var xDis = 0.0;
                var xDis2 = 0.0;
                var yDis = 0.0;
                var yDis2 = 0.0;
                if (col != 1)
                {
                    xDis = Piles[i].GetTopNode.X - Piles[i - 1].GetTopNode.X;
                }
                if (col != rowByXCount)
                {
                    xDis2 = Piles[i + 1].GetTopNode.X - Piles[i].GetTopNode.X;
                }
                if (row != 1)
                {
                    yDis = Piles[i].GetTopNode.Y - Piles[i - rowByXCount].GetTopNode.Y;
                }
                if (row != rowByYCount)
                {
                    yDis2 = Piles[i + rowByXCount].GetTopNode.Y - Piles[i].GetTopNode.Y;
                }
                // The pile is read out, changed and stored back; if the pile type is a struct,
                // list indexing returns a copy, and without the write-back the new values would be
                // lost.
                var temp = Piles[i];
                temp.R11 = yDis2;
                temp.R12 = yDis;
                temp.R21 = xDis;
                temp.R22 = xDis2;
                Piles[i] = temp;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SortPiles()
        {
            if (Piles == null)
            {
                return;
            }
            if (Piles.Count <= 1)
            {
                return;
            }
            // Replaces Piles with a new sorted list instead of reordering the existing one in
            // place.
            var selectedPiles = (from c in Piles
                orderby c.GetTopNode.Y,
                c.GetTopNode.X
                select c).ToList();
            Piles = selectedPiles;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool GetRowCount(out int rowByXCount, out int rowByYCount)
        {
            rowByXCount = 0;
            rowByYCount = 0;
            if (Piles == null)
            {
                return false;
            }
            if (Piles.Count == 1)
            {
                rowByXCount = 1;
                rowByYCount = 1;
            }
            else if (Piles.Count > 1)
            {
                rowByXCount = RowCount(true);
                rowByYCount = RowCount(false);
            }
            return rowByXCount != 0 && rowByYCount != 0
                && rowByXCount * rowByYCount == Piles.Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int RowCount(bool byX)
        {
            if (Piles == null)
            {
                return 0;
            }
            if (Piles.Count <= 1)
            {
                return 0;
            }
            List<CoordinateCount> countList;
            if (byX)
            {
                countList = Piles.GroupBy(
                   p => p.GetTopNode.X).Select(g =>
                   new CoordinateCount(g.Key, g.Count())).ToList();
            }
            else
            {
                countList = Piles.GroupBy(
                   p => p.GetTopNode.Y).Select(g =>
                   new CoordinateCount(g.Key, g.Count())).ToList();
            }
            // Taking the first group is safe here because at least two piles mean at least one
            // group.
            var rowCount = countList[0].Count;
            var nIndex = countList.Count(u => u.Count != rowCount);
            if (nIndex == 0)
            {
                return countList.Count;
            }
            else
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsSamePiles()
        {
            if (Piles.Count == 1)
            {
                return true;
            }
            if (Piles.Count <= 1)
            {
                return false;
            }
            var first = Piles[0];
            for (var i = 1; i <= Piles.Count - 1; i++)
            {
                var pile = Piles[i];
                if (first.Length() != pile.Length())
                {
                    return false;
                }
                if (first.VerticalLength() != pile.VerticalLength())
                {
                    return false;
                }
                if (first.GetTopNode.Z != pile.GetTopNode.Z)
                {
                    return false;
                }
                if (!first.CrossSection.IsIdentical(pile.CrossSection))
                {
                    return false;
                }
            }
            return true;
        }

        #region ### 属性 ###
        protected static RobotGeoData _inst;
        /// <summary>
        /// The instance is created on first access and the same one is returned afterwards, so all
        /// callers share its piles and flags.
        /// </summary>
        public static RobotGeoData GetThis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_inst == null)
                {
                    _inst = new RobotGeoData();
                }
                return _inst;
            }
        }

        bool isActiveRobot = false;
        public bool IsActiveRobot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isActiveRobot; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isActiveRobot = value; }
        }

        bool isSelectedData = false;
        public bool IsSelectedData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isSelectedData; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isSelectedData = value; }
        }

        /// <summary>
        /// Stays null until it is assigned or Clear runs; PrepareToSelectePile returns false while
        /// it is null.
        /// </summary>
        List<RobotGeoPile> piles = null;
        public List<RobotGeoPile> Piles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return piles; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { piles = value; }
        }

        /// <summary>
        /// Set only after a successful PrepareToSelectePile call; holds the number of piles in each
        /// row, that is, the count of distinct X values.
        /// </summary>
        int rowByXCount;
        public int RowByXCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return rowByXCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { rowByXCount = value; }
        }

        /// <summary>
        /// Holds the number of rows, that is, the count of distinct Y values. It keeps its earlier
        /// value when grid detection fails.
        /// </summary>
        int rowByYCount;
        public int RowByYCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return rowByYCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { rowByYCount = value; }
        }
        #endregion
    }

}
