using System;

namespace EC7.Calculation
{
    /// <summary>
    /// 2×2 transform stored as two column axis vectors; a point maps to p.X*XAxis + p.Y*YAxis.
    /// Transpond and Inverse change this instance in place and return it.
    /// </summary>
    public class Matrix2d
    {
        Vector2d vYAxis;
        Vector2d vXAxis;

        public Vector2d XAxis
        {
            get { return vXAxis; }
            set { vXAxis = value; }
        }

        public Vector2d YAxis
        {
            get { return vYAxis; }
            set { vYAxis = value; }
        }

        public static Matrix2d Identity
        {
            get { return new Matrix2d(); }
        }

        public double Determinant
        {
            get
            {
                return XAxis.X * YAxis.Y - YAxis.X * XAxis.Y;
            }
        }

        /// <summary>
        /// Матрица поворота данного угла
        /// </summary>
        /// <param name="angle">Угол поворота</param>
        /// <returns>Матрица поворота</returns>
        public static Matrix2d CreateRotation(double angle)
        {
            double nCos = Math.Cos(angle);
            double nSin = Math.Sin(angle);

            // Writes go through the XAxis and YAxis getters, so they only change the matrix if
            // Vector2d is a reference type.
            Matrix2d mx = new Matrix2d();
            // Columns are (cos, sin) and (-sin, cos), a counterclockwise turn by angle in radians;
            // for angle = π/2, XAxis becomes (0, 1) and YAxis becomes (-1, 0).
            mx.XAxis.X = nCos;
            mx.XAxis.Y = nSin;
            mx.YAxis.X = -nSin;
            mx.YAxis.Y = nCos;

            return mx;
        }

        /// <summary>
        /// Конструктор по умолчанию (единичная матрица)
        /// </summary>
        public Matrix2d()
        {
            XAxis = Vector2d.OX;
            YAxis = Vector2d.OY;
        }

        /// <summary>
        /// конструктор по вектору
        /// </summary>
        public Matrix2d(Vector2d vX)
        {
            XAxis = new Vector2d(vX);
            // YAxis is the negated PerpVector of vX, so the frame is fully set by one direction.
            YAxis = -vX.PerpVector();
        }

        /// <summary>
        /// Конструктор по векторам
        /// </summary>
        public Matrix2d(Vector2d vX, Vector2d vY)
        {
            XAxis = new Vector2d(vX);
            YAxis = new Vector2d(vY);
        }

        public Matrix2d(Matrix2d mx)
        {
            XAxis = new Vector2d(mx.XAxis);
            YAxis = new Vector2d(mx.YAxis);
        }

        /// <summary>
        /// Транспонирование данной матрицы
        /// </summary>
        public Matrix2d Transpond()
        {
            // Only the off-diagonal pair is swapped; the diagonal stays as it is.
            double t = XAxis.Y;
            XAxis.Y = YAxis.X;
            YAxis.X = t;

            return this;
        }

        public Matrix2d Copy()
        {
            Matrix2d mx = new Matrix2d();
            mx.XAxis.CopyFrom(XAxis);
            mx.YAxis.CopyFrom(YAxis);

            return mx;
        }

        /// <summary>
        /// Обратная матрица данной
        /// </summary>
        /// <returns>Обратная матрица</returns>
        public Matrix2d Inverse()
        {
            double a, d, b, c, det;
            // A singular matrix gives a zero determinant, so det becomes infinity or NaN and the
            // result holds non-finite values with no exception.
            det = 1.0 / Determinant;
            // All four entries are read before any is written, since each write overwrites an
            // input of the others.
            a = XAxis.X;
            d = YAxis.Y;
            b = XAxis.Y;
            c = YAxis.X;
            XAxis.X = d * det;
            YAxis.X = -c * det;
            XAxis.Y = -b * det;
            YAxis.Y = a * det;

            return this;
        }

        /// <summary>
        /// Покомпонентное умножение матрицы на скаляр
        /// </summary>
        /// <param name="mx">Матрица</param>
        /// <param name="val">Скаляр</param>
        /// <returns>mx * val</returns>
        public static Matrix2d operator *(Matrix2d mx, double val)
        {
            return new Matrix2d(mx.XAxis * val, mx.YAxis * val);
        }

        /// <summary>
        /// Оператор сравнения 
        /// </summary>
        /// <param name="mx1">Первая матрица</param>
        /// <param name="mx2">Вторая матрица</param>
        /// <returns>Равена ли первая матрица второй</returns>
        public static bool operator ==(Matrix2d mx1, Matrix2d mx2)
        {
            // Reference-equal or both null gives true; exactly one null gives false before any
            // member is touched.
            if (ReferenceEquals(mx1, mx2))
                return true;
            if (ReferenceEquals(mx1, null) || ReferenceEquals(mx2, null))
                return false;
            return mx1.XAxis == mx2.XAxis && mx1.YAxis == mx2.YAxis;
        }

        /// <summary>
        /// Отрицание оператора еквивалентности
        /// </summary>
        /// <param name="mx1">Первая матрица</param>
        /// <param name="mx2">Вторая матрица</param>
        /// <returns>Не равны ли две данных матрицы</returns>
        public static bool operator !=(Matrix2d mx1, Matrix2d mx2)
        {
            return !(mx1 == mx2);
        }

        /// <summary>
        /// Проверка на равенство матриц
        /// </summary>
        /// <param name="obj">Объект для сравнения с данной матрицей</param>
        /// <returns>Равен ли объект проверяемой матрице</returns>
        public override bool Equals(object obj)
        {
            return this == obj as Matrix2d;
        }

        public override int GetHashCode()
        {
            // Hash is per reference while == compares contents, so equal matrices can hash
            // differently.
            return base.GetHashCode();
        }

        const string str_Format = "X: {0}, Y: {1}";

        public override string ToString()
        {
            return string.Format(str_Format, XAxis, YAxis);
        }
    }
}
