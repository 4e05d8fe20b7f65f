/*
 * Custom validation methods for the fields of a GeometryDataViewModel, split into a
 * length-direction check and a width-direction check. Each method takes the value being validated
 * and uses the context's MemberName to decide which geometry member it replaces. It reads the
 * other dimensions and offsets from the view model and passes the set to a cached geometric
 * predicate. When IsLoad is false or the type is CircPadOne, the check is skipped. A negative
 * overall length or width always fails, and any failure returns a resource message tied to the
 * validated member.
 */
using EC7.Data;
using EC7.ViewModels;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;


namespace EC7.Calculation
{
    public static partial class Calc 
    {
        public static partial class CalcGeometryModel
        {
            public static partial class GeometryValidation
            {
                /// <summary>
                /// Cached delegate to IsEdgeInside, taking length, offset, pad length and a flag;
                /// stays null until the first IsLValid call creates it.
                /// </summary>
                private static Func<double, double, double, bool, bool> isEdgeInsideFunc;
                /// <summary>
                /// Cached delegate to IsInsideNegativeSide, taking width, offset and pad width;
                /// created on the first IsBValid call.
                /// </summary>
                private static Func<double, double, double, bool> isInsideNegativeSideFunc;

                /// <summary>
                /// Validates the length-direction inputs (L, ex1, l1, ex2, l2). The incoming value
                /// is used in place of the matching member, so the check sees the proposed value
                /// before it is stored on the view model.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public static ValidationResult IsLValid(object value, ValidationContext validationContext)
                {
                    // The IsEdgeInside delegate is created once and cached in the static field,
                    // then reused on every call.
                    if (isEdgeInsideFunc == null)
                    {
                        isEdgeInsideFunc = new Func<double, double, double, bool, bool>(IsEdgeInside);
                    }
                    Func<double, double, double, bool, bool> func = isEdgeInsideFunc;
                    bool valid = false;
                    // The as-cast yields null when the validated object is not a
                    // GeometryDataViewModel.
                    GeometryDataViewModel geometry = validationContext.ObjectInstance as GeometryDataViewModel;
                    if (!IsLoad || geometry.Type == SelectionTypes.CircPadOne)
                    {
                        return ValidationResult.Success;
                    }
                    if (geometry != null)
                    {
                        // Strip-type geometries accept every value here, with no further checks.
                        if (geometry.Type == SelectionTypes.Strip || geometry.Type == SelectionTypes.StepStrip || geometry.Type == SelectionTypes.TrapezStrip)
                        {
                            valid = true;
                        }
                        else
                        {
                            double L = 0.0;
                            double offset1 = 0.0;
                            double l1 = 0.0;
                            double offset2 = 0.0;
                            double l2 = 0.0;
                            // For single-pad types the second pad's offset and length are not read
                            // and stay 0.0.
                            bool singlePad = geometry.Type == SelectionTypes.PadOne || geometry.Type == SelectionTypes.StepPadOne || geometry.Type == SelectionTypes.TrapezPadOne;
                            // If MemberName is null or matches none of the compared names, every
                            // input stays 0.0 and the outcome rests on the predicate alone.
                            string name = validationContext.MemberName;
                            if (name != null)
                            {
                                if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2694))
                                {
                                    // The unboxing cast requires a boxed double; any other runtime
                                    // type throws InvalidCastException.
                                    L = (double)value;
                                    offset1 = geometry.ex1;
                                    l1 = geometry.l1;
                                    if (!singlePad)
                                    {
                                        offset2 = geometry.ex2;
                                        l2 = geometry.l2;
                                    }
                                }
                                else if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2700))
                                {
                                    offset1 = (double)value;
                                    l1 = geometry.l1;
                                    L = geometry.L;
                                    if (!singlePad)
                                    {
                                        offset2 = geometry.ex2;
                                        l2 = geometry.l2;
                                    }
                                }
                                else if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2710))
                                {
                                    l1 = (double)value;
                                    offset1 = geometry.ex1;
                                    L = geometry.L;
                                    if (!singlePad)
                                    {
                                        offset2 = geometry.ex2;
                                        l2 = geometry.l2;
                                    }
                                }
                                else if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2718))
                                {
                                    // For a single pad, the value is stored in offset2, but the
                                    // single-pad check below never reads offset2.
                                    offset2 = (double)value;
                                    offset1 = geometry.ex1;
                                    l1 = geometry.l1;
                                    L = geometry.L;
                                    if (!singlePad)
                                    {
                                        l2 = geometry.l2;
                                    }
                                }
                                else if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2728))
                                {
                                    // For a single pad, the value is stored in l2, but the
                                    // single-pad check below never reads l2.
                                    l2 = (double)value;
                                    offset1 = geometry.ex1;
                                    l1 = geometry.l1;
                                    L = geometry.L;
                                    if (!singlePad)
                                    {
                                        offset2 = geometry.ex2;
                                    }
                                }
                            }
                            // Only the first pad is checked for a single pad, so values placed in
                            // offset2 or l2 have no effect there.
                            if (singlePad)
                            {
                                // The offset's sign is dropped, so ex1 = -0.4 and ex1 = 0.4 give
                                // the same result; the flag is false.
                                valid = func(L, Math.Abs(offset1), l1, false);
                            }
                            else
                            {
                                // With two pads, both must pass: the first uses its signed offset
                                // and flag true, the second uses its signed offset and flag false.
                                // If either fails, the result is invalid.
                                valid = func(L, offset1, l1, true) && func(L, offset2, l2, false);
                            }
                            // Runs after the predicate and overrides its result; L = 0.0 is not
                            // caught here.
                            if (L < 0.0)
                            {
                                valid = false;
                            }
                        }
                    }
                    if (valid)
                    {
                        return ValidationResult.Success;
                    }
                    // The member name is passed so the error attaches to the field being edited.
                    return new ValidationResult(Properties.Resources.Validation_AreaOutsideFoundation, new string[]
                    {
                        validationContext.MemberName
                    });
                }

                /// <summary>
                /// Validates the width-direction inputs (B, ey, b1, b2) the same way. The one
                /// offset ey is shared by both pads.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public static ValidationResult IsBValid(object value, ValidationContext validationContext)
                {
                    // The IsInsideNegativeSide delegate is created once and cached in the static field.
                    if (isInsideNegativeSideFunc == null)
                    {
                        isInsideNegativeSideFunc = new Func<double, double, double, bool>(IsInsideNegativeSide);
                    }
                    Func<double, double, double, bool> func = isInsideNegativeSideFunc;
                    bool valid = false;
                    GeometryDataViewModel geometry = validationContext.ObjectInstance as GeometryDataViewModel;
                    if (!IsLoad || geometry.Type == SelectionTypes.CircPadOne)
                    {
                        return ValidationResult.Success;
                    }
                    if (geometry != null)
                    {
                        double B = 0.0;
                        double offset = 0.0;
                        double b1 = 0.0;
                        double b2 = 0.0;
                        // Only two-pad types read b2; otherwise it stays 0.0 and is not used.
                        bool twoPads = geometry.Type == SelectionTypes.PadTwo || geometry.Type == SelectionTypes.StepPadTwo || geometry.Type == SelectionTypes.TrapezPadTwo;
                        string name = validationContext.MemberName;
                        if (name != null)
                        {
                            if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2736))
                            {
                                B = (double)value;
                                offset = geometry.ey;
                                b1 = geometry.b1;
                                if (twoPads)
                                {
                                    b2 = geometry.b2;
                                }
                            }
                            else if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2742))
                            {
                                offset = (double)value;
                                b1 = geometry.b1;
                                B = geometry.B;
                                if (twoPads)
                                {
                                    b2 = geometry.b2;
                                }
                            }
                            else if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2750))
                            {
                                b1 = (double)value;
                                offset = geometry.ey;
                                B = geometry.B;
                                if (twoPads)
                                {
                                    b2 = geometry.b2;
                                }
                            }
                            else if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2758))
                            {
                                // This branch reads no condition; for a single pad the value lands
                                // in b2, which the single-pad check ignores.
                                b2 = (double)value;
                                offset = geometry.ey;
                                b1 = geometry.b1;
                                B = geometry.B;
                            }
                        }
                        if (!twoPads)
                        {
                            // A single pad is checked with the absolute offset and its own width
                            // b1.
                            valid = func(B, Math.Abs(offset), b1);
                        }
                        else
                        {
                            // With two pads, only the wider pad is tested. For example, b1 = 0.8
                            // and b2 = 1.2 check 1.2 against B and |ey|, so the narrower pad needs
                            // no separate test.
                            valid = func(B, Math.Abs(offset), Math.Max(b1, b2));
                        }
                        // A negative overall width fails whatever the predicate returned.
                        if (B < 0.0)
                        {
                            valid = false;
                        }
                    }
                    if (valid)
                    {
                        return ValidationResult.Success;
                    }
                    // Same failure message as the length check, bound to the validated member
                    // name.
                    return new ValidationResult(Properties.Resources.Validation_AreaOutsideFoundation, new string[]
                    {
                        validationContext.MemberName
                    });
                }
            }
        }
    }
}
