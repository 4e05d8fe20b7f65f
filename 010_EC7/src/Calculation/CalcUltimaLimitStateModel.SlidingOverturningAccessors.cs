/*
 * Gives the limit-state calculation untyped read and write access to sliding, overturning and
 * uplift results, load values, geometry and soil data. Every method takes its target as object,
 * casts it to one model type and reads or writes one member, so a wrong type throws
 * InvalidCastException and a null argument ends in NullReferenceException. Setters change the
 * passed instance itself, so a value written through one method is what later getters on the same
 * object see. Getters that return object, such as getactionsUPL, getOverturningcheck and
 * getFailurebyuplift, hand out nested objects that must then go to the matching typed accessors.
 * Two thin wrappers over Math close the file.
 */
using System;
using System.Collections.Generic;

using EC7.Models;

namespace EC7.Calculation
{
	public static partial class Calc
    {
    
        public static partial class CalcUltimaLimitStateModel
        {
            #region 水平滑動

            // hdi/hdi,i,lim比值
            internal static double getHxdProportion(object slidingCheck)
            {
                return ((SlidingCheck)slidingCheck).HxdProportion;
            }
            /// <summary>
            /// Stores the pass or fail flag on the same SlidingCheck that getHxdProportion reads;
            /// the bool is written exactly as given, since nothing here compares a proportion with
            /// a limit.
            /// </summary>
            internal static void setHxdCondition(object slidingCheck, bool value)
            {
                ((SlidingCheck)slidingCheck).HxdCondition = value;
            }

            /// <summary>
            /// Hyd and Ryres are read separately and nothing here relates them; a ratio a caller
            /// builds from them only reaches the object through setHydProportion.
            /// </summary>
            internal static double getHyd(object slidingCheck)
            {
                return ((SlidingCheck)slidingCheck).Hyd;
            }
            internal static double getRyres(object slidingCheck)
            {
                return ((SlidingCheck)slidingCheck).Ryres;
            }

            /// <summary>
            /// Writes the member that getHydProportion reads back, so call this before any code
            /// that reads the proportion for the same check.
            /// </summary>
            internal static void setHydProportion(object slidingCheck, double value)
            {
                ((SlidingCheck)slidingCheck).HydProportion = value;
            }
            internal static double getHydProportion(object slidingCheck)
            {
                return ((SlidingCheck)slidingCheck).HydProportion;
            }
            /// <summary>
            /// Load is only ever read in this file, never written, so load values flow one way from
            /// Load into the check objects.
            /// </summary>
            internal static double getHxA(object load)
            {
                return ((Load)load).HxA;
            }
            internal static double getHyA(object load)
            {
                return ((Load)load).HyA;
            }

            internal static double getRa(object slidingCheck)
            {
                return ((SlidingCheck)slidingCheck).Ra;
            }
            /// <summary>
            /// Hd is written here and read back by getHd below; Rres has the same setter and getter
            /// pair, and each pair works on the one SlidingCheck passed in.
            /// </summary>
            internal static void setHd(object slidingCheck, double value)
            {
                ((SlidingCheck)slidingCheck).Hd = value;
            }

            internal static double getRpd(object slidingCheck)
            {
                return ((SlidingCheck)slidingCheck).Rpd;
            }

            internal static void setRres(object slidingCheck, double value)
            {
                ((SlidingCheck)slidingCheck).Rres = value;
            }

            internal static double getRres(object slidingCheck)
            {
                return ((SlidingCheck)slidingCheck).Rres;
            }
            internal static double getHd(object slidingCheck)
            {
                return ((SlidingCheck)slidingCheck).Hd;
            }
            /// <summary>
            /// HdProportion has a getter here but no setter in this file, unlike HydProportion.
            /// </summary>
            internal static double getHdProportion(object slidingCheck)
            {
                return ((SlidingCheck)slidingCheck).HdProportion;
            }
            /// <summary>
            /// Sets only HdCondition; HxdCondition is a separate member with its own setter, so
            /// setting one flag leaves the other unchanged.
            /// </summary>
            internal static void setHdCondition(object slidingCheck, bool value)
            {
                ((SlidingCheck)slidingCheck).HdCondition = value;
            }

            #endregion

            #region 傾倒滑動

            /// <summary>
            /// The only accessor that takes a GeometryModel; it returns the enum held in its
            /// eColumnType member.
            /// </summary>
            internal static EColumnType GetColumnType(object geometryModel)
            {
                return ((GeometryModel)geometryModel).eColumnType;
            }

            /// <summary>
            /// Reads MyOsoil from a DesignLargeLoadEccentricity, while getMyOsoil reads a member of
            /// the same name from an OverturningCheck; passing one type to the other method throws
            /// InvalidCastException.
            /// </summary>
            internal static double getLargeLoadMyOsoil(object LargeLoadEccentricity)
            {
                return ((DesignLargeLoadEccentricity)LargeLoadEccentricity).MyOsoil;
            }

