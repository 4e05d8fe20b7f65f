using EC7.Models;
using System.Data.SqlClient;
using System.Windows;
using GeoCommonUtils;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using MathNet.Numerics.LinearAlgebra.Double;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {
        }
    }
}
