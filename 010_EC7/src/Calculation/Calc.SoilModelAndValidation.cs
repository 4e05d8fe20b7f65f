/*
 * Picks the soil layer in which the foundation base lies, and checks foundation geometry values
 * against load position for attribute-based validation. FLSoilLayer either returns the first layer
 * flagged as critical, or walks the layers adding their thicknesses until the running depth
 * reaches the formation level. The two public validators read the value under test plus sibling
 * values from the GeometryDataViewModel being validated, and they depend on the IsLoad flag. The
 * private helpers are inequality tests, each reduced to a signed margin compared with zero.
 */
using EC7.Models;
using EC7.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace EC7.Calculation
{
    using Resources = EC7.Properties;
    //здесь дополнительные методы и свойства работы со схемой
    public static partial class Calc
    {
        #region Public Classes
        public static class CalcSoilModel
        {

            /// <summary>
            /// Определение под какой строкой грунта заканчивается фундамент
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static SoilLayer FLSoilLayer(WorkModel model, bool CriticalLayer = false)
            {
                // Falls back to a new empty layer, which is what callers get when nothing matches:
                // no critical layer, or a formation level below the last layer.
                SoilLayer soilLayer = new SoilLayer();
                double sum = 0.0;
                if (CriticalLayer)
                {
                    foreach (var item in model.SoilModel.CollectionSoilLayer)
                    {
                        if (item.IsCriticalLayer)
                        {
                            soilLayer = item;
                            break;
                        }
                    }
                }
                else
                {
                    using (IEnumerator<SoilLayer> enumerator = model.SoilModel.CollectionSoilLayer.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            SoilLayer current = enumerator.Current;
                            sum += current.H;
                            // Depth is cumulative and compared by magnitude, so a formation level
                            // of -2.5 with layers H = 1.5 and 2.0 gives sums 1.5 and then 3.5 and
                            // picks the second layer. A level of exactly 1.5 stays in the first
                            // layer because the test is <=.
                            if (Math.Abs(model.SoilModel.FormationLevel_z) <= sum)
                            {
                                soilLayer = current;
                                break;
                            }
                        }
                    }
                }
                return soilLayer;
            }
        }
        public static partial class CalcGeometryModel
        {

            public static partial class GeometryValidation
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                public static ValidationResult IsLL1Valid(object value, ValidationContext validationContext)
                {
                    // Margin between the half size and the offset far edge of the load: size 2.0,
                    // load 1.0, eccentricity 0.4 gives 1.0 - 0.4 - 0.5 = 0.1, which passes.
                    // Eccentricity 0.6 gives -0.1, which fails.
                    Func<double, double, double, bool> isLoadInside =
                        (size, loadSize, eccentricity) => size / 2 - Math.Abs(eccentricity) - loadSize / 2 >= 0;
                    bool ValResult = false;

                    GeometryDataViewModel gm = validationContext.ObjectInstance as GeometryDataViewModel;
                    double l = 0.0;
                    double l1 = 0.0;
                    double exc = 0.0;

                    // When IsLoad is false, any value passes. A missing view model fails only when
                    // IsLoad is true.
                    if (IsLoad)
                    {
                        if (gm == null)
                        {
                            ValResult = false;
                        }
                        else if ((gm.Type == SelectionTypes.CircPadOne) || (gm.Type == SelectionTypes.PadTwo)
                            || (gm.Type == SelectionTypes.PadOne) || (gm.Type == SelectionTypes.Strip))
                        {
                            ValResult = true;
                        }
                        else
                        {
                            // The member being validated supplies the incoming value, because the
                            // view model may still hold the old one. The other two inputs come
                            // from the model. An unmatched member name leaves all three at zero,
                            // which passes the check.
                            string memberName = validationContext.MemberName;
                            if (memberName == Resources.Resources.FormationLevel)
                            {
                                // The (double) casts require value to be a boxed double; any other
                                // type throws InvalidCastException.
                                l1 = (double)value;
                                l = gm.L;
                                exc = gm.ex1;
                            }
                            else if (memberName == Resources.Resources.Ex1_1)
                            {
                                l = (double)value;
                                l1 = gm.L1;
                                exc = gm.ex1;
                            }
                            else if (memberName == Resources.Resources.Ex1)
                            {
                                exc = (double)value;
                                l1 = gm.L1;
                                l = gm.L;
                            }

                            ValResult = isLoadInside(l, l1, exc);
                            // A negative size or load size fails even when the margin is positive.
                            if (l < 0 || l1 < 0)
                            {
                                ValResult = false;
                            }
                        }
                    }
                    else
                    {
                        ValResult = true;
                    }

                    if (ValResult)
                        return ValidationResult.Success;
                    return new ValidationResult(Properties.Resources.Validation_AreaOutsideFoundation, new[] { validationContext.MemberName });
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public static ValidationResult IshValid(object value, ValidationContext validationContext)
                {
                    bool ValResult = false;
                    GeometryDataViewModel gm = validationContext.ObjectInstance as GeometryDataViewModel;
                    double ex1 = 0.0;

                    // Success without any check only when there is no load and no view model.
                    if (!IsLoad && gm == null)
                    {
                        ValResult = true;
                    }
                    else
                    {
                        // Only FormationLevel is actually tested. For any other member ex1 stays 0
                        // and the value passes, so a value fails only if it is negative.
                        if (validationContext.MemberName == Resources.Resources.FormationLevel)
                        {
                            ex1 = (double)value;
                        }

                        if (ex1 < 0)
                        {
                            ValResult = false;
                        }
                        else
                        {
                            ValResult = true;
                        }
                    }

                    if (ValResult)
                        return ValidationResult.Success;
                    return new ValidationResult(Properties.Resources.Validation_AreaOutsideFoundation, new[] { validationContext.MemberName });
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                private static bool IsCornerInsideCircle(double radius, double ex, double length, double ey, double width)
                {
                    // Distance from the circle centre to the far corner of a rectangle shifted by
                    // ex and ey: radius 1, lengths 1.2 by 1.2 and no shift gives sqrt(0.36 + 0.36)
                    // ≈ 0.849, inside.
                    double val = (Math.Sqrt(Math.Pow(Math.Abs(ex) + (length / 2), 2) + Math.Pow(Math.Abs(ey) + (width / 2), 2)));
                    if ((radius - val) >= 0)
                        return true;
                    return false;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                private static bool IsEdgeInside(double size, double offset, double loadSize, bool positive)
                {
                    // The positive flag picks which side the offset counts toward. Size 2, offset
                    // -0.5 and load 1 with positive true gives 1 - 0.5 - 0.5 = 0, which passes on
                    // the boundary.
                    double val = (positive ? 1 : -1) * offset - loadSize / 2;
                    if ((size / 2 + val) >= 0)
                        return true;
                    return false;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                private static bool IsInsideNegativeSide(double size, double offset, double loadSize)
                {
                    // Same test as IsEdgeInside with positive false.
                    double val = -(offset + loadSize / 2);
                    if ((size / 2 + val) >= 0)
                        return true;
                    return false;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                private static bool IsOffsetWithinBounds(double size, double loadSize, double shift, double offset, double otherLoadSize)
                {
                    // Fits a load of otherLoadSize at offset inside the span left after the first
                    // load's half width and the shift.
                    if ((size - loadSize / 2 + shift - offset - otherLoadSize / 2) >= 0)
                        return true;
                    return false;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                private static bool IsNotLess(double value, double limit)
                {
                    // Written as a difference against zero, so a NaN on either side yields false,
                    // like every other helper here.
                    if ((value - limit) >= 0)
                        return true;
                    return false;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                private static bool IsLoadInside(double size, double loadSize, double eccentricity)
                {
                    // Signed eccentricity is folded by Math.Abs, so the load is checked against
                    // whichever edge it moves toward.
                    if ((size / 2 - Math.Abs(eccentricity) - loadSize / 2) >= 0)
                        return true;
                    return false;
                }
            }
        }
        #endregion
    }
}
