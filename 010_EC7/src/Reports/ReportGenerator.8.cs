/*
 * Fills the geometry section of a report from the optimization result. Once optimization has run,
 * each optimized foundation dimension is formatted and followed by a mark showing whether the user
 * fixed it or left it free. Each dimension gets its own StringReplacer, registered as a nested
 * dynamic block inside one geometry replacer. That replacer is then attached to the caller's
 * replacer. Which dimensions appear depends on the selection type, the foundation type, the
 * connection type and whether the design connection is active.
 */
using EC7.Models;
using BraveRex.Reporting;
using EC7.ViewModels;
using BraveRex.Common;
using EC7.Properties;
using BraveRex.TechnicalDrawing;
using GeoCommonUtils;
using System.Windows;

namespace EC7.Reports
{
    using Resources = EC7.Properties.Resources;
    public static partial class ReportGenerator
    {

        /// <summary>
        /// The sreplacer reference is never reassigned; the method only adds one nested block to
        /// it, and only after a successful optimization.
        /// </summary>
        private static void AddDynamicBlocksFormatter(WorkModel workModel, ref StringReplacer sreplacer)
        {
            // Both casts throw InvalidCastException if the work model holds other concrete model
            // types.
            OptimizationModal optimization = (OptimizationModal)workModel.OptimizationModal;
            GeometryModel geometry = (GeometryModel)workModel.FoundationModel;

            // Without an optimization result there are no optimized values to print, so the
            // caller's replacer is left untouched.
            if (!optimization.IsCalculated)
                return;

            StringReplacer geometryReplacer = new StringReplacer();
            // Reused by every block below; each block overwrites it before use.
            string strValue = "";

            if (geometry.SelectionType == SelectionTypes.CircPadOne)
            {
                {
                    StringReplacer diameterReplacer = new StringReplacer();
                    // A dimension counts as fixed only when its flag is set and the user value
                    // equals the optimized value. For example, IsDFixed with D = 1.5 and D0 = 1.5
                    // prints 1.5 with the fixed mark and the GeomFixed text. If D0 came out as
                    // 1.8, it prints 1.8 with the free mark. When isFixed holds, both operands are
                    // equal, so either one prints the same number.
                    bool isFixed = geometry.IsDFixed && geometry.D == optimization.D0;
                    strValue = FormatToString(isFixed ? geometry.D : optimization.D0) + (isFixed ? _fixedMark_D + Resources.GeomFixed : _freeMark_D);
                    diameterReplacer.AddReplacementString(_name_D, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_D, diameterReplacer);
                }

                {
                    StringReplacer heightReplacer = new StringReplacer();
                    bool isFixed = geometry.IsHFixed && geometry.h == optimization.h0;
                    // Circular height always formats h0 and uses the circular-specific marks and
                    // placeholder, separate from the rectangular _name_h block.
                    strValue = FormatToString(optimization.h0) + (isFixed ? _fixedMark_hCirc + Resources.GeomFixed : _freeMark_hCirc);
                    heightReplacer.AddReplacementString(_name_hCirc, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_hCirc, heightReplacer);
                }

                // The column diameter is shown only with an active design connection. Its mark
                // depends on IsDcFixed alone, with no comparison against Dc0.
                if (workModel.DesignParamModel.DesignConnection.IsActive)
                {
                    StringReplacer columnReplacer = new StringReplacer();
                    strValue = FormatToString(optimization.Dc0) + (geometry.IsDcFixed ? _fixedMark_Dc + Resources.GeomFixed : _freeMark_Dc);
                    columnReplacer.AddReplacementString(_name_Dc, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_Dc, columnReplacer);
                }
            }
            else
            {
                {
                    // Every non-circular selection gets the width block. The fixed test works the
                    // same way as for the diameter.
                    StringReplacer widthReplacer = new StringReplacer();
                    bool isFixed = geometry.IsBFixed && geometry.B == optimization.B0;
                    strValue = FormatToString(isFixed ? geometry.B : optimization.B0) + (isFixed ? _fixedMark_B + Resources.GeomFixed : _freeMark_B);
                    widthReplacer.AddReplacementString(_name_B, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_B, widthReplacer);
                }

                // Strip, StepStrip and TrapezStrip selections get no length block, so their report
                // shows only width and height here.
                if (!(geometry.SelectionType == SelectionTypes.Strip || geometry.SelectionType == SelectionTypes.StepStrip || geometry.SelectionType == SelectionTypes.TrapezStrip))
                {
                    StringReplacer lengthReplacer = new StringReplacer();
                    bool isFixed = geometry.IsLFixed && geometry.L == optimization.L0;
                    strValue = FormatToString(isFixed ? geometry.L : optimization.L0) + (isFixed ? _fixedMark_L + Resources.GeomFixed : _freeMark_L);
                    lengthReplacer.AddReplacementString(_name_L, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_L, lengthReplacer);
                }

                {
                    StringReplacer heightReplacer = new StringReplacer();
                    bool isFixed = geometry.IsHFixed && geometry.h == optimization.h0;
                    // Uses _fixedMark_h and _name_h, distinct from the circular height identifiers
                    // above.
                    strValue = FormatToString(isFixed ? geometry.h : optimization.h0) + (isFixed ? _fixedMark_h + Resources.GeomFixed : _freeMark_h);
                    heightReplacer.AddReplacementString(_name_h, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_h, heightReplacer);
                }
            }

            // This check is independent of the selection-type branch above. Stepped or trapezoidal
            // foundations add step width, step length and two heights, each with a constant suffix
            // and no fixed/free test.
            if (geometry.FoundationType == EFoundationType.Stepped || geometry.FoundationType == EFoundationType.Trapezoidal)
            {
                {
                    StringReplacer stepWidthReplacer = new StringReplacer();
                    strValue = FormatToString(optimization.Bs0) + _suffix_Bs;
                    stepWidthReplacer.AddReplacementString(_name_Bs, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_Bs, stepWidthReplacer);
                }

                {
                    StringReplacer stepLengthReplacer = new StringReplacer();
                    strValue = FormatToString(optimization.Ls0) + _suffix_Ls;
                    stepLengthReplacer.AddReplacementString(_name_Ls, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_Ls, stepLengthReplacer);
                }

                {
                    StringReplacer firstHeightReplacer = new StringReplacer();
                    strValue = FormatToString(optimization.h10) + _suffix_h1;
                    firstHeightReplacer.AddReplacementString(_name_h1, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_h1, firstHeightReplacer);
                }

                {
                    StringReplacer secondHeightReplacer = new StringReplacer();
                    strValue = FormatToString(optimization.h20) + _suffix_h2;
                    secondHeightReplacer.AddReplacementString(_name_h2, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_h2, secondHeightReplacer);
                }
            }

            // Upper and lower connection dimensions appear only for an active, non-circular
            // connection. Each value printed is always the optimized one, and the mark combines
            // the fixed flag with equality to that value.
            if (workModel.DesignParamModel.DesignConnection.IsActive && geometry.eConnectionType != EConnectionType.Circular)
            {
                {
                    StringReplacer upperWidthReplacer = new StringReplacer();
                    strValue = FormatToString(optimization.Bu0) + (geometry.IsBuFixed && geometry.Bu == optimization.Bu0 ? _fixedMark_Bu + Resources.GeomFixed : _freeMark_Bu);
                    upperWidthReplacer.AddReplacementString(_name_Bu, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_Bu, upperWidthReplacer);
                }

                {
                    StringReplacer upperLengthReplacer = new StringReplacer();
                    strValue = FormatToString(optimization.Lu0) + (geometry.IsLuFixed && geometry.Lu == optimization.Lu0 ? _fixedMark_Lu + Resources.GeomFixed : _freeMark_Lu);
                    upperLengthReplacer.AddReplacementString(_name_Lu, strValue, (UnitsConverter)null);
                    geometryReplacer.AddDynamicBlock(_dynBlock_Lu, upperLengthReplacer);
                }

                // A strip connection stops after the upper width and length; every other
                // non-circular connection also gets the lower length and width.
                if (geometry.eConnectionType != EConnectionType.Strip)
                {
                    {
                        StringReplacer lowerLengthReplacer = new StringReplacer();
                        strValue = FormatToString(optimization.Ll0) + (geometry.IsLlFixed && geometry.Ll == optimization.Ll0 ? _fixedMark_Ll + Resources.GeomFixed : _freeMark_Ll);
                        lowerLengthReplacer.AddReplacementString(_name_Ll, strValue, (UnitsConverter)null);
                        geometryReplacer.AddDynamicBlock(_dynBlock_Ll, lowerLengthReplacer);
                    }

                    {
                        StringReplacer lowerWidthReplacer = new StringReplacer();
                        strValue = FormatToString(optimization.Bl0) + (geometry.IsBlFixed && geometry.Bl == optimization.Bl0 ? _fixedMark_Bl + Resources.GeomFixed : _freeMark_Bl);
                        lowerWidthReplacer.AddReplacementString(_name_Bl, strValue, (UnitsConverter)null);
                        geometryReplacer.AddDynamicBlock(_dynBlock_Bl, lowerWidthReplacer);
                    }
                }
            }

            // Nests everything collected above under the single geometry block of the caller's
            // replacer. A dimension skipped by the conditions simply has no inner block.
            sreplacer.AddDynamicBlock(_dynBlock_geometry, geometryReplacer);
        }

      }
}
