using System;
using System.Collections.Generic;

namespace EC7.MathT
{
    public class ParametricLineEquation3D
    {

        private List<double> _equationParameters = new List<double>();

        public List<double> EquationParameters {
            get {
                return _equationParameters;
            }
            set {
                this._equationParameters = value;
            }
        }

        public void SetParametricEquation(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            // Stored as [dx, x1, dy, y1, dz, z1]; CheckPointIsOnLine reads by these indices.
            // A repeated call replaces the earlier line.
            EquationParameters.Clear();
            EquationParameters.Add(x2 - x1);
            EquationParameters.Add(x1);
            EquationParameters.Add(y2 - y1);
            EquationParameters.Add(y1);
            EquationParameters.Add(z2 - z1);
            EquationParameters.Add(z1);
        }

        public bool? CheckPointIsOnLine(List<double> pointCoordinates) {
            if (EquationParameters != null)
            {
                bool result = true;
                int staticCount = 0;
                // Counts axes where the line is constant and the point matches that constant.
                for (int i = 0; i < 3; i++) {
                    if (EquationParameters[i * 2] == 0 && EquationParameters[i * 2 + 1] == pointCoordinates[i]) {
                        staticCount++;
                    }
                }

                // Two or three matching constant axes mean the point lies on an axis-parallel line
                // (or is the line's only point), so the division below is skipped.
                if (staticCount >= 2) {
                    return result;
                }

                // A constant axis gives NaN where the point matches it (no test: it takes another
                // axis's parameter) and infinity where it does not (never equal to a finite one).
                double M1 = (pointCoordinates[0] - EquationParameters[1]) / EquationParameters[0];
                double M2 = (pointCoordinates[1] - EquationParameters[3]) / EquationParameters[2];
                double M3 = (pointCoordinates[2] - EquationParameters[5]) / EquationParameters[4];
                if (double.IsNaN(M1)) M1 = M2;
                if (double.IsNaN(M2)) M2 = M3;
                if (double.IsNaN(M3)) M3 = M1;

                // Equal within 1e-9, so floating-point rounding does not reject points on the line.
                result = (result && Math.Abs(M1 - M2) < 1e-9 && Math.Abs(M1 - M3) < 1e-9);

                return result;
            }
            else
            {
                // Null only when a caller has set EquationParameters to null.
                return null;
            }
        }
        
        public double DistanceBetweenTwoPoints(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            return Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2) + Math.Pow(z1 - z2, 2));
        }
                
    }
}
