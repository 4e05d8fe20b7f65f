/*
 * Holds a pair of result objects, BendingMoments and PunchingShearCheck, together with the load,
 * the critical-combination value and two flags. The constructor creates both result objects, so
 * feack can write straight into them. feack then overwrites them with fixed constants, and Clone
 * gives a shallow copy of the whole holder.
 */
using EC7;
using System.Collections.Generic;
using System.Xml.Serialization;
using EC7.Common;
using MathNet.Numerics.LinearAlgebra;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace EC7.Models
{
    public class ReinforcementCriticalLC
    {
        /// <summary>
        /// Both result objects are created here so that feack and any caller can set their members
        /// without a null check. If either property is later set to null, feack will throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReinforcementCriticalLC()
        {
            BendingMomentsValid = new BendingMoments();
            PunchingShearValid = new PunchingShearCheck();
        }
        /// <summary>
        /// Writes hard-coded values into both result objects: 1.0 for most bending members, with
        /// two exceptions listed below, and 0.98 for every numeric punching member. Any earlier
        /// values are lost, including the MyM list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void feack()
        {
            this.BendingMomentsValid.fUL = 1.5;
            this.BendingMomentsValid.fUR = 1.0;
            this.BendingMomentsValid.Lx = 1.0;
            this.BendingMomentsValid.Cx = 1.0;
            this.BendingMomentsValid.LL = 1.0;
            this.BendingMomentsValid.LM = 1.0;
            this.BendingMomentsValid.LR = 1.0;
            this.BendingMomentsValid.MyL = 1.0;
            this.BendingMomentsValid.MyR = 1.0;
            this.BendingMomentsValid.My = 1.0;
            this.BendingMomentsValid.RxA = 1.0;
            // A new list replaces any existing one, so after this call MyM holds exactly one
            // entry, 1.0.
            this.BendingMomentsValid.MyM = new List<double>();
            this.BendingMomentsValid.MyM.Add(1.0);
            this.BendingMomentsValid.Myneg = 1.0;
            this.BendingMomentsValid.bx = 1.0;
            this.BendingMomentsValid.dx = 1.0;
            this.BendingMomentsValid.MmaxX = 1.0;
            this.BendingMomentsValid.MmaxXneg = 1.0;
            this.BendingMomentsValid.MminX = 1.0;
            this.BendingMomentsValid.MminXneg = 1.0;
            this.BendingMomentsValid.Asxreq = 1.0;
            this.BendingMomentsValid.Asxprov = 1.0;
            this.BendingMomentsValid.AsxreqProportion = 1.0;
            this.BendingMomentsValid.AsxreqCondition = true;
            this.BendingMomentsValid.Asmin = 1.0;
            this.BendingMomentsValid.pmin = 1.0;
            this.BendingMomentsValid.pmax = 1.0;
            this.BendingMomentsValid.pneg = 1.0;
            this.BendingMomentsValid.Asxnegreq = 1.0;
            this.BendingMomentsValid.Asxnegprov = 1.0;
            this.BendingMomentsValid.fUT = 1.0;
            this.BendingMomentsValid.fUB = 1.0;
            this.BendingMomentsValid.Ly = 1.0;
            this.BendingMomentsValid.Cy = 1.0;
            this.BendingMomentsValid.LT = 1.0;
            this.BendingMomentsValid.LB = 1.0;
            this.BendingMomentsValid.MxT = 1.0;
            this.BendingMomentsValid.MxB = 1.0;
            this.BendingMomentsValid.Mx = 1.0;
            this.BendingMomentsValid.by = 1.0;
            this.BendingMomentsValid.dy = 1.0;
            this.BendingMomentsValid.MmaxY = 1.0;
            this.BendingMomentsValid.MmaxYneg = 1.0;
            this.BendingMomentsValid.MminY = 1.0;
            this.BendingMomentsValid.MminYneg = 1.0;
            this.BendingMomentsValid.Asyreq = 1.0;
            this.BendingMomentsValid.Asyprov = 1.0;
            this.BendingMomentsValid.Asy = 1.0;
            // These are the only bending members set apart from the 1.0 and true pattern. The y
            // direction therefore ends with proportion 0.11 and condition false, while the x
            // direction has 1.0 and true.
            this.BendingMomentsValid.AsyreqProportion = 0.11;
            this.BendingMomentsValid.AsyreqCondition = false;

            this.PunchingShearValid.d = 0.98;
            this.PunchingShearValid.U1A = 0.98;
            this.PunchingShearValid.U1B = 0.98;
            this.PunchingShearValid.TuA = 0.98;
            this.PunchingShearValid.VEdAred = 0.98;
            this.PunchingShearValid.eTxuA = 0.98;
            this.PunchingShearValid.eTyuA = 0.98;
            this.PunchingShearValid.eTu = 0.98;
            this.PunchingShearValid.beta1 = 0.98;
            this.PunchingShearValid.VEdA = 0.98;
            this.PunchingShearValid.TuB = 0.98;
            this.PunchingShearValid.VEdBred = 0.98;
            this.PunchingShearValid.eTxuB = 0.98;
            this.PunchingShearValid.eTyuB = 0.98;
            this.PunchingShearValid.beta2 = 0.98;
            this.PunchingShearValid.VEdB = 0.98;
            this.PunchingShearValid.VEd = 0.98;
            this.PunchingShearValid.Vmin = 0.98;
            this.PunchingShearValid.CRdc = 0.98;
            this.PunchingShearValid.k = 0.98;
            this.PunchingShearValid.roL = 0.98;
            this.PunchingShearValid.VRdc = 0.98;
            this.PunchingShearValid.VRdcProportion = 0.98;
            // Only this flag is set on the punching side, and it is set to false.
            this.PunchingShearValid.VRdcCondition = false;
        }
        /// <summary>
        /// Neither the constructor nor feack sets this flag, so it stays false until a caller
        /// changes it, and the same holds for IsTopReinforcement.
        /// </summary>
        public bool IsCriticalLoadCombinations { get; set; }
        public BendingMoments BendingMomentsValid { get; set; }
        public PunchingShearCheck PunchingShearValid { get; set; }
        /// <summary>
        /// The constructor does not create a Load, so CurrentLC stays null until it is assigned.
        /// </summary>
        public Load CurrentLC { get; set; }
        public ECriticalLoadCombinationsReinforcment CriticalLoadCombinations { get; set; }
        public bool IsTopReinforcement { get; set; }
        /// <summary>
        /// MemberwiseClone copies the fields one by one, so the clone shares its BendingMoments,
        /// PunchingShearCheck and Load objects with the original. Changing a member of
        /// BendingMomentsValid on the copy also changes it on the original; only the bools and
        /// other value-type properties are independent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReinforcementCriticalLC Clone()
        {
            return (ReinforcementCriticalLC)this.MemberwiseClone();
        }
    }
}
