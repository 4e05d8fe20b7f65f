/*
 * Runs the base calculation for a two-element connection held in PileCapsData, through virtual
 * methods that derived classes can replace. Calculate runs four steps in turn and logs each
 * failure without stopping the rest: the element 1 check, the element 2 check,
 * GetWspolczynnikWytezenia and the geometry check. Each element check combines a net area from
 * CalculateANetto with a tension stress and a shear stress. The shear stress rests on the largest
 * cumulative shear of a connector group. CalculateGeometry sets spacing minimums, rebuilds the
 * connector grid and keeps N equal to the active connector count. Several steps read nsp, Fmdmax,
 * FvRkH or nb from data.Results.Common, so whatever writes those must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BIMCommonUtils;
using BIMCommonUtils.Logger;
using EC7.Common.Connectors;
using EC7.Common.Elements;
using EC7.Common.Results;
using EC7.Common.ViewerElements;
using EC7.Enums;

namespace EC7.Models
{
    using ErrorMessages = EC7.Properties.Resources;

    public partial class BaseCalculations
    {
        /// <summary>
        /// Calculate and ValidateGeometry report failures and data errors through this logger
        /// instead of throwing.
        /// </summary>
        protected Logger Log;

        public BaseCalculations()
        {
            Log = new Logger();
        }

        public virtual void CalculateForces(PileCapsData data)
        {

        }

        /// <summary>
        /// Drops null entries and keeps the order, so GetMaxValue and GetMinValue scan only real
        /// values.
        /// </summary>
        private List<double> GetListPodstawowa(List<double?> values)
        {
            var listAsDouble = new List<double>();
            foreach (var item in values)
            {
                if (item.HasValue)
                {
                    listAsDouble.Add(item.Value);
                }
            }
            return listAsDouble;
        }

        /// <summary>
        /// Returns the largest non-null value, or null when the list holds none. Example: {null,
        /// 40, 80} gives 80, and {null, null} gives null. CalculateA relies on that null to leave a
        /// MinValue unchanged.
        /// </summary>
        public double? GetMaxValue(List<double?> listOfValues)
        {
            List<double> doubleList = GetListPodstawowa(listOfValues);

            double? maxValue=null;

            if (doubleList.Count > 0)
            {
                maxValue = doubleList[0];

                for (int i = 1; i < doubleList.Count; i++)
                    if (doubleList[i] > maxValue && maxValue != null) maxValue = doubleList[i];
            }
            else maxValue = null;
            return maxValue;
        }

        /// <summary>
        /// Mirror of GetMaxValue for the smallest non-null value; {null, 40, 80} gives 40.
        /// </summary>
        public double? GetMinValue(List<double?> listOfValues)
        {
            List<double> doubleList = GetListPodstawowa( listOfValues);

            double? minValue = null;

            if (doubleList.Count > 0)
            {
                minValue = doubleList[0];

                for (int i = 1; i < doubleList.Count; i++)
                    if (doubleList[i] < minValue && minValue != null) minValue = doubleList[i];
            }
            else minValue = null;
            return minValue;
        }

        /// <summary>
        /// Compares FaxRkFactor with the remainder value − FaxRkFactor. Above a ratio of 0.25 the
        /// result is 1.25 times the remainder; otherwise value comes back unchanged. Example: value
        /// 100 with FaxRkFactor 30 gives 30 / 70 ≈ 0.43, so 1.25 × 70 = 87.5. With FaxRkFactor 10
        /// the ratio is about 0.11 and 100 is returned.
        /// </summary>
        protected double VerifyFvRk_x(double value, double FaxRkFactor)
        {
            double result;

            var powT_x2 = FaxRkFactor / (value - FaxRkFactor);

            if (ValueConversionUtils.Gt(powT_x2, 0.25))
                result = 1.25 * (value - FaxRkFactor);
            else
                result = value;

            return result;
        }

        /// <summary>
        /// Runs the steps in a fixed order, each in its own try block, so a failure is logged and
        /// the later steps still run. The order is element 1, element 2, WspolczynnikWytezenia,
        /// then the geometry check. A CalculationArgumentException is logged through its Item; any
        /// other exception is logged with a generic resource message and the connection identifier.
        /// </summary>
        public virtual void Calculate(PileCapsData data)
        {
            // The outer try with an empty catch swallows anything the inner handlers throw,
            // including failures while logging, so Calculate never throws to its caller.
            try
            {
                data.Results.InvalidateResults();

                try
                {
                    CalculateEl1Results(data);
                }
                catch (CalculationArgumentException e)
                {
                    Log.ADD(e.Item, false);
                }
                catch (Exception)
                {
                    Log.ERROR(String.Format(ErrorMessages.BaseElementError, ""), false, data.ConnectionIdentifier);
                }

                try
                {
                    CalculateEl2Results(data);
                }
                catch (CalculationArgumentException e)
                {
                    Log.ADD(e.Item, false);
                }
                catch (Exception)
                {
                    Log.ERROR(String.Format(ErrorMessages.BaseElementError, ""), false, data.ConnectionIdentifier);
                }

                try
                {
                    data.Results.WspolczynnikWytezenia = data.Results.GetWspolczynnikWytezenia();
                }
                catch (CalculationArgumentException e)
                {
                    Log.ADD(e.Item, false);
                }
                catch (Exception)
                {
                    Log.ERROR(ErrorMessages.BaseWytezenieError, false, data.ConnectionIdentifier);
                }

                try
                {
                    ValidateGeometry(data);
                }
                catch (CalculationArgumentException e)
                {
                    Log.ADD(e.Item, false);
                }
                catch (Exception)
                {
                    Log.ERROR(ErrorMessages.BaseValidationError, false, data.ConnectionIdentifier);
                }
            }
            catch (Exception)
            {
            }
        }

        private double CalculateConnectorForce(PileCapsData data, ConnectorLocation connector, ConnectorLocationsCollection connectors)
        {
            return 0;
        }

        /// <summary>
        /// Computes strength values for both elements with their own angles, alphaFd1 and alphaFd2;
        /// both use data.Elements[0].B as b1. It stores them in Results.Common with their ratio
        /// Betta = fh2k / fh1k, then calls CalculateNosnoscCharakterystyczna. In this base class
        /// that call throws, so the method completes only where that call is overridden.
        /// </summary>
        protected virtual void CalculateWytrzymaloscCharakterystycznaINosnoscCharakterystyczna(double alphaFd1, double alphaFd2, PileCapsData data, Element elementT1, Element elementT2)
        {
            WytrzymaloscCharakterystyczna el1, el2;
            double betta;

            el1 = CalculateWytrzymaloscCharakterystyczna(elementT1, data.Elements[0].Rok, data.Elements[1].Rok, data.Elements[0].B, data.ConnectionType, alphaFd1);
            el2 = CalculateWytrzymaloscCharakterystyczna(elementT2, data.Elements[0].Rok, data.Elements[1].Rok, data.Elements[0].B, data.ConnectionType, alphaFd2);
            betta = el2.fhik / el1.fhik;

            data.Results.Common.k190 = el1.ki90;
            data.Results.Common.k290 = el2.ki90;
            data.Results.Common.fh1k = el1.fhik;
            data.Results.Common.fh2k = el2.fhik;
            data.Results.Common.fh01k = el1.fh0ik;
            data.Results.Common.fh02k = el2.fh0ik;
            data.Results.Common.Betta = betta;

            CalculateNosnoscCharakterystyczna(data, elementT1);
        }

        /// <summary>
        /// Reads nb and FvRkH already stored in Results.Common, so CalculateFvRdHandNb, which
        /// writes nb, has to run first. nef = nb^0.9 × (A1 / 13D)^0.25, capped at nb, or forced to
        /// 1 when N2 is 1; it is also stored in Results.Common. The result is nef × KmodFactor ×
        /// FvRkH / (nb × YmConn). Example: nb = 4 and A1 = 13D give 4^0.9 ≈ 3.48, which stays below
        /// 4.
        /// </summary>
        protected virtual double CalculateFvRdHandNf(PileCapsData data)
        {
            double result, nef;

            nef = Math.Pow(data.Results.Common.nb, 0.9) * Math.Pow(data.ConnectionGeometry[0].A1.Value / (13 * data.ConnectionType.D), 0.25);

            if (ValueConversionUtils.ComplexEq(data.ConnectionGeneral.N2.Value, 1))
                data.Results.Common.nef = 1;
            else
                data.Results.Common.nef = Math.Min(data.Results.Common.nb, nef);

            result = data.Results.Common.nef * data.Forces.KmodFactor * data.Results.Common.FvRkH / (data.Results.Common.nb * data.GeneralElementInformation.YmConn);

            return result;
        }

        /// <summary>
        /// Force per connector. With one connector (N1 and N2 both 1), only the axial share N /
        /// (nsp × N) remains. Otherwise the moment MxForce + Mxad is spread through |Z| / sum of
        /// X2plusY2, multiplied by 10^3, and the axial share is added. nsp comes from
        /// Results.Common as already stored.
        /// </summary>
        protected virtual double CalculateFvRdHandNb(PileCapsData data)
        {
            double result = 0;
            double sumOfSquares = 0;

            ConnectorLocationsCollection connectorLocations = GetConnectorsInElementContext(data, data.Results.Element1, "Type1");

            // The sum takes every location in the collection, with no IsActive filter.
            foreach (ConnectorLocation connectorLocation in connectorLocations)
            {
                sumOfSquares += connectorLocation.X2plusY2;
            }

            ConnectorLocationsCollection.NbResult nbResult = connectorLocations.GetNb(data.ConnectionType.Ex, data.ConnectionType.Ez);

            if (ValueConversionUtils.ComplexEq(data.ConnectionGeneral.N1.Value, 1) && ValueConversionUtils.ComplexEq(data.ConnectionGeneral.N2.Value, 1))
            {
                result = data.Forces.NForce / (data.Results.Common.nsp * data.ConnectionGeneral.N.Value);
            }
            else
            {
                result = (data.Forces.MxForce + data.Forces.Mxad) * Math.Abs(nbResult.Z) /
                         (data.Results.Common.nsp * sumOfSquares) * Math.Pow(10, 3) +
                         data.Forces.NForce /
                         (data.Results.Common.nsp * data.ConnectionGeneral.N.Value);
            }

            // z1 and nb are stored in both branches, even though the single-connector result does
            // not use them; CalculateFvRdHandNf reads nb afterwards.
            data.Results.Common.z1 = Math.Abs(nbResult.Z);
            data.Results.Common.nb = nbResult.Count;

            return result;
        }

        /// <summary>
        /// Throws NotImplementedException naming the runtime type.
        /// </summary>
        protected virtual void CalculateNosnoscCharakterystyczna(PileCapsData data, Element elementT1)
        {
            throw new NotImplementedException($"Not used in {this.GetType()}");
        }

        /// <summary>
        /// Returns an all-zero result when element is not a BaseTimberElement or its material
        /// category matches no case. Plywood uses rhoE1 for either element. Wood and LVL pick rhoE1
        /// or rhoE2 by ElementIndex and reduce fh0ik by angle, which Math.Sin and Math.Cos take in
        /// radians. The board materials depend on D and b1 only.
        /// </summary>
        protected virtual WytrzymaloscCharakterystyczna CalculateWytrzymaloscCharakterystyczna(Element element, double rhoE1, double rhoE2, double b1,
            ConnectorType type, double angle)
        {
            WytrzymaloscCharakterystyczna result;
            BaseTimberElement el1;
            TimberElement el2;
            double myDensity;

            result = new WytrzymaloscCharakterystyczna();

            el1 = element as BaseTimberElement;
            if (el1 == null) return result;

            switch (el1.MaterialCategory)
            {
                case TimberMaterialEnum.plywood:
                    result.fhik = 0.11 * (1d - 0.01 * type.D) * rhoE1 * Math.Pow(10, 6);
                    break;
                case TimberMaterialEnum.Wood:
                case TimberMaterialEnum.LVL:
                    // Plate elements of wood or LVL get ki90 = 1.3 + 0.015D without looking at
                    // WoodType.
                    if (el1 is PlateTimberElement)
                    {
                        result.ki90 = 1.3 + 0.015 * type.D;
                    }
                    else
                    {
                        el2 = el1 as TimberElement;

                        // A wood type that is neither D (hardwood) nor C (softwood) falls to the 1.3
                        // factor, not the softwood 1.35.
                        if (el2.WoodType == WoodMaterialThermEnum.D)
                            result.ki90 = 0.9 + 0.015 * type.D;
                        else if (el2.WoodType != WoodMaterialThermEnum.C)
                            result.ki90 = 1.3 + 0.015 * type.D;
                        else
                            result.ki90 = 1.35 + 0.015 * type.D;
                    }

                    if (element.ElementIndex == "Type1")
                        myDensity = rhoE1;
                    else
                        myDensity = rhoE2;

                    // Example: D = 12, density 350, WoodType C and angle 0 give ki90 = 1.35 + 0.18
                    // = 1.53 and fh0ik = 0.082 × 0.88 × 350 × 10^6 ≈ 25.26 × 10^6, and fhik equals
                    // fh0ik. At angle π/2, fhik ≈ 25.26 × 10^6 / 1.53 ≈ 16.51 × 10^6.
                    result.fh0ik = 0.082 * (1d - 0.01 * type.D) * myDensity * Math.Pow(10, 6);
                    result.fh_alpha_ik = result.fh0ik / (result.ki90 * Math.Pow(Math.Sin(angle), 2) + Math.Pow(Math.Cos(angle), 2));
                    result.fhik = result.fh_alpha_ik;
                    break;
                case TimberMaterialEnum.OSB:
                case TimberMaterialEnum.particleboard:
                case TimberMaterialEnum.HB:
                case TimberMaterialEnum.MBH:
                case TimberMaterialEnum.MDF:
                    // Board materials: only fhik is set here, while ki90 and fh0ik stay 0.
                    result.fhik = 50 * Math.Pow(type.D, -0.6) * Math.Pow(b1, 0.2) * Math.Pow(10, 6);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Same steps as CalculateEl1Results, applied to Elements[1] and writing Results.Element2.
        /// The net area is taken with the hole pattern rotated by −ElementAngle. The tension test
        /// uses GetSecondElementNForces. The shear check works on the Type2 set, whose coordinates
        /// are rotated by −ElementAngle.
        /// </summary>
        public virtual void CalculateEl2Results(PileCapsData data)
        {
            BaseTimberElement el;
            ANetto aNetto;
            double kMod, ko;
            ElementResults results = data.Results.Element2;

            el = data.Elements[1] as BaseTimberElement;

            if (el == null) return;

            if (!results.UserDefinedAn)
            {
                aNetto = CalculateANetto(data.ConnectionType.Locations, data.ConnectionType.D + 1, el.H, el.B, el.L, -data.GeneralElementInformation.ElementAngle);
                results.An = aNetto.Area;
            }

            if (ValueConversionUtils.ComplexGt(GetSecondElementNForces(data), 0))
                results.stretchCapacityResult.Sigmat0d = Math.Abs(data.Forces.NForce) / results.An * Math.Pow(10, 6);
            else
                results.stretchCapacityResult.Sigmat0d = 0;

            kMod = 1;

            if (el.KlEnabled)
            {
                kMod = el.Kl;
            }

            ko = 1;

            results.stretchCapacityResult.ft0d = data.Forces.KmodFactor * kMod * ko * el.Ftk / el.Ym;

            if (!ValueConversionUtils.ComplexGt(GetSecondElementNForces(data), 0))
                results.stretchCapacityResult.Result = ConnectionResultEnum.NotApplicable;

            // Must run before the Tcd line, which reads the F1vVdmax and Nrmax it writes.
            CalculateMaxSilaScinajacaWzlaczu(data, results, "Type2");

            results.shearCapacityResult.Tcd = 3 * Math.Abs(results.shearCapacityResult.F1vVdmax) * Math.Pow(10, 6) /
                                              (2 * el.L * el.B * (el.H - results.shearCapacityResult.Nrmax * (data.ConnectionType.D + 1)));

            results.shearCapacityResult.Tbd = 3 * Math.Abs(GetAppropriateVzForce(data, "Type2")) * Math.Pow(10, 6) / (2 * el.L * el.B * el.H);

            results.shearCapacityResult.Td = Math.Max(results.shearCapacityResult.Tcd, results.shearCapacityResult.Tbd);

            results.shearCapacityResult.Fvd = data.Forces.KmodFactor * el.Fvk / el.Ym;
        }

        /// <summary>
        /// Hook for the axial force tested for the second element; the base class passes NForce
        /// through unchanged.
        /// </summary>
        protected virtual double GetSecondElementNForces(PileCapsData data)
        {
            return data.Forces.NForce;
        }

        /// <summary>
        /// Type1 returns the Locations collection object itself rather than a new one. Type2 builds
        /// a fresh collection with X and Z rotated by −ElementAngle. Any other index throws.
        /// </summary>
        protected virtual ConnectorLocationsCollection GetConnectorsInElementContext(PileCapsData data, ElementResults elementResult, string elementIdex)
        {

            ConnectorLocationsCollection connectorsLocation;

            if (elementIdex == "Type1")
            {
                return data.ConnectionType.Locations;
            }
            else if (elementIdex == "Type2")
            {
                connectorsLocation = new ConnectorLocationsCollection();
            }
            else
            {
                throw new Exception($"GetConnectorsInElementContext{elementIdex}");
            }


            foreach (ConnectorLocation item in data.ConnectionType.Locations)
            {
                // Each location goes into a new ConnectorLocation filled by Clone(item), and its X
                // and Z are then replaced by the rotated point, whose Y carries Z.
                ConnectorLocation connectorWithNewCoordinates = new ConnectorLocation(0, 0);
                connectorWithNewCoordinates.Clone(item);
                var position = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(new Point(connectorWithNewCoordinates.X, connectorWithNewCoordinates.Z),
                    -data.GeneralElementInformation.ElementAngle);
                connectorWithNewCoordinates.X = position.X;
                connectorWithNewCoordinates.Z = position.Y;
                connectorsLocation.Add(connectorWithNewCoordinates);
            }


            return connectorsLocation;
        }

        /// <summary>
        /// Finds the largest cumulative shear on groups of connectors that share an X value. It
        /// walks the groups inward from each end up to the offset Ex and keeps the side with the
        /// higher peak. It writes F1vVd (outermost group), xr1, kValue (groups taken), F1vVdmax,
        /// Nr1 and Nrmax into elementResult.shearCapacityResult. It returns without writing
        /// anything when there are no connectors or no groups.
        /// </summary>
        protected virtual void CalculateMaxSilaScinajacaWzlaczu(PileCapsData data, ElementResults elementResult, string elementIndex)
        {
            ConnectorLocationsCollection connectorsLocations = GetConnectorsInElementContext(data, elementResult, elementIndex);

            if (connectorsLocations.Count == 0) return;

            // GetDiscreteX groups connectors by X with a count per group. The loops below treat
            // group 0 as the left end and the last group as the right end.
            List<IdenticalXCount> discreteConnectorsLocations = connectorsLocations.GetDiscreteX();

            if (discreteConnectorsLocations.Count == 0) return;

            ShearCapacityResult shear = elementResult.shearCapacityResult;
            ConnectorType connectorType = data.ConnectionType;
            int firstCount = discreteConnectorsLocations[0].Count;

            // Single connector: its share of VzForce is firstCount × Vz / N, and every other field
            // takes its one-group value.
            if (ValueConversionUtils.ComplexEq(data.ConnectionGeneral.N1.Value, 1) && ValueConversionUtils.ComplexEq(data.ConnectionGeneral.N2.Value, 1))
            {
                shear.F1vVd = firstCount * data.Forces.VzForce / data.ConnectionGeneral.N.Value;
                shear.xr1 = discreteConnectorsLocations[0].X - connectorType.Ex;
                shear.kValue = 1;
                shear.F1vVdmax = shear.F1vVd;
                shear.Nr1 = 1;
                shear.Nrmax = 1;
                return;
            }

            // Each group adds count × (Rd − Hn). Rd = nsp × Fmdmax × |X − Ex| / R grows with
            // distance from Ex, while Hn = Vz / N is the same for every connector. nsp and Fmdmax
            // are read from Results.Common as already stored.
            double radius = connectorsLocations.CalculateR(connectorType.Ex, connectorType.Ez);
            double forceFactor = data.Results.Common.nsp * data.Results.Common.Fmdmax / radius;
            double Rd, Hn;

            Rd = forceFactor * Math.Abs(discreteConnectorsLocations[0].X - connectorType.Ex);
            Hn = 1 / data.ConnectionGeneral.N.Value * GetAppropriateVzForce(data, elementIndex);

            // Group 0 is always taken, even when it lies right of Ex, because the stop test starts
            // at index 1.
            double firstForce = firstCount * (Rd - Hn);

            List<double> leftForces = new List<double> { firstForce };
            List<double> leftCounts = new List<double> { firstCount };
            int lastLeftIndex = 0;

            // The left scan continues while X − Ex ≤ 0, so a group exactly at Ex still joins.
            // Example: Ex = Ez = 0, groups at X = −100, 0 and 100 with 2 connectors each,
            // forceFactor 0.1 and Hn 2. The sums are 2 × (10 − 2) = 16, then 16 + 2 × (0 − 2) =
            // 12, and the scan stops at 100. That gives leftMax 16, Nrmax 2 and kValue 2.
            for (int index = 1; index < discreteConnectorsLocations.Count; index++)
            {
                if (discreteConnectorsLocations[index].X - connectorType.Ex > 0) break;

                int count = discreteConnectorsLocations[index].Count;
                Rd = forceFactor * Math.Abs(discreteConnectorsLocations[index].X - connectorType.Ex);
                leftForces.Add(leftForces[index - 1] + count * (Rd - Hn));
                leftCounts.Add(count);
                lastLeftIndex = index;
            }

            double leftXr1 = discreteConnectorsLocations[0].X - connectorType.Ex;
            int leftKValue = lastLeftIndex + 1;
            double leftMax = leftForces.Max();
            int leftNr1 = firstCount;
            // Nrmax is the count of the first group whose running sum equals the maximum, found
            // with IndexOf.
            double leftNrmax = leftCounts[leftForces.IndexOf(leftMax)];

            // With no offset in either direction, only the left side is used.
            if (ValueConversionUtils.ComplexEq(connectorType.Ex, 0) && ValueConversionUtils.ComplexEq(connectorType.Ez, 0))
            {
                shear.F1vVd = firstForce;
                shear.xr1 = leftXr1;
                shear.kValue = leftKValue;
                shear.F1vVdmax = leftMax;
                shear.Nr1 = leftNr1;
                shear.Nrmax = leftNrmax;
                return;
            }

            int lastIndex = discreteConnectorsLocations.Count - 1;
            int lastCount = discreteConnectorsLocations[lastIndex].Count;

            Rd = forceFactor * Math.Abs(discreteConnectorsLocations[lastIndex].X - connectorType.Ex);

            double lastForce = lastCount * (Rd - Hn);

            List<double> rightForces = new List<double> { lastForce };
            List<double> rightCounts = new List<double> { lastCount };
            int rightKValue = 1;

            // The right scan mirrors the left one from the last group while X − Ex ≥ 0, and
            // rightKValue counts the groups taken.
            for (int index = discreteConnectorsLocations.Count - 2; index > -1; index--)
            {
                if (discreteConnectorsLocations[index].X - connectorType.Ex < 0) break;

                int count = discreteConnectorsLocations[index].Count;
                Rd = forceFactor * Math.Abs(discreteConnectorsLocations[index].X - connectorType.Ex);
                rightForces.Add(rightForces[rightForces.Count - 1] + count * (Rd - Hn));
                rightCounts.Add(count);
                rightKValue++;
            }

            double rightXr1 = discreteConnectorsLocations[lastIndex].X - connectorType.Ex;
            double rightMax = rightForces.Max();
            int rightNr1 = lastCount;
            double rightNrmax = rightCounts[rightForces.IndexOf(rightMax)];

            // The side with the higher peak wins; on a tie the left side is kept.
            if (rightMax > leftMax)
            {
                shear.F1vVd = lastForce;
                shear.xr1 = rightXr1;
                shear.kValue = rightKValue;
                shear.F1vVdmax = rightMax;
                shear.Nr1 = rightNr1;
                shear.Nrmax = rightNrmax;
            }
            else
            {
                shear.F1vVd = firstForce;
                shear.xr1 = leftXr1;
                shear.kValue = leftKValue;
                shear.F1vVdmax = leftMax;
                shear.Nr1 = leftNr1;
                shear.Nrmax = leftNrmax;
            }
        }

        /// <summary>
        /// Hook for the shear force per element index; the base class ignores index.
        /// </summary>
        public virtual double GetAppropriateVzForce(PileCapsData data, string index)
        {
            return data.Forces.VzForce;
        }

        /// <summary>
        /// Checks the first element for tension on the net section and for shear, writing into
        /// Results.Element1. It returns early when Elements[0] is not a BaseTimberElement, leaving
        /// those results as they were.
        /// </summary>
        public virtual void CalculateEl1Results(PileCapsData data)
        {
            BaseTimberElement el;
            ANetto aNetto;
            double kMod, ko;
            ElementResults results = data.Results.Element1;

            el = data.Elements[0] as BaseTimberElement;

            if (el == null) return;

            // An is recomputed only when it is not user defined. Holes are D + 1 wide, the
            // element's H, B and L serve as width, thickness and multiplier, and no rotation is
            // applied.
            if (!results.UserDefinedAn)
            {
                aNetto = CalculateANetto(data.ConnectionType.Locations, data.ConnectionType.D + 1, el.H, el.B, el.L, 0);
                results.An = aNetto.Area;
            }

            // The tension stress |N| / An × 10^6 is computed only for positive N; otherwise it is
            // 0 and the result below becomes NotApplicable.
            if (ValueConversionUtils.ComplexGt(data.Forces.NForce, 0))
                results.stretchCapacityResult.Sigmat0d = Math.Abs(data.Forces.NForce) / results.An * Math.Pow(10, 6);
            else
                results.stretchCapacityResult.Sigmat0d = 0;

            kMod = 1;

            if (el.KlEnabled)
            {
                kMod = el.Kl;
            }

            ko = 1;

            // kMod is Kl when KlEnabled and 1 otherwise, and ko is fixed at 1. Example: KmodFactor
            // 0.8, Kl off, Ftk 14 and Ym 1.3 give about 8.62.
            results.stretchCapacityResult.ft0d = data.Forces.KmodFactor * kMod * ko * el.Ftk / el.Ym;

            if (!ValueConversionUtils.ComplexGt(data.Forces.NForce, 0))
                results.stretchCapacityResult.Result = ConnectionResultEnum.NotApplicable;

            CalculateMaxSilaScinajacaWzlaczu(data, results, "Type1");

            // Tcd uses the height reduced by Nrmax holes of D + 1, Tbd uses the full section, and
            // Td keeps the larger. Example: F1vVdmax 10, L 1, B 50, H 200, Nrmax 2 and D 12 give
            // Tcd = 30 × 10^6 / (2 × 50 × 174) ≈ 1724.
            results.shearCapacityResult.Tcd = 3 * Math.Abs(results.shearCapacityResult.F1vVdmax) * Math.Pow(10, 6) /
                                              (2 * el.L * el.B * (el.H - results.shearCapacityResult.Nrmax * (data.ConnectionType.D + 1)));

            results.shearCapacityResult.Tbd = 3 * Math.Abs(GetAppropriateVzForce(data, "Type1")) * Math.Pow(10, 6) / (2 * el.L * el.B * el.H);

            results.shearCapacityResult.Td = Math.Max(results.shearCapacityResult.Tcd, results.shearCapacityResult.Tbd);

            results.shearCapacityResult.Fvd = data.Forces.KmodFactor * el.Fvk / el.Ym;
        }

        /// <summary>
        /// Order matters. Spacing minimums come first, then the N hooks run with N notifications
        /// off. The locations are rebuilt and N is set to the active connector count without
        /// notification, and only then do notifications come back on. SetDefaultValues is cleared
        /// at the end.
        /// </summary>
        public virtual void CalculateGeometry(PileCapsData data)
        {
            CalculateA(data);

            CalculateN(data);

            data.ConnectionGeneral.EnableNNotification = false;

            SetDefaultValueN(data);

            // CalculateConnectorsLocations may pass back this same Locations collection, already
            // cleared, when no count or spacing is positive.
            data.ConnectionType.Locations.AddCollection(CalculateConnectorsLocations(data));

            data.ConnectionGeneral.SetNvalueWithoutNotification(data.ConnectionType.Locations.ActiveCount());

            data.ConnectionGeneral.EnableNNotification = true;

            data.SetDefaultValues = false;
        }

        protected void VerifyGeometry(PileCapsData data)
        {
            ValidateGeometry(data);
        }

        /// <summary>
        /// Returns 2 when the product of the two elements' L values exceeds 1, otherwise 1; L
        /// values 1 and 1 give 1, and 1 and 2 give 2.
        /// </summary>
        protected virtual int CalculateShearPlates(PileCapsData data)
        {
            int result;

            result = 1;

            if (data.Elements[0].L * data.Elements[1].L > 1)
            {
                result = 2;
            }

            return result;
        }

        /// <summary>
        /// Lays out n2 columns spaced a1 along X and n1 rows spaced a2 along Z, centred on Z = 0
        /// and on X = (a32 − a3) / 2. Example: n2 = 3, a1 = 60, a3 = 80 and a32 = 100 give startX =
        /// (−120 + 100 − 80) / 2 = −50, so the columns sit at −50, 10 and 70.
        /// </summary>
        public virtual ConnectorLocationsCollection CalculateConnectorsLocations(PileCapsData data)
        {
            double a1, a2, a3, a32, n1, n2;
            bool isStaggered;
            CommonPlateConnectorGeometry el1;
            ConnectorLocationsCollection result;

            a2 = data.ConnectionGeometry[0].A2.Value;
            a1 = data.ConnectionGeometry[0].A1.Value;
            n1 = data.ConnectionGeneral.N1.Value;
            isStaggered = data.ConnectionGeneral.SetType == PileSetTypeEnum.PRZESTAWIONY;
            n2 = data.ConnectionGeneral.N2.Value;
            a3 = data.ConnectionGeometry[0].A3.Value;
            a32 = 0;

            // a32 stays 0 when the geometry is not a CommonPlateConnectorGeometry.
            el1 = data.ConnectionGeometry[0] as CommonPlateConnectorGeometry;

            if (el1 != null)
            {
                a32 = el1.A32.Value;
            }

            // A new collection is built if any count or spacing is positive; otherwise the current
            // Locations are cleared and returned.
            if (n1 > 0 || n2 > 0 || a1 > 0 || a2 > 0 || a3 > 0 || a32 > 0)
            {
                result = new ConnectorLocationsCollection();

                double startX = (-(n2 - 1) * a1 + a32 - a3) / 2;
                double startZ = -(n1 - 1) * a2 / 2;

                for (int column = 0; column < n2; column++)
                {
                    for (int row = 0; row < n1; row++)
                    {
                        // isStaggered skips cells whose row and column have the same parity. With
                        // 2 rows and 3 columns it keeps (column 0, row 1), (column 1, row 0) and
                        // (column 2, row 1).
                        if (isStaggered && ((row % 2 == 0) == (column % 2 == 0)))
                            continue;

                        result.Add(new ConnectorLocation(startX + column * a1, startZ + row * a2, column, row));
                    }
                }

                return result;
            }

            if (data.ConnectionType.Locations != null)
            {
                data.ConnectionType.Locations.Clear();
            }

            return data.ConnectionType.Locations;
        }

        /// <summary>
        /// Builds locations from GetConnectorLocationsData. It returns an empty collection when N1
        /// or N2 is invalid, and the cleared current Locations when no points come back. Otherwise
        /// it returns new locations shifted by CalculateConnectorsMoveLocations, rotated back about
        /// the origin by BackRotationInRad when that angle is not zero.
        /// </summary>
        public virtual ConnectorLocationsCollection CalculateConnectorsLocationsFromInputData(PileCapsData data)
        {
            ConnectorLocationsInputData inputData;
            List<Point> points, outres;
            ConnectorLocationsCollection result;

            inputData = data.GetConnectorLocationsData();

            result = new ConnectorLocationsCollection();

            if (!data.ConnectionGeneral.N1.IsValid || !data.ConnectionGeneral.N2.IsValid)
            {
                return result;
            }

            points = InteriorCalculateConnectorsLocations(inputData, out outres);

            if (points == null || points.Count <= 0)
            {
                if (data.ConnectionType.Locations != null)
                    data.ConnectionType.Locations.Clear();

                return data.ConnectionType.Locations;
            }

            for (int i = 0; i < points.Count; i++)
            {
                result.Add(new ConnectorLocation(points[i].X, points[i].Y, (int)outres[i].X, (int)outres[i].Y));
            }

            result = CalculateConnectorsMoveLocations(data, result);

            if (!ValueConversionUtils.ComplexEq(inputData.BackRotationInRad, 0))
            {
                result = result.RotateCoordinates(inputData.BackRotationInRad, 0, 0);
            }

            return result;
        }

        /// <summary>
        /// Shifts every X by A32 − A3 of the plate geometry, changing the given items in place.
        /// This happens only when RotationInRad is exactly π/2, since the angle test has no
        /// tolerance. Any other angle, missing input or empty list returns the collection
        /// unchanged, and a non-plate geometry gives a shift of 0.
        /// </summary>
        protected virtual ConnectorLocationsCollection CalculateConnectorsMoveLocations(PileCapsData data, ConnectorLocationsCollection connectorLocations)
        {
            ConnectorLocationsInputData inputData;
            CommonPlateConnectorGeometry plateGeometry;
            double deviation, angle;

            inputData = data.GetConnectorLocationsData();

            if (inputData == null || connectorLocations == null || connectorLocations.Count <= 0)
            {
                return connectorLocations;
            }

            deviation = 0;

            angle = inputData.RotationInRad;
            angle -= Math.PI / 2;

            if (angle != 0)
            {
                return connectorLocations;
            }

            if (data.ConnectionGeometry == null || data.ConnectionGeometry.Count() <= 0)
            {
                return connectorLocations;
            }

            plateGeometry = data.ConnectionGeometry[0] as CommonPlateConnectorGeometry;

            if (plateGeometry != null)
            {
                deviation = plateGeometry.A32.Value - plateGeometry.A3.Value;
            }

            foreach (ConnectorLocation item in connectorLocations)
            {
                item.X += deviation;
            }

            return connectorLocations;
        }

        /// <summary>
        /// Builds a grid centred on the origin: column i sits at (1 + 2i − columnCount) × stepWidth
        /// / 2, and row j is placed the same way with stepLength. For example, 3 columns at step 60
        /// give −60, 0 and 60. Returns null, with outputRowColumn null, when either count is zero
        /// or less.
        /// </summary>
        protected virtual List<Point> InteriorCalculateConnectorsLocations(ConnectorLocationsInputData inputData, out List<Point> outputRowColumn)
        {
            double columnCount, rowCount, stepWidth, stepLength, angle; bool isMiniPlate;

            outputRowColumn = null;

            columnCount = inputData.ColumnCount;
            rowCount = inputData.RowCount;
            stepWidth = inputData.DistanceBetweenColumnConnectors;
            stepLength = inputData.DistanceBetweenRowConnectors;
            angle = inputData.RotationInRad;

            if (columnCount > 0 && rowCount > 0)
            {
                List<Point> result = new List<Point>();

                outputRowColumn = new List<Point>();

                // angle is measured from π/2, so at RotationInRad = π/2 it is 0 and points are
                // plain (left, top). At other angles X = left / cos(angle) − top × tan(angle)
                // slants each column, while Y stays top.
                angle = angle - Math.PI / 2;

                isMiniPlate = false;

                // For the PRZESTAWIONY set type the row step is halved. Only cells whose row and
                // column share parity are kept, with the row counted from the far end when angle
                // is 0.
                if (inputData.PileCapsGeneral != null && inputData.PileCapsGeneral.SetType == PileSetTypeEnum.PRZESTAWIONY)
                {
                    isMiniPlate = true;
                    stepLength = stepLength / 2;
                }

                for (int i = 0; i < columnCount; i++)
                {
                    double left = (1 + 2 * i - columnCount) * stepWidth / 2;

                    for (int j = 0; j < rowCount; j++)
                    {
                        double top = (1 + 2 * j - rowCount) * stepLength / 2;

                        double j2 = angle == 0 ? (rowCount - j - 1) : j;

                        if (isMiniPlate == false || (j2 % 2 == 0 && i % 2 == 0) || (!(j2 % 2 == 0) && !(i % 2 == 0)))
                        {
                            result.Add(new Point(left / Math.Cos(angle) - top * Math.Tan(angle), top));

                            // outputRowColumn holds (j, i) for each kept point in the same order
                            // as the result list, so the two lists can be read by index.
                            outputRowColumn.Add(new Point(j, i));
                        }
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Scales force by the point's distance from the origin divided by the root of the summed
        /// squared distances of the active connectors. Returns 0 when that sum is 0. Example:
        /// active connectors at X = ±100, Z = 0 give √20000 ≈ 141.4, so force 1000 at point (100,
        /// 0) gives about 707.
        /// </summary>
        private double CalculateForceAtPoint(double force, ConnectorLocationsCollection connectors, Point point)
        {
            double result;

            result = connectors.Where(item => item.IsActive).Sum(item => item.X * item.X + item.Z * item.Z);

            if (result == 0)
            {
                return 0;
            }

            result = force / Math.Sqrt(result);

            return result * Math.Sqrt(point.X * point.X + point.Y * point.Y);
        }

        /// <summary>
        /// Adds three vectors and returns the direction of their sum relative to angle. The along
        /// part points at angle, or opposite for a negative force, and the across part at angle +
        /// π/2 or + 3π/2. The moment part is perpendicular to the point's radius, turned −π/2 for a
        /// non-negative moment and +π/2 otherwise. Example: angle 0, forceAlong 1, forceAcross 1
        /// and no moment give π/4.
        /// </summary>
        private double CalculateResultantAngle(double forceAlong, double forceAcross, double forceMoment, Point point, double angle)
        {
            double alongAngle, acrossAngle, pointAngle, momentAngle, result;
            Point resultPoint;

            alongAngle = forceAlong >= 0 ? angle : angle + Math.PI;

            if (forceAcross >= 0)
                acrossAngle = angle + Math.PI / 2;
            else
                acrossAngle = angle + Math.PI * 3 / 2;

            pointAngle = Math.Atan2(point.Y, point.X);

            if (pointAngle < 0)
                pointAngle += Math.PI * 2;

            if (forceMoment >= 0)
                momentAngle = pointAngle - Math.PI / 2;
            else
                momentAngle = pointAngle + Math.PI / 2;

            if (momentAngle < 0)
                momentAngle += Math.PI * 2;

            forceAlong = Math.Abs(forceAlong);
            forceAcross = Math.Abs(forceAcross);
            forceMoment = Math.Abs(forceMoment);

            resultPoint = new Point(forceAlong * Math.Cos(alongAngle) + forceAcross * Math.Cos(acrossAngle) + forceMoment * Math.Cos(momentAngle),
                                    forceAlong * Math.Sin(alongAngle) + forceAcross * Math.Sin(acrossAngle) + forceMoment * Math.Sin(momentAngle));

            result = Math.Atan2(resultPoint.Y, resultPoint.X);

            // The result is not normalised, so it can lie anywhere from −π − angle to π − angle.
            result -= angle;

            return result;
        }

        public virtual void CalculateFinalResults(PileCapsData data)
        {
        }

        /// <summary>
        /// Every IsValid call runs, because &amp;= on bool does not short-circuit. Any false result
        /// sets GeometryControl to Error and logs a data error with the connection identifier.
        /// </summary>
        public virtual void ValidateGeometry(PileCapsData data)
        {
            var varCorrect = true;

            // foreach casts each ConnectionGeometry item to IVerifyAble, so an item that does not
            // implement it throws InvalidCastException.
            foreach (IVerifyAble connector in data.ConnectionGeometry)
            {
                varCorrect &= connector.IsValid();
            }

            varCorrect &= data.ConnectionType.IsValid();

            varCorrect &= data.ConnectionGeneral.IsValid();

            if (varCorrect)
            {
                data.Results.GeometryControl = ConnectionResultEnum.Success;
            }
            else
            {
                data.Results.GeometryControl = ConnectionResultEnum.Error;

                Log.DATAERROR(ErrorMessages.AValueError, true, data.ConnectionIdentifier);
            }
        }

        /// <summary>
        /// Scans a horizontal line from minY in searchStep steps while it stays below maxY. For
        /// each hole whose centre lies less than D from the line it adds √(D² − d²), then returns
        /// the largest sum and its y. For a row whose points share one Y the loop runs once at that
        /// Y and each hole adds about D, so 3 holes of 13 give 39. yForMinHoleLocation stays maxY
        /// if no sum exceeds 0. holePoints must not be empty, since Min and Max throw on an empty
        /// sequence.
        /// </summary>
        static double CalculateMaxHolesWidth(List<Point> holePoints, double holeDiameter,
            double searchStep, out double yForMinHoleLocation)
        {
            double minY = holePoints.Min(a => a.Y);
            double maxY = holePoints.Max(a => a.Y);

            double result = 0;
            double y = minY;
            double lastY = maxY;

            do
            {
                double net = 0;
                foreach (Point point in holePoints)
                {
                    double d = Math.Abs(point.Y - y);
                    if (d < holeDiameter)
                    {
                        net += Math.Sqrt(holeDiameter * holeDiameter - d * d);
                    }
                }
                if (net > result)
                {
                    result = net;
                    lastY = y;
                }
                y += searchStep;
            }
            while (y < maxY);

            yForMinHoleLocation = lastY;

            return result;
        }

        /// <summary>
        /// Net area = thickness × amount × (width − hole width on the weakest line). Holes are
        /// grouped into rows by rotated Y, and the row with the most holes is the main row. When a
        /// neighbouring row does not line up in X with the main row, the wider of the neighbours
        /// within 200 of it is added.
        /// </summary>
        public virtual ANetto CalculateANetto(
            ConnectorLocationsCollection connectorsLocations,
            double connectorDiameter,
            double elementWidth,
            double elementThickness,
            double elementAmount,
            double rotationInRad)
        {
            double tolerance, searchStep, holesWidth, holesLocation, minimumAreaLocation;
            double previousHolesWidth = 0, nextHolesWidth = 0, previousLocation = 0, nextLocation = 0;
            double mainRowY = 0;
            bool isHoleLocationAsAxial = true;
            int maxRowCount = 0, mainRowIndex;
            ANetto aNetto;
            List<Point> points, mainRow, previousRow, nextRow;

            tolerance = Constants.DoublePrecissionDeltaInDoubleComparsion;

            // Thickness is multiplied by elementAmount up front, so every area below uses the
            // product.
            elementThickness *= elementAmount;

            aNetto = new ANetto(0, true, 0);

            // A null collection throws, an empty one gives the gross area, and a single location
            // gives (width − diameter) × thickness with its Z as location, whether or not it is
            // active.
            if (connectorsLocations == null) throw new ArgumentOutOfRangeException();

            if (connectorsLocations.Count == 0)
            {
                aNetto.Area = elementWidth * elementThickness;
                return aNetto;
            }

            if (connectorsLocations.Count == 1)
            {
                aNetto.MinimumAreaLocation = connectorsLocations[0].Z;
                aNetto.Area = (elementWidth - connectorDiameter) * elementThickness;
                return aNetto;
            }

            points = new List<Point>();

            foreach (ConnectorLocation connector in connectorsLocations)
            {
                // Inactive connectors are left out. Each point is built as (Z, X) and rotated by
                // rotationInRad, and near-zero coordinates are snapped to 0.
                if (!connector.IsActive) continue;

                Point rotatedPoint = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(new Point(connector.Z, connector.X), rotationInRad);

                if (ValueConversionUtils.ComplexEq(rotatedPoint.X, 0)) rotatedPoint.X = 0;
                if (ValueConversionUtils.ComplexEq(rotatedPoint.Y, 0)) rotatedPoint.Y = 0;

                points.Add(rotatedPoint);
            }

            // Sorting by Y makes each row a contiguous run, which lets mainRowIndex − 1 and
            // mainRowIndex + maxRowCount land in the neighbouring rows.
            points.Sort((first, second) => first.Y.CompareTo(second.Y));

            // The main row is the Y value shared, within tolerance, by the most points. On a tie
            // the lowest Y wins, because only a larger count replaces it.
            for (int index = 0; index < points.Count; index++)
            {
                double rowY = points[index].Y;
                int rowCount = points.Count(item => item.Y > rowY - tolerance && item.Y < rowY + tolerance);

                if (rowCount > maxRowCount)
                {
                    maxRowCount = rowCount;
                    mainRowY = rowY;
                }
            }

            mainRowIndex = points.FindIndex(item => item.Y > mainRowY - tolerance && item.Y < mainRowY + tolerance);
            mainRow = points.Where(item => item.Y > mainRowY - tolerance && item.Y < mainRowY + tolerance).ToList();
            previousRow = new List<Point>();
            nextRow = new List<Point>();

            // The previous row is checked first. If any of its X values has no match in the main
            // row, isHoleLocationAsAxial becomes false, the next row is not examined and nextRow
            // stays empty.
            if (mainRowIndex > 0)
            {
                double previousRowY = points[mainRowIndex - 1].Y;
                previousRow = points.Where(item => item.Y > previousRowY - tolerance && item.Y < previousRowY + tolerance).ToList();

                foreach (Point previousPoint in previousRow)
                {
                    if (mainRow.FindIndex(item => item.X > previousPoint.X - tolerance && item.X < previousPoint.X + tolerance) == -1)
                    {
                        isHoleLocationAsAxial = false;
                        break;
                    }
                }
            }

            if (isHoleLocationAsAxial && mainRowIndex + maxRowCount < points.Count)
            {
                double nextRowY = points[mainRowIndex + maxRowCount].Y;
                nextRow = points.Where(item => item.Y > nextRowY - tolerance && item.Y < nextRowY + tolerance).ToList();

                foreach (Point nextPoint in nextRow)
                {
                    if (mainRow.FindIndex(item => item.X > nextPoint.X - tolerance && item.X < nextPoint.X + tolerance) == -1)
                    {
                        isHoleLocationAsAxial = false;
                        break;
                    }
                }
            }

            searchStep = connectorDiameter / 10;

            holesWidth = CalculateMaxHolesWidth(mainRow, connectorDiameter, searchStep, out holesLocation);

            minimumAreaLocation = holesLocation;

            // When the rows do not line up, the wider of the previous and next row widths is
            // added, each counted only if its location lies within 200 of the main row's. On a
            // tie, including both being 0, the next row's location is taken. Example: a main row
            // of 2 holes of 13 (26) and a previous row of 1 hole 40 away give 26 + 13 = 39.
            if (!isHoleLocationAsAxial)
            {
                if (previousRow.Count > 0)
                {
                    previousHolesWidth = CalculateMaxHolesWidth(previousRow, connectorDiameter, searchStep, out previousLocation);

                    if (200 - Math.Abs(minimumAreaLocation - previousLocation) < 0)
                        previousHolesWidth = 0;
                }

                if (nextRow.Count > 0)
                {
                    nextHolesWidth = CalculateMaxHolesWidth(nextRow, connectorDiameter, searchStep, out nextLocation);

                    if (200 - Math.Abs(nextLocation - minimumAreaLocation) < 0)
                        nextHolesWidth = 0;
                }

                if (previousHolesWidth > nextHolesWidth)
                {
                    holesWidth += previousHolesWidth;
                    minimumAreaLocation = previousLocation;
                }
                else
                {
                    holesWidth += nextHolesWidth;
                    minimumAreaLocation = nextLocation;
                }
            }

            // Example: width 200, thickness 50, amount 2 and hole width 39 give 100 × (200 − 39) =
            // 16100.
            aNetto.Area = elementThickness * (elementWidth - holesWidth);

            aNetto.IsHoleLocationAsAxial = isHoleLocationAsAxial;

            aNetto.MinimumAreaLocation = minimumAreaLocation;

            return aNetto;
        }
    }
}
