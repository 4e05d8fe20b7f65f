/*
 * Derives the lower limits of the connector spacings from the loads and the connector diameter D,
 * and holds geometry hooks that CalculateGeometry drives. CalculateA builds one set of spacing
 * minimums for each nonzero force (N, Vz, Mx). It takes the largest value for each spacing with
 * GetMaxValue and writes it into the MinValue fields of the first plate geometry. The other
 * members are overridable hooks, most of them empty or throwing in this base class.
 */
using System;
using System.Collections.Generic;
using BIMCommonUtils;
using EC7.Common.Connectors;

namespace EC7.Models
{
    public partial class BaseCalculations
    {
        /// <summary>
        /// Returns without changing anything when ConnectionGeometry[0] is not a
        /// CommonPlateConnectorGeometry. Every ExtendedAResults field starts null, so a load case
        /// whose force is zero adds nothing to the maxima below.
        /// </summary>
        public virtual void CalculateA(PileCapsData data)
        {
            CommonPlateConnectorGeometry el1;

            ExtendedAResults data1, data2, data3;
            Double? maxResult;

            el1 = data.ConnectionGeometry[0] as CommonPlateConnectorGeometry;

            if (el1 == null)
            {
                return;
            }

            data1 = new ExtendedAResults();
            data2 = new ExtendedAResults();
            data3 = new ExtendedAResults();

            // Ax change events are switched off while the six MinValue fields are written and
            // switched back on at the end.
            el1.EnableAxEvent = false;

            // Axial case: a1 = 5D and a2 = 4D. Tension (N > 0) sets a3t and a32t to 7D but at
            // least 80, while compression sets a3c and a32c to 4D. With D = 10 under tension, 7D =
            // 70 is raised to 80; with D = 12 it stays 84.
            if (!ValueConversionUtils.ComplexEq(data.Forces.NForce, 0))
            {
                data1.a1 = 5 * data.ConnectionType.D;
                data1.a2 = 4 * data.ConnectionType.D;

                if (ValueConversionUtils.ComplexGt(data.Forces.NForce, 0))
                {
                    data1.a3t = 7 * data.ConnectionType.D;

                    if (ValueConversionUtils.ComplexLt(data1.a3t.Value, 80))
                        data1.a3t = 80;

                    data1.a32t = 7 * data.ConnectionType.D;

                    if (ValueConversionUtils.ComplexLt(data1.a32t.Value, 80))
                        data1.a32t = 80;
                }
                else
                {
                    data1.a3c = 4 * data.ConnectionType.D;
                    data1.a32c = 4 * data.ConnectionType.D;
                }

                // a4t and a42t get 3D for either sign of N. No a4c or a42c value is set anywhere
                // here, so those entries stay null in the maxima.
                data1.a4t = 3 * data.ConnectionType.D;
                data1.a42t = 3 * data.ConnectionType.D;
            }

            // The shear and moment cases use one rule set whatever the force sign: a1, a2, a4t and
            // a42t = 4D, and a3t and a32t = 7D with a floor of 80.
            if (!ValueConversionUtils.ComplexEq(data.Forces.VzForce, 0))
            {
                data2.a1 = 4 * data.ConnectionType.D;
                data2.a2 = 4 * data.ConnectionType.D;
                data2.a3t = 7 * data.ConnectionType.D;

                if (ValueConversionUtils.ComplexLt(data2.a3t.Value, 80))
                    data2.a3t = 80;

                data2.a32t = 7 * data.ConnectionType.D;

                if (ValueConversionUtils.ComplexLt(data2.a32t.Value, 80))
                    data2.a32t = 80;

                data2.a4t = 4 * data.ConnectionType.D;
                data2.a42t = 4 * data.ConnectionType.D;
            }

            if (!ValueConversionUtils.ComplexEq(data.Forces.MxForce, 0))
            {
                data3.a1 = 4 * data.ConnectionType.D;
                data3.a2 = 4 * data.ConnectionType.D;
                data3.a3t = 7 * data.ConnectionType.D;

                if (ValueConversionUtils.ComplexLt(data3.a3t.Value, 80))
                    data3.a3t = 80;

                data3.a32t = 7 * data.ConnectionType.D;

                if (ValueConversionUtils.ComplexLt(data3.a32t.Value, 80))
                    data3.a32t = 80;

                data3.a4t = 4 * data.ConnectionType.D;
                data3.a42t = 4 * data.ConnectionType.D;
            }

            // Each spacing takes the largest value over the three cases. When no case applied,
            // GetMaxValue returns null and MinValue keeps its previous value. Example: D = 10 with
            // N > 0 and Vz nonzero gives a1 = max(50, 40) = 50.
            maxResult = GetMaxValue(new List<double?> { data1.a1, data2.a1, data3.a1 });

            if (maxResult != null)
            {
                el1.A1.MinValue = (double)maxResult;
            }

            maxResult = GetMaxValue(new List<double?> { data1.a2, data2.a2, data3.a2 });

            if (maxResult != null)
            {
                el1.A2.MinValue = (double)maxResult;
            }

            // Tension and compression variants are pooled, so with N < 0 and no other force, A3
            // gets 4D from a3c.
            maxResult = GetMaxValue(new List<double?> { data1.a3t, data2.a3t, data3.a3t, data1.a3c, data2.a3c, data3.a3c });

            if (maxResult != null)
            {
                el1.A3.MinValue = (double)maxResult;
            }

            maxResult = GetMaxValue(new List<double?> { data1.a4t, data2.a4t, data3.a4t, data1.a4c, data2.a4c, data3.a4c });

            if (maxResult != null)
            {
                el1.A4.MinValue = (double)maxResult;
            }

            maxResult = GetMaxValue(new List<double?> { data1.a32t, data2.a32t, data3.a32t, data1.a32c, data2.a32c, data3.a32c });

            if (maxResult != null)
            {
                el1.A32.MinValue = (double)maxResult;
            }

            maxResult = GetMaxValue(new List<double?> { data1.a42t, data2.a42t, data3.a42t, data1.a42c, data2.a42c, data3.a42c });

            if (maxResult != null)
            {
                el1.A42.MinValue = (double)maxResult;
            }

            el1.EnableAxEvent = true;
        }

        /// <summary>
        /// Empty in the base class; CalculateGeometry calls it while N notifications are off.
        /// </summary>
        public virtual void SetDefaultValueN(PileCapsData data)
        {

        }

        /// <summary>
        /// Refreshes the pile-cap general limits after a count change: the A maximums follow the
        /// current counts and foundation geometry, as an A value change does in PileCapsGeneral.
        /// </summary>
        public virtual void CalculateCapsGeneral(PileCapsData data)
        {
            data.ConnectionGeneral.SetDefaultValueA(data.ConnectionGeneral.GeometryModel);
        }

        /// <summary>
        /// Empty hook that CalculateGeometry calls right after CalculateA.
        /// </summary>
        public virtual void CalculateN(PileCapsData data)
        {
        }

        /// <summary>
        /// The base class has no connector length calculation and throws NotImplementedException.
        /// </summary>
        public virtual void CalculateConnectorsLength(PileCapsData connectionData)
        {
            throw new NotImplementedException();
        }

    }
}
