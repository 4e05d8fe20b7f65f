/*
 * Computes load quantities for a foundation from a WorkModel and its Load entries: horizontal
 * forces Hx and Hy, self-weight terms, the gravity term F and the vertical force V. F takes the
 * foundation's concrete volume and the volume of soil resting on its steps from the geometry. It
 * converts the concrete to weight with the selected material's density, then adds floor load and
 * soil weight. V passes F, together with the first two column loads, to v. Hy, Hx, Qswt and V
 * return -666.666 in place of a result when a guard fails or a caught exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using EC7.Models;

namespace EC7.Calculation
{
 public static partial class Calc
 {
       public static partial class CalcLoadsModel
       { 
           /// <summary>
           /// Each static list and method dictionary is replaced with a new empty instance, so
           /// values stored earlier are no longer reachable through these fields; the attribute
           /// stops the JIT from inlining the method.
           /// </summary>
           [MethodImpl(MethodImplOptions.NoInlining)]
           private static void ResetCalcData()
           {
               minVList = new List<double>();
               maxVList = new List<double>();
               minHxList = new List<double>();
               maxHxList = new List<double>();
               minHyList = new List<double>();
               maxHyList = new List<double>();
               minMyList = new List<double>();
               maxMyList = new List<double>();
               minMxList = new List<double>();
               maxMxList = new List<double>();
               FvQXV = new List<List<double>>();
               FvQYV = new List<List<double>>();
               HxQXV = new List<List<double>>();
               HxQYV = new List<List<double>>();
               HyQXV = new List<List<double>>();
               HyQYV = new List<List<double>>();
               FmyQXV = new List<List<double>>();
               FmyQYV = new List<List<double>>();
               FmxQXV = new List<List<double>>();
               FmxQYV = new List<List<double>>();
               dicMetodCalcULS_U = new Dictionary<int, Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination>>();
               dicMetodCalcULS_GF = new Dictionary<int, Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination>>();
               dicMetodCalcULS_Fc = new Dictionary<int, Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination>>();
               dicMetodCalcSLS_U = new Dictionary<int, Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination>>();
           }

           public static double Hy(EC7.Models.Load lb)
           {
               try
               {
                   // The first column load is required; a second is optional and contributes 0
                   // when the collection holds only one entry, and H combines the two Hy values.
                   return H(lb.CollectionColumnLoads[0].Hy, (lb.CollectionColumnLoads.Count > 1) ? lb.CollectionColumnLoads[1].Hy : 0);
               }
               catch(ArgumentNullException)
               {
                   // -666.666 is returned in place of a force when the collection access throws
                   // one of the caught exceptions.
                   return -666.666;
               }
               catch(IndexOutOfRangeException)
               {
                   return -666.666;
               }
           }
           /// <summary>
           /// Sile
           /// </summary>
           public static double Hx(EC7.Models.Load lb)
           {
               try
               {
                   // Same pattern as Hy, using the Hx components of the first column load and, if
                   // present, the second.
                   return H(lb.CollectionColumnLoads[0].Hx, (lb.CollectionColumnLoads.Count > 1) ? lb.CollectionColumnLoads[1].Hx : 0);
               }
               catch(ArgumentNullException)
               {
                   return -666.666;
               }
               catch(IndexOutOfRangeException)
               {
                   return -666.666;
               }
           }

           public static double Qswt(EC7.Models.WorkModel model)
           {
               if(model == null)
               {
                   return -666.666;
               }

               if(model.DesignSettingModel == null)
               {
                   return -666.666;
               }

               double Density;

               // Without a selected material, 24.53 is used as the density; otherwise SelfWeight
               // is divided by 1000 before use.
               if(model.GeometryModel.Material.Selected == null)
               {
                   Density = 24.53;
               }
               else
               {
                   Density = (double)(model.GeometryModel.Material.Selected.SelfWeight) / 1000;
               }


               // The result is linear in height: with h = 0.8 and the fallback density it is 0.8 ×
               // 24.53 = 19.624.
               return Calc.CalcDesignParamModel.h(model, false) * Density;
           }

           public static double Qsoil(EC7.Models.WorkModel model, double soilLVL)
           {
               // Delegates entirely to Calculate_qLevel at the given soil level, with its final
               // flag set to true.
               return Calc.CalcDesignParamModel.Calculate_qLevel(model, soilLVL, true);
           }

           public static double F(EC7.Models.Load lb, EC7.Models.WorkModel model)
           {
               double h;
               double Fh;
               double e;
               double b;
               double L;
               double Radius;
               double D2;
               double Height;
               double t;
               double SoilHeight;
               double SoilVolume;
               double Density;
               double PodlahaVlastni;

               // Unlike the other members, a null model throws here instead of returning -666.666.
               if(model == null)
               {
                   throw new Exception();
               }

               L = Calc.CalcDesignParamModel.L(model, false);
               b = Calc.CalcDesignParamModel.B(model, false);
               Radius = Calc.CalcDesignParamModel.R(model, false);
               Height = Calc.CalcDesignParamModel.h(model, false);

               // e starts as the plan area b·L. The branches below keep it, reduce it to a width,
               // or replace it with a circle area. It later multiplies the floor load and is
               // passed to the soil weight calculation.
               e = b * L;
               SoilHeight = 0;
               SoilVolume = 0;

               if(model.FoundationModel.eConnectionType == EConnectionType.Strip )
               {
                   if(model.GeometryModel.eFoundationType == EFoundationType.Stepped )
                   {
                       D2 = model.GeometryModel.h1;
                       // Stepped strip: full width b up to h1, then width B1 over the remaining
                       // height. SoilVolume is the bounding rectangle b·Height minus the concrete,
                       // i.e. soil resting on the step.
                       SoilHeight = Height - D2;
                       h = b * D2 + model.GeometryModel.B1 * SoilHeight;
                       SoilVolume = b * Height - h;
                   }
                   else if(model.GeometryModel.eFoundationType == EFoundationType.Trapezoidal)
                   {
                       D2 = model.GeometryModel.h1;
                       SoilHeight = Height - D2;
                       // The upper part uses the mean of B1 and b as its width; for example b = 2,
                       // B1 = 1, h1 = 0.5 and Height = 1 give h = 1 + 1.5 × 0.5 = 1.75 and
                       // SoilVolume = 2 − 1.75 = 0.25.
                       h = b * D2 + (model.GeometryModel.B1 + (b - model.GeometryModel.B1) / 2) * SoilHeight;
                       SoilVolume = b * Height - h;
                   }
                   else
                   {
                       h = b * Height;
                   }
                   // For strips e becomes b·L / L = b, so area-based terms are taken per unit
                   // length of the strip.
                   e /= L;
               }
               else if(model.GeometryModel.eConnectionType == EConnectionType.Circular)
               {
                   // The circle area replaces b·L; for example R = 1 gives e ≈ 3.1416 and h ≈
                   // 3.1416 × Height.
                   e = Math.PI * Math.Pow(Radius, 2);
                   h = e * Height;
               }
               else if(model.GeometryModel.eFoundationType == EFoundationType.Stepped)
               {
                   D2 = model.GeometryModel.h1;
                   SoilHeight = Height - D2;
                   // Stepped pad: B·L base block of height h1 plus a B1·L1 upper block.
                   h = b * L * D2 + model.GeometryModel.B1 * model.GeometryModel.L1 * SoilHeight;
                   // SoilVolume is the full-height B·L prism less the concrete volume h.
                   SoilVolume = e * Height - h;
               }
               else if(model.FoundationModel.eFoundationType == EFoundationType.Trapezoidal)
               {
                   D2 = model.GeometryModel.h1;
                   t = model.GeometryModel.B1 * model.GeometryModel.L1;
                   SoilHeight = Height - D2;
                   // The upper part is a frustum between areas e and t; for example e = 4, t = 1
                   // and SoilHeight = 0.6 give 0.2 × (4 + 1 + 2) = 1.4, added to 4·h1.
                   h = e * D2 + SoilHeight / 3 * (e + t + Math.Sqrt(e * t));
                   SoilVolume = e * Height - h;
               }
               else
               {
                   // Plain block: SoilHeight and SoilVolume keep their initial 0, so no soil on
                   // steps is counted.
                   h = e * Height;
               }

               Density = (model.GeometryModel.Material.Selected == null) ? 24.53 : (double)(model.GeometryModel.Material.Selected.SelfWeight) / 1000;


               Fh = h * Density;


               // The floor load is taken from the computed or the selected floors according to
               // UseComputedWeight, then multiplied by e.
               PodlahaVlastni = (model.LoadsModel.UseComputedWeight ? lb.GetSelectedComputedWeightFloors() : lb.GetSelectedFloors()) * e;


               // Soil weight is evaluated with the top at FormationLevel_z + Height, using the
               // step geometry computed above and the water level settings.
               Fh += PodlahaVlastni


               +(Calc.CalcDesignParamModel.Calculate_SoilsWeight
               (
               model.SoilModel.CollectionSoilLayer, model.SoilModel.FormationLevel_z + Height
               , e, SoilHeight, SoilVolume, (model.GeometryModel.eFoundationType == EFoundationType.Stepped), model.SoilModel.IsWaterLevel_z, model.SoilModel.WaterLevel_z));

               return Fh;
           }

           public static double V(int idxCombinationDesignApproach, EC7.Models.Load lb, EC7.Models.WorkModel model)
           {
               double Result;

               if(model == null)
               {
                   return -666.666;
               }

               // V is computed only when the design approach index passes this count check;
               // otherwise -666.666 is returned.
               if(model.DesignSettingModel.SetCombinationSetsDesignApproach.Count >= idxCombinationDesignApproach)
               {
                   // The vertical force combines the first column's V, the second column's V or 0,
                   // and the weight term F.
                   Result = v(lb.CollectionColumnLoads[0].V,
                   (lb.CollectionColumnLoads.Count >1) ? lb.CollectionColumnLoads[1].V : 0 ,
                   CalcLoadsModel.F(lb, model));
               }
               else
               {
                  return -666.666;
               }

               return Result;
           }

 public static ObservableCollection<EC7.Models.Load> CalcCombination(EC7.Models.WorkModel model, bool isDesignCasesLoads)
 { 
  if(model == null)
  {
   // A null model yields null rather than an empty collection.
   return null;
  }

  // isDesignCasesLoads selects DesignLoads and false selects NatureLoads; the chosen set is then
  // passed to CollectionActionsModel.
  EC7.Models.DesignLoadsModel<EC7.Models.Load> Loads = (isDesignCasesLoads) ? model.LoadsModel.DesignLoads : model.LoadsModel.NatureLoads;

  return CollectionActionsModel(model, Loads);
 }
       }
 }
}