            internal static double getLargeLoadMxOsoil(object LargeLoadEccentricity)
            {
                return ((DesignLargeLoadEccentricity)LargeLoadEccentricity).MxOsoil;
            }
            // MyA
            internal static double getMyA(object load)
            {
                return ((Load)load).MyA;
            }
            // MyB
            internal static double getMyB(object load)
            {
                return ((Load)load).MyB;
            }

            // HxB
            internal static double getHxB(object load)
            {
                return ((Load)load).HxB;
            }


            // MyOsoil
            internal static double getMyOsoil(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).MyOsoil;
            }

            /// <summary>
            /// MyOT, MyOTProportion and MyOTCondition are three separate members; writing MyOT does
            /// not update the proportion or the flag, so each needs its own setter call.
            /// </summary>
            internal static void setMyOT(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).MyOT = value;
            }
            // Myaxial
            internal static void setMyaxial(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).Myaxial = value;
            }

            /// <summary>
            /// Returns whatever setMyaxial last stored on this OverturningCheck.
            /// </summary>
            internal static double getMyaxial(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).Myaxial;
            }
            // Myres
            internal static void setMyres(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).Myres = value;
            }

            internal static double getMyOT(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).MyOT;
            }

            internal static void setMyOTProportion(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).MyOTProportion = value;
            }
            internal static double getMyOTProportion(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).MyOTProportion;
            }
            /// <summary>
            /// Like the other Condition setters, stores the bool as given; for an example, passing
            /// false leaves MyOTProportion untouched.
            /// </summary>
            internal static void setMyOTCondition(object overturningCheck, bool value)
            {
                ((OverturningCheck)overturningCheck).MyOTCondition = value;
            }

            internal static double getMxB(object load)
            {
                return ((Load)load).MxB;
            }


            internal static double getHyB(object load)
            {
                return ((Load)load).HyB;
            }
            /// <summary>
            /// Each My member has an Mx counterpart with its own setter, and nothing here links the
            /// two axes, so both must be written for a check that covers both directions.
            /// </summary>
            internal static void setMxO(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).MxO = value;
            }
            internal static double getMxOsoil(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).MxOsoil;
            }
            internal static void setMxOT(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).MxOT = value;
            }
            /// <summary>
            /// Mxsw is both written and read back through getMxsw below, so its value can be reused
            /// after it is set.
            /// </summary>
            internal static void setMxsw(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).Mxsw = value;
            }

            internal static double getMxsw(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).Mxsw;
            }

            internal static double getMxaxial(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).Mxaxial;
            }
            internal static void setMxres(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).Mxres = value;
            }

            internal static double getMxOT(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).MxOT;
            }
            internal static double getMxres(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).Mxres;
            }
            /// <summary>
            /// MxOTProportion is read back by getMxOTProportion in the uplift region, on the object
            /// returned by getOverturningcheck.
            /// </summary>
            internal static void setMxOTProportion(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).MxOTProportion = value;
            }

            internal static void setMxOTCondition(object overturningCheck, bool value)
            {
                ((OverturningCheck)overturningCheck).MxOTCondition = value;
            }

            /// <summary>
            /// A is only set; no getter for it exists in this file.
            /// </summary>
            internal static void setA(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).A = value;
            }

            internal static double getMxA(object load)
            {
                return ((Load)load).MxA;
            }
            /// <summary>
            /// MO, MOT, Msw, Maxial, Mres and MOTProportion carry no axis prefix and are separate
            /// members from the My and Mx ones.
            /// </summary>
            internal static void setMO(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).MO = value;
            }
            internal static void setMOT(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).MOT = value;
            }
            internal static void setMsw(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).Msw = value;
            }
            internal static void setMaxial(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).Maxial = value;
            }


            // Msw
            internal static double getMsw(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).Msw;
            }

            internal static void setMres(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).Mres = value;
            }
            // Mres
            internal static double getMres(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).Mres;
            }

            /// <summary>
            /// Pairs with getMOTProportion below, which reads the same member.
            /// </summary>
            internal static void setMOTProportion(object overturningCheck, double value)
            {
                ((OverturningCheck)overturningCheck).MOTProportion = value;
            }
            // MOTProportion
            internal static double getMOTProportion(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).MOTProportion;
            }
            // MOTCondition
            internal static void setMOTCondition(object overturningCheck, bool value)
            {
                ((OverturningCheck)overturningCheck).MOTCondition = value;
            }


            #region 抗拔覆冪

            /// <summary>
            /// Counts only a List&lt;setCombinationSetsDesignApproach&gt;; an array or a list of
            /// another element type throws InvalidCastException even if it holds the same items. An
            /// empty list gives 0.
            /// </summary>
            internal static int Count(object list)
            {
                return ((List<setCombinationSetsDesignApproach>)list).Count;
            }

            /// <summary>
            /// Returns actionsUPL as object; that result, not the setCombinationSetsDesignApproach
            /// itself, is what getYGstb expects, so the two calls run in that order.
            /// </summary>
            internal static object getactionsUPL(object setCombinationSetsDesignApproach)
            {
                return ((setCombinationSetsDesignApproach)setCombinationSetsDesignApproach).actionsUPL;
            }
            /// <summary>
            /// Casts to OnActionsUPL, so passing the setCombinationSetsDesignApproach directly
            /// throws InvalidCastException.
            /// </summary>
            internal static double getYGstb(object actionsUPL)
            {
                return ((OnActionsUPL)actionsUPL).YGstb;
            }

            // Gstbd
            internal static void setGstbd(object failureByUplift, double value)
            {
                ((FailureByUplift)failureByUplift).Gstbd = value;
            }
            //水的单位体积质量/容积重γw
            internal static double getYw(object soilLayer)
            {
                // Takes a SoilLayer, unlike the FailureByUplift accessors around it, so the caller
                // needs a layer object to get Y_w.
                return ((SoilLayer)soilLayer).Y_w;
            }

            /// <summary>
            /// Vdstd is only set here, while Gstbd has both a setter and the getter below.
            /// </summary>
            internal static void setVdstd(object failureByUplift, double value)
            {
                ((FailureByUplift)failureByUplift).Vdstd = value;
            }
            // Gstbd get
            internal static double getGstbd(object failureByUplift)
            {
                return ((FailureByUplift)failureByUplift).Gstbd;
            }
            /// <summary>
            /// Stores the proportion as given; getVdstdProportion reads the same member back.
            /// </summary>
            internal static void setVdstdProportion(object failureByUplift, double value)
            {
                ((FailureByUplift)failureByUplift).VdstdProportion = value;
            }
            internal static double getVdstdProportion(object failureByUplift)
            {
                return ((FailureByUplift)failureByUplift).VdstdProportion;
            }

            /// <summary>
            /// Reads the IsUse flag from a Load.
            /// </summary>
            internal static bool IsUse(object load)
            {
                return ((Load)load).IsUse;
            }
            /// <summary>
            /// Returns the ELimiteStateNature enum held on the Load.
            /// </summary>
            internal static ELimiteStateNature getLimiteState(object load)
            {
                return ((Load)load).LimiteState;
            }

            /// <summary>
            /// GetMaxSlidingCheckHxd is read as a property, without parentheses or arguments; the
            /// Hxd, Hyd and Hd values come from three separate properties.
            /// </summary>
            internal static double GetMaxSlidingCheckHxd(object ultimateLimitStateCriticalLC)
            {
                return ((UltimateLimitStateCriticalLC)ultimateLimitStateCriticalLC).GetMaxSlidingCheckHxd;
            }
            internal static double GetMaxSlidingCheckHyd(object ultimateLimitStateCriticalLC)
            {
                return ((UltimateLimitStateCriticalLC)ultimateLimitStateCriticalLC).GetMaxSlidingCheckHyd;
            }
            internal static double GetMaxSlidingCheckHd(object ultimateLimitStateCriticalLC)
            {
                return ((UltimateLimitStateCriticalLC)ultimateLimitStateCriticalLC).GetMaxSlidingCheckHd;
            }

            /// <summary>
            /// Returns the nested OverturningCheck as object; pass it to OverturningCheck accessors
            /// such as getMxOTProportion, not the UltimateLimitStateCriticalLC itself.
            /// </summary>
            internal static object getOverturningcheck(object ultimateLimitStateCriticalLC)
            {
                return ((UltimateLimitStateCriticalLC)ultimateLimitStateCriticalLC).Overturningcheck;
            }
            internal static double getMxOTProportion(object overturningCheck)
            {
                return ((OverturningCheck)overturningCheck).MxOTProportion;
            }
            /// <summary>
            /// Returns the result of UltimateLimitStateCriticalLC.Clone typed as object, so it can
            /// go straight to getOverturningcheck or getFailurebyuplift.
            /// </summary>
            internal static object Clone(object cloneLC)
            {
                return ((UltimateLimitStateCriticalLC)cloneLC).Clone();
            }
            // GetFailurebyuplift
            internal static object getFailurebyuplift(object ultimateLimitStateCriticalLC)
            {
                // Returns the nested FailureByUplift as object, for use with setGstbd, getGstbd,
                // setVdstd and the proportion accessors.
                return ((UltimateLimitStateCriticalLC)ultimateLimitStateCriticalLC).Failurebyuplift;
            }
            /// <summary>
            /// Math.Exp: Exp(0) is 1 and Exp(1) is about 2.718; inputs above about 709.78 overflow
            /// to positive infinity and NaN stays NaN.
            /// </summary>
            internal static double Exp(double a) => Math.Exp(a);
            /// <summary>
            /// Math.Cos takes radians, so Cos(Math.PI) is -1; 30 degrees must first become 30 * π /
            /// 180 ≈ 0.524, giving ≈ 0.866, and infinity or NaN gives NaN.
            /// </summary>
            internal static double Cos(double a) => Math.Cos(a);

            #endregion

            #endregion
        }
    }
}
