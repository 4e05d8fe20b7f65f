using System;
using System.Collections.Generic;
using System.Linq;

namespace GeoRobot
{
    /// <summary>
    /// Класс содержащий все данные которые используются при расчетке фундаментных плит
    /// </summary>
    public class RobotGeoData
    {
        #region Поля
        private static RobotGeoData instance; //Ссылка на класс
        private bool isActive; //Активна ли расчетка
        private bool isSelected; //Выбраны ли объекты
        private List<RobotGeoPile> piles; //Выбранные сваи
        private int rowCount_X; //Количество рядов по X
        private int rowCount_Y; //Количество рядов по Y
        #endregion
        #region Свойства
        /// <summary>
        /// One shared instance is created on first access and reused afterwards.
        /// </summary>
        public static RobotGeoData GetThis //Получить ссылку на класс
        {
            get
            {
                if (instance == null)
                    instance = new RobotGeoData();
                return instance;
            }
        }
        public bool IsActiveRobot { get => isActive; set => isActive = value; } //Доступ к полю IsActive
        public bool IsSelectedData { get => isSelected; set => isSelected = value; } //Доступ к полю IsSelected
        public List<RobotGeoPile> Piles { get => piles; set => piles = value; } //Доступ к полю piles
        public int RowByXCount { get => rowCount_X; set => rowCount_X = value; } //Доступ к полю rowCount_X
        public int RowByYCount { get => rowCount_Y; set => rowCount_Y = value; } //Доступ к полю rowCount_Y
        #endregion
        #region Конструктор
        private RobotGeoData() 
        {
            IsActiveRobot = false;
            IsSelectedData = false;
            Piles = new List<RobotGeoPile>();
            RowByXCount = 0;
            RowByYCount = 0;
        }
        #endregion
        #region Методы
        /// <summary>
        /// Метод очищает данные свай
        /// </summary>
        public void Clear()
        {
            IsSelectedData = false;
            // Only the pile data is reset; the row counts keep their last values until the next
            // successful preparation.
            Piles = new List<RobotGeoPile>();
        }
        /// <summary>
        /// Метод переопределяет ToString()
        /// </summary>
        /// <returns></returns>
        public new string ToString()
        {
            string result = string.Empty;
            // The result stays empty until a selection has been marked as made.
            if (IsSelectedData)
            {
                foreach (RobotGeoPile pile in Piles)
                {
                    result += pile.ToString();
                }
            }
            return result;
        }
        /// <summary>
        /// Метод получения и присваивания данныхо сваях и их количествах
        /// </summary>
        /// <returns></returns>
        public bool PrepareToSelectePile()
        {
            int rowX = 0;
            int rowY = 0;
            bool correct;
            // Check must pass before the grid search; row counts are stored only when both steps
            // succeed.
            if (!Check())
                return false;
            correct = FindCoincidence(out rowX, out rowY);
            if (!correct)
                return false;
            RowByXCount = rowX;
            RowByYCount = rowY;
            CalculatingDistance(rowX, rowY);
            return correct;
        }
        /// <summary>
        /// Метод расчета расстояний между сваями
        /// </summary>
        /// <param name="rowX">Количество свай в ряду по X</param>
        /// <param name="rowY">Количество рядов по Y</param>
        private void CalculatingDistance(int rowX, int rowY)
        {
            double distanceUp; //Расстояние до следующего ряда по Y
            double distanceDown; //Расстояние до предыдущего ряда по Y
            double distanceLeft; //Расстояние до предыдущей сваи по X
            double distanceRight; //Расстояние до следующей сваи по X
            int count = Piles.Count;
            if (count <= 0)
                return;
            PreparePiles();
            int column = 0; //Номер сваи в ряду
            int row = 1; //Номер ряда
            // The index arithmetic below works only because PreparePiles sorts by Y, then X, so
            // each run of rowX consecutive piles is one row. For a 3×2 grid (rowX = 3), index 4 is
            // row 2, column 2; its lower neighbour is index 1 and its right neighbour is index 5.
            for (int i = 0; i < count; i++)
            {
                column++;
                if (column > rowX)
                {
                    column = 1;
                    row++;
                }
                // Piles on the edge of the grid have no neighbour on that side, so their distance
                // is stored as 0.
                if (column == 1)
                    distanceLeft = 0d;
                else
                    distanceLeft = Piles[i].GetTopNode.X - Piles[i - 1].GetTopNode.X;
                if (column == rowX)
                    distanceRight = 0d;
                else
                    distanceRight = Piles[i + 1].GetTopNode.X - Piles[i].GetTopNode.X;
                if (row == 1)
                    distanceDown = 0d;
                else
                    distanceDown = Piles[i].GetTopNode.Y - Piles[i - rowX].GetTopNode.Y;
                if (row == rowY)
                    distanceUp = 0d;
                else
                    distanceUp = Piles[i + rowX].GetTopNode.Y - Piles[i].GetTopNode.Y;
                RobotGeoPile pile = Piles[i];
                pile.R11 = distanceUp;
                pile.R12 = distanceDown;
                pile.R21 = distanceLeft;
                pile.R22 = distanceRight;
                // Writing the pile back into the list keeps the update even if RobotGeoPile is a
                // value type.
                Piles[i] = pile;
            }
        }
        /// <summary>
        /// Метод для сортировки свай по Y и по X
        /// </summary>
        private void PreparePiles()
        {
            if (Piles == null)
                return;
            if (Piles.Count <= 1)
                return;
            // Sorting by Y first puts all piles of one Y row next to each other, ordered by X
            // within the row.
            IEnumerable<RobotGeoPile> piles_TempY = from g in Piles
                                                orderby g.GetTopNode.Y, g.GetTopNode.X
                                                select g;
            if (piles_TempY != null)
            {
                Piles = piles_TempY.ToList();
            }
        }
        /// <summary>
        /// Метод поиска количества и рядов свай
        /// </summary>
        /// <param name="rowX">Количество рядов по X</param>
        /// <param name="rowY">Количество рядов по Y</param>
        /// <returns></returns>
        private bool FindCoincidence(out int rowX, out int rowY)
        {
            bool result = false;
            rowX = 0;
            rowY = 0;
            if (Piles != null)
            {
                // A single pile is treated as a 1×1 grid without grouping.
                if (Piles.Count() == 1)
                {
                    rowX = 1;
                    rowY = 1;
                }
                else if (Piles.Count() > 1)
                {
                    rowX = GetParams(true);
                    rowY = GetParams(false);
                }
            }
            // A count of zero means the selection is empty or the rows are uneven, and the
            // selection is rejected; so is one whose rows do not fill a whole grid, as the
            // distance calculation would index past the list.
            if (rowX == 0 || rowY == 0 || rowX * rowY != Piles.Count)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Метод получения параметров свай
        /// </summary>
        /// <param name="isX">Выбор по X</param>
        /// <returns></returns>
        private int GetParams(bool isX)
        {
            List<CoordinateCount> coordinate;
            int count;
            if (Piles == null)
                return 0;
            if (Piles.Count <= 1)
                return 0;
            coordinate = new List<CoordinateCount>();
            // Groups use exact equality of double coordinates, so piles in one row must share
            // exactly the same X or Y value.
            if (isX)
                coordinate = Piles.GroupBy(g => g.GetTopNode.X).Select(n => new CoordinateCount(n.Key, n.Count())).ToList();
            else
                coordinate = Piles.GroupBy(n => n.GetTopNode.Y).Select(g => new CoordinateCount(g.Key, g.Count())).ToList();
            // The result is the number of distinct coordinates, but only when every group has the
            // same size; otherwise it is 0. For piles at X 0, 3, 6 and Y 0, 2, each X group holds
            // 2 piles, so the result is 3.
            int rowCount = coordinate[0].Count;
            count = coordinate.Count(g => g.Count != rowCount);
            int result = count == 0 ? coordinate.Count : 0;
            return result;
        }
        /// <summary>
        /// Метод проверки на коректность свай
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            bool result = false;
            // One pile is accepted as is; an empty list is rejected.
            if (Piles.Count == 1)
                return true;
            if (Piles.Count <= 1)
                return false;
            RobotGeoPile pile = Piles[0];// нулевая свая
            // Every pile is compared to the first one by exact equality of lengths, top Z and
            // cross-section.
            for (int i = 1; i <= Piles.Count - 1; i++)
            {
                if (pile.Length() != Piles[i].Length())
                    return false;
                if (pile.VerticalLength() != Piles[i].VerticalLength())
                    return false;
                if (pile.GetTopNode.Z != Piles[i].GetTopNode.Z)
                    return false;
                if (!pile.CrossSection.IsIdentical(Piles[i].CrossSection))
                    return false;
                result = true;
            }
            return result;
        }
        #endregion
    }
}
