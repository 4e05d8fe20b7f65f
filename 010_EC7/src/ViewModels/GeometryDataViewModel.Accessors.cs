/*
 * Gives the rest of the view model class one-line static helpers. Each helper wraps a single step:
 * a member read or write on a geometry, calculation or material model, a rule check, a resource
 * image lookup, a math call, or a call into a view model instance. Only the loading flag helper
 * touches shared state: a static flag on the geometry calculator. Many getters return object, so
 * callers must cast the result back to the type they expect.
 */
using BraveRex.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using BraveRex.Controls;
using BraveRex.Controls.Dialogs;
using EC2.Data;
using EC7.Properties;
using EC7.Validations;
using BraveRex.Data;
using EC7.ViewModels;
using EC7.Calculation;
using System.Windows.Controls;
using EC7.Common;
using EC7.Models;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class GeometryDataViewModel : ValidatingViewModel
    {
        /// <summary>
        /// Reads the model's public isFixBb field directly, with no default or conversion; the
        /// three getters below do the same for their own flags.
        /// </summary>
        internal static bool GetIsFixBb(GeometryModel model)
        {
            return model.isFixBb;
        }

        internal static bool GetIsFixLl(GeometryModel model)
        {
            return model.isFixLl;
        }

        internal static bool GetIsFixLp(GeometryModel model)
        {
            return model.isFixLp;
        }

        internal static bool GetIsFixDe(GeometryModel model)
        {
            return model.isFixDe;
        }

        /// <summary>
        /// IsLoad is static on Calc.CalcGeometryModel, so this flag is shared by every geometry
        /// model and view model in the process, not held per instance; it keeps its value until
        /// another call changes it.
        /// </summary>
        internal static void SetGeometryLoading(bool value)
        {
            Calc.CalcGeometryModel.IsLoad = value;
        }

        /// <summary>
        /// Lets static code raise the change notification of a given instance; propertyName is
        /// passed as-is, so a misspelled name notifies a property that no binding watches.
        /// </summary>
        internal static void RaisePropertyChangedOn(GeometryDataViewModel viewModel, string propertyName)
        {
            viewModel.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Fixed predicates: the result ignores all state and arguments.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        internal static object GetControlKey(CustomRuleBase rule)
        {
            return rule.ControlKey;
        }

        /// <summary>
        /// Forwards to EC7GeometryRules.Check and hands back its result as object, so the caller
        /// must know and cast the result type.
        /// </summary>
        internal static object CheckGeometryRule(object target, string control, double value)
        {
            return EC7GeometryRules.Check(target, control, value);
        }

        /// <summary>
        /// This getter and the next two return their members as object, so the static type is lost
        /// at the call site.
        /// </summary>
        internal static object GetReinforcementParameters(ReinforcementParamModel model)
        {
            return model.ReinforcementParameters;
        }

        internal static object GetDesignData(DesignReinforcementParameters parameters)
        {
            return parameters.Data;
        }

        internal static object GetConcreteMaterials(GeneralModel model)
        {
            return model.ConcreteMaterials;
        }

        /// <summary>
        /// Uses +=, so it adds a subscription rather than replacing one; nothing here removes it,
        /// and adding the same handler twice makes it run twice per event.
        /// </summary>
        internal static void AddPropertyChangedHandler(BaseData data, PropertyChangedEventHandler handler)
        {
            data.PropertyChanged += handler;
        }

        internal static void SetConcreteMaterial(CalculationData data, Material material)
        {
            data.SetConcreteMaterial(material);
        }

        internal static object GetResistance(Material material)
        {
            return material.Resistance;
        }

        /// <summary>
        /// Relies on the explicit conversion operator from DataCell to double, so the result is
        /// whatever that operator produces.
        /// </summary>
        internal static double ToDouble(DataCell cell)
        {
            return (double)cell;
        }

        internal static object GetSafetyC(CalculationData data)
        {
            return data.SafetyC;
        }

        /// <summary>
        /// The DataCell produced by the explicit conversion is boxed into object on return.
        /// </summary>
        internal static object ToDataCell(double value)
        {
            return (DataCell)value;
        }

        internal static void SetSafetyC(CalculationData data, DataCell value)
        {
            data.SafetyC = value;
        }

        /// <summary>
        /// Returns the instance's ValidateProperty result unchanged; the value is passed as object
        /// without any conversion.
        /// </summary>
        internal static bool ValidatePropertyOn(GeometryDataViewModel viewModel, string propertyName, object value)
        {
            return viewModel.ValidateProperty(propertyName, value);
        }

        internal static void SetB(GeometryModel model, double value)
        {
            model.B = value;
        }

        /// <summary>
        /// B1 and b1 are different members because C# names are case-sensitive, so SetB1 and
        /// SetSmallB1 write different values; the same holds for B2/b2, L1/l1 and L2/l2 below.
        /// </summary>
        internal static void SetB1(GeometryModel model, double value)
        {
            model.B1 = value;
        }

        internal static void SetSmallB1(GeometryModel model, double value)
        {
            model.b1 = value;
        }

        internal static void SetB2(GeometryModel model, double value)
        {
            model.B2 = value;
        }

        internal static void SetSmallB2(GeometryModel model, double value)
        {
            model.b2 = value;
        }

        internal static void SetE2(GeometryModel model, double value)
        {
            model.e2 = value;
        }

        internal static void SetEx1(GeometryModel model, double value)
        {
            model.ex1 = value;
        }

        internal static EColumnType GetColumnType(GeometryModel model)
        {
            return model.eColumnType;
        }

        /// <summary>
        /// Returns the recalculated value without storing it on the model; a caller that needs it
        /// kept must write it back, for example through SetE2, SetEx1 or SetEx2.
        /// </summary>
        internal static double RecalcE2Ex1Ex2(GeometryModel model)
        {
            return Calc.CalcGeometryModel.e2ex1ex2ReCalc(model);
        }

        internal static void SetEx2(GeometryModel model, double value)
        {
            model.ex2 = value;
        }

        internal static EConnectionType GetConnectionType(GeometryModel model)
        {
            return model.eConnectionType;
        }

        internal static void SetEy(GeometryModel model, double value)
        {
            model.ey = value;
        }

        internal static void SetL(GeometryModel model, double value)
        {
            model.L = value;
        }

        internal static void SetL1(GeometryModel model, double value)
        {
            model.L1 = value;
        }

        internal static void SetSmallL1(GeometryModel model, double value)
        {
            model.l1 = value;
        }

        internal static void SetL2(GeometryModel model, double value)
        {
            model.L2 = value;
        }

        internal static void SetSmallL2(GeometryModel model, double value)
        {
            model.l2 = value;
        }

        internal static void SetH(GeometryModel model, double value)
        {
            model.h = value;
        }

        internal static void SetH2(GeometryModel model, double value)
        {
            model.h2 = value;
        }

        internal static void SetR(GeometryModel model, double value)
        {
            model.R = value;
        }

        /// <summary>
        /// Plain Math.Pow, for example Power(4, 0.5) gives 2 and Power(2, 3) gives 8.
        /// </summary>
        internal static double Power(double value, double exponent)
        {
            return Math.Pow(value, exponent);
        }

        /// <summary>
        /// Math.Sqrt returns NaN for a negative input rather than throwing, so a negative value
        /// passes through to whatever uses the result.
        /// </summary>
        internal static double SquareRoot(double value)
        {
            return Math.Sqrt(value);
        }

        internal static void SetDe(GeometryModel model, double value)
        {
            model.De = value;
        }

        internal static void SetBu(GeometryModel model, double value)
        {
            model.Bu = value;
        }

        internal static void SetBb(GeometryModel model, double value)
        {
            model.Bb = value;
        }

        internal static void SetLp(GeometryModel model, double value)
        {
            model.Lp = value;
        }

        internal static void SetIsCircCol(GeometryModel model, bool value)
        {
            model.isCircCol = value;
        }

        /// <summary>
        /// Content is a WPF dependency property, so this must run on the control's UI thread, or
        /// WPF throws InvalidOperationException.
        /// </summary>
        internal static void SetContent(ContentControl control, object content)
        {
            control.Content = content;
        }

        internal static void SetIsFixR(GeometryModel model, bool value)
        {
            model.isFixR = value;
        }

        internal static void SetIsFixDe(GeometryModel model, bool value)
        {
            model.isFixDe = value;
        }

        /// <summary>
        /// Returns the GeomHFixed resource as object; the two image getters below do the same for
        /// GeomBFixed and GeomLFixed.
        /// </summary>
        internal static object GetGeomHFixedImage()
        {
            return Resources.GeomHFixed;
        }

        internal static void SetIsFixh(GeometryModel model, bool value)
        {
            model.isFixh = value;
        }

        internal static object GetGeomBFixedImage()
        {
            return Resources.GeomBFixed;
        }

        internal static void SetIsFixB(GeometryModel model, bool value)
        {
            model.isFixB = value;
        }

        /// <summary>
        /// Reads a single option from the optimization settings; GetConsiderOptimization below
        /// reads another.
        /// </summary>
        internal static bool GetRestrictionInOneWay(DesignOptimization optimization)
        {
            return optimization.RestrictionInOneWay;
        }

        internal static void SetIsFixBu(GeometryModel model, bool value)
        {
            model.isFixBu = value;
        }

        internal static void SetIsFixBb(GeometryModel model, bool value)
        {
            model.isFixBb = value;
        }

        internal static object GetGeomLFixedImage()
        {
            return Resources.GeomLFixed;
        }

        internal static void SetIsFixL(GeometryModel model, bool value)
        {
            model.isFixL = value;
        }

        internal static void SetIsFixLl(GeometryModel model, bool value)
        {
            model.isFixLl = value;
        }

        internal static void SetIsFixLp(GeometryModel model, bool value)
        {
            model.isFixLp = value;
        }

        internal static bool GetConsiderOptimization(DesignOptimization optimization)
        {
            return optimization.ConsiderOptimization;
        }

        /// <summary>
        /// Writes the model's isEnable_h member directly, with no check on the value.
        /// </summary>
        internal static void SetIsEnableH(GeometryModel model, bool value)
        {
            model.isEnable_h = value;
        }

        /// <summary>
        /// Returns the model's eFoundationType member directly, with no default.
        /// </summary>
        internal static EFoundationType GetFoundationType(GeometryModel model)
        {
            return model.eFoundationType;
        }
    }

}
