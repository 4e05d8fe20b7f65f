/*
 * Cross-field validators for geometry inputs. Each method has the (value, ValidationContext)
 * signature used by custom data-annotation validation. The member being validated takes its value
 * from value, and the related dimensions are read from the GeometryDataViewModel in
 * ObjectInstance. The combined values are passed to IsOffsetWithinBounds, IsNotLess or
 * IsLoadInside. The CircPadOne, PadTwo, PadOne and Strip types always pass. A missing view model,
 * or a failed check, returns an error keyed to the member's name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EC7.Properties;
using EC7.ViewModels;
using Math = System.Math;

namespace EC7.Calculation {
    using Resources = EC7.Properties.Resources;
  public static partial class Calc {
    public static partial class CalcGeometryModel {
      /// <summary>
      /// Validation methods for geometry module
      /// </summary>
      public static partial class GeometryValidation {
        /// <summary>
        /// L1 Validation
        /// </summary>
        public static ValidationResult IsL1Valid(object value, ValidationContext validationContext) {
          // The delegate's signature fixes the argument order: length, l1, l2, ex2, ex1.
          Func<double, double, double, double, double, bool> isValid = IsOffsetWithinBounds;
          var valid = false;
          // If ObjectInstance is not a GeometryDataViewModel, viewModel is null and valid stays
          // false, so the member reports an error.
          var viewModel = validationContext.ObjectInstance as GeometryDataViewModel;

          if (viewModel != null) {
            // These four types skip the offset check and succeed.
            switch (viewModel.Type) {
              case SelectionTypes.CircPadOne:
              case SelectionTypes.PadTwo:
              case SelectionTypes.PadOne:
              case SelectionTypes.Strip: {
                valid = true;
                break;
              }

              default: {
                double length = 0d;
                double l1 = 0d;
                double l2 = 0d;
                double ex2 = 0d;
                double ex1 = 0d;
                // Only StepPadTwo and TrapezPadTwo count as stepped. Other types reaching this
                // branch are checked on L and l1 alone.
                var stepped = viewModel.Type == SelectionTypes.StepPadTwo || viewModel.Type == SelectionTypes.TrapezPadTwo;

                // A member name matching no case leaves every dimension at zero, so the check runs
                // on zeros.
                switch (validationContext.MemberName) {
                  case nameof(GeometryDataViewModel.L):
                    // Unboxing throws if value is null or not a boxed double.
                    length = (double)value;
                    l1 = viewModel.l1;
                    if (stepped) {
                      l2 = viewModel.l2;
                      ex2 = viewModel.ex2;
                      ex1 = viewModel.ex1;
                    }
                    break;
                  case nameof(GeometryDataViewModel.l1):
                    l1 = (double)value;
                    length = viewModel.L;
                    if (stepped) {
                      l2 = viewModel.l2;
                      ex2 = viewModel.ex2;
                      ex1 = viewModel.ex1;
                    }
                    break;
                  case nameof(GeometryDataViewModel.l2):
                    l2 = (double)value;
                    l1 = viewModel.l1;
                    length = viewModel.L;
                    if (stepped) {
                      ex2 = viewModel.ex2;
                      ex1 = viewModel.ex1;
                    }
                    break;
                  case nameof(GeometryDataViewModel.ex2):
                    ex2 = (double)value;
                    l1 = viewModel.l1;
                    length = viewModel.L;
                    if (stepped) {
                      l2 = viewModel.l2;
                      ex1 = viewModel.ex1;
                    }
                    break;
                  case nameof(GeometryDataViewModel.ex1):
                    ex1 = (double)value;
                    l1 = viewModel.l1;
                    length = viewModel.L;
                    if (stepped) {
                      ex2 = viewModel.ex2;
                      l2 = viewModel.l2;
                    }
                    break;
                }

                // For example, a non-stepped type with L = 2 and l1 = 1.5 calls isValid(2, 1.5, 0,
                // 0, 0).
                valid = stepped ? isValid(length, l1, l2, ex2, ex1) : isValid(length, l1, 0d, 0d, 0d);
                // A negative length fails even when the helper accepts it.
                if (length < 0d) valid = false;

                break;
              }
            }
          }

          if (valid) return ValidationResult.Success;

          // Passing the member name attaches the message to the field that was validated.
          return new ValidationResult(Resources.Validation_AreaOutsideFoundation, new[] { validationContext.MemberName });
        }

        /// <summary>
        /// B1 Validation.
        /// </summary>
        public static ValidationResult IsB1Valid(object value, ValidationContext validationContext) {
          // IsNotLess receives the width first and then the dimension compared against it.
          Func<double, double, bool> isValid = IsNotLess;
          var valid = false;
          var viewModel = validationContext.ObjectInstance as GeometryDataViewModel;

          if (viewModel != null) {
            switch (viewModel.Type) {
              case SelectionTypes.CircPadOne:
              case SelectionTypes.PadTwo:
              case SelectionTypes.PadOne:
              case SelectionTypes.Strip: {
                valid = true;
                break;
              }

              default: {
                double width = 0d;
                double b1 = 0d;
                double b2 = 0d;
                // As in IsL1Valid, b2 takes part only for StepPadTwo and TrapezPadTwo.
                var stepped = viewModel.Type == SelectionTypes.StepPadTwo || viewModel.Type == SelectionTypes.TrapezPadTwo;

                switch (validationContext.MemberName) {
                  case nameof(GeometryDataViewModel.B):
                    width = (double)value;
                    b1 = viewModel.b1;
                    if (stepped) b2 = viewModel.b2;
                    break;
                  case nameof(GeometryDataViewModel.b1):
                    b1 = (double)value;
                    width = viewModel.B;
                    if (stepped) b2 = viewModel.b2;
                    break;
                  case nameof(GeometryDataViewModel.b2):
                    b2 = (double)value;
                    b1 = viewModel.b1;
                    width = viewModel.B;
                    break;
                }

                // Stepped types compare against the larger of b1 and b2. For example, b1 = 0.8 and
                // b2 = 1.2 give isValid(width, 1.2).
                valid = stepped ? isValid(width, Math.Max(b1, b2)) : isValid(width, b1);
                // A negative width fails regardless of the comparison.
                if (width < 0d) valid = false;

                break;
              }
            }
          }

          if (valid) return ValidationResult.Success;

          return new ValidationResult(Resources.Validation_OptionalIfSingleDimensionsNotDefined, new[] { validationContext.MemberName });
        }

        /// <summary>
        /// BB1 Validation
        /// </summary>
        public static ValidationResult IsBB1Valid(object value, ValidationContext validationContext) {
          // The lambda takes (bb1, width, ey) and reorders them, so IsLoadInside receives the
          // width first.
          Func<double, double, double, bool> isValid = (b, w, e) => IsLoadInside(w, b, e);
          var valid = false;
          var viewModel = validationContext.ObjectInstance as GeometryDataViewModel;

          if (viewModel != null) {
            switch (viewModel.Type) {
              case SelectionTypes.CircPadOne:
              case SelectionTypes.PadTwo:
              case SelectionTypes.PadOne:
              case SelectionTypes.Strip: {
                valid = true;
                break;
              }

              default: {
                double width = 0d;
                double bb1 = 0d;
                // No stepped case is handled here, so B, B1 and ey are read for every type that
                // reaches this branch.
                double ey = 0d;

                switch (validationContext.MemberName) {
                  case nameof(GeometryDataViewModel.B):
                    width = (double)value;
                    bb1 = viewModel.B1;
                    ey = viewModel.ey;
                    break;
                  case nameof(GeometryDataViewModel.B1):
                    bb1 = (double)value;
                    width = viewModel.B;
                    ey = viewModel.ey;
                    break;
                  case nameof(GeometryDataViewModel.ey):
                    ey = (double)value;
                    width = viewModel.B;
                    bb1 = viewModel.B1;
                    break;
                }

                // An unmatched member name passes zeros for all three values.
                valid = isValid(bb1, width, ey);
                // A negative B1 or a negative width fails independently of IsLoadInside.
                if (bb1 < 0d || width < 0d) valid = false;

                break;
              }
            }
          }

          if (valid) return ValidationResult.Success;

          // This is the same message resource as IsB1Valid, keyed to the validated member.
          return new ValidationResult(Resources.Validation_OptionalIfSingleDimensionsNotDefined, new[] { validationContext.MemberName });
        }
      }
    }
  }
}
