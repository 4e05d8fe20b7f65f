/*
 * Static extension helpers for System.Windows.Point that rotate, un-rotate, measure and mirror 2D
 * coordinates. The main RotationPoint overload turns degrees into radians when asked, then picks a
 * formula by direction mode and rotation mode. The two shorter overloads forward to it with
 * ClockwiseFromY. RotationBackToOrtogonalPointX inverts the OnlyX formulas of both direction
 * modes. Point is a struct, so each method changes its own copy and returns it, and the caller's
 * variable stays as it was.
 */
using System;
using System.Windows;

namespace EC7.Common.ViewerElements
{
    public static class Mathtom
    {
        /// <summary>系ごと座標を回転させる</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static System.Windows.Point RotateSystemClockwise(System.Windows.Point point, double angleInRad)
            => new System.Windows.Point (point.X * System.Math.Cos(angleInRad) + point.Y * System.Math.Sin(angleInRad), -point.X * System.Math.Sin(angleInRad) + point.Y * System.Math.Cos(angleInRad));

		/// <summary>回転モード</summary>
        public enum RotationMode
        {
            /// <summary>
            /// OnlyX and OnlyY change one coordinate and keep the other, and BothXY applies a full
            /// rotation. Under ConterClockwiseFromX only OnlyX has a formula.
            /// </summary>
            OnlyX, OnlyY, BothXY
        }

        /// <summary>回転方向モード</summary>
        public enum RotationDirectionMode
        {
            ClockwiseFromY,
            ConterClockwiseFromX
        }

        /// <summary>
        /// Always reads the angle as degrees and always uses ClockwiseFromY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static System.Windows.Point RotationPoint(this System.Windows.Point point, double rotationInDegree, EC7.Common.ViewerElements.Mathtom.RotationMode rotationMode)
            => RotationPoint(
                point: point,
                rotation: rotationInDegree,
                isRotationInDegree: true,
                rotationMode: rotationMode,
                rotationDirectionMode: RotationDirectionMode.ClockwiseFromY
            );

		/// <summary>
		/// Lets the caller pass radians, but still uses ClockwiseFromY.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static System.Windows.Point RotationPoint(this System.Windows.Point point, double rotation, bool isRotationInDegree, EC7.Common.ViewerElements.Mathtom.RotationMode rotationMode)
            => RotationPoint(
                point: point,
                rotation: rotation,
                isRotationInDegree: isRotationInDegree,
                rotationMode: rotationMode,
                rotationDirectionMode: RotationDirectionMode.ClockwiseFromY
            );

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static System.Windows.Point RotationPoint(this System.Windows.Point point, double rotation, bool isRotationInDegree, EC7.Common.ViewerElements.Mathtom.RotationMode rotationMode, EC7.Common.ViewerElements.Mathtom.RotationDirectionMode rotationDirectionMode)
        {
            // Example: a rotation of 90 degrees becomes π/2 ≈ 1.5708 rad.
            double angle = isRotationInDegree ? System.Math.PI * rotation / 180d : rotation;
            switch (rotationDirectionMode)
            {
                case RotationDirectionMode.ClockwiseFromY:
                    switch (rotationMode)
                    {
                        case EC7.Common.ViewerElements.Mathtom.RotationMode.OnlyX:
                            // Scales X by 1/cos and shears it by Y. At 60° the point (1,0) gives X
                            // = 1/0.5 = 2, and at 45° the point (0,1) gives X = -1.
                            point.X = point.X / System.Math.Cos(angle) - point.Y * System.Math.Tan(angle);
                            break;
                        case EC7.Common.ViewerElements.Mathtom.RotationMode.OnlyY:
                            // Uses |X|, so points the same distance left or right of the axis get
                            // the same Y offset. At 30°, both (2,0) and (-2,0) give Y = 2·0.5 = 1.
                            point.Y = point.Y / System.Math.Cos(angle) + System.Math.Abs(point.X) * System.Math.Sin(angle);
                            break;
                        case EC7.Common.ViewerElements.Mathtom.RotationMode.BothXY:
                            // This is the standard rotation, with signs opposite to
                            // RotateSystemClockwise, so (1,0) at 90° becomes (0,1). The temporary
                            // is needed because assigning X first would feed the new X into the Y
                            // formula.
                            var rotated = new System.Windows.Point(point.X * System.Math.Cos(angle) - point.Y * System.Math.Sin(angle), point.X * System.Math.Sin(angle) + point.Y * System.Math.Cos(angle));
                            point.X = rotated.X;
                            point.Y = rotated.Y;
                            break;
                    }
                    break;
                case RotationDirectionMode.ConterClockwiseFromX:
                    // With OnlyY or BothXY nothing matches, so the point comes back unchanged.
                    if (rotationMode == EC7.Common.ViewerElements.Mathtom.RotationMode.OnlyX)
                    {
                        // At 30° the point (1,0) gives X = 1/0.5 = 2.
                        // RotationBackToOrtogonalPointX in this mode computes X·sin − Y·cos, which
                        // recovers the original X.
                        point.X = (point.Y * System.Math.Cos(angle) + point.X) / System.Math.Sin(angle);
                    }
                    break;
            }
            return point;
        }

		/// <summary>回転を元に戻したオルソX座標を得る</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static System.Windows.Point RotationBackToOrtogonalPointX(this System.Windows.Point point, double rotated, bool isRotationInDegree, EC7.Common.ViewerElements.Mathtom.RotationDirectionMode rotationDirectionMode)
        {
            double angle = isRotationInDegree ? System.Math.PI * rotated / 180d : rotated;
            // If the direction mode matches neither case, X is set to 0.
            double x = 0d;
            switch (rotationDirectionMode)
            {
                case RotationDirectionMode.ClockwiseFromY:
                    // This undoes the X formula the OnlyX rotation uses. Y is returned
                    // untouched.
                    x = point.X * System.Math.Cos(angle) + point.Y * System.Math.Sin(angle);
                    break;
                case RotationDirectionMode.ConterClockwiseFromX:
                    // Reverses the ConterClockwiseFromX OnlyX formula: at 30° the point (2,0)
                    // returns X = 2·0.5 = 1.
                    x = point.X * System.Math.Sin(angle) - point.Y * System.Math.Cos(angle);
                    break;
            }
            point.X = x;
            return point;
        }

		/// <summary>
		/// Gives the Euclidean distance from the origin, so (3,4) gives 5.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static double Length(this System.Windows.Point point)
            => (System.Math.Sqrt(point.X * point.X + point.Y * point.Y));

        /// <summary>Y座標符号反転</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Windows.Point SignY(this System.Windows.Point point)
        {
            // Mirrors the point across the X axis, so (2,3) becomes (2,-3).
            point.Y *= -1;
            return (point);
        }

		/// <summary>
		/// Uses the same formula as RotateSystemClockwise, so (1,0) at π/2 becomes (0,-1). No Y
		/// sign flip is applied.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static System.Windows.Point RotateSystemConterClockwiseFromXWithoutCorrectSignY(System.Windows.Point point, double angleInRad)
            => new System.Windows.Point (point.X * System.Math.Cos(angleInRad) + point.Y * System.Math.Sin(angleInRad), -point.X * System.Math.Sin(angleInRad) + point.Y * System.Math.Cos(angleInRad));
    }
}
