using System.Runtime.CompilerServices;

namespace EC2.Data
{
    /// <summary>
    /// The cover tables ComputeCmin reads (EN 1992-1-1 4.4.1.2) and the per-instance hook the
    /// constructor calls.
    /// </summary>
    public partial class CalculationData
    {
        static CalculationData()
        {
            // Recommended structural class for a 50-year design working life (4.4.1.2(5)).
            s_BaseConstructionClass = 4;
            // Table 4.4N, c_min,dur in metres: rows S1..S6, columns X0, XC1, XC2/XC3, XC4,
            // XD1/XS1, XD2/XS2, XD3/XS3 (the EnviromentClass1 order).
            s_CoverTable = new double[,]
            {
                { 0.010, 0.010, 0.010, 0.015, 0.020, 0.025, 0.030 },
                { 0.010, 0.010, 0.015, 0.020, 0.025, 0.030, 0.035 },
                { 0.010, 0.010, 0.020, 0.025, 0.030, 0.035, 0.040 },
                { 0.010, 0.015, 0.025, 0.030, 0.035, 0.040, 0.045 },
                { 0.015, 0.020, 0.030, 0.035, 0.040, 0.045, 0.050 },
                { 0.020, 0.025, 0.035, 0.040, 0.045, 0.050, 0.055 },
            };
            // Cover by exposure class alone (the annex ComputeCmin reads it for): the row of the
            // base structural class S4, and none tabulated for the User class.
            s_EnviromentCover = new double[] { 0.010, 0.015, 0.025, 0.030, 0.035, 0.040, 0.045, 0d };
        }

        /// <summary>
        /// A column past the table (the User class) has no tabulated cover: the user's own
        /// durability additions make it up.
        /// </summary>
        private static double GetTableValue(double[,] table, int row, int column)
        {
            if (column < 0 || column >= table.GetLength(1))
            {
                return 0d;
            }
            return table[row, column];
        }

        // Per-instance set-up of the obfuscator's runtime: this class keeps no state for it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeInstance(object b) { }
    }
}
