using System;
using System.Runtime.CompilerServices;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;
using BraveRex.Controls.Dialogs;
using BraveRex.Controls;
using System.Data.SqlClient;
using BraveRex.Common;
using EC7.Common;
using GeoCommonUtils;
using GeoSoilProfile;
using netDxf;
using GeoRobot;
using GeoSoilDatabase;

namespace EC7.Calculation
{
    /// <summary>
    /// Состав: класс Vector;
    /// </summary>
    public partial class Vector2d: Point2d
    {
        /// <summary>
        /// Unit vector along the X axis; every access returns a new instance, so callers may mutate
        /// it freely.
        /// </summary>
        public static Vector2d OX
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Vector2d(1, 0);
            }
        }

        public static Vector2d OY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Vector2d(0, 1);
            }
        }

        /// <summary>
        /// Despite the name, this is the zero vector (0, 0), not a multiplicative identity.
        /// </summary>
        public static Vector2d Identity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Vector2d(0, 0);
            }
        }

        /// <summary>
        /// Длина вектора
        /// </summary>
        public double Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Euclidean norm; for (3, 4) this gives 5.
                return Math.Sqrt(X * X + Y * Y);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector2d()
            : base()
        {
        }

        /// <summary>
        /// Сложение
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator + (Vector2d arg1, Vector2d arg2)
        {
            return new Vector2d(arg1.X + arg2.X, arg1.Y + arg2.Y);
        }

        /// <summary>
        /// Вычитание
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator - (Vector2d arg1, Vector2d arg2)
        {
            return new Vector2d(arg1.X - arg2.X, arg1.Y - arg2.Y);
        }

        /// <summary>
        /// Изменение знака
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator - (Vector2d arg)
        {
            return new Vector2d(-arg.X, -arg.Y);
        }

        /// <summary>
        /// Умножить на число слева
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator * (Vector2d vector, double mul)
        {
            // Copies the source vector before overwriting X and Y, so any other state carried by
            // the copy constructor is kept; the operand itself is left unchanged.
            return new Vector2d(vector) { X = vector.X * mul, Y = vector.Y * mul };
        }

        /// <summary>
        /// Умножить на число справа
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator * (double mul, Vector2d vector)
        {
            return new Vector2d(vector) { X = vector.X * mul, Y = vector.Y * mul };
        }

        /// <summary>
        /// Разделить
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator / (Vector2d v, double div)
        {
            return new Vector2d(v.X / div, v.Y / div);
        }

        /// <summary>
        /// Скалярное произведение
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double operator * (Vector2d arg1, Vector2d arg2)
        {
            return arg1.X * arg2.X + arg1.Y * arg2.Y;
        }

        /// <summary>
        /// Преобразовать умножением на матрицу
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector2d operator * (Vector2d vIn, Matrix2d mxIn)
        {
            // Works on a copy because Transpond changes the matrix in place; the caller's matrix
            // must stay intact.
            Matrix2d mx = new Matrix2d(mxIn);
            mx.Transpond();
            // After transposition each result component is the dot product of the input with a
            // matrix axis, i.e. a row-vector times matrix product.
            Vector2d vRes = new Vector2d
                (vIn * mx.XAxis, vIn * mx.YAxis);
            return vRes;
        }

        /// <summary>
        /// Осуществляет преобразование в пространстве WPF согласно тому, что задано
        /// SystemWindowsMediaMatrix, который передается в качестве аргумента.
        /// Для DataCoordinates => ViewCoordinates нужно вызвать как д1.TransformBy( Viewport.ParentWindow.PicturePlane.TransformMatrix ),
        /// для *ViewCoordinates => DataCoordinates нужно вызвать как д1.TransformBy( Matrix.Invert(Viewport.ParentWindow.PicturePlane.TransformMatrix ))
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector2d TransformBy(System.Windows.Media.Matrix mx)
        {
            // Matrix.Transform takes an array and writes the result back into it, so a one-element
            // array carries the point through.
            System.Windows.Point[] arr = new System.Windows.Point[1];
            arr[0] = this.Point;
            mx.Transform(arr);
            X = arr[0].X;
            Y = arr[0].Y;
            // Mutates this vector and returns it for chaining, unlike the operators, which
            // allocate new vectors.
            return this;
        }

        /// <summary>
        /// Нормализация
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector2d Normalize()
        {
            // A zero-length vector yields NaN components here because of the division by zero.
            double length = this.Length;
            X = X / length;
            Y = Y / length;
            return this;
        }

        /// <summary>
        /// Изменить направление на противоположное
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector2d Negate()
        {
            X = -X;
            Y = -Y;
            return this;
        }

        /// <summary>
        /// Получить перпендикулярный вектор.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector2d PerpVector()
        {
            // Rotates by 90 degrees clockwise; (1, 0) becomes (0, -1).
            return new Vector2d(Y, -X);
        }

        /// <summary>
        /// Проверяет на параллельность.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean IsParallelTo(Vector2d v)
        {
            // Compares the cross products with an absolute tolerance of 1e-06, so axis-aligned
            // vectors are handled without dividing by zero.
            return (Math.Abs(X * v.Y - Y * v.X) < 1e-06);
        }

        /// <summary>
        /// Проверяет на коллинеарность с учетом погрешности.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean IsColinearTo(Vector2d v)
        {
            bool vXIsZero = v.X == 0;
            bool vYIsZero = v.Y == 0;
            // Opposite signs on either axis mean opposite directions, so the vectors are not
            // treated as colinear in the same sense.
            if (!vXIsZero && Math.Sign(v.X) != Math.Sign(X))
                return false;
            if (!vYIsZero && Math.Sign(v.Y) != Math.Sign(Y))
                return false;
            // When an argument component is zero, the matching component of this vector must be
            // zero too, and the ratio test is skipped.
            if (vXIsZero || vYIsZero)
                return (!vXIsZero || X == 0) && (!vYIsZero || Y == 0);
            // Compares the per-axis scale factors with an absolute tolerance of 1e-06; (2, 4)
            // against (1, 2) gives 2 and 2, so the result is true.
            if (Math.Abs(Math.Abs(X / v.X) - Math.Abs(Y / v.Y)) < 1e-06)
                return true;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLength(double l)
        {
            // Scales the vector to length l while keeping its direction; a zero-length vector
            // produces NaN.
            double L = Length;
            Set(X * l / L, Y * l / L);
        }

        /// <summary>
        /// Получить угол наклона к оси ОХ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double AngleToX()
        {
            double add1;
            // Maps atan, whose range is (-π/2, π/2), onto [0, 2π): a left half-plane adds π, and
            // negative Y otherwise adds 2π.
            if (X < 0)
                add1 = Math.PI;
            else
                if (Y < 0)
                    add1 = 2 * Math.PI;
                else
                    add1 = 0;
            // X equal to zero gives ±∞ for Y/X, so atan returns ±π/2; with negative Y, 2π is
            // added, giving 3π/2.
            return Math.Atan(Y / X) + add1;
        }

        /// <summary>
        /// Получить угол относительно для данного вектора
        /// направление обхода против часовой стрелки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double AngleTo(Vector2d v)
        {
            // The difference of two angles lies in (-2π, 2π); negative values are shifted up by 2π
            // so the result is in [0, 2π).
            double rad = AngleToX() - v.AngleToX();
            double add1;
            if (rad >= 0)
                add1 = 0;
            else
                add1 = 2 * Math.PI;
            return add1 + rad;
        }
    };
}
