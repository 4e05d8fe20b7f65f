/*
 * Checks the geometry of a circular single pad as its inputs are validated, and computes the
 * difference of two eccentricities. The shared IsLoad flag turns the check on. While it is set,
 * IsRValid runs only for a GeometryDataViewModel whose Type is CircPadOne. It takes radius, ex1,
 * l1, ey and b1 from the view model, with the member being validated taken from the proposed
 * value. It then asks IsCornerInsideCircle whether they fit together and rejects any negative
 * radius.
 */
using System;
using ViewModels = EC7.ViewModels;
using Models = EC7.Models;
using System.ComponentModel.DataAnnotations;
using VM = EC7.ViewModels;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcGeometryModel
        {
            /// <summary>
            /// Shared by every caller of IsRValid; while false, every value passes validation.
            /// </summary>
            private static bool _IsLoad;
            public static bool IsLoad { get { return _IsLoad; } set { _IsLoad = value; } }

            /// <summary>
            /// Returns ex2 minus ex1, for example ex1 = 0.2 and ex2 = 0.5 give 0.3.
            /// </summary>
            public static double e2ex1ex2ReCalc(Models.GeometryModel fr)
            {
                return -(fr.ex1) + fr.ex2;
            }

            public static partial class GeometryValidation
            {


                /// <summary>
                /// Metoda pomocnicza sprawdzająca poprawność danych wejściowycb2 widoku
                /// sprawdza poprawność za pomocą reguł/notacji wykorzystywanych walidacji danych wejściowych
                /// </summary>
                /// <param name="value">wartość walidowana</param>
                /// <param name="validationContext">Gets the object validation context</param>
                /// <returns>The validation result</returns>
                public static ValidationResult IsRValid(Object value, ValidationContext validationContext)
                {
                    // Wrapping IsCornerInsideCircle in a delegate fixes its signature at five doubles
                    // in and a bool out.
                    var func = new Func<double, double, double, double, double, bool>(IsCornerInsideCircle);

                    bool result = false;
                    VM.GeometryDataViewModel _gmd = validationContext.ObjectInstance as VM.GeometryDataViewModel;

                    // Pads of other types, and any validation while IsLoad is false, succeed
                    // without computing anything.
                    if (!IsLoad || _gmd.Type != VM.SelectionTypes.CircPadOne)
                    {
                        result = true;
                    }
                    else if (_gmd != null)
                    {
                        // The member name decides which of the five inputs comes from value rather
                        // than from the view model, because the property has not yet been assigned
                        // while it is validated.
                        string name = validationContext.MemberName;
                        // If the name matches no branch below, all five inputs stay 0 when they
                        // reach the check.
                        double radius = 0;
                        double ex1 = 0;
                        double l1 = 0;
                        double ey = 0;
                        double b1 = 0;

                        if (name == "UNREADABLE_STRING_2654")
                        {
                            radius = (double)value;
                            ex1 = _gmd.ex1;
                            l1 = _gmd.l1;
                            ey = _gmd.ey;
                            b1 = _gmd.b1;
                        }
                        else if (name == "UNREADABLE_STRING_2660")
                        {
                            radius = _gmd.R;
                            ex1 = (double)value;
                            l1 = _gmd.l1;
                            ey = _gmd.ey;
                            b1 = _gmd.b1;
                        }
                        else if (name == "UNREADABLE_STRING_2670")
                        {
                            radius = _gmd.R;
                            ex1 = _gmd.ex1;
                            l1 = (double)value;
                            ey = _gmd.ey;
                            b1 = _gmd.b1;
                        }
                        else if (name == "UNREADABLE_STRING_2678")
                        {
                            radius = _gmd.R;
                            ex1 = _gmd.ex1;
                            l1 = _gmd.l1;
                            ey = (double)value;
                            b1 = _gmd.b1;
                        }
                        else if (name == "UNREADABLE_STRING_2686")
                        {
                            radius = _gmd.R;
                            ex1 = _gmd.ex1;
                            l1 = _gmd.l1;
                            ey = _gmd.ey;
                            b1 = (double)value;
                        }

                        // The result depends on the proposed value and the current values of the
                        // other four inputs.
                        result = func.Invoke(radius, ex1, l1, ey, b1);
                        // A negative radius fails even when the corner check returns true.
                        if (radius < 0)
                            result = false;
                    }

                    // The error is bound to the validated member only, so the message shows on
                    // that field.
                    return result ? ValidationResult.Success : new ValidationResult(Properties.Resources.Validation_AreaOutsideFoundation, new[] { validationContext.MemberName });
                }
            }



        }
    }
}
